// Stand-in of the CAD host's Polyline2d entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline2d : Curve
    {
    }
}
