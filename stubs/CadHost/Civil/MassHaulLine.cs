// Stand-in of the civil mass haul line.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class MassHaulLine : Entity
    {
    }
}
