// Stand-in of the civil drawing settings: one setting's value.

namespace Autodesk.Civil.Settings
{
    public partial class SettingsProperty<T>
    {
        internal SettingsProperty(T value) { Value = value; }
        public T Value { get; set; }
    }
}
