// Stand-in of the CAD host's COM interface: a document's named selection sets.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Interop
{
    public partial interface AcadSelectionSets
    {
        AcadSelectionSet Item(object Index);
        AcadSelectionSet Add(string Name);
    }

    internal partial class ComSelectionSets : AcadSelectionSets
    {
        private readonly Dictionary<string, ComSelectionSet> sets = new Dictionary<string, ComSelectionSet>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>The set of that name; the COM error (an exception) when there is none.</summary>
        public AcadSelectionSet Item(object Index)
        {
            if (!sets.TryGetValue(Index.ToString(), out var set)) throw new Exception(ErrorStatus.KeyNotFound, "No selection set named " + Index);
            return set;
        }

        public AcadSelectionSet Add(string Name) => sets[Name] = new ComSelectionSet();
    }
}
