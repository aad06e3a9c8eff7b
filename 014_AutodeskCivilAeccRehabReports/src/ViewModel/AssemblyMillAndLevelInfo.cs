namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
	/// <summary>
	/// <para>Milling and leveling information of the RehabMill and RehabMillCrown subassembly types.</para>
	/// </summary>
	public struct AssemblyMillAndLevelInfo
	{
		/// <summary>
		/// <para>The OverlayDepth is the property of an RehabMill and RehabMillCrown subassembly, defining the depth by which the subgrade should be raised for a proper final alignment with the profile grade.</para>
		/// <para>Overlay Depth = Leveling Depth + Milling Depth </para>
		/// </summary>
		public double OverlayDepth;

		/// <summary>
		/// When true, the subassembly's overlay depth changes along the corridor, so OverlayDepth
		/// alone does not describe every station.
		/// </summary>
		public bool isOverlayDepthVaried;
	}
}
