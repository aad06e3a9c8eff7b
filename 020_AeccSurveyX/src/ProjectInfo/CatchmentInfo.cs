namespace ProjectInfo
{
    /// <summary>
    /// Describes one catchment of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class CatchmentInfo : BaseInfo
    {
    }
}
