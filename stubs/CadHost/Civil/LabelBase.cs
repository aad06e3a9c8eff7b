// Stand-in of the civil labels' base: the object that a label annotates.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class LabelBase : Entity
    {
        public ObjectId FeatureId { get; internal set; }
    }
}
