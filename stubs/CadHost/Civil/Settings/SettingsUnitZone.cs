// Stand-in of the civil drawing settings: the drawing's units.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsUnitZone
    {
        internal SettingsUnitZone() { }
        public DrawingUnitType DrawingUnits { get; set; } = DrawingUnitType.Meters;
        public ImperialToMetricConversionType ImperialToMetricConversion { get; set; }
    }
}
