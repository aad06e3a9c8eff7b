// Stand-in of the civil display manager, which a plug-in names in a using alias; none of its members is called.

namespace Autodesk.Civil.DatabaseServices
{
    public static partial class DisplayManager { }
}
