// Stand-in of the CAD host's runtime: the formats of distances in text.

namespace Autodesk.AutoCAD.Runtime
{
    public enum DistanceUnitFormat
    {
        Architectural,
    }
}
