// Stand-in of the CAD host's Polyline entity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline : Curve
    {
    }

    /// <summary>A lightweight polyline: its vertices, each with the bulge of the segment that starts at it.</summary>
    public partial class Polyline
    {
        private readonly List<(Point2d point, double bulge)> vertices = new List<(Point2d, double)>();
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, (pt, bulge));

        /// <summary>The area enclosed, the polyline taken as closed: the polygon's plus or minus the circular segment of each bulged side.</summary>
        [XmlIgnore]
        public double Area
        {
            get
            {
                double twice = 0, segments = 0;
                for (int i = 0; i < vertices.Count; i++)
                {
                    var (a, bulge) = vertices[i];
                    var b = vertices[(i + 1) % vertices.Count].point;
                    twice += a.X * b.Y - b.X * a.Y;
                    if (bulge == 0 || i == vertices.Count - 1) continue;
                    double angle = 4 * Math.Atan(Math.Abs(bulge)), radius = a.GetDistanceTo(b) / (2 * Math.Sin(angle / 2));
                    segments += Math.Sign(bulge) * radius * radius / 2 * (angle - Math.Sin(angle));
                }
                return Math.Abs(twice / 2 + segments);
            }
        }
    }

    /// <summary>Its vertices set by index, and the straight segments between them.</summary>
    public partial class Polyline
    {
        public double ConstantWidth { get; set; }
        public void SetPointAt(int index, Point2d point) => vertices[index] = (point, vertices[index].bulge);

        /// <summary>The segment that starts at the vertex (the last one of a closed polyline ends at the first vertex).</summary>
        public LineSegment2d GetLineSegment2dAt(int index) => new LineSegment2d(vertices[index].point, vertices[(index + 1) % vertices.Count].point);
    }

    /// <summary>The vertices read and written by the editors; the drawing file keeps them as Vertex children.</summary>
    public partial class Polyline
    {
        public bool Closed { get; set; }
        public int NumberOfVertices => vertices.Count;
        public void RemoveVertexAt(int index) => vertices.RemoveAt(index);
        public Point2d GetPoint2dAt(int index) => vertices[index].point;
        public Point3d GetPoint3dAt(int index) => new Point3d(vertices[index].point.X, vertices[index].point.Y, Elevation);
        public double GetBulgeAt(int index) => vertices[index].bulge;
        /// <summary>Sets the bulge of the segment that starts at the vertex (for the COM polyline).</summary>
        internal void SetBulge(int index, double bulge) => vertices[index] = (vertices[index].point, bulge);
        [XmlIgnore] public override Point3d StartPoint { get => vertices.Count == 0 ? Point3d.Origin : GetPoint3dAt(0); set { } }
        [XmlIgnore] public override Point3d EndPoint { get => vertices.Count == 0 ? Point3d.Origin : Closed ? GetPoint3dAt(0) : GetPoint3dAt(vertices.Count - 1); set { } }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) => vertices.AddRange(DrawingFile.ReadVertices(e, resolve));

        internal override void WriteChildren(XElement e) => e.Add(DrawingFile.WriteVertices(vertices));
    }

    /// <summary>The polyline's geometry at its elevation, and the edits of its vertices that the parts make.</summary>
    public partial class Polyline
    {
        public double Elevation { get; set; }
        public void SetBulgeAt(int index, double bulge) => vertices[index] = (vertices[index].point, bulge);

        internal override PlanPath Path => new PlanPath(vertices.Select(v => new Point3d(v.point.X, v.point.Y, Elevation)), vertices.Select(v => v.bulge), Closed);

        /// <summary>True when the point lies on the segment that starts at the vertex (in plan, within the tolerance).</summary>
        public bool OnSegmentAt(int index, Point2d pt2d, double value)
        {
            var path = Path;
            var p = new Point3d(pt2d.X, pt2d.Y, Elevation);
            return PlanPath.Plan(path.PointOn(index, path.ClosestOn(index, p, false)), p) <= Math.Max(value, PlanPath.Tolerance);
        }

        /// <summary>The circular arc of a curved segment.</summary>
        public CircularArc2d GetArcSegment2dAt(int index)
        {
            var (center, radius, start, sweep) = Path.Arc(index);
            return new CircularArc2d(center, radius, start, sweep);
        }

        /// <summary>Takes the vertices of a 2D polyline.</summary>
        public void ConvertFrom(Entity entity, bool transferId)
        {
            var p2d = (Polyline2d)entity;
            vertices.Clear();
            vertices.AddRange(p2d.Vertices.Select(v => (new Point2d(v.position.X, v.position.Y), v.bulge)));
            Elevation = p2d.Elevation;
            Closed = p2d.Closed;
        }

        /// <summary>Adds the curves that continue it, end to end (each joined piece reversed where needed).</summary>
        public void JoinEntities(Entity[] entities)
        {
            var left = entities.OfType<Polyline>().Where(p => p.NumberOfVertices > 1).ToList();
            bool joined = true;
            while (left.Count > 0 && joined)
            {
                joined = false;
                foreach (var other in left.ToList())
                {
                    var pts = other.vertices.ToList();
                    if (Same(pts.Last().point, vertices.Last().point) || Same(pts[0].point, vertices[0].point)) pts = Reversed(pts);
                    if (Same(pts[0].point, vertices.Last().point))
                    {
                        vertices[vertices.Count - 1] = (vertices.Last().point, pts[0].bulge);
                        vertices.AddRange(pts.Skip(1));
                    }
                    else if (Same(pts.Last().point, vertices[0].point))
                        vertices.InsertRange(0, pts.Take(pts.Count - 1));
                    else continue;
                    left.Remove(other);
                    joined = true;
                }
            }
        }

        private static bool Same(Point2d a, Point2d b) => a.GetDistanceTo(b) <= 1e-8;

        /// <summary>The vertices the other way round, each bulge moved to the segment's new start and negated.</summary>
        private static List<(Point2d point, double bulge)> Reversed(List<(Point2d point, double bulge)> pts)
        {
            var result = new List<(Point2d, double)>();
            for (int i = pts.Count - 1; i >= 0; i--) result.Add((pts[i].point, i > 0 ? -pts[i - 1].bulge : 0));
            return result;
        }
    }
}
