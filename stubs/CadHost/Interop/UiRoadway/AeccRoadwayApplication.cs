// Stand-in of the CAD host's COM interop: the roadway application, whose active document's
// database is the roadway database.
using Autodesk.AECC.Interop.Roadway;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AECC.Interop.UiRoadway
{
    public partial interface IAeccRoadwayApplication
    {
        AcadDocument ActiveDocument { get; }
    }

    public partial class AeccRoadwayApplicationClass : IAeccRoadwayApplication
    {
        /// <summary>Joins the application: the stand-in needs nothing of it.</summary>
        public void Init(AcadApplication application) { }
        public AcadDocument ActiveDocument => new AeccRoadwayDocument(AcadApp.DocumentManager.MdiActiveDocument);
    }

    public partial class AeccRoadwayDocument : ComDocument
    {
        internal AeccRoadwayDocument(Autodesk.AutoCAD.ApplicationServices.Document document) : base(document) { }
        public override AcadDatabase Database => new AeccRoadwayDatabase(Document.Database);
    }
}
