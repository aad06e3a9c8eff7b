// Stand-in of the civil drawing settings: the coordinate transformation (none of its members is called).

namespace Autodesk.Civil.Settings
{
    public partial class SettingsTransformation
    {
        internal SettingsTransformation() { }
    }
}
