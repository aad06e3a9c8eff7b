// Stand-in of the civil view frame group (of plan production).

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ViewFrameGroup : Entity
    {
    }
}
