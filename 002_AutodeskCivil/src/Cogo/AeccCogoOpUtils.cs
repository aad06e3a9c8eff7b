using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
namespace Autodesk.Civil.Cogo
{
    public class AeccCogoOpUtils : IDisposable
    {
        public static double ConverBetweenBearingAndAngle(double bearingOrAngle)
        {
            return Module1.ji(bearingOrAngle);
        }

        // The formats follow the active drawing's settings (units and precision of each kind of
        // value); without an open drawing the defaults of a new drawing apply.
        private static SettingsDrawing Settings
        {
            get
            {
                CivilDocument doc = CivilApplication.ActiveDocument;
                return doc != null ? doc.Settings.DrawingSettings : new SettingsDrawing();
            }
        }

        private static string FormatNumber(double value, int precision)
        {
            return value.ToString("F" + precision, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Degrees, minutes and seconds of an angle in radians, e.g. 12°3'4", to the drawing's
        /// angle precision (the host's text of angles, with the degree sign).
        /// </summary>
        public static string FormatAngle(double angle)
        {
            return Converter.AngleToString(angle, AngularUnitFormat.DegreesMinutesSeconds, Settings.AmbientSettings.Angle.Precision.Value).Replace("d", "\u00b0");
        }

        public static string FormatArea(double area)
        {
            return FormatNumber(area, Settings.AmbientSettings.Area.Precision.Value);
        }

        /// <summary>
        /// The quadrant bearing of a direction given as an angle counter-clockwise from east, e.g.
        /// N45°0'0"E for π/4, to the drawing's direction precision.
        /// </summary>
        public static string FormatBearing(double angle)
        {
            return Converter.AngleToString(angle, AngularUnitFormat.Surveyor, Settings.AmbientSettings.Direction.Precision.Value).Replace("d", "\u00b0");
        }

        public static string FormatDistance(double distance)
        {
            return FormatNumber(distance, Settings.AmbientSettings.Distance.Precision.Value);
        }

        /// <summary>
        /// The text of a location, northing first: "2000.000,1000.000" for easting 1000 and
        /// northing 2000; ParseLocation reads it back.
        /// </summary>
        public static string FormatNorthingEasting(double easting, double northing)
        {
            string eastingText = string.Empty, northingText = string.Empty;
            FormatNorthingEasting(easting, northing, ref eastingText, ref northingText);
            return northingText + "," + eastingText;
        }

        public static void FormatNorthingEasting(double easting, double northing, ref string eastingText, ref string northingText)
        {
            int precision = Settings.AmbientSettings.Coordinate.Precision.Value;
            eastingText = FormatNumber(easting, precision);
            northingText = FormatNumber(northing, precision);
        }

        /// <summary>
        /// A station as stations and the distance within: 100 units a station in a drawing in feet
        /// (12+34.56), 1000 in meters (1+234.56).
        /// </summary>
        public static string FormatStation(double station)
        {
            int precision = Settings.AmbientSettings.Station.Precision.Value;
            double length = Settings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Feet ? 100.0 : 1000.0;
            string sign = station < 0 ? "-" : "";
            double value = Math.Round(Math.Abs(station), precision, MidpointRounding.AwayFromZero);
            double stations = Math.Floor(value / length + 1e-12);
            string within = FormatNumber(value - stations * length, precision);
            int width = (length == 100.0 ? 2 : 3) + (precision > 0 ? precision + 1 : 0);
            return sign + stations.ToString(CultureInfo.InvariantCulture) + "+" + within.PadLeft(width, '0');
        }

        public static bool ParseDistance(string text, ref double distance)
        {
            double value;
            if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            distance = value;
            return true;
        }

        /// <summary>
        /// Reads "northing,easting[,elevation]" into a point (X easting, Y northing).
        /// </summary>
        public static bool ParseLocation(string text, ref Point3d location)
        {
            if (text == null)
            {
                return false;
            }
            string[] parts = text.Split(',');
            if (parts.Length < 2 || parts.Length > 3)
            {
                return false;
            }
            double[] values = new double[3];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                {
                    return false;
                }
            }
            location = new Point3d(values[1], values[0], values[2]);
            return true;
        }

        public static bool ParsePointNumber(string text, ref uint pointNumber)
        {
            uint value;
            if (text == null || !uint.TryParse(text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            pointNumber = value;
            return true;
        }

        /// <summary>
        /// The bulge (tangent of a quarter of the included angle) of the arc about the centre from
        /// start to end, positive counter-clockwise; the radius is the centre's distance to start.
        /// </summary>
        public static double CalculateBulge(Point2d start, Point2d end, double radius, Point2d center, bool isCounterClockwise)
        {
            double included = (start - center).GetAngleTo(end - center);
            double cross = (start - center).X * (end - center).Y - (start - center).Y * (end - center).X;
            if ((cross < 0) == isCounterClockwise)
            {
                included = 2.0 * Math.PI - included;
            }
            double bulge = Math.Tan(included / 4.0);
            return isCounterClockwise ? bulge : -bulge;
        }
 
        /// <summary>
        /// Private, so outside code cannot create an instance; the static conversion is called on
        /// the type itself.
        /// </summary>
        private AeccCogoOpUtils()
        {
        }
 
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
