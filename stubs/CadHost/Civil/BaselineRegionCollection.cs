// Stand-in of the civil collection of a baseline's regions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class BaselineRegionCollection : ReadOnlyCollection<BaselineRegion>
    {
        internal BaselineRegionCollection(IList<BaselineRegion> regions) : base(regions) { }

        /// <summary>The region of that name, or null.</summary>
        public BaselineRegion this[string name] => this.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.Ordinal));
    }
}
