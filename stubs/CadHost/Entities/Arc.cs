// Stand-in of the CAD host's Arc entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Arc : Curve
    {
    }
}
