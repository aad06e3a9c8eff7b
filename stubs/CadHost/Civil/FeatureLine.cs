// Stand-in of the civil FeatureLine object.
// Its points run from start to end: PIs (the corners of its plan path, each with the bulge of the path to
// the next PI) and elevation points (on the path between PIs, changing only the elevation). Elevations
// change linearly between points; no two points stand at one place in plan. In the drawing file:
//   <FeatureLine Handle="41" Name="Edge" SiteId="30">
//     <Point At="0,0,100" /><Point At="25,0,100.5" Kind="Elevation" /><Point At="50,0,101" Bulge="0.2" /><Point At="80,20,102" />
//   </FeatureLine>
// A change of its points leaves the corridors built on it out of date.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLine : Entity
    {
        private readonly List<(Point3d point, bool elevationPoint, double bulge)> points = new List<(Point3d, bool, double)>();

        public ObjectId SiteId { get; set; }

        [XmlIgnore] public Point3d StartPoint => points[0].point;
        [XmlIgnore] public Point3d EndPoint => points[points.Count - 1].point;

        public Point3dCollection GetPoints(FeatureLinePointType pointType) =>
            new Point3dCollection(points.Where(p => pointType == FeatureLinePointType.AllPoints || p.elevationPoint == (pointType == FeatureLinePointType.ElevationPoint))
                .Select(p => p.point).ToArray());

        /// <summary>Sets the elevation of a point, counted among all points.</summary>
        public void SetPointElevation(int index, double elevation)
        {
            if (index < 0 || index >= points.Count) throw new Exception(ErrorStatus.InvalidIndex);
            var p = points[index];
            points[index] = (new Point3d(p.point.X, p.point.Y, elevation), p.elevationPoint, p.bulge);
            Changed();
        }

        public void InsertPIPoint(Point3d point) => Insert(point, false);
        public void InsertElevationPoint(Point3d point) => Insert(point, true);
        public void DeletePIPoint(Point3d point) => Delete(point, false);
        public void DeleteElevationPoint(Point3d point) => Delete(point, true);

        /// <summary>The bulge of the stretch from a point (counted among all points) to the next.</summary>
        public double GetBulge(int index)
        {
            var pis = PIPath;
            var (segment, from) = OnPIPath(index);
            if (!pis.IsArc(segment)) return 0;
            var to = index + 1 < points.Count && !points[index + 1].elevationPoint ? 1.0 : OnPIPath(index + 1).t;
            return Math.Tan(pis.Arc(segment).sweep * (to - from) / 4);
        }

        /// <summary>The curve of its plan path through the PIs, at elevation 0.</summary>
        [XmlIgnore]
        public override Curve BaseCurve
        {
            get
            {
                var pl = new Polyline();
                foreach (var p in points.Where(p => !p.elevationPoint))
                    pl.AddVertexAt(pl.NumberOfVertices, new Point2d(p.point.X, p.point.Y), p.bulge, 0, 0);
                return pl;
            }
        }

        /// <summary>The point of the feature line nearest the given one when looking along the direction (the stand-in looks along Z: in plan).</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend) => Path.ClosestPoint(givenPoint, extend);

        /// <summary>Its parameter: the index of the stretch (among all points) plus the fraction along it.</summary>
        public double GetParameterAtPoint(Point3d point) =>
            Path.TryLocate(point, out var i, out var t) ? PlanPath.Parameter(i, t) : throw new Exception(ErrorStatus.InvalidInput, "The point is not on the feature line.");

        /// <summary>All its points with the bulges of the stretches between them.</summary>
        internal override PlanPath Path => new PlanPath(points.Select(p => p.point), Enumerable.Range(0, points.Count).Select(GetBulge), false);

        private PlanPath PIPath
        {
            get
            {
                var pis = points.Where(p => !p.elevationPoint).ToList();
                return new PlanPath(pis.Select(p => p.point), pis.Select(p => p.bulge), false);
            }
        }

        /// <summary>The PI stretch that a point lies on and its fraction along it.</summary>
        private (int segment, double t) OnPIPath(int index)
        {
            int segment = points.Take(index + 1).Count(p => !p.elevationPoint) - 1;
            if (!points[index].elevationPoint) return (Math.Min(segment, Math.Max(0, PIPath.SegmentCount - 1)), segment >= PIPath.SegmentCount ? 1 : 0);
            return (segment, PIPath.ClosestOn(segment, points[index].point, false));
        }

        /// <summary>Puts the point in on the stretch nearest it in plan, as given; a PI splits an arc into two arcs of the same circle.
        /// Where the feature line has a point already (in plan), none is added: a PI put there makes that point a PI.</summary>
        private void Insert(Point3d point, bool elevationPoint)
        {
            int existing = points.FindIndex(p => PlanPath.Plan(p.point, point) <= PlanPath.Tolerance);
            if (existing >= 0 && (elevationPoint || !points[existing].elevationPoint)) return;
            if (existing >= 0) points.RemoveAt(existing);
            var path = Path;
            if (path.SegmentCount == 0) throw new Exception(ErrorStatus.InvalidInput, "The feature line has no stretch to put a point on.");
            var (i, t) = path.Closest(point, false);
            double bulge = 0;
            if (!elevationPoint)
            {
                // The PI that starts the arc keeps the bulge of its first part; the new PI takes the rest.
                int pi = Enumerable.Range(0, i + 1).Last(k => !points[k].elevationPoint);
                var pis = PIPath;
                int segment = points.Take(pi + 1).Count(p => !p.elevationPoint) - 1;
                if (pis.IsArc(segment))
                {
                    double sweep = pis.Arc(segment).sweep, at = pis.ClosestOn(segment, point, false);
                    points[pi] = (points[pi].point, false, Math.Tan(sweep * at / 4));
                    bulge = Math.Tan(sweep * (1 - at) / 4);
                }
            }
            points.Insert(i + 1, (point, elevationPoint, bulge));
            Changed();
        }

        private void Delete(Point3d point, bool elevationPoint)
        {
            int index = points.FindIndex(p => p.elevationPoint == elevationPoint && p.point.IsEqualTo(point));
            if (index < 0) throw new Exception(ErrorStatus.InvalidInput, "No such point on the feature line.");
            points.RemoveAt(index);
            Changed();
        }

        /// <summary>The corridors that follow it are out of date once its points change.</summary>
        private void Changed()
        {
            if (Database == null) return;
            foreach (var corridor in Database.ObjectsOf<Corridor>().Where(c => c.Baselines.Any(b => b.FeatureLineId == ObjectId)))
                corridor.IsOutOfDate = true;
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            points.Clear();
            foreach (var p in e.Elements("Point"))
                points.Add(((Point3d)DrawingFile.Parse(typeof(Point3d), (string)p.Attribute("At"), resolve),
                    (string)p.Attribute("Kind") == "Elevation", (double?)p.Attribute("Bulge") ?? 0));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var (point, elevationPoint, bulge) in points)
            {
                var x = new XElement("Point", new XAttribute("At", DrawingFile.Format(point)));
                if (elevationPoint) x.Add(new XAttribute("Kind", "Elevation"));
                if (bulge != 0) x.Add(new XAttribute("Bulge", DrawingFile.Format(bulge)));
                e.Add(x);
            }
        }
    }
}
