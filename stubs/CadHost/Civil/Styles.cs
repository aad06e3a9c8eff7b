// Stand-in: the civil styles namespace, which plug-ins import; none of its members is called.

namespace Autodesk.Civil.DatabaseServices.Styles
{
    internal static class Namespace { }
}
