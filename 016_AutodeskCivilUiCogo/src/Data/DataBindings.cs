using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.UiCogo.Data
{
	/// <summary>
	/// Collection of top level data structures
	/// </summary>
	public partial class DataBindings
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
