namespace ProjectInfo
{
    /// <summary>
    /// Describes one point group of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class PointGroupInfo : BaseInfo
    {
    }
}
