// Stand-in of the civil drawing settings: the drawing's linear unit.

namespace Autodesk.Civil.Settings
{
    public enum DrawingUnitType
    {
        Feet = 0,
        Meters = 1,
    }
}
