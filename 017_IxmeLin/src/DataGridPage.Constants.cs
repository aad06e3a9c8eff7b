/*
 * Shared constants for the grid page: pieces for building file-dialog filters, the two traverse
 * file extensions with the first as the dialog default, a dark or light theme choice, and the
 * ordinal layout of the traverse grid columns.
 */
using System.Windows.Forms;

using AeccTraverseDatabaseMgd;
using AeccTraverseRawDataMgd;
using IxmeLin.Properties;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using AeccGeomSysMgd;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;


namespace IxmeLin
{
	public partial class DataGridPage : UserControl
	{
		static string FILE_FILTER_STAR = "*";
		static string FILE_FILTER_SEMICOLON = ";";
		static string FILE_EXT_TRV2 = ".trv2";
		static string FILE_EXT_TRVX = ".trvx";
		static string FILE_DLG_DEFAULT_EXT = FILE_EXT_TRV2;

		public enum THEME_DARK_OR_LIGHT
		{
			THEME_DARK,
			THEME_LIGHT
		}

		/// <summary>
		/// Ordinals follow the cells of a grid row; eColMaxIndex comes last, so its value, 13, is
		/// the column count, which is the length ImportGraphics gives each row array.
		/// </summary>
		public enum DataGridColumnIndex
		{
			eColSide,
			eColLocation,
			eColAngle,
			eColDistance,
			eColRadialAngle,
			eColRadius,
			eColDeltaAngle,
			eColArcLength,
			eColNorth,
			eColEast,
			eColPointNumOrName,
			eColPointDescription,
			eColTBD,
			eColMaxIndex
		}
	}
}
