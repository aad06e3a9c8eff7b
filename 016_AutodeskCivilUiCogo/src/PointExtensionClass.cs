/*
 * Formats points and doubles as text, either with the Civil drawing's ambient precision settings
 * or with default formatting, converts between 2D and 3D points, and treats any NaN coordinate as
 * invalid.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.UiCogo
{
    /// <summary>
    /// ExportToUIString -- The decimal number displays with Civil3d drawing settings.
    /// ExportToRawString -- The decimal number displays with double's original ToString() function.
    /// </summary>
    public static class PointExtensionClass
    {
        public static string ExportToUIString(this Point2d pt2d)
        {
            CivilDocument civilDocument = CivilApplication.ActiveDocument  ;
            // Uses the coordinate precision as the fixed-point digit count; precision 3 turns
            // (1.23456, 2) into "1.235" and "2.000", separated by a tab.
            int coordPrecision = civilDocument.Settings.DrawingSettings.AmbientSettings.Coordinate.Precision.Value;
            string sformat = string.Format("F{0}", coordPrecision);
            return string.Format("{0}\t{1}", pt2d.X.ToString(sformat), pt2d.Y.ToString(sformat));
        }

        public static string ExportToUIString(this double value)
        {
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            // Uses distance precision rather than coordinate precision, so a plain value can round
            // differently from a point coordinate.
            int distPrecision = civilDocument.Settings.DrawingSettings.AmbientSettings.Distance.Precision.Value;
            string sformat = string.Format("F{0}", distPrecision);
            return value.ToString(sformat);
        }

        public static string ExportToRawString(this Point2d pt2d)
        {
            return string.Format("{0}\t{1}", pt2d.X.ExportToRawString(), pt2d.Y.ExportToRawString());
        }

        public static string ExportToRawString(this double value)
        {
            // Default general formatting in the current culture, with no rounding to drawing
            // precision.
            return string.Format("{0}", value);
        }

        public static Point2d ToPoint2d(this Point3d pt3d)
        {
            return new Point2d(pt3d.X,pt3d.Y);
        }

        public static Point3d ToPoint3d(this Point2d pt2d)
        {
            // The Z coordinate is set to 0, so a round trip through ToPoint2d loses any elevation.
            return new Point3d(pt2d.X, pt2d.Y, 0);
        }

        public static bool IsValid( this Point3d pt3d)
        {
            // Only NaN is rejected; infinite coordinates still count as valid.
            return !double.IsNaN(pt3d.X) && !double.IsNaN(pt3d.Y) && !double.IsNaN(pt3d.Z);
        }

        public static bool IsValid(this Point2d pt2d)
        {
            return !double.IsNaN(pt2d.X) && !double.IsNaN(pt2d.Y);
        }
    }
}
