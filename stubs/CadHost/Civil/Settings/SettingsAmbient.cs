// Stand-in of the civil drawing settings: the ambient formats of values (the precision of each kind).
// Precision of angles and directions counts the digits after the degrees (DDD.MMSSs), as a user sets it.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsAmbient
    {
        internal SettingsAmbient() { }
        public SettingsFormat Angle { get; } = new SettingsFormat(4);
        public SettingsFormat Area { get; } = new SettingsFormat(2);
        public SettingsFormat Coordinate { get; } = new SettingsFormat(3);
        public SettingsFormat Direction { get; } = new SettingsFormat(4);
        public SettingsFormat Distance { get; } = new SettingsFormat(3);
        public SettingsFormat Station { get; } = new SettingsFormat(2);
        public SettingsFormat Time { get; } = new SettingsFormat(2);
        public SettingsFormat Dimension { get; } = new SettingsFormat(3);
        public SettingsFormat Elevation { get; } = new SettingsFormat(3);
        public SettingsFormat Volume { get; } = new SettingsFormat(2);
        public SettingsFormat Speed { get; } = new SettingsFormat(2);
        public SettingsFormat LatLong { get; } = new SettingsFormat(4);
        public SettingsFormat Acceleration { get; } = new SettingsFormat(2);
        public SettingsFormat Pressure { get; } = new SettingsFormat(2);
        public SettingsFormat Slope { get; } = new SettingsFormat(2);
        public SettingsGradeFormat Grade { get; } = new SettingsGradeFormat(2);
    }
}
