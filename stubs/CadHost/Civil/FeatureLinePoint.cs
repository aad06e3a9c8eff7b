// Stand-in of a point of a civil corridor feature line: where it is and at which station of its baseline.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLinePoint
    {
        internal FeatureLinePoint(Point3d xyz, double station) { XYZ = xyz; Station = station; }
        public Point3d XYZ { get; }
        public double Station { get; }
    }
}
