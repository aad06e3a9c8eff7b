namespace ProjectInfo
{
    /// <summary>
    /// Describes one assembly of the drawing as an XML element (see BaseInfo).
    /// </summary>
    public class AssemblyInfo : BaseInfo
    {
    }
}
