// Stand-in of the civil drawing settings: the format of distances, with their linear unit.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDistanceFormat : SettingsFormat
    {
        internal SettingsDistanceFormat(int precision) : base(precision) { }
        public SettingsProperty<LinearUnitType> Unit { get; } = new SettingsProperty<LinearUnitType>(LinearUnitType.Meter);
    }
}
