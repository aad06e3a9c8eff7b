// Stand-in of the CAD host's Arc entity.
// A circular arc counter-clockwise from its start angle to its end angle (radians) about its center.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An arc counter-clockwise from the start angle to the end angle (radians) round its centre.</summary>
    public partial class Arc : Curve
    {
        public Arc() { }
        public Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center; Radius = radius; StartAngle = startAngle; EndAngle = endAngle;
        }
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        private double Sweep { get { var s = (EndAngle - StartAngle) % (2 * Math.PI); return s <= 0 ? s + 2 * Math.PI : s; } }
        private Point3d At(double angle) => new Point3d(Center.X + Radius * Math.Cos(angle), Center.Y + Radius * Math.Sin(angle), Center.Z);
        public override Point3d StartPoint { get => At(StartAngle); set { } }
        public override Point3d EndPoint { get => At(StartAngle + Sweep); set { } }
        internal override PlanPath Path => new PlanPath(new[] { StartPoint, EndPoint }, new[] { Math.Tan(Sweep / 4) }, false);
    }
}
