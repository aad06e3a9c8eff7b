// Stand-in of the civil pressure pipe network: its parts are the pressure parts that name it, its
// pipe runs (a path alignment and a profile each) are kept as <PipeRun Path="handle" Profile="handle"/>
// children in the drawing file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PressurePipeNetwork : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        internal List<(ObjectId Path, ObjectId Profile)> PipeRuns { get; } = new List<(ObjectId, ObjectId)>();

        public bool IsEmpty => Database == null || !Database.ObjectsOf<PressurePart>().Any(p => p.NetworkId == ObjectId);
        public bool HasPipeRun => PipeRuns.Count > 0;

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) =>
            PipeRuns.AddRange(e.Elements("PipeRun").Select(c => (resolve((string)c.Attribute("Path") ?? ""), resolve((string)c.Attribute("Profile") ?? ""))));
        internal override void WriteChildren(XElement e) =>
            e.Add(PipeRuns.Select(r => new XElement("PipeRun", new XAttribute("Path", r.Path.Handle.ToString()), new XAttribute("Profile", r.Profile.Handle.ToString()))));
    }
}
