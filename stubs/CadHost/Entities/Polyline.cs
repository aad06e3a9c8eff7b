// Stand-in of the CAD host's Polyline entity.
// Vertices in the plane with their bulges (the drawing file keeps them as child elements <Vertex X=".." Y=".." Bulge=".." />).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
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
}
