// Stand-in of the civil Surface object.

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface : Entity
    {
    }
}
