// Stand-in of the civil collection of a corridor feature line's points.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLinePointCollection : ReadOnlyCollection<FeatureLinePoint>
    {
        internal FeatureLinePointCollection(IList<FeatureLinePoint> points) : base(points) { }
    }
}
