namespace ProjectInfo
{
    /// <summary>
    /// Describes one corridor of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class CorridorInfo : BaseInfo
    {
    }
}
