// Stand-in of the civil application and the civil side of a drawing.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public static partial class CivilApplication
    {
        public static CivilDocument ActiveDocument =>
            CivilDocument.GetCivilDocument(AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.Database);
    }

    /// <summary>The civil objects and settings of one drawing.</summary>
    public partial class CivilDocument
    {
        private static readonly Dictionary<Database, CivilDocument> documents = new Dictionary<Database, CivilDocument>();
        private CivilDocument(Database db) { Database = db; }
        internal Database Database { get; }

        /// <summary>The drawing's styles.</summary>
        public DatabaseServices.Styles.StylesRoot Styles => new DatabaseServices.Styles.StylesRoot(Database);

        public static CivilDocument GetCivilDocument(Database db)
        {
            if (db == null) return null;
            if (!documents.TryGetValue(db, out var doc)) documents[db] = doc = new CivilDocument(db);
            return doc;
        }

        /// <summary>The ids of the drawing's corridors.</summary>
        public CorridorCollection CorridorCollection => new CorridorCollection(Database.ObjectsOf<Corridor>().Select(c => c.ObjectId).ToList());
        /// <summary>The modes of the real host's commands (corridor section editor, drive, pressure layout): off in the stand-in.</summary>
        public bool IsCorridorSectionViewActive { get; internal set; }
        public bool IsSectionEditorCorridorReferenceObject { get; internal set; }
        public bool IsDriveActive { get; internal set; }
        internal bool PressurePlanLayoutActive { get; set; }
        internal bool PressurePlanLayoutByPathActive { get; set; }
        internal bool PressureProfileLayoutActive { get; set; }
        /// <summary>The drawing's COGO points.</summary>
        public DatabaseServices.CogoPointCollection CogoPoints => new DatabaseServices.CogoPointCollection(Database);
        /// <summary>The drawing's civil settings (units, precisions).</summary>
        public Settings.SettingsRoot Settings => new Settings.SettingsRoot(Database);
        /// <summary>The ids of the drawing's COGO points.</summary>
        public ObjectIdCollection GetAllPointIds() => new ObjectIdCollection(CogoPoints.ToArray());
        /// <summary>The ids of the drawing's surfaces and sites.</summary>
        public ObjectIdCollection GetSurfaceIds() => new ObjectIdCollection(Database.ObjectsOf<DatabaseServices.Surface>().Select(s => s.ObjectId).ToArray());
        public ObjectIdCollection GetSiteIds() => new ObjectIdCollection(Database.ObjectsOf<DatabaseServices.Site>().Select(s => s.ObjectId).ToArray());
    }
}
