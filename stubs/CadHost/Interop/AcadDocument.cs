// Stand-in of the CAD host's COM document: SendCommand runs the command lines now, through the
// start's command loop (see Host.SendCommand).
using Autodesk.AutoCAD.Interop;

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
            }
        }
    }
}
