// Stand-in of a civil collection of calculated points.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedPointCollection : ReadOnlyCollection<CalculatedPoint>
    {
        internal CalculatedPointCollection(IList<CalculatedPoint> points) : base(points) { }
    }
}
