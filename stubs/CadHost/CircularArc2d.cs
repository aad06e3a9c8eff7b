// Stand-in of the CAD host's geometry library: a 2D circular arc from a start point to an end point,
// clockwise or not. Its angles are measured from the start point's radius (start angle 0, end angle the
// angle swept), and its parameter is that angle.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class CircularArc2d
    {
        internal CircularArc2d(Point2d center, double radius, Point2d start, Point2d end, double sweep, bool clockWise)
        {
            Center = center; Radius = radius; StartPoint = start; EndPoint = end; EndAngle = sweep; IsClockWise = clockWise;
        }
        public Point2d Center { get; }
        public double Radius { get; }
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public double StartAngle => 0;
        public double EndAngle { get; }
        public bool IsClockWise { get; }
        public double GetLength(double fromParameter, double toParameter) => Radius * Math.Abs(toParameter - fromParameter);

        /// <summary>The arc between two points whose bulge (the tangent of a quarter of the signed angle swept, positive counter-clockwise) is given.</summary>
        internal static CircularArc2d FromBulge(Point2d start, Point2d end, double bulge)
        {
            double chord = start.GetDistanceTo(end), sweep = 4 * Math.Atan(Math.Abs(bulge));
            var left = start.GetVectorTo(end).GetNormal().RotateBy(Math.PI / 2);
            var center = start + start.GetVectorTo(end) / 2 + left * (chord * (1 - bulge * bulge) / (4 * bulge));
            return new CircularArc2d(center, center.GetDistanceTo(start), start, end, sweep, bulge < 0);
        }
    }
}
