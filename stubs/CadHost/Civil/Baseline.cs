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

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>Where a baseline's stations lie: along its feature line (stationed from 0 at its start, elevations
    /// from the feature line) or along its alignment with its profile's elevations; offsets are positive to the right.</summary>
    public partial class Baseline
    {
        internal Corridor Corridor => corridor;

        public CorridorBaselineType BaselineType { get; set; } = CorridorBaselineType.Main;

        /// <summary>The stations of all its regions where an assembly is applied, in order.</summary>
        public double[] SortedStations() => Regions.SelectMany(r => r.Applied).Select(a => a.Station).Distinct().OrderBy(s => s).ToArray();

        public AppliedAssembly GetAppliedAssemblyAtStation(double station) =>
            Regions.SelectMany(r => r.Applied).FirstOrDefault(a => Math.Abs(a.Station - station) < 1e-6)
            ?? throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "No assembly is applied at station " + station + ".");

        /// <summary>The point at a station, offset and elevation above the baseline (X, Y and Z of the given point).</summary>
        public Autodesk.AutoCAD.Geometry.Point3d StationOffsetElevationToXYZ(Autodesk.AutoCAD.Geometry.Point3d stationOffsetElevation)
        {
            double station = stationOffsetElevation.X, offset = stationOffsetElevation.Y, elevation = stationOffsetElevation.Z;
            if (IsFeatureLineBased())
            {
                var (point, direction) = ((FeatureLine)FeatureLineId.Object).Path.AtDistance(station);
                return new Autodesk.AutoCAD.Geometry.Point3d(point.X + direction.Y * offset, point.Y - direction.X * offset, point.Z + elevation);
            }
            double x = 0, y = 0;
            ((Alignment)AlignmentId.Object).PointLocation(station, offset, ref x, ref y);
            return new Autodesk.AutoCAD.Geometry.Point3d(x, y, ((Profile)ProfileId.Object).ElevationAt(station) + elevation);
        }

        /// <summary>The feature lines that the corridor makes along the baseline, by code.</summary>
        public BaselineFeatureLines MainBaselineFeatureLines => new BaselineFeatureLines(this);
    }
}
