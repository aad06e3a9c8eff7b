// Stand-in of the CAD host's geometry: CircularArc2d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class CircularArc2d
    {
        public CircularArc2d() { }

        /// <summary>The arc round the centre from the start angle through the (signed, counter-clockwise positive) swept angle.</summary>
        internal CircularArc2d(Point2d center, double radius, double startAngle, double sweep)
        {
            Center = center; Radius = radius; StartAngle = startAngle; EndAngle = startAngle + sweep;
        }
        public Point2d Center { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }
    }
}
