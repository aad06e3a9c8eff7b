// Stand-in of the point cloud of the drawing; the civil side marks the ones it made.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PointCloud : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public bool IsCivilPointCloud { get; internal set; }
    }
}
