// Stand-in of the CAD host's geometry library: an unbounded line in plan through two points.
namespace Autodesk.AutoCAD.Geometry
{
    public partial class Line2d
    {
        public Line2d(Point2d point1, Point2d point2) { PointOnLine = point1; Direction = point2 - point1; }
        public Point2d PointOnLine { get; }
        public Vector2d Direction { get; }
    }
}
