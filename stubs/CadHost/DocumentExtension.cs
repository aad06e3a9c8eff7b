// Stand-in of the CAD host's document extension: the document's COM object.
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class DocumentExtension
    {
        private static readonly ConditionalWeakTable<Document, Interop.ComDocument> com = new ConditionalWeakTable<Document, Interop.ComDocument>();

        public static object GetAcadDocument(this Document doc) => com.GetValue(doc, d => new Interop.ComDocument(d));
    }
}
