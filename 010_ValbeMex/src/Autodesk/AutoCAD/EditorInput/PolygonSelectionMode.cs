/*
 * Defines two polygon selection modes, with Crossing as 0 and Window as 1.
 */
namespace Autodesk.AutoCAD.EditorInput
{
	public enum PolygonSelectionMode
	{
		Crossing = 0,
		Window = 1
	}
}
