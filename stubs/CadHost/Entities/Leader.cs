// Stand-in of the CAD host's Leader entity (the stand-in knows no geometry of it).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Leader : Curve
    {
    }
}
