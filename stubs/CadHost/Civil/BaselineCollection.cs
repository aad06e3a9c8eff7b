// Stand-in of the civil collection of a corridor's baselines.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class BaselineCollection : ReadOnlyCollection<Baseline>
    {
        internal BaselineCollection(IList<Baseline> baselines) : base(baselines) { }

        /// <summary>The baseline of that name, or null.</summary>
        public Baseline this[string name] => this.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.Ordinal));
    }
}
