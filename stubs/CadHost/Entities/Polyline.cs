// Stand-in of the CAD host's Polyline entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline : Curve
    {
    }
}
