// Stand-in of the CAD host's angular dimension by three points: the angle at the centre from the first
// extension line's point to the second's, drawn as an arc through the arc point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Point3AngularDimension : Dimension
    {
        public Point3AngularDimension() { }
        public Point3AngularDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimText, ObjectId dimStyle)
        {
            CenterPoint = centerPoint; XLine1Point = xLine1Point; XLine2Point = xLine2Point; ArcPoint = arcPoint;
            DimensionText = dimText; DimensionStyle = dimStyle;
        }
        public Point3d CenterPoint { get; set; }
        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d ArcPoint { get; set; }
    }
}
