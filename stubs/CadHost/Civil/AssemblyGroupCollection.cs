// Stand-in of the civil collection of an assembly's groups.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AssemblyGroupCollection : ReadOnlyCollection<AssemblyGroup>
    {
        internal AssemblyGroupCollection(IList<AssemblyGroup> groups) : base(groups) { }
    }
}
