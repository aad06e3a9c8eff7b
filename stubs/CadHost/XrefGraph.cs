// Stand-in of the CAD host's xref graph: the drawing (node 0) and its xref blocks.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// This stub has two statuses, while AutoCAD's XrefStatus also covers unloaded, unreferenced,
    /// unresolved and file-not-found xrefs.
    /// </summary>
    public enum XrefStatus { NotAnXref = 0, Resolved = 1 }

    public partial class XrefGraph
    {
        private readonly List<XrefGraphNode> nodes = new List<XrefGraphNode>();
        internal XrefGraph(IEnumerable<BlockTableRecord> xrefs)
        {
            nodes.Add(new XrefGraphNode(ObjectId.Null, XrefStatus.NotAnXref));
            nodes.AddRange(xrefs.Select(b => new XrefGraphNode(b.ObjectId, b.XrefStatus)));
        }
        public int NumNodes => nodes.Count;
        public XrefGraphNode GetXrefNode(int index) => nodes[index];
    }

    public partial class XrefGraphNode
    {
        internal XrefGraphNode(ObjectId blockTableRecordId, XrefStatus status) { BlockTableRecordId = blockTableRecordId; XrefStatus = status; }
        public ObjectId BlockTableRecordId { get; }
        public XrefStatus XrefStatus { get; }
    }
}
