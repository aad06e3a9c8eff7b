// Stand-in of the civil enumeration AlignmentType.

namespace Autodesk.Civil
{
    public enum AlignmentType { Centerline, Offset, CurbReturn, Rail, Miscellaneous }
}
