using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.Ifc.Interop
{
	/// <summary>
	/// Helpers of the interop objects
	/// </summary>
	public static class OpUtils
	{
		/// <summary>
		/// Whether the id names a live object of an open drawing
		/// </summary>
		public static bool IsValidObjectId(ObjectId id)
		{
			return !id.IsNull && id.IsValid && !id.IsErased;
		}
	}
}
