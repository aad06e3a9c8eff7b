// Stand-in of the civil kinds of alignment superelevation.

namespace Autodesk.Civil
{
    public enum AlignmentSuperelevationType
    {
        InsideCurveDefault = 1,
        OutsideCurveDefault = 2,
    }
}
