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
        void Init(AcadApplication application);
        AcadDocument ActiveDocument { get; }
    }

    public partial class AeccRoadwayApplicationClass : IAeccRoadwayApplication
    {
        private AcadApplication application;
        public void Init(AcadApplication application) { this.application = application; }
        public AcadDocument ActiveDocument => new AeccRoadwayDocument(AcadApp.DocumentManager.MdiActiveDocument);
    }

    public partial class AeccRoadwayDocument : ComDocument
    {
        internal AeccRoadwayDocument(Autodesk.AutoCAD.ApplicationServices.Document document) : base(document) { }
        public override AcadDatabase Database => new AeccRoadwayDatabase(Document.Database);
    }
}
