// Stand-in of the CAD host's COM interop: the survey application and the survey side of the active
// document (its survey databases, figure prefix databases and the user's survey settings), read
// from the drawing's survey objects.
using System.Linq;
using Autodesk.AECC.Interop.Survey;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AECC.Interop.UiSurvey
{
    public partial interface IAeccSurveyApplication
    {
        void Init(AcadApplication application);
        AeccSurveyDocument ActiveDocument { get; }
    }

    public partial interface IAeccSurveyDocument
    {
        /// <summary>The open survey database; null when none is open.</summary>
        IAeccSurveyProject CurrentProject { get; }
        IAeccSurveyProjects Projects { get; }
        IAeccSurveyFigurePrefixDatabases FigurePrefixDatabases { get; }
        IAeccSurveyUserSettings GetUserSettings();
    }

    public partial class AeccSurveyApplication : IAeccSurveyApplication
    {
        /// <summary>Joins the application: the stand-in needs nothing of it.</summary>
        public void Init(AcadApplication application) { }
        /// <summary>The survey side of the active document.</summary>
        public AeccSurveyDocument ActiveDocument => new AeccSurveyDocument(AcadApp.DocumentManager.MdiActiveDocument);
    }

    public partial class AeccSurveyDocument : ComDocument, IAeccSurveyDocument
    {
        internal AeccSurveyDocument(Autodesk.AutoCAD.ApplicationServices.Document document) : base(document) { }

        public IAeccSurveyProject CurrentProject => Document.Database.ObjectsOf<AeccSurveyProject>().FirstOrDefault(p => p.Current);
        public IAeccSurveyProjects Projects => new AeccSurveyProjects(Document.Database);
        public IAeccSurveyFigurePrefixDatabases FigurePrefixDatabases => new AeccSurveyFigurePrefixDatabases(Document.Database.ObjectsOf<AeccSurveyFigurePrefixDatabase>());

        /// <summary>The user's survey settings of the drawing (new default settings when it holds none).</summary>
        public IAeccSurveyUserSettings GetUserSettings() =>
            Document.Database.ObjectsOf<AeccSurveyUserSettings>().FirstOrDefault() ?? new AeccSurveyUserSettings();

        /// <summary>The survey database's view of the drawing database.</summary>
        public override AcadDatabase Database => new AeccSurveyDatabase(Document.Database);
    }
}

namespace Autodesk.AECC.Interop.Survey
{
    public partial interface IAeccSurveyUserSettings
    {
        string CurrentFigurePrefixDatabase { get; }
    }

    public partial class AeccSurveyUserSettings : AeccSurveyObject, IAeccSurveyUserSettings
    {
        public string CurrentFigurePrefixDatabase { get; set; } = "";
    }

    /// <summary>The drawing database as the survey application hands it out.</summary>
    public partial class AeccSurveyDatabase : AcadDatabaseClass
    {
        internal AeccSurveyDatabase(Autodesk.AutoCAD.DatabaseServices.Database database) : base(database) { }
    }
}
