// Stand-in of the CAD host's geometry: CircularArc2d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class CircularArc2d
    {
        public CircularArc2d() { }

        /// <summary>
        /// The arc round the centre from the start angle through the (signed, counter-clockwise positive) swept angle.
        /// A clockwise arc measures its angles clockwise, so that its end angle too is its start angle plus the angle swept.
        /// </summary>
        internal CircularArc2d(Point2d center, double radius, double startAngle, double sweep)
        {
            IsClockWise = sweep < 0;
            Center = center; Radius = radius; StartAngle = IsClockWise ? -startAngle : startAngle; EndAngle = StartAngle + Math.Abs(sweep);
        }
        public Point2d Center { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }
    }

    /// <summary>Its direction, end points and length; its parameter is the angle.</summary>
    public partial class CircularArc2d
    {
        public bool IsClockWise { get; }
        public Point2d StartPoint => At(StartAngle);
        public Point2d EndPoint => At(EndAngle);
        public double GetLength(double fromParameter, double toParameter) => Radius * Math.Abs(toParameter - fromParameter);
        private Point2d At(double angle) => Center + new Vector2d(Math.Cos(angle), IsClockWise ? -Math.Sin(angle) : Math.Sin(angle)) * Radius;
    }
}
