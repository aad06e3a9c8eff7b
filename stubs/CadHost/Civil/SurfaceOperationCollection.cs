// Stand-in of the civil collection of a surface's operations.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceOperationCollection : ReadOnlyCollection<SurfaceOperation>
    {
        internal SurfaceOperationCollection(IList<SurfaceOperation> operations) : base(operations) { }
    }
}
