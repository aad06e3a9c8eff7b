// Stand-in of the civil enums: how grades are shown.

namespace Autodesk.Civil
{
    public enum GradeFormatType
    {
        Percent = 0,
        Decimal = 1,
    }
}
