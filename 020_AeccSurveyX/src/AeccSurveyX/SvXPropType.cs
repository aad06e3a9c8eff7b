/*
 * Declares two code constants, LandXml as 0 and UserDefined as 1; unlike the neighbouring code
 * classes, which use uint, these are plain int values.
 */
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Colors;
namespace AeccSurveyX
{
	public class SvXPropType
	{
		public const int LandXml = 0;
		public const int UserDefined = 1;
	}
}
