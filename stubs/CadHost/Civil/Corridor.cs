// Stand-in of the civil Corridor object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Corridor : Entity
    {
    }
}
