// Stand-in of the civil settings of a drawing: the drawing settings' unit and zone settings and
// the ambient settings (each a unit code), kept in memory for each drawing.
using System.Runtime.CompilerServices;
// Stand-in of the civil settings of a drawing: the root that CivilDocument.Settings gives.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class Property<T>
    {
        public T Value { get; set; }
    }

    public partial class SettingsAmbientUnit
    {
        public Property<int> Unit { get; } = new Property<int>();
    }

    public partial class SettingsAmbientDirection : SettingsAmbientUnit
    {
        public Property<int> MeasurementType { get; } = new Property<int>();
    }

    public partial class SettingsAmbient
    {
        public SettingsAmbientUnit Angle { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Distance { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Area { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Coordinate { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Time { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Dimension { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Elevation { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Volume { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Speed { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit LatLong { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Station { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Acceleration { get; } = new SettingsAmbientUnit();
        public SettingsAmbientUnit Pressure { get; } = new SettingsAmbientUnit();
        public SettingsAmbientDirection Direction { get; } = new SettingsAmbientDirection();
    }

    public partial class SettingsUnitZone
    {
        public string CoordinateSystemCode { get; set; } = "";
        public int DrawingUnits { get; set; }
        public int AngularUnits { get; set; }
        public int ImperialToMetricConversion { get; set; }
    }

    public partial class SettingsDrawing
    {
        public SettingsUnitZone UnitZoneSettings { get; } = new SettingsUnitZone();
        public SettingsAmbient AmbientSettings { get; } = new SettingsAmbient();
    }

    public partial class SettingsRoot
    {
        private static readonly ConditionalWeakTable<Database, SettingsRoot> settings = new ConditionalWeakTable<Database, SettingsRoot>();
        internal static SettingsRoot Of(Database db) => settings.GetValue(db, d => new SettingsRoot());
        public SettingsDrawing DrawingSettings { get; } = new SettingsDrawing();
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
    }
}
