// Stand-in of the CAD host's BlockReference entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference : Entity
    {
    }
}
