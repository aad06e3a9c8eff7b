namespace ProjectInfo
{
    /// <summary>
    /// Describes one offset alignment of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class OffsetAlignmentInfo : BaseInfo
    {
    }
}
