// Stand-in of the CAD host's Circle entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Circle : Curve
    {
    }
}
