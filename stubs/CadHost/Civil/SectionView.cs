// Stand-in of the civil section view (a graph of the sections at one sample line).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionView : Graph
    {
        public ObjectId ParentEntityId { get; internal set; }
    }
}
