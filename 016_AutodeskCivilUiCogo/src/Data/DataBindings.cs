using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.UiCogo.Data
{
	/// <summary>
	/// Collection of top level data structures
	/// </summary>
	public class DataBindings
	{
		#region Private Members
		CivilDocument m_civilDoc;
		#endregion
        #region api merge
        /// <summary>
        /// Plain auto-property; nothing in this class sets or resets it.
        /// </summary>
        public bool IsAdjustmentApplied { get; set; }
        #endregion
    }
}
