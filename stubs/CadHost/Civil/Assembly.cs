// Stand-in of the civil corridor assembly (a parent of subassemblies).
// Its groups list their subassemblies: <Group Name="Left" Subassemblies="41 42" />.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Assembly : Entity
    {
        private readonly List<AssemblyGroup> groups = new List<AssemblyGroup>();

        public AssemblyGroupCollection Groups => new AssemblyGroupCollection(groups);

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            groups.Clear();
            foreach (var g in e.Elements("Group")) groups.Add(AssemblyGroup.Read(g, resolve));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var g in groups) e.Add(g.Write());
        }
    }
}
