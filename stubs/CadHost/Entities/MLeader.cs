// Stand-in of the CAD host's MLeader entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MLeader : Entity
    {
    }
}
