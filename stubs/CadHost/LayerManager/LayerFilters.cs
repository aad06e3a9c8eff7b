// Stand-in of the CAD host's layer manager namespace, which the parts import; none of its members is called.

namespace Autodesk.AutoCAD.LayerManager
{
    public static class LayerFilters { }
}
