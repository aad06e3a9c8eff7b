// Stand-in: the host's geometry system library namespace, which plug-ins import; none of its members is called.

namespace AeccGeomSysMgd
{
    internal static class Namespace { }
}
