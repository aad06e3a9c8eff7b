// Stand-in of the CAD host's COM interop: the application, its active document and the document's
// database, as views of the stand-in's documents (Application.AcadApplication hands the application out).
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop.Common;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AutoCAD.Interop
{
    public partial interface IAcadApplication
    {
        AcadDocument ActiveDocument { get; }
        void ZoomCenter(object center, double magnify);
    }
    public partial interface AcadApplication : IAcadApplication { }

    public partial interface IAcadDocument
    {
        AcadDatabase Database { get; }
        object GetVariable(string name);
    }
    public partial interface AcadDocument : IAcadDocument { }

    public partial class AcadApplicationClass : AcadApplication
    {
        internal static AcadApplicationClass Instance { get; } = new AcadApplicationClass();
        public AcadDocument ActiveDocument => (AcadDocument)AcadApp.DocumentManager.MdiActiveDocument.GetAcadDocument();
        /// <summary>Centers the view on the point: the stand-in shows no view and keeps nothing of it.</summary>
        public void ZoomCenter(object center, double magnify) { }
    }

    public partial class ComDocument
    {
        public virtual AcadDatabase Database => new AcadDatabaseClass(Document.Database);
        public object GetVariable(string name) => AcadApp.GetSystemVariable(name);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Application
    {
        /// <summary>The application's COM object.</summary>
        public static object AcadApplication => Interop.AcadApplicationClass.Instance;
    }
}
