// Stand-in of a civil corridor feature line: the points of one code joined along a region of a baseline.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CorridorFeatureLine
    {
        private readonly Baseline baseline;
        private readonly List<FeatureLinePoint> points;

        internal CorridorFeatureLine(Baseline baseline, string code, List<FeatureLinePoint> points)
        {
            this.baseline = baseline; CodeName = code; this.points = points;
        }

        public string CodeName { get; }
        public ObjectId CorridorId => baseline.CorridorId;
        public FeatureLinePointCollection FeatureLinePoints => new FeatureLinePointCollection(points);

        /// <summary>Draws it as a 3D polyline in model space and gives the polyline's id.</summary>
        public ObjectIdCollection ExportAsPolyline3dCollection()
        {
            var db = baseline.Corridor.Database;
            var polyline = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(points.Select(p => p.XYZ).ToArray()), false);
            ((BlockTableRecord)db.CurrentSpaceId.Object).AppendEntity(polyline);
            return new ObjectIdCollection(new[] { polyline.ObjectId });
        }
    }
}
