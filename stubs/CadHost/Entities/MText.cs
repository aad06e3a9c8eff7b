// Stand-in of the CAD host's MText entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MText : Entity
    {
    }
}
