// Stand-in of a civil corridor region's target: what kind, for which subassembly's logical name, and the
// ids of the objects targeted.
using System;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SubassemblyTargetInfo
    {
        private SubassemblyTargetInfo() { }

        public SubassemblyLogicalNameType TargetType { get; internal set; }
        public string SubassemblyName { get; internal set; }
        public string LogicalName { get; internal set; }
        /// <summary>
        /// The setter is private here. In the real class, callers assign a new ObjectIdCollection
        /// to TargetIds.
        /// </summary>
        public ObjectIdCollection TargetIds { get; private set; } = new ObjectIdCollection();

        internal static SubassemblyTargetInfo Read(XElement e, Func<string, ObjectId> resolve)
        {
            var t = new SubassemblyTargetInfo
            {
                TargetType = (SubassemblyLogicalNameType)Enum.Parse(typeof(SubassemblyLogicalNameType), (string)e.Attribute("Type") ?? "Surface", true),
                SubassemblyName = (string)e.Attribute("SubassemblyName"),
                LogicalName = (string)e.Attribute("LogicalName"),
            };
            foreach (var h in ((string)e.Attribute("Ids") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) t.TargetIds.Add(resolve(h));
            return t;
        }

        internal XElement Write()
        {
            var e = new XElement("Target", new XAttribute("Type", TargetType), new XAttribute("Ids", string.Join(" ", TargetIds.Select(i => i.Handle))));
            if (SubassemblyName != null) e.Add(new XAttribute("SubassemblyName", SubassemblyName));
            if (LogicalName != null) e.Add(new XAttribute("LogicalName", LogicalName));
            return e;
        }
    }
}
