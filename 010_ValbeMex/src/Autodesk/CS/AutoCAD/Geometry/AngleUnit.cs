/*
 * Lists six angle units with explicit hexadecimal values from 0 to 5, with None last.
 */
namespace Autodesk.CS.AutoCAD.Geometry
{
	public enum AngleUnit
	{
		Radians = 0x0,
		DecimalDegrees = 0x1,
		DegreesMinutesSeconds = 0x2,
		Gradians = 0x3,
		Mils = 0x4,
		None = 0x5
	}
}
