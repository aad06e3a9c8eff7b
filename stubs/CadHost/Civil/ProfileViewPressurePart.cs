// Stand-in of the civil pressure network part as drawn in a profile view.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileViewPressurePart : Entity
    {
        public ObjectId ModelPartId { get; internal set; }
    }
}
