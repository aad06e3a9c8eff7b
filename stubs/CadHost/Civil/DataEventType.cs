// Stand-in of the kinds of the corridor section editor's data changes.

namespace Autodesk.Civil.AeccUiMgd.Roadway
{
    public enum DataEventType
    {
        /// <summary>The editor moved to another station.</summary>
        SectionNavigateDataChange = 1,
    }
}
