// Stand-in of the CAD host's geometry library: a 2D line segment.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class LineSegment2d
    {
        public LineSegment2d(Point2d start, Point2d end) { StartPoint = start; EndPoint = end; }
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public double Length => StartPoint.GetDistanceTo(EndPoint);
        /// <summary>The unit vector from the start to the end.</summary>
        public Vector2d Direction => StartPoint.GetVectorTo(EndPoint).GetNormal();
    }
}
