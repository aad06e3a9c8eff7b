// Stand-in of a region of a civil corridor's baseline: its station range, assembly, targets and the
// assemblies applied at its stations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class BaselineRegion
    {
        internal readonly List<SubassemblyTargetInfo> Targets = new List<SubassemblyTargetInfo>();
        internal readonly List<AppliedAssembly> Applied = new List<AppliedAssembly>();

        private BaselineRegion() { }

        public string Name { get; set; }
        public double StartStation { get; set; }
        public double EndStation { get; set; }
        public ObjectId AssemblyId { get; set; }
        public bool NeedsProcessing { get; internal set; } = true;
        public AppliedAssemblyCollection AppliedAssemblies => new AppliedAssemblyCollection(Applied);

        public SubassemblyTargetInfoCollection GetTargets() => new SubassemblyTargetInfoCollection(Targets.ToList());

        /// <summary>The stations where the assembly is applied, in order.</summary>
        public double[] SortedStations() => Applied.Select(a => a.Station).OrderBy(s => s).ToArray();

        internal static BaselineRegion Read(Baseline baseline, XElement e, Func<string, ObjectId> resolve)
        {
            var r = new BaselineRegion();
            DrawingFile.ReadAttributes(r, e, resolve);
            foreach (var t in e.Elements("Target")) r.Targets.Add(SubassemblyTargetInfo.Read(t, resolve));
            foreach (var a in e.Elements("AppliedAssembly")) r.Applied.Add(AppliedAssembly.Read(baseline, a, resolve));
            return r;
        }

        internal XElement Write()
        {
            var e = DrawingFile.WriteAttributes("Region", this);
            foreach (var t in Targets) e.Add(t.Write());
            foreach (var a in Applied) e.Add(a.Write());
            return e;
        }
    }
}
