// Stand-in of the civil drawing settings: the format of one kind of value.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsFormat
    {
        internal SettingsFormat(int precision) { Precision = new SettingsProperty<int>(precision); }
        public SettingsProperty<int> Precision { get; }
    }
}
