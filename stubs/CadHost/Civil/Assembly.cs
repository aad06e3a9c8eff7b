// Stand-in of the civil corridor assembly (a parent of subassemblies).

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Assembly : Entity
    {
    }
}
