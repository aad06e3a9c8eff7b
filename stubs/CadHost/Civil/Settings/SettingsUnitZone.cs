// Stand-in of the civil drawing settings: the drawing's units.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsUnitZone
    {
        internal SettingsUnitZone() { }
        public DrawingUnitType DrawingUnits { get; set; } = DrawingUnitType.Meters;
        public ImperialToMetricConversionType ImperialToMetricConversion { get; set; }
        public string CoordinateSystemCode { get; set; } = "";
        /// <summary>The angular unit and the imperial to metric conversion (codes).</summary>
        public int AngularUnits { get; set; }
    }
}
