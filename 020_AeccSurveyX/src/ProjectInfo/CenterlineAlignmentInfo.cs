namespace ProjectInfo
{
    /// <summary>
    /// Describes one centerline alignment of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class CenterlineAlignmentInfo : BaseInfo
    {
    }
}
