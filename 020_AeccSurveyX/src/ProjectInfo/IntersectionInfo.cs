namespace ProjectInfo
{
    /// <summary>
    /// Describes one intersection of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class IntersectionInfo : BaseInfo
    {
    }
}
