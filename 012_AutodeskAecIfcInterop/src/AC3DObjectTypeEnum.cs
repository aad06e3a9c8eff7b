namespace Autodesk.Aec.Ifc.Interop
{
	/// <summary>
	/// Object types of the factory; each value is an index of OpC3DObjectFactory.Sort's buckets
	/// </summary>
	public enum AC3DObjectTypeEnum
	{
		kC3DObjTypeEnum_Unknown = 0,
		kC3DObjTypeEnum_Alignment = 1
	}
}
