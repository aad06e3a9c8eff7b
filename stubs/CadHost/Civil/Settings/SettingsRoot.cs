// Stand-in of the civil settings of a drawing: the root that CivilDocument.Settings gives.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsRoot
    {
        private readonly Database database;
        internal SettingsRoot(Database db) { database = db; }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Database, SettingsDrawing> defaults =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Database, SettingsDrawing>();

        /// <summary>The drawing's settings object, kept in the drawing (the defaults, outside the drawing, when it has none: reading them changes nothing).</summary>
        public SettingsDrawing DrawingSettings =>
            database.ObjectsOf<SettingsDrawing>().FirstOrDefault() ?? defaults.GetValue(database, d => new SettingsDrawing());

        /// <summary>The data shortcut project that the drawing is associated with (none in the stand-in).</summary>
        public string AssociateShortcutProjectId => "";
    }

    public partial class SettingsRoot
    {
        /// <summary>The settings of one kind of object (the stand-in knows the point settings, with their defaults).</summary>
        public T GetSettings<T>() where T : class => (T)System.Activator.CreateInstance(typeof(T), true);
    }
}
