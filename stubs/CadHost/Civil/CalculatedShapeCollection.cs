// Stand-in of a civil collection of calculated shapes.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedShapeCollection : ReadOnlyCollection<CalculatedShape>
    {
        internal CalculatedShapeCollection(IList<CalculatedShape> shapes) : base(shapes) { }
    }
}
