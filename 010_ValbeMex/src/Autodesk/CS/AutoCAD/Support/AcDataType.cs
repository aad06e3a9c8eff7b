/*
 * Names twelve kinds of data value, numbered implicitly from Double as 0 through ObjectId as 11.
 */
using System;

namespace Autodesk.CS.AutoCAD.Support
{
	public enum AcDataType
	{
		Double,
		Int,
		Point2d,
		Point3d,
		String,
		Polyline,
		Leader,
		Bool,
		Handle,
		BlockReference,
		Layer,
		ObjectId
	}
}
