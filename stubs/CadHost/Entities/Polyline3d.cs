// Stand-in of the CAD host's Polyline3d entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline3d : Curve
    {
    }
}
