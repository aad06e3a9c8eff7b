// Stand-in of the civil styles: a collection of styles of one kind.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class QuantityTakeoffCriteriaCollection : StyleCollectionBase
    {
        internal QuantityTakeoffCriteriaCollection(Database database) : base(database) { }
    }
}
