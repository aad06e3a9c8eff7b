// Stand-in of the CAD host's Polyline2d entity: its vertices (with bulges) at its elevation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline2d : Curve
    {
        internal readonly List<(Point3d position, double bulge)> Vertices = new List<(Point3d, double)>();
        public double Elevation { get; set; }
        public bool Closed { get; set; }
        internal override PlanPath Path => new PlanPath(Vertices.Select(v => new Point3d(v.position.X, v.position.Y, Elevation)), Vertices.Select(v => v.bulge), Closed);
    }

    /// <summary>The drawing file keeps its vertices as a Polyline's: Vertex children.</summary>
    public partial class Polyline2d
    {
        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) =>
            Vertices.AddRange(e.Elements("Vertex").Select(v => ((Point3d)DrawingFile.Parse(typeof(Point3d), (string)v.Attribute("Point"), resolve), (double?)v.Attribute("Bulge") ?? 0)));

        internal override void WriteChildren(XElement e) =>
            e.Add(Vertices.Select(v => new XElement("Vertex", new XAttribute("Point", DrawingFile.Format(v.position)), new XAttribute("Bulge", DrawingFile.Format(v.bulge)))));
    }
}
