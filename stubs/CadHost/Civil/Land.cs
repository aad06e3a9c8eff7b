// Stand-in: the civil land namespace, which plug-ins import; none of its members is called.

namespace Autodesk.Civil.Land
{
    internal static class Namespace { }
}
