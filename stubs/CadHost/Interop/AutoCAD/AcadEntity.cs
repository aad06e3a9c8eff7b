// Stand-in of the CAD host's COM interop: entities (lightweight polylines, lines, arcs) as views of
// the stand-in's entities, with their intersections computed in the plane.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>
    /// Holds only acExtendNone, whereas the host's COM enum also has acExtendThisEntity,
    /// acExtendOtherEntity and acExtendBoth, which extend one or both entities before they are
    /// intersected.
    /// </summary>
    public enum AcExtendOption { acExtendNone = 0 }

    public partial interface IAcadEntity
    {
        string EntityName { get; }
        void Delete();
        /// <summary>The points where the two entities meet, as x, y, z triples.</summary>
        object IntersectWith(object intersectObject, AcExtendOption option);
    }
    public partial interface IAcadLWPolyline : IAcadEntity
    {
        /// <summary>The vertices as x, y pairs.</summary>
        object Coordinates { get; }
        void SetBulge(int index, double bulge);
        /// <summary>Breaks the polyline into lines and arcs, added to the drawing.</summary>
        object Explode();
    }
    public partial interface AcadLWPolyline : IAcadLWPolyline { }
    public partial interface IAcadLine : IAcadEntity
    {
        double Length { get; }
        object StartPoint { get; }
        object EndPoint { get; }
    }
    public partial interface IAcadArc : IAcadEntity
    {
        double ArcLength { get; }
        object StartPoint { get; }
        object EndPoint { get; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        double TotalAngle { get; }
    }

    public abstract partial class AcadEntityClass : IAcadEntity
    {
        internal abstract Entity Entity { get; }
        public string EntityName => "AcDb" + Entity.GetType().Name;
        public void Delete() => Entity.Erase();
        internal abstract IEnumerable<PlaneSegment> Segments { get; }

        /// <summary>
        /// The option argument is ignored and the segments are cut in the XY plane only, so every
        /// point comes back with z as 0, where the host intersects the entities in space; points
        /// within 1e-9 in x and y of one already found are given once.
        /// </summary>
        public object IntersectWith(object intersectObject, AcExtendOption option)
        {
            var other = ((AcadEntityClass)intersectObject).Segments.ToList();
            var points = new List<double>();
            foreach (var a in Segments)
                foreach (var b in other)
                    foreach (var p in a.Intersections(b))
                        if (!Enumerable.Range(0, points.Count / 3).Any(i => Math.Abs(points[3 * i] - p.X) < 1e-9 && Math.Abs(points[3 * i + 1] - p.Y) < 1e-9))
                            points.AddRange(new[] { p.X, p.Y, 0.0 });
            return points.ToArray();
        }
    }

    public partial class AcadLWPolylineClass : AcadEntityClass, AcadLWPolyline
    {
        private readonly Polyline polyline;
        internal AcadLWPolylineClass(Polyline polyline) { this.polyline = polyline; }
        internal override Entity Entity => polyline;
        /// <summary>
        /// Only the segments between consecutive vertices are made, so a closed polyline's segment
        /// from its last vertex back to the first is left out, here and so in IntersectWith and
        /// Explode, while the host treats that closing segment as part of the polyline.
        /// </summary>
        internal override IEnumerable<PlaneSegment> Segments =>
            Enumerable.Range(0, Math.Max(0, polyline.NumberOfVertices - 1)).Select(i =>
                PlaneSegment.FromBulge(polyline.GetPoint2dAt(i), polyline.GetPoint2dAt(i + 1), polyline.GetBulgeAt(i)));

        public object Coordinates => Enumerable.Range(0, polyline.NumberOfVertices).SelectMany(i => new[] { polyline.GetPoint2dAt(i).X, polyline.GetPoint2dAt(i).Y }).ToArray();
        public void SetBulge(int index, double bulge) => polyline.SetBulge(index, bulge);

        /// <summary>
        /// The parts go to the current space, not necessarily the polyline's own, and take only its
        /// layer, while the host's explode keeps properties such as color and linetype; as in the
        /// host, the polyline itself stays in the drawing.
        /// </summary>
        public object Explode()
        {
            var space = (BlockTableRecord)polyline.Database.CurrentSpaceId.Object;
            var parts = new List<object>();
            foreach (var s in Segments)
            {
                if (s.IsArc)
                {
                    var a0 = s.Sweep > 0 ? s.StartAngle : s.StartAngle + s.Sweep;
                    var arc = new Arc { Center = new Point3d(s.Center.X, s.Center.Y, 0), Radius = s.Radius, StartAngle = PlaneSegment.Normal(a0), EndAngle = PlaneSegment.Normal(a0 + Math.Abs(s.Sweep)), Layer = polyline.Layer };
                    space.AppendEntity(arc);
                    parts.Add(new AcadArcClass(arc));
                }
                else
                {
                    var line = new Line(new Point3d(s.Start.X, s.Start.Y, 0), new Point3d(s.End.X, s.End.Y, 0)) { Layer = polyline.Layer };
                    space.AppendEntity(line);
                    parts.Add(new AcadLineClass(line));
                }
            }
            return parts.ToArray();
        }
    }

    public partial class AcadLineClass : AcadEntityClass, IAcadLine
    {
        private readonly Line line;
        internal AcadLineClass(Line line) { this.line = line; }
        internal override Entity Entity => line;
        internal override IEnumerable<PlaneSegment> Segments => new[] { PlaneSegment.FromBulge(new Point2d(line.StartPoint.X, line.StartPoint.Y), new Point2d(line.EndPoint.X, line.EndPoint.Y), 0) };
        public double Length => line.Length;
        public object StartPoint => new[] { line.StartPoint.X, line.StartPoint.Y, line.StartPoint.Z };
        public object EndPoint => new[] { line.EndPoint.X, line.EndPoint.Y, line.EndPoint.Z };
    }

    public partial class AcadArcClass : AcadEntityClass, IAcadArc
    {
        private readonly Arc arc;
        internal AcadArcClass(Arc arc) { this.arc = arc; }
        internal override Entity Entity => arc;
        internal override IEnumerable<PlaneSegment> Segments => new[] { PlaneSegment.OfArc(new Point2d(arc.Center.X, arc.Center.Y), arc.Radius, arc.StartAngle, TotalAngle) };
        public double StartAngle { get => arc.StartAngle; set => arc.StartAngle = value; }
        public double EndAngle { get => arc.EndAngle; set => arc.EndAngle = value; }
        public double TotalAngle => PlaneSegment.Normal(arc.EndAngle - arc.StartAngle);
        public double ArcLength => arc.Radius * TotalAngle;
        public object StartPoint => At(arc.StartAngle);
        public object EndPoint => At(arc.EndAngle);
        private double[] At(double angle) => new[] { arc.Center.X + arc.Radius * Math.Cos(angle), arc.Center.Y + arc.Radius * Math.Sin(angle), arc.Center.Z };
    }

    /// <summary>A line or arc segment in the plane, and where two of them meet.</summary>
    internal class PlaneSegment
    {
        public Point2d Start, End, Center;
        public bool IsArc;
        public double Radius, StartAngle, Sweep;

        internal static double Normal(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }

        internal static PlaneSegment FromBulge(Point2d a, Point2d b, double bulge)
        {
            var s = new PlaneSegment { Start = a, End = b };
            if (Math.Abs(bulge) < 1e-12 || a.GetDistanceTo(b) < 1e-12) return s;
            var sweep = 4 * Math.Atan(bulge);
            var chord = a.GetDistanceTo(b);
            var r = chord / (2 * Math.Sin(Math.Abs(sweep) / 2));
            var mid = new Point2d((a.X + b.X) / 2, (a.Y + b.Y) / 2);
            var u = (b - a) / chord;
            var normal = new Vector2d(-u.Y, u.X);
            var d = r * Math.Cos(sweep / 2) * Math.Sign(sweep);
            s.IsArc = true; s.Radius = r; s.Sweep = sweep;
            s.Center = mid + normal * d;
            s.StartAngle = Math.Atan2(a.Y - s.Center.Y, a.X - s.Center.X);
            return s;
        }

        internal static PlaneSegment OfArc(Point2d center, double radius, double start, double sweep) =>
            new PlaneSegment
            {
                IsArc = true, Center = center, Radius = radius, StartAngle = start, Sweep = sweep,
                Start = new Point2d(center.X + radius * Math.Cos(start), center.Y + radius * Math.Sin(start)),
                End = new Point2d(center.X + radius * Math.Cos(start + sweep), center.Y + radius * Math.Sin(start + sweep)),
            };

        private bool Holds(Point2d p)
        {
            const double eps = 1e-9;
            if (!IsArc)
            {
                var len = Start.GetDistanceTo(End);
                return Math.Abs(Start.GetDistanceTo(p) + p.GetDistanceTo(End) - len) < eps * Math.Max(1, len);
            }
            var a = Normal(Math.Atan2(p.Y - Center.Y, p.X - Center.X) - StartAngle);
            if (Sweep < 0) a = Normal(-a);
            return a <= Math.Abs(Sweep) + eps || a >= 2 * Math.PI - eps;
        }

        /// <summary>The points that lie on both segments (their carrier lines or circles cut, then kept where both hold them).</summary>
        internal IEnumerable<Point2d> Intersections(PlaneSegment o)
        {
            IEnumerable<Point2d> candidates;
            if (!IsArc && !o.IsArc) candidates = LineLine(Start, End, o.Start, o.End);
            else if (!IsArc) candidates = LineCircle(Start, End, o.Center, o.Radius);
            else if (!o.IsArc) candidates = LineCircle(o.Start, o.End, Center, Radius);
            else candidates = CircleCircle(Center, Radius, o.Center, o.Radius);
            return candidates.Where(p => Holds(p) && o.Holds(p)).ToList();
        }

        private static IEnumerable<Point2d> LineLine(Point2d a, Point2d b, Point2d c, Point2d d)
        {
            var r = b - a; var s = d - c;
            var den = r.X * s.Y - r.Y * s.X;
            if (Math.Abs(den) < 1e-15) yield break;
            var t = ((c.X - a.X) * s.Y - (c.Y - a.Y) * s.X) / den;
            yield return a + r * t;
        }

        private static IEnumerable<Point2d> LineCircle(Point2d a, Point2d b, Point2d c, double r)
        {
            var d = b - a; var f = a - c;
            double A = d.X * d.X + d.Y * d.Y, B = 2 * (f.X * d.X + f.Y * d.Y), C = f.X * f.X + f.Y * f.Y - r * r;
            var disc = B * B - 4 * A * C;
            if (A < 1e-30 || disc < 0) yield break;
            var sq = Math.Sqrt(disc);
            yield return a + d * ((-B - sq) / (2 * A));
            if (sq > 0) yield return a + d * ((-B + sq) / (2 * A));
        }

        private static IEnumerable<Point2d> CircleCircle(Point2d c0, double r0, Point2d c1, double r1)
        {
            var dist = c0.GetDistanceTo(c1);
            if (dist < 1e-12 || dist > r0 + r1 || dist < Math.Abs(r0 - r1)) yield break;
            var a = (r0 * r0 - r1 * r1 + dist * dist) / (2 * dist);
            var h = Math.Sqrt(Math.Max(0, r0 * r0 - a * a));
            var u = (c1 - c0) / dist;
            var m = c0 + u * a;
            yield return m + new Vector2d(-u.Y, u.X) * h;
            if (h > 0) yield return m - new Vector2d(-u.Y, u.X) * h;
        }
    }
}
