// Stand-in of the CAD host's Polyline2d entity: its vertices (with bulges) at its elevation.
using System.Collections.Generic;
using System.Linq;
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
}
