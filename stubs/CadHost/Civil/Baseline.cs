// Stand-in of a civil corridor's baseline: its alignment and profile (or feature line) and its regions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Baseline : BaseBaseline
    {
        internal readonly List<BaselineRegion> Regions = new List<BaselineRegion>();
        private Corridor corridor;

        private Baseline() { }

        public string Name { get; set; }
        public ObjectId AlignmentId { get; set; }
        public ObjectId ProfileId { get; set; }
        /// <summary>The feature line that the baseline follows in place of an alignment and profile, if any.</summary>
        public ObjectId FeatureLineId { get; set; }
        public bool NeedsProcessing { get; internal set; } = true;
        [XmlIgnore] public ObjectId CorridorId => corridor.ObjectId;
        public BaselineRegionCollection BaselineRegions => new BaselineRegionCollection(Regions);

        public bool IsFeatureLineBased() => !FeatureLineId.IsNull;

        /// <summary>Rebuilds the corridor at a station. The stand-in has no corridor engine: what the
        /// subassemblies calculated there stays as the drawing gives it; their parameters keep what was set.</summary>
        public void UpdateStation(double station)
        {
        }

        internal static Baseline Read(Corridor corridor, XElement e, Func<string, ObjectId> resolve)
        {
            var b = new Baseline { corridor = corridor };
            DrawingFile.ReadAttributes(b, e, resolve);
            foreach (var r in e.Elements("Region")) b.Regions.Add(BaselineRegion.Read(b, r, resolve));
            return b;
        }

        internal XElement Write()
        {
            var e = DrawingFile.WriteAttributes("Baseline", this);
            foreach (var r in Regions) e.Add(r.Write());
            return e;
        }
    }
}
