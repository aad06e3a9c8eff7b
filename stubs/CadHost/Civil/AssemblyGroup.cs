// Stand-in of a group of a civil assembly: its subassemblies, in order.
using System;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AssemblyGroup
    {
        private ObjectIdCollection subassemblies = new ObjectIdCollection();

        private AssemblyGroup() { }

        public string Name { get; internal set; }

        public ObjectIdCollection GetSubassemblyIds() => new ObjectIdCollection(subassemblies.ToArray());

        internal static AssemblyGroup Read(XElement e, Func<string, ObjectId> resolve)
        {
            var g = new AssemblyGroup { Name = (string)e.Attribute("Name") };
            foreach (var h in ((string)e.Attribute("Subassemblies") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) g.subassemblies.Add(resolve(h));
            return g;
        }

        internal XElement Write()
        {
            var e = new XElement("Group", new XAttribute("Subassemblies", string.Join(" ", subassemblies.Select(i => i.Handle))));
            if (Name != null) e.Add(new XAttribute("Name", Name));
            return e;
        }
    }
}
