namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	/// User Option as the actions based on Sample station profile data
	/// </summary>
	public enum UseProfileOptions
	{
        /// <summary>
        /// <para>The use of profile is determined by highest Levling or lowest milling. If both exists, milling will be chosen.
        /// This option does not take into consideration, wether if  this depth is uniform with the rest of the overlay depths in the corridor.
        /// If its subassemblies overlay depths vary within the corridor, majority of the report will be filled with surface lock msgs</para>
        /// </summary>
        MinimumLevelDepth = 0,

        /// <summary>
        /// <para>Find the overlay by profile, rest depends upon milling or levling. This option is not applicable on Rehabmill_level subassembly and is best advised at the time of designing.
        /// If its subassemblies overlay depths vary within the corridor, majority of the report will be filled with surface lock msgs.</para>
        /// </summary>
        UseProfile = 1,

        /// <summary>
        /// Locks the overlay depth between Profile pts. Preferred for many cases where the corridor overlay depths vary
        /// </summary>
        LockToPrevious = 2,
	}
}
