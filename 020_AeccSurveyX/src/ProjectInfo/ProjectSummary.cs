using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// The summary of a project: the XML document in which the drawing and survey database
    /// descriptions create their elements.
    /// </summary>
    public class ProjectSummary
    {
        public XmlDocument xmlDoc = new XmlDocument();
    }
}
