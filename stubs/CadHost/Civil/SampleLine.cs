// Stand-in of the civil sample line (one of a sample line group).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SampleLine : Entity
    {
        public ObjectId GroupId { get; internal set; }
    }
}
