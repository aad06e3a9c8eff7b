// Stand-in of the civil graphs (profile, section and mass haul views): the objects projected into
// the view are kept as <Projected Id="handle"/> children in the drawing file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Graph : Entity
    {
        internal List<ObjectId> ProjectedIds { get; } = new List<ObjectId>();

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) =>
            ProjectedIds.AddRange(e.Elements("Projected").Select(c => resolve((string)c.Attribute("Id"))));
        internal override void WriteChildren(XElement e) =>
            e.Add(ProjectedIds.Select(id => new XElement("Projected", new XAttribute("Id", id.Handle.ToString()))));
    }
}
