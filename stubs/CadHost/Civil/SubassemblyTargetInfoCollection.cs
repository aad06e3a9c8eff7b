// Stand-in of a civil collection of corridor targets.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SubassemblyTargetInfoCollection : ReadOnlyCollection<SubassemblyTargetInfo>
    {
        internal SubassemblyTargetInfoCollection(IList<SubassemblyTargetInfo> targets) : base(targets) { }
    }
}
