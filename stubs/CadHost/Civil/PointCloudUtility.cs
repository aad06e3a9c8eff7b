// Stand-in of the civil point cloud utility.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public static partial class PointCloudUtility
    {
        public static bool IsCivilPointCloud(ObjectId id) => id.Object is PointCloud cloud && cloud.IsCivilPointCloud;
    }
}
