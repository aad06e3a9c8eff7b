// Stand-in of the civil drawing settings: the layers of new civil objects (none of its members is called).

namespace Autodesk.Civil.Settings
{
    public partial class SettingsObjectLayers
    {
        internal SettingsObjectLayers() { }
    }
}
