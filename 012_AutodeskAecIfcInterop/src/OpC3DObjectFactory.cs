using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.Ifc.FrameWork;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Aec.Ifc.Interop
{
	/// <summary>
	/// Implementation of class OpObjectFactoryBase for C3D Interop objects
	/// </summary>
	public class OpC3DObjectFactory : OpObjectFactoryBase
	{
		// object factory instance
		private static OpC3DObjectFactory m_instance = new OpC3DObjectFactory();

		/// <summary>
		/// Private so the static m_instance is the only instance; it is built when the class is
		/// first used.
		/// </summary>
		private OpC3DObjectFactory() : base()
		{
			Initialize();
		}

		/// <summary>
		/// Get object factory instance
		/// </summary>
		/// <returns>Object factory instance</returns>
		public static OpC3DObjectFactory GetInstance()
		{
			return m_instance;
		}

		/// <summary>
		/// Defines Alignment icon handler
		/// </summary>
		/// <param name="rxClass">Class</param>
		/// <returns>Icon object</returns>
		public static Icon getIconForAlignment(RXClass rxClass)
		{
			return Autodesk.Aec.Ifc.Interop.Properties.Resources.AlignmentIcon;
		}

		/// <summary>
		/// Defines Alignment display name handler
		/// </summary>
		/// <param name="rxClass">Class</param>
		/// <returns>Display name of object type</returns>
		public static string getDisplayNameForAlignment(RXClass rxClass)
		{
			return Autodesk.Aec.Ifc.Interop.Properties.Resources.AECC_IFC_ALIGNMENT;
		}

		private void Initialize()
		{
			// Both lists are cleared first so Initialize leaves exactly this registration even if
			// the base constructor filled them.
			ObjectTypes.Clear();

			// Register available objects
			{
				ObjectTypes.Add(new OpObjectType(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment)), getIconForAlignment, getDisplayNameForAlignment));
			}

			// These label class names are kept in a separate filtered list, apart from the
			// registered alignment type.
			FilteredObjectTypes.Clear();
			FilteredObjectTypes.Add("AeccDbAlignmentGeomPointLabeling");
			FilteredObjectTypes.Add("AeccDbAlignmentStaEquLabeling");
			FilteredObjectTypes.Add("AeccDbAlignmentDesignSpeedLabeling");
			FilteredObjectTypes.Add("AeccDbAlignmentMinorStationLabeling");
			FilteredObjectTypes.Add("AeccDbAlignmentStationLabeling");
		}

		/// <summary>
		/// Create opinterop object for DBObject
		/// </summary>
		/// <param name="id">Object's id</param>
		/// <param name="transformation">Transformation to get to World WCS</param>
		/// <param name="tm">Transaction manager</param>
		/// <param name="container">container</param>
		/// <returns>Opinterop object for DBObject</returns>
		public override OpObjectBase CreateObject(ObjectId id, Matrix3d transformation, TransactionManager tm, OpSpatialContainerBase container)
		{
			return this.CreateObject(id, transformation, tm, false, container);
		}

		/// <summary>
		/// Get the object type of an object id
		/// </summary>
		/// <param name="id">Object id</param>
		/// <returns>Object type</returns>
		private AC3DObjectTypeEnum GetObjectType(ObjectId id)
		{
			RXClass klass = id.ObjectClass;
			AC3DObjectTypeEnum retType = AC3DObjectTypeEnum.kC3DObjTypeEnum_Unknown;
			switch (klass.Name)
			{
				case "AeccDbAlignment":
					{
						retType = AC3DObjectTypeEnum.kC3DObjTypeEnum_Alignment;
						break;
					}
			}

			return retType;
		}

		/// <summary>
		/// Create opinterop object for DBObject
		/// </summary>
		/// <param name="id">Object's id</param>
		/// <param name="transformation">Transformation to get to World WCS</param>
		/// <param name="tm">Transaction manager</param>
		/// <param name="alwaysReturnObject">Not used</param>
		/// <param name="container">container</param>
		/// <returns>Opinterop object for DBObject</returns>
		public override OpObjectBase CreateObject(ObjectId id, Matrix3d transformation, TransactionManager tm, bool alwaysReturnObject, OpSpatialContainerBase container)
		{
			OpObjectBase opObj = null;

			// Only alignments produce an object; every other class returns null whatever
			// alwaysReturnObject is, so callers must handle null.
			switch (id.ObjectClass.Name)
			{
				case "AeccDbAlignment":
					{
						opObj = new OpAlignment(id, transformation);
						break;
					}
			}
			return opObj;
		}

		private OpObjectBase InstantiateObject(ObjectId id, Matrix3d transformation, TransactionManager tm, OpSpatialContainerBase container)
		{
			if (!OpUtils.IsValidObjectId(id))
			{
				return null;
			}

			// Unlike CreateObject, this opens the object through the transaction, so it needs an
			// active transaction and returns null early for ids OpUtils rejects.
			DBObject dbObj = tm.GetObject(id, OpenMode.ForRead);
			OpObjectBase opObj = null;

			switch (dbObj.GetRXClass().Name)
			{
				case "AeccDbAlignment":
					{
						opObj = new OpAlignment(id, transformation);
						break;
					}
			}

			return opObj;
		}

		/// <summary>
		/// Create opinterop object for FwObjectBase
		/// </summary>
		/// <param name="fwObj">Base framework object</param>
		/// <returns>Opinterop object for fwObj</returns>
		public override OpObjectBase CreateObject(FwObjectBase fwObj)
		{
			// Any framework object that is not an FwAlignment, including null, yields null.
			if (fwObj is FwAlignment)
				return new OpAlignment(fwObj as FwAlignment);

			return null;
		}

		/// <summary>
		/// Sorts the list of object ids in place, grouped by object type
		/// </summary>
		/// <param name="ids">Initial ids</param>
		/// <param name="tm">Transaction manager</param>
		public override void Sort(ref ObjectIdCollection ids, TransactionManager tm)
		{
			// typeCount must cover every value GetObjectType can return, since each value is used
			// directly as a list index; adding an enum member without raising this count throws
			// ArgumentOutOfRangeException.
			int typeCount = 2;
			IList<ObjectIdCollection> collList = new List<ObjectIdCollection>();
			for (int i = 0; i < typeCount; i++)
			{
				collList.Add(new ObjectIdCollection());
			}
			foreach (ObjectId id in ids)
			{
				// Ids of any class other than AeccDbAlignment fall into the Unknown bucket, so no
				// id is dropped; relative order within each bucket is kept.
				int index = (int)GetObjectType(id);
				collList[index].Add(id);
			}

			// The input collection is reused, so callers holding the same reference see the sorted
			// order; ids were copied into the buckets above before clearing.
			ids.Clear();
			for (int i = 0; i < typeCount; i++)
			{
				foreach (ObjectId id2 in collList[i])
				{
					ids.Add(id2);
				}
			}
		}
	}

}
