namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	///  <para>This enum gives the options for the the overlay slope property or the RehabMill and RehabMillCrown subassema type.</para>
	/// This enum is respective to the reference guide property of the subassemblies i.e the OverlaySlopeTo.
	/// </summary>
	public enum OverlaySlopeOptionType
	{
		/// <summary>
		/// User Defined which will slope the Overlay point to a user defined slope.
		/// This option permits Overlay Point and SurfaceTemplatePoints to flap
		/// </summary>
		UserDefinedWithFlapping = 0,

		/// <summary>
		/// Slope the Overlay point to match the slope of the RehabMill_Overlay.Param_Slope_SlopePoint target.
		/// </summary>
		MatchSlope = 1,

		/// <summary>
		/// The Overlay Point will not slope and instead will retain the RehabMill_Overlay.Param_Slope_SlopePoint target's slope.
		/// </summary>
		OutsideLaneSuperelevation = 2,

		/// <summary>
		/// Permited to user to input a custom overlay slope without flapping.
		/// </summary>
		UserDefinedWithoutFlapping = 3,

		/// <summary>
		/// <para> The sub-assembly match the slope of the “RehabMill_Overlay.Param_Slope_SlopePoint” targeted point,
		/// and the point that the “RematchNormalLaneWithOriginalSection_Overlay.Param_Parameter_OriginalSectionSlopePoint” targets to has a slope equal to the project’s InlaneCrossSlope.</para>
		/// <para> Note that if this option is selected and the geometry can not achieve the intended result, the points may oscillate, usually at low to high transitions. If this ocurrs select a different option.</para>
		/// </summary>

		InsideLaneSuperelevation = 4,

		/// <summary>
		/// <para> The ideal crosslope is always use as the Overlay Slope Target. </para>
		/// <para> If both the TransitionSubassembly is chosen and the target point will have multiple slopes.
		///  The Overlay Point matches the TransitionSubassembly slope, the previous subassembly's left lane outside target changes slope to reach the ideal overlay point's slope.
		///  Additionally, the previous subassembly's GradeBreak point that the outside target references will stay level with the overlay point</para>
		/// </summary>
		UseIdealCrossSlope = 5,
	}
}
