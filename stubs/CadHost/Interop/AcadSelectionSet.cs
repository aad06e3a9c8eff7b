// Stand-in of the CAD host's COM interface: a named selection set of a document.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public partial interface AcadSelectionSet
    {
        void Clear();
        void AddItems(object pSelectionSet);
    }

    internal partial class ComSelectionSet : AcadSelectionSet
    {
        internal List<AcadEntity> Items { get; } = new List<AcadEntity>();
        public void Clear() => Items.Clear();
        public void AddItems(object pSelectionSet)
        {
            foreach (var item in (IEnumerable)pSelectionSet) Items.Add((AcadEntity)item);
        }
    }
}
