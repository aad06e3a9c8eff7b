// Stand-in: the host's traverse database library namespace, which plug-ins import; none of its members is called.

namespace AeccTraverseDatabaseMgd
{
    internal static class Namespace { }
}
