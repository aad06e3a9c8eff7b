// Stand-in of the CAD host's drawing units.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum UnitsValue
    {
        Undefined, Inches, Feet, Miles, Millimeters, Centimeters, Meters, Kilometers, Yards, Decimeters,
    }
}
