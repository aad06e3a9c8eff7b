// Stand-in: the host's traverse raw data library namespace, which plug-ins import; none of its members is called.

namespace AeccTraverseRawDataMgd
{
    internal static class Namespace { }
}
