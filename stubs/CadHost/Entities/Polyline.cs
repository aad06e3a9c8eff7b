// Stand-in of the CAD host's Polyline entity.
// Vertices in the plane with their bulges (the drawing file keeps them as child elements <Vertex X=".." Y=".." Bulge=".." />).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline : Curve
    {
        /// <summary>The vertices: a point and the bulge of the segment that starts there.</summary>
        internal readonly List<(Point2d point, double bulge)> Vertices = new List<(Point2d, double)>();

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => Vertices.Insert(index, (pt, bulge));

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            Vertices.Clear();
            foreach (var v in e.Elements("Vertex"))
                Vertices.Add((new Point2d(Number(v, "X"), Number(v, "Y")), Number(v, "Bulge")));
        }
        private static double Number(XElement e, string name) => double.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture);

        internal override void WriteChildren(XElement e)
        {
            foreach (var (p, b) in Vertices)
                e.Add(new XElement("Vertex", new XAttribute("X", p.X), new XAttribute("Y", p.Y), new XAttribute("Bulge", b)));
        }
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
}
