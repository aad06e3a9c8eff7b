using Autodesk.Aec.Ifc.FrameWork;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Aec.Ifc.Interop
{
	/// <summary>
	/// Interop object of an alignment: made for an alignment of the drawing or for a framework alignment
	/// </summary>
	public class OpAlignment : OpObjectBase
	{
		/// <param name="id">Alignment's id</param>
		/// <param name="transformation">Transformation to get to World WCS</param>
		public OpAlignment(ObjectId id, Matrix3d transformation) : base(id, transformation)
		{
		}

		/// <param name="fwAlignment">Framework alignment</param>
		public OpAlignment(FwAlignment fwAlignment) : base(fwAlignment)
		{
		}

		/// <summary>
		/// The framework alignment: the one given, or one made from the drawing's alignment
		/// </summary>
		public override FwObjectBase Export(TransactionManager tm)
		{
			if (FwObject == null)
			{
				Alignment alignment = (Alignment)tm.GetObject(ObjectId, OpenMode.ForRead);
				FwObject = new FwAlignment { Name = alignment.Name, Description = alignment.Description };
			}
			return FwObject;
		}
	}
}
