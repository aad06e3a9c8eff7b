// Stand-in of the civil drawing settings: the format of one kind of value.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsFormat
    {
        internal SettingsFormat(int precision) { Precision = new SettingsProperty<int>(precision); }
        public SettingsProperty<int> Precision { get; }
        /// <summary>The unit (a unit code) and, for directions, how they are measured (a code).</summary>
        public SettingsProperty<int> Unit { get; } = new SettingsProperty<int>(0);
        public SettingsProperty<int> MeasurementType { get; } = new SettingsProperty<int>(0);
    }
}
