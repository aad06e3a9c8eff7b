/*
 * Holds one imported traverse row. Numbers and points start as NaN so IsValid can tell unset
 * values from values that were read. Text fields start empty and LineReverse starts false.
 * Importers fill the row and traverse items read it, and items may overwrite LineDistance.
 */
using Autodesk.AutoCAD.Geometry;
using System.Windows;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class CogoPaletteData
    {
        public string Side;
        public double LineAngle    = double.NaN;
        public double LineDistance = double.NaN;
        public Point2d LineLocation = new Point2d(double.NaN, double.NaN);
        public bool LineReverse;
        public double ArcAngle     = double.NaN;
        public double ArcRadius    = double.NaN;
        public double ArcDeltaAngle = double.NaN;
        public double ArcLength    = double.NaN;
        public Point2d ArcCenter   = new Point2d(double.NaN, double.NaN);
        public Point2d ControlPoint = new Point2d(double.NaN, double.NaN);
        public string seIoPointNumOrName = string.Empty;
        public string seIoPointDescription = string.Empty;
        public string seIoTBD = string.Empty;

        public CogoPaletteData()
        {
            this.LineReverse = false;
        }
    }
}
