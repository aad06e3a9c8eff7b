namespace ProjectInfo
{
    /// <summary>
    /// Describes one curb return alignment of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class CurbReturnAlignmentInfo : BaseInfo
    {
    }
}
