// Stand-in of the civil collection of a subassembly's parameters of type double.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParamDoubleCollection : ReadOnlyCollection<ParamDouble>
    {
        internal ParamDoubleCollection(IList<ParamDouble> parameters) : base(parameters) { }
    }
}
