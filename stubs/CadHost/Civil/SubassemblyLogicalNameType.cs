// Stand-in of the civil kinds of corridor targets.

namespace Autodesk.Civil
{
    public enum SubassemblyLogicalNameType
    {
        Surface = 1,
        Offset = 2,
        Elevation = 3,
    }
}
