using System;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	/// <para>Enum for reporting options. Values 0-2 allows the user to elect how they would prefer the milling reports to be displayed and or generated.</para>
	/// </summary>
	public enum ReportType
	{
		/// <summary>
		/// Values are implicit, 0 to 2; adding a member before MillingAndLeveling changes its
		/// number.
		/// </summary>
		CrossSlopeCorrection,
		VerticalAdjustment,
		MillingAndLeveling
	}
}
