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

        /// <summary>The angle measured at the centre between the two extension lines, on the side of the arc point.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Measurement
        {
            get
            {
                double a1 = CenterPoint.GetVectorTo(XLine1Point).AngleOnPlane(new Plane()), a2 = CenterPoint.GetVectorTo(XLine2Point).AngleOnPlane(new Plane());
                double arc = CenterPoint.GetVectorTo(ArcPoint).AngleOnPlane(new Plane()), twoPi = 2 * System.Math.PI;
                double sweep = ((a2 - a1) % twoPi + twoPi) % twoPi;
                return ((arc - a1) % twoPi + twoPi) % twoPi <= sweep ? sweep : twoPi - sweep;
            }
        }
        [System.Xml.Serialization.XmlIgnore] public override Extents3d GeometricExtents => Extents3d.Of(CenterPoint, XLine1Point, XLine2Point, ArcPoint);
    }
}
