using System;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	///  Enum for the datatype of the Milling and Leveling report's individual cell.
	/// </summary>
	internal enum MLReportCellDataType
	{
		/// <summary>
		/// Values are implicit (0, 1, 2, ...); inserting a member renumbers those after it.
		/// </summary>
		SamplingPoint,
		EdgePoint,
		HighLowPoint,
		HLCrossPoint,
		IOCrossPoint,
		OOCrossPoint,
	}
}
