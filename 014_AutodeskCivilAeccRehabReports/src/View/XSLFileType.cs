/*
 * Lists the two XSL file kinds, cross slope and mill-and-level.
 */
namespace Autodesk.Civil.AeccRehabReports.View
{
    public enum XSLFileType
    {
        /// <summary>
        /// Values are implicit, so CrossSlope is 0 and MillAndLevel is 1.
        /// </summary>
        CrossSlope,
        MillAndLevel
    }
}
