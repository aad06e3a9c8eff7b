// Stand-in of the CAD host's Polyline3d entity: straight segments through its vertices (Vertex children: Point).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Poly3dType { SimplePoly = 0 }

    public partial class Polyline3d : Curve
    {
        internal readonly List<Point3d> Vertices = new List<Point3d>();
        public Polyline3d() { }
        /// <summary>
        /// The type is ignored in this stub, while the host's constructor uses it to choose the
        /// polyline's fit.
        /// </summary>
        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed) { Vertices.AddRange(vertices); Closed = closed; }
        public bool Closed { get; set; }
        internal override PlanPath Path => new PlanPath(Vertices, null, Closed);

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            Vertices.Clear();
            Vertices.AddRange(e.Elements("Vertex").Select(v => (Point3d)DrawingFile.Parse(typeof(Point3d), (string)v.Attribute("Point"), resolve)));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var p in Vertices) e.Add(new XElement("Vertex", new XAttribute("Point", DrawingFile.Format(p))));
        }
    }
}
