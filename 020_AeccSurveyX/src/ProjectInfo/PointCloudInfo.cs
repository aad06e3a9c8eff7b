namespace ProjectInfo
{
    /// <summary>
    /// Describes one point cloud of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class PointCloudInfo : BaseInfo
    {
    }
}
