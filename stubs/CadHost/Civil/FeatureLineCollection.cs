// Stand-in of the civil collection of a baseline's corridor feature lines of one code.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLineCollection : ReadOnlyCollection<CorridorFeatureLine>
    {
        internal FeatureLineCollection(IList<CorridorFeatureLine> lines) : base(lines) { }
    }
}
