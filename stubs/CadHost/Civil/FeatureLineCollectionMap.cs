// Stand-in of the civil map of a baseline's corridor feature lines: one collection for each code. In each
// region (sub-corridor) the points of a code join across its stations, the k-th from the left at each station
// in the k-th line.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLineCollectionMap : IEnumerable<FeatureLineCollection>
    {
        private readonly List<FeatureLineCollection> collections = new List<FeatureLineCollection>();

        internal FeatureLineCollectionMap(Baseline baseline)
        {
            var regions = baseline.Regions.Select(r => r.Applied.OrderBy(a => a.Station)
                .Select(a => (a.Station, points: a.Subassemblies.SelectMany(s => s.PointList).ToList())).ToList()).ToList();
            var codes = regions.SelectMany(r => r).SelectMany(s => s.points).SelectMany(p => p.CorridorCodes).Distinct().ToList();
            foreach (var code in codes)
            {
                var lines = new List<CorridorFeatureLine>();
                foreach (var stations in regions)
                {
                    var byStation = stations.Select(s => (s.Station, points: s.points.Where(p => p.CorridorCodes.Contains(code))
                        .OrderBy(p => p.StationOffsetElevationToBaseline.Y).ToList())).ToList();
                    int count = byStation.Count == 0 ? 0 : byStation.Max(s => s.points.Count);
                    for (int k = 0; k < count; k++)
                        lines.Add(new CorridorFeatureLine(baseline, code,
                            byStation.Where(s => s.points.Count > k).Select(s => new FeatureLinePoint(s.points[k].XYZ, s.Station)).ToList()));
                }
                collections.Add(new FeatureLineCollection(lines));
            }
        }

        public IEnumerator<FeatureLineCollection> GetEnumerator() => collections.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
