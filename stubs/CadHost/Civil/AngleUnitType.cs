// Stand-in of the civil angle units.

namespace Autodesk.Civil
{
    public enum AngleUnitType
    {
        Degree, Grad, Radian,
    }
}
