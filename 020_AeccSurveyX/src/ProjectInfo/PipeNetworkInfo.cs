namespace ProjectInfo
{
    /// <summary>
    /// Describes one pipe network of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class PipeNetworkInfo : BaseInfo
    {
    }
}
