// Stand-in: the CAD host's graphics system namespace, which plug-ins import; none of its members is called.

namespace Autodesk.AutoCAD.GraphicsSystem
{
    internal static class Namespace { }
}
