// Stand-in of the civil Alignment object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment : Entity
    {
        public AlignmentType AlignmentType { get; internal set; }
        public SuperelevationType SuperelevationType { get; internal set; }
    }
}
