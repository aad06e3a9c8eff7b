// Stand-in of the civil station labels of an alignment (host class AeccDbAlignmentStationLabeling).

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentStationLabeling : Entity
    {
    }
}
