// Stand-in of the civil kinds of superelevation cross segment.

namespace Autodesk.Civil
{
    public enum SuperelevationCrossSegmentType
    {
        Tangent = 0,
        Curve = 1,
        Transition = 2,
    }
}
