// Stand-in of the civil styles: a collection of styles of one kind.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class AssemblyStyleCollection : StyleCollectionBase
    {
        internal AssemblyStyleCollection(Database database) : base(database) { }
    }
}
