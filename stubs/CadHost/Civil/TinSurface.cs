// Stand-in of the civil TinSurface object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface : Surface
    {
    }
}
