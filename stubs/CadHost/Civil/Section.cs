// Stand-in of the civil section (cut at a sample line).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Section : Entity
    {
        public ObjectId SampleLineId { get; internal set; }
    }
}
