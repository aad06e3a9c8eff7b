#region Imports

using System;

#endregion

namespace Autodesk.Civil.AeccRehabReports
{
	/// <summary>
	/// Enum to represent the side of the lane.
	/// Since leftLane & outsideLane may on the same side when two lanes are on the right side and normalLane & outsideLane are on the same side for one lane case,
	/// define two different enum to record lane side.
	/// </summary>
	public enum LaneSideType
	{
		/// <summary>
		/// Values start at 1, so a default-initialized LaneSideType (0) matches neither side and
		/// can flag an unset lane.
		/// </summary>
		LeftSide = 1,
		RightSide = 2,
	}
}
