// Stand-in of the civil Alignment object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment : Entity
    {
    }
}
