// Stand-in of the civil styles: a collection of styles of one kind.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class MarkerStyleCollection : StyleCollectionBase
    {
        internal MarkerStyleCollection(Database database) : base(database) { }
    }
}
