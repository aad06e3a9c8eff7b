// Stand-in of the CAD host's geometry: LineSegment2d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class LineSegment2d
    {
    }

    /// <summary>A 2D line segment between two points.</summary>
    public partial class LineSegment2d
    {
        public LineSegment2d() { }
        public LineSegment2d(Point2d start, Point2d end) { StartPoint = start; EndPoint = end; }
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public double Length => StartPoint.GetDistanceTo(EndPoint);
        /// <summary>The unit vector from the start to the end.</summary>
        public Vector2d Direction => StartPoint.GetVectorTo(EndPoint).GetNormal();
    }
}
