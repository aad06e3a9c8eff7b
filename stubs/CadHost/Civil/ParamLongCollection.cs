// Stand-in of the civil collection of a subassembly's parameters of type int.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParamLongCollection : ReadOnlyCollection<ParamLong>
    {
        internal ParamLongCollection(IList<ParamLong> parameters) : base(parameters) { }
    }
}
