// Stand-in of the civil kinds of feature line points.

namespace Autodesk.Civil
{
    public enum FeatureLinePointType { PIPoint = 1, ElevationPoint = 2, AllPoints = 3 }
}
