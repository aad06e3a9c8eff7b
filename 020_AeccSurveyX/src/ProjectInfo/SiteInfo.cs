namespace ProjectInfo
{
    /// <summary>
    /// Describes one site of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class SiteInfo : BaseInfo
    {
    }
}
