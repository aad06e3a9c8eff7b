// Stand-in of the CAD host's Arc entity.
using System;
using System.Linq;
using System.Xml.Serialization;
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

    /// <summary>A circular arc, counter-clockwise from its start angle to its end angle; its parameter is the angle.</summary>
    public partial class Arc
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

        /// <summary>The angle swept, in (0, 2π].</summary>
        private double Sweep { get { var a = (EndAngle - StartAngle) % (2 * Math.PI); return a <= 0 ? a + 2 * Math.PI : a; } }
        [XmlIgnore] public double Length => Radius * Sweep;
        [XmlIgnore] public double StartParam => StartAngle;
        [XmlIgnore] public double EndParam => StartAngle + Sweep;
        public Point3d GetPointAtParameter(double value) => Center + new Vector3d(Math.Cos(value), Math.Sin(value), 0) * Radius;
        [XmlIgnore] public override Point3d StartPoint { get => GetPointAtParameter(StartParam); set { } }
        [XmlIgnore] public override Point3d EndPoint { get => GetPointAtParameter(EndParam); set { } }
        /// <summary>The box of the end points and of the quadrant points that the arc passes.</summary>
        [XmlIgnore]
        public override Extents3d GeometricExtents =>
            Extents3d.Of(Enumerable.Range(0, 4).Select(k => k * Math.PI / 2).Where(q => ((q - StartAngle) % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI) < Sweep)
                .Select(GetPointAtParameter).Concat(new[] { StartPoint, EndPoint }).ToArray());
    }
}
