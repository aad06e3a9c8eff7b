// Stand-in of the CAD host's COM interop: the civil application and the civil side of the active
// document (its settings and its database).
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AECC.Interop.UiLand
{
    public partial interface IAeccApplication
    {
        IAeccDocument ActiveDocument { get; }
    }
    public partial interface IAeccDocument
    {
        IAeccSettingsRoot Settings { get; }
    }

    public partial class AeccApplicationClass : IAeccApplication
    {
        /// <summary>Joins the application: the stand-in needs nothing of it.</summary>
        public void Init(AcadApplication application) { }
        public IAeccDocument ActiveDocument => new AeccDocument(AcadApp.DocumentManager.MdiActiveDocument);
    }

    public partial class AeccDocument : ComDocument, IAeccDocument
    {
        internal AeccDocument(Autodesk.AutoCAD.ApplicationServices.Document document) : base(document) { }
        public IAeccSettingsRoot Settings => AeccSettingsRoot.Of(Document.Database);
        public override AcadDatabase Database => new AeccDatabase(Document.Database);
    }
}
