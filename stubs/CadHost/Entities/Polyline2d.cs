// Stand-in of the CAD host's Polyline2d entity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline2d : Curve
    {
    }

    /// <summary>A 2D polyline: the stand-in keeps its vertices in itself, with their bulges (the drawing file's Vertex children).</summary>
    public partial class Polyline2d
    {
        internal List<(Point2d point, double bulge)> Vertices { get; } = new List<(Point2d, double)>();
        public bool Closed { get; set; }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) => Vertices.AddRange(ReadVertices(e));
        internal override void WriteChildren(XElement e) => WriteVertices(e, Vertices);

        internal static IEnumerable<(Point2d, double)> ReadVertices(XElement e) =>
            e.Elements("Vertex").Select(v => ((Point2d)DrawingFile.Parse(typeof(Point2d), (string)v.Attribute("At"), null), (double?)v.Attribute("Bulge") ?? 0)).ToList();

        internal static void WriteVertices(XElement e, IEnumerable<(Point2d point, double bulge)> vertices)
        {
            foreach (var (point, bulge) in vertices)
                e.Add(new XElement("Vertex", new XAttribute("At", DrawingFile.Format(point)), bulge == 0 ? null : new XAttribute("Bulge", DrawingFile.Format(bulge))));
        }
    }
}
