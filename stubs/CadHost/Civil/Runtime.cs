// Stand-in: the civil runtime namespace, which plug-ins import; none of its members is called.

namespace Autodesk.Civil.Runtime
{
    internal static class Namespace { }
}
