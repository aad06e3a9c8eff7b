/*
 * Lists nine data kinds numbered 0 to 8, with the same names and values as the first nine of the
 * other AcDataType.
 */
using System;

namespace ObroVel.Support
{
	public enum AcDataType
	{
		Double = 0,
		Int = 1,
		Point2d = 2,
		Point3d = 3,
		String = 4,
		Polyline = 5,
		Leader = 6,
		Bool = 7,
		Handle = 8
	}
}
