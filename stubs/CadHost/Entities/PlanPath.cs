// Part of the CAD host stand-in: the geometry of its curves in plan. A path runs through points, each
// segment straight or a circular arc (the bulge of a polyline: the tangent of a quarter of the arc's
// angle, positive counter-clockwise); elevations change linearly along each segment. Distances,
// nearest points, points on the path and crossings are measured in plan.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal sealed class PlanPath
    {
        internal const double Tolerance = 1e-6;
        internal readonly List<Point3d> Points;
        internal readonly List<double> Bulges;
        internal readonly bool Closed;

        internal PlanPath(IEnumerable<Point3d> points, IEnumerable<double> bulges, bool closed)
        {
            Points = points.ToList();
            Bulges = (bulges ?? Enumerable.Empty<double>()).ToList();
            while (Bulges.Count < Points.Count) Bulges.Add(0);
            Closed = closed && Points.Count > 2;
        }

        internal int SegmentCount => Points.Count < 2 ? 0 : Closed ? Points.Count : Points.Count - 1;
        internal Point3d Start(int i) => Points[i];
        internal Point3d End(int i) => Points[(i + 1) % Points.Count];
        internal double Bulge(int i) => Bulges[i];

        internal static double Plan(Point3d a, Point3d b) => Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));

        /// <summary>The centre, radius, start angle and (signed) swept angle of an arc segment.</summary>
        internal (Point2d center, double radius, double start, double sweep) Arc(int i)
        {
            Point3d a = Start(i), b = End(i);
            double bulge = Bulge(i), c = Plan(a, b);
            double ux = (b.X - a.X) / c, uy = (b.Y - a.Y) / c;
            double h = c / 2 * (1 - bulge * bulge) / (2 * bulge);
            var center = new Point2d((a.X + b.X) / 2 - uy * h, (a.Y + b.Y) / 2 + ux * h);
            double radius = Math.Sqrt((a.X - center.X) * (a.X - center.X) + (a.Y - center.Y) * (a.Y - center.Y));
            return (center, radius, Math.Atan2(a.Y - center.Y, a.X - center.X), 4 * Math.Atan(bulge));
        }

        internal bool IsArc(int i) => Math.Abs(Bulge(i)) > 1e-12 && Plan(Start(i), End(i)) > 0;

        internal double SegmentLength(int i)
        {
            if (!IsArc(i)) return Plan(Start(i), End(i));
            var arc = Arc(i);
            return arc.radius * Math.Abs(arc.sweep);
        }

        internal double Length => Enumerable.Range(0, SegmentCount).Sum(SegmentLength);

        /// <summary>The point at a fraction t of segment i (by length), its elevation interpolated.</summary>
        internal Point3d PointOn(int i, double t)
        {
            Point3d a = Start(i), b = End(i);
            double z = a.Z + (b.Z - a.Z) * t;
            if (!IsArc(i)) return new Point3d(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, z);
            var arc = Arc(i);
            double angle = arc.start + arc.sweep * t;
            return new Point3d(arc.center.X + arc.radius * Math.Cos(angle), arc.center.Y + arc.radius * Math.Sin(angle), z);
        }

        /// <summary>The fraction of segment i nearest the point in plan (kept within the segment unless extend).</summary>
        internal double ClosestOn(int i, Point3d p, bool extend)
        {
            Point3d a = Start(i), b = End(i);
            double t;
            if (!IsArc(i))
            {
                double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
                t = len2 == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2;
            }
            else
            {
                var arc = Arc(i);
                double sweep = Math.Abs(arc.sweep);
                double u = Normalize(Math.Sign(arc.sweep) * (Math.Atan2(p.Y - arc.center.Y, p.X - arc.center.X) - arc.start));
                // Beyond the arc's ends: the nearer end.
                t = u <= sweep ? u / sweep : Plan(PointOn(i, 0), p) <= Plan(PointOn(i, 1), p) ? 0 : 1;
            }
            return extend ? t : Math.Max(0, Math.Min(1, t));
        }

        private static double Normalize(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>The segment and fraction of the point of the path nearest the given one in plan.</summary>
        internal (int segment, double t) Closest(Point3d p, bool extend)
        {
            var best = (segment: 0, t: 0.0);
            double bestDistance = double.MaxValue;
            for (int i = 0; i < SegmentCount; i++)
            {
                bool extendHere = extend && !Closed && (i == 0 || i == SegmentCount - 1);
                double t = ClosestOn(i, p, extendHere);
                if (extendHere && i == 0 && i != SegmentCount - 1 && t > 1) t = 1;
                if (extendHere && i == SegmentCount - 1 && i != 0 && t < 0) t = 0;
                double d = Plan(PointOn(i, t), p);
                if (d < bestDistance - 1e-12) { bestDistance = d; best = (i, t); }
            }
            return best;
        }

        internal Point3d ClosestPoint(Point3d p, bool extend)
        {
            if (SegmentCount == 0) return Points.Count > 0 ? Points[0] : p;
            var (i, t) = Closest(p, extend);
            return PointOn(i, t);
        }

        /// <summary>The segment and fraction of a point that lies on the path in plan (false when it does not).</summary>
        internal bool TryLocate(Point3d p, out int segment, out double t)
        {
            segment = 0; t = 0;
            if (SegmentCount == 0) return false;
            (segment, t) = Closest(p, false);
            return Plan(PointOn(segment, t), p) <= Tolerance * Math.Max(1, Length);
        }

        /// <summary>The parameter of a place on the path: the segment's index plus the fraction along it.</summary>
        internal static double Parameter(int segment, double t) => segment + t;

        internal Point3d PointAtParameter(double parameter)
        {
            int i = Math.Max(0, Math.Min(SegmentCount - 1, (int)Math.Floor(parameter)));
            return PointOn(i, parameter - i);
        }

        internal double DistanceAt(int segment, double t) =>
            Enumerable.Range(0, segment).Sum(SegmentLength) + SegmentLength(segment) * t;

        /// <summary>The point at a distance along the path in plan (kept within it) and the path's direction there.</summary>
        internal (Point3d point, Vector2d direction) AtDistance(double distance)
        {
            for (int i = 0; i < SegmentCount; i++)
            {
                double length = SegmentLength(i);
                if (distance > length && i < SegmentCount - 1) { distance -= length; continue; }
                double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, distance / length));
                Point3d a = Start(i), b = End(i);
                var direction = new Vector2d(b.X - a.X, b.Y - a.Y).GetNormal();
                if (IsArc(i))
                {
                    var (center, _, start, sweep) = Arc(i);
                    double angle = start + sweep * t;
                    direction = new Vector2d(-Math.Sin(angle), Math.Cos(angle)) * Math.Sign(sweep);
                }
                return (PointOn(i, t), direction);
            }
            return (Points[0], new Vector2d(1, 0));
        }

        /// <summary>Where the path crosses another in plan (each crossing once), with this path's elevations there.</summary>
        internal List<Point3d> Crossings(PlanPath other)
        {
            var result = new List<Point3d>();
            for (int i = 0; i < SegmentCount; i++)
                for (int j = 0; j < other.SegmentCount; j++)
                    foreach (var c in Candidates(i, other, j))
                    {
                        var p = new Point3d(c.X, c.Y, 0);
                        double ti = ClosestOn(i, p, false), tj = other.ClosestOn(j, p, false);
                        if (Plan(PointOn(i, ti), p) > 1e-7 || Plan(other.PointOn(j, tj), p) > 1e-7) continue;
                        var point = PointOn(i, ti);
                        if (!result.Any(r => Plan(r, point) < 1e-7)) result.Add(point);
                    }
            return result;
        }

        /// <summary>The crossings of the lines or circles that two segments lie on.</summary>
        private IEnumerable<Point2d> Candidates(int i, PlanPath other, int j)
        {
            if (!IsArc(i) && !other.IsArc(j)) return LineLine(Start(i), End(i), other.Start(j), other.End(j));
            if (IsArc(i) && !other.IsArc(j)) return LineCircle(other.Start(j), other.End(j), Arc(i).center, Arc(i).radius);
            if (!IsArc(i)) return LineCircle(Start(i), End(i), other.Arc(j).center, other.Arc(j).radius);
            return CircleCircle(Arc(i).center, Arc(i).radius, other.Arc(j).center, other.Arc(j).radius);
        }

        private static IEnumerable<Point2d> LineLine(Point3d a, Point3d b, Point3d c, Point3d d)
        {
            double rx = b.X - a.X, ry = b.Y - a.Y, sx = d.X - c.X, sy = d.Y - c.Y;
            double den = rx * sy - ry * sx;
            if (Math.Abs(den) < 1e-15) yield break;
            double t = ((c.X - a.X) * sy - (c.Y - a.Y) * sx) / den;
            yield return new Point2d(a.X + rx * t, a.Y + ry * t);
        }

        private static IEnumerable<Point2d> LineCircle(Point3d a, Point3d b, Point2d center, double r)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, fx = a.X - center.X, fy = a.Y - center.Y;
            double qa = dx * dx + dy * dy, qb = 2 * (fx * dx + fy * dy), qc = fx * fx + fy * fy - r * r;
            double disc = qb * qb - 4 * qa * qc;
            if (qa == 0 || disc < 0) yield break;
            foreach (var s in new[] { -1, 1 })
            {
                double t = (-qb + s * Math.Sqrt(disc)) / (2 * qa);
                yield return new Point2d(a.X + dx * t, a.Y + dy * t);
            }
        }

        private static IEnumerable<Point2d> CircleCircle(Point2d c1, double r1, Point2d c2, double r2)
        {
            double d = c1.GetDistanceTo(c2);
            if (d == 0 || d > r1 + r2 || d < Math.Abs(r1 - r2)) yield break;
            double a = (r1 * r1 - r2 * r2 + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, r1 * r1 - a * a));
            double mx = c1.X + a * (c2.X - c1.X) / d, my = c1.Y + a * (c2.Y - c1.Y) / d;
            yield return new Point2d(mx + h * (c2.Y - c1.Y) / d, my - h * (c2.X - c1.X) / d);
            yield return new Point2d(mx - h * (c2.Y - c1.Y) / d, my + h * (c2.X - c1.X) / d);
        }
    }
}
