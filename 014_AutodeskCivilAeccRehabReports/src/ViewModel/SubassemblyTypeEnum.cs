namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	///  This enum corresponds to the subassembly type. Applicable on the Milling and leveling custom subassemblies shipped with the project.
	/// </summary>
	public enum SubAssemblyTypeEnum
	{
		/// <summary>
		/// Used to indicate that the tool didnt chack the type of rehab subassembly type. This value is set when user chooses other reporting option. Milling and Leveling viev is recommended for the report.
		/// </summary>
		NotRehab,
		/// <summary>
		/// This subassembly type has been deprecated.
		/// </summary>
		RehabLevel,
		/// <summary>
		/// This subassembly type is the RehabMill subassembly.
		/// </summary>
		RehabMill,
		/// <summary>
		/// This subassembly type has been deprecated.
		/// </summary>
		RehabLevelAndMill,
		/// <summary>
		/// This subassembly type has been deprecated.
		/// </summary>
		RehabLevelCrown,
		/// <summary>
		/// This subassembly type is the RehabMillCrown subassembly.
		/// </summary>
		RehabMillCrown,
		/// <summary>
		/// This subassembly type has been deprecated.
		/// </summary>
		RehabLevelAndMillCrown,
		STRIPCompoundSubassembly,
		IntegratedCurbGradeBreak,
		DaylightLaneShift,
	}
}
