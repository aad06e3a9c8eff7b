// Stand-in of the civil linear units.

namespace Autodesk.Civil
{
    public enum LinearUnitType
    {
        Foot, Inch, Mile, Yard, Millimeter, Centimeter, Decimeter, Meter, Kilometer,
    }
}
