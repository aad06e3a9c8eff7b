// Stand-in of the civil intersection: its corridor and the alignments and profiles that belong to it
// (curb returns, offsets), kept as <Member Id="handle"/> children in the drawing file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Intersection : Entity
    {
        public ObjectId CorridorId { get; internal set; }
        internal List<ObjectId> MemberIds { get; } = new List<ObjectId>();

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) =>
            MemberIds.AddRange(e.Elements("Member").Select(c => resolve((string)c.Attribute("Id"))));
        internal override void WriteChildren(XElement e) =>
            e.Add(MemberIds.Select(id => new XElement("Member", new XAttribute("Id", id.Handle.ToString()))));
    }
}
