// Stand-in of the civil drawing settings: units and zone, and the ambient formats (precision of
// distances, angles…). It is an object of the drawing, so the drawing file keeps its flat properties:
// <SettingsDrawing DrawingUnits="Feet" DistancePrecision="2" />.
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDrawing : DBObject
    {
        [XmlIgnore] public SettingsUnitZone UnitZoneSettings { get; } = new SettingsUnitZone();
        [XmlIgnore] public SettingsAmbient AmbientSettings { get; } = new SettingsAmbient();
        [XmlIgnore] public SettingsObjectLayers ObjectLayerSettings { get; } = new SettingsObjectLayers();
        [XmlIgnore] public SettingsTransformation TransformationSettings { get; } = new SettingsTransformation();

        public DrawingUnitType DrawingUnits { get => UnitZoneSettings.DrawingUnits; set => UnitZoneSettings.DrawingUnits = value; }
        public int AnglePrecision { get => AmbientSettings.Angle.Precision.Value; set => AmbientSettings.Angle.Precision.Value = value; }
        public int AreaPrecision { get => AmbientSettings.Area.Precision.Value; set => AmbientSettings.Area.Precision.Value = value; }
        public int CoordinatePrecision { get => AmbientSettings.Coordinate.Precision.Value; set => AmbientSettings.Coordinate.Precision.Value = value; }
        public int DirectionPrecision { get => AmbientSettings.Direction.Precision.Value; set => AmbientSettings.Direction.Precision.Value = value; }
        public int DistancePrecision { get => AmbientSettings.Distance.Precision.Value; set => AmbientSettings.Distance.Precision.Value = value; }
        public int StationPrecision { get => AmbientSettings.Station.Precision.Value; set => AmbientSettings.Station.Precision.Value = value; }
        public int ElevationPrecision { get => AmbientSettings.Elevation.Precision.Value; set => AmbientSettings.Elevation.Precision.Value = value; }
        public int GradePrecision { get => AmbientSettings.Grade.Precision.Value; set => AmbientSettings.Grade.Precision.Value = value; }
        public int SlopePrecision { get => AmbientSettings.Slope.Precision.Value; set => AmbientSettings.Slope.Precision.Value = value; }
        public GradeFormatType GradeFormat { get => AmbientSettings.Grade.Format.Value; set => AmbientSettings.Grade.Format.Value = value; }
    }
}
