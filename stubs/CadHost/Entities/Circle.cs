// Stand-in of the CAD host's Circle entity.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Circle : Curve
    {
        public Point3d Center { get; set; }
        public double Radius { get; set; }

        /// <summary>Two half circles from the point at angle 0.</summary>
        internal override PlanPath Path => new PlanPath(new[] { Center + new Vector3d(Radius, 0, 0), Center - new Vector3d(Radius, 0, 0) }, new[] { 1.0, 1.0 }, true);
    }
}
