// Stand-in of the civil settings of a drawing: the root that CivilDocument.Settings gives.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsRoot
    {
        private readonly Database database;
        internal SettingsRoot(Database db) { database = db; }

        /// <summary>The drawing's settings object, kept in the drawing (made with the defaults when the drawing has none).</summary>
        public SettingsDrawing DrawingSettings
        {
            get
            {
                var settings = database.ObjectsOf<SettingsDrawing>().FirstOrDefault();
                if (settings == null) database.AddObject(settings = new SettingsDrawing(), ObjectId.Null);
                return settings;
            }
        }

        /// <summary>The data shortcut project that the drawing is associated with (none in the stand-in).</summary>
        public string AssociateShortcutProjectId => "";
    }
}
