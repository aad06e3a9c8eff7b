// Stand-in of the civil drawing settings: the format of directions, with their angle unit.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDirectionFormat : SettingsFormat
    {
        internal SettingsDirectionFormat(int precision) : base(precision) { }
        public SettingsProperty<AngleUnitType> Unit { get; } = new SettingsProperty<AngleUnitType>(AngleUnitType.Degree);
    }
}
