// Stand-in of the civil pressure network part.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PressurePart : Entity
    {
        public ObjectId NetworkId { get; internal set; }
    }
}
