// Stand-in of a civil collection of calculated links.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedLinkCollection : ReadOnlyCollection<CalculatedLink>
    {
        internal CalculatedLinkCollection(IList<CalculatedLink> links) : base(links) { }
    }
}
