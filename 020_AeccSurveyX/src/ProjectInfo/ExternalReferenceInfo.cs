namespace ProjectInfo
{
    /// <summary>
    /// Describes one external reference of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class ExternalReferenceInfo : BaseInfo
    {
    }
}
