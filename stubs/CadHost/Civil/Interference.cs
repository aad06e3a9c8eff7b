// Stand-in of the civil interference of two pipe networks.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Interference : Entity
    {
        public ObjectId Network1Id { get; internal set; }
        public ObjectId Network2Id { get; internal set; }
    }
}
