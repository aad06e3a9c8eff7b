// Stand-in of the civil view frame (one of a view frame group).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ViewFrame : Entity
    {
        public ObjectId GroupId { get; internal set; }
    }
}
