// Stand-in of the civil pipe network part as drawn in a profile view.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileViewPart : Entity
    {
        public ObjectId ModelPartId { get; internal set; }
    }
}
