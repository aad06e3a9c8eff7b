// Stand-in of the civil pipe network part (pipe or structure).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Part : Entity
    {
        public ObjectId NetworkId { get; internal set; }
    }
}
