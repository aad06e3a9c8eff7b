// Stand-in of the civil collection of the subassemblies applied at one station.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AppliedSubassemblyCollection : ReadOnlyCollection<AppliedSubassembly>
    {
        internal AppliedSubassemblyCollection(IList<AppliedSubassembly> applied) : base(applied) { }
    }
}
