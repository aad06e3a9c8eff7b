// Stand-in of the civil match line (one of a view frame group).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class MatchLine : Entity
    {
        public ObjectId GroupId { get; internal set; }
    }
}
