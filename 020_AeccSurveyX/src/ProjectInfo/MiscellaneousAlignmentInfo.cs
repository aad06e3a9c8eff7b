namespace ProjectInfo
{
    /// <summary>
    /// Describes one miscellaneous alignment of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class MiscellaneousAlignmentInfo : BaseInfo
    {
    }
}
