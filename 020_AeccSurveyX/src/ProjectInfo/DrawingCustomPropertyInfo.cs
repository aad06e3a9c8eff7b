namespace ProjectInfo
{
    /// <summary>
    /// Describes one custom property of the drawing of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class DrawingCustomPropertyInfo : BaseInfo
    {
    }
}
