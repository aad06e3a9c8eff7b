// Stand-in of the CAD host's COM document: SendCommand runs the command lines now, through the
// start's command loop (see Host.SendCommand).
using Autodesk.AutoCAD.Interop;
// Stand-in of the CAD host's COM interface of a document: its named selection sets and the export of a
// selection to a picture file. The stand-in has no renderer: the export writes a plain picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Autodesk.AutoCAD.Interop
{
    public partial interface AcadDocument
    {
        void SendCommand(string command);
    }
}

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>Stand-in: the COM objects' common namespace, which plug-ins import; none of its members is called.</summary>
    public partial interface IAcadObject { }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class DocumentExtension
    {
        /// <summary>The document's COM object.</summary>
        public static object GetAcadDocument(this Document document) => new ComDocument(document);

        private sealed class ComDocument : AcadDocument
        {
            private readonly Document document;
            internal ComDocument(Document document) { this.document = document; }
            public void SendCommand(string command)
            {
                Core.Application.DocumentManager.MdiActiveDocument = document;
                CadHost.Host.SendCommand(command);
        AcadSelectionSets SelectionSets { get; }
        void Export(string FileName, string Extension, AcadSelectionSet SelectionSet);
    }

    internal partial class ComDocument : AcadDocument
    {
        internal ComDocument(ApplicationServices.Document document) { Document = document; }
        internal ApplicationServices.Document Document { get; }
        public AcadSelectionSets SelectionSets { get; } = new ComSelectionSets();

        /// <summary>Writes FileName.Extension: a blank picture of the stand-in (its size grows with the number of objects selected).</summary>
        public void Export(string FileName, string Extension, AcadSelectionSet SelectionSet)
        {
            var count = ((ComSelectionSet)SelectionSet).Items.Count;
            var format = Extension.Equals("bmp", StringComparison.OrdinalIgnoreCase) ? ImageFormat.Bmp : ImageFormat.Png;
            using (var picture = new Bitmap(64 + count, 64 + count))
            {
                using (var g = Graphics.FromImage(picture)) g.Clear(Color.White);
                picture.Save(Path.GetFullPath(FileName + "." + Extension), format);
            }
        }
    }
}
