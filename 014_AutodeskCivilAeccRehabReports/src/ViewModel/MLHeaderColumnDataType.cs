using System;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// Enum for the datatype of the report's column header injected to MLReport file.
    /// </summary>
    public enum MLHeaderColumnDataType
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps the numbers written into the MLReport
        /// header.
        /// </summary>
        SamplePoint = 0,
        EdgePoint = 1,
        HighLowPoint = 2,
    }
}
