// Stand-in of the civil profile view (a graph).

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileView : Graph
    {
    }
}
