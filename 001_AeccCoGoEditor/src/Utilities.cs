using System;
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AeccCoGoEditor.My;
using Microsoft.VisualBasic.CompilerServices;

namespace AeccCoGoEditor
{
    /// <summary>
    /// The editor's helpers (a Visual Basic module): number formats from the accuracy settings,
    /// angles and directions read from text and written as text, distances and directions picked in
    /// the drawing. Directions are azimuths in radians, clockwise from north.
    /// </summary>
    [StandardModule]
    internal sealed class Utilities
    {
        /// <summary>The number format of an accuracy: 3 gives "0.000".</summary>
        public static string setPrecision(short iAccuracy) =>
            iAccuracy > 0 ? "0." + new string('0', iAccuracy) : "0";

        public static string FormatDistance(double d) => Format(d, MySettingsProperty.Settings.iDistAccu);

        public static string FormatCoordinate(double d) => Format(d, MySettingsProperty.Settings.iCoordAccu);

        /// <summary>A number at an accuracy; what rounds to zero shows without a sign.</summary>
        public static string Format(double d, short iAccuracy) => (Math.Round(d, iAccuracy) + 0d).ToString(setPrecision(iAccuracy));

        /// <summary>Reads a number in the user's culture; false for empty or other text.</summary>
        public static bool GetDoubleFromString(string sValue, ref double dValue) =>
            double.TryParse((sValue ?? "").Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out dValue);

        /// <summary>
        /// Reads an angle or a direction: degrees as "45.5", "45°30'", "45d30'00\"" or "45 30 00"; a
        /// bearing "N 45°30' E" gives its azimuth; "R 12" and "L 12" (deflections) give +12° and
        /// -12°. The result is in radians.
        /// </summary>
        public static bool GetAngleFromString(string sAngle, ref double dAngle)
        {
            var eType = AngleType.eUnknown;
            return GetAngleFromString(sAngle, ref dAngle, ref eType);
        }

        public static bool GetAngleFromString(string sAngle, ref double dAngle, ref AngleType eType)
        {
            var s = (sAngle ?? "").Trim().ToUpperInvariant();
            eType = AngleType.eUnknown;
            if (s.Length == 0)
                return false;
            double dSign = 1d;
            int iQuadrant = 0;
            if ((s[0] == 'N' || s[0] == 'S') && s.Length > 1)
            {
                char cLast = s[s.Length - 1];
                if (cLast != 'E' && cLast != 'W')
                    return false;
                iQuadrant = s[0] == 'N' ? (cLast == 'E' ? 1 : 4) : (cLast == 'E' ? 2 : 3);
                s = s.Substring(1, s.Length - 2);
                eType = AngleType.eBearing;
            }
            else if (s[0] == 'R' || s[0] == 'L')
            {
                dSign = s[0] == 'L' ? -1d : 1d;
                s = s.Substring(1);
                eType = AngleType.eDeflectionAngle;
            }
            else
                eType = AngleType.eCourseAngle;

            s = s.Trim();
            if (s.StartsWith("-"))
            {
                dSign = -dSign;
                s = s.Substring(1);
            }
            var parts = s.Replace('°', ' ').Replace('D', ' ').Replace('\'', ' ').Replace('"', ' ')
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Length > 3)
                return false;
            double dDegrees = 0d;
            double dFactor = 1d;
            foreach (var part in parts)
            {
                double d = 0d;
                if (!GetDoubleFromString(part, ref d) || d < 0d)
                    return false;
                dDegrees += d / dFactor;
                dFactor *= 60d;
            }
            if (iQuadrant > 0)
            {
                if (dDegrees > 90d)
                    return false;
                dDegrees = iQuadrant == 1 ? dDegrees : iQuadrant == 2 ? 180d - dDegrees : iQuadrant == 3 ? 180d + dDegrees : 360d - dDegrees;
            }
            dAngle = dSign * dDegrees * Math.PI / 180d;
            return true;
        }

        /// <summary>
        /// Degrees, minutes and seconds rounded to an accuracy of the settings' lists: 0 one degree,
        /// 1 ten minutes, 2 one minute, 3 ten seconds, 4 one second, 5 to 8 tenths to ten-thousandths of a second.
        /// </summary>
        public static string FormatDMS(double dRadians, short iAccuracy)
        {
            long[] steps = { 36000000, 6000000, 600000, 100000, 10000, 1000, 100, 10, 1 };
            iAccuracy = Math.Max((short)0, Math.Min((short)8, iAccuracy));
            // Counted in ten-thousandths of a second, so that rounding never shows 60 seconds.
            long t = (long)Math.Round(Math.Abs(dRadians) * 180d / Math.PI * 36000000d / steps[iAccuracy]) * steps[iAccuracy];
            long dDeg = t / 36000000, dMin = t % 36000000 / 600000;
            double dSec = t % 600000 / 10000d;
            var s = (dRadians < 0d && t > 0 ? "-" : "") + dDeg.ToString("0") + "°";
            if (iAccuracy >= 1)
                s += dMin.ToString("00") + "'";
            if (iAccuracy >= 3)
                s += dSec.ToString(iAccuracy > 4 ? "00." + new string('0', iAccuracy - 4) : "00") + "\"";
            return s;
        }

        /// <summary>An azimuth as a quadrant bearing, e.g. "N 45°30'00\" E".</summary>
        public static string FormatBearing(double dAzimuth, short iAccuracy)
        {
            double a = NormalizeAzimuth(dAzimuth);
            double dHalf = Math.PI / 2d;
            if (a <= dHalf)
                return "N " + FormatDMS(a, iAccuracy) + " E";
            if (a <= Math.PI)
                return "S " + FormatDMS(Math.PI - a, iAccuracy) + " E";
            if (a <= Math.PI + dHalf)
                return "S " + FormatDMS(a - Math.PI, iAccuracy) + " W";
            return "N " + FormatDMS(2d * Math.PI - a, iAccuracy) + " W";
        }

        public static double NormalizeAzimuth(double dAzimuth)
        {
            double a = dAzimuth % (2d * Math.PI);
            return a < 0d ? a + 2d * Math.PI : a;
        }

        /// <summary>The azimuth of the line from one point to another.</summary>
        public static double Azimuth(Point2d p1, Point2d p2) => NormalizeAzimuth(Math.Atan2(p2.X - p1.X, p2.Y - p1.Y));

        /// <summary>The point at a distance along an azimuth.</summary>
        public static Point2d Polar(Point2d p, double dAzimuth, double dDistance) =>
            new Point2d(p.X + dDistance * Math.Sin(dAzimuth), p.Y + dDistance * Math.Cos(dAzimuth));

        /// <summary>Asks for two points; false when either is not given.</summary>
        public static bool GetTwoPoints(ref Point3d pt1, ref Point3d pt2)
        {
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            var res1 = ed.GetPoint(new PromptPointOptions("\n" + My.Resources.Resources.AECCTRT_STR_SPECIFY_FIRST_POINT));
            if (res1.Status != PromptStatus.OK)
                return false;
            var res2 = ed.GetPoint(new PromptPointOptions("\n" + My.Resources.Resources.AECCTRT_STR_SPECIFY_SECOND_POINT) { BasePoint = res1.Value, UseBasePoint = true });
            if (res2.Status != PromptStatus.OK)
                return false;
            pt1 = res1.Value;
            pt2 = res2.Value;
            return true;
        }

        /// <summary>The plan distance between two picked points in the given number format; "" when cancelled.</summary>
        public static string GetDistanceFromPoints(string sFormat)
        {
            Point3d pt1 = default, pt2 = default;
            if (!GetTwoPoints(ref pt1, ref pt2))
                return "";
            return new Point2d(pt1.X, pt1.Y).GetDistanceTo(new Point2d(pt2.X, pt2.Y)).ToString(sFormat);
        }

        /// <summary>
        /// The direction of the line through two picked points as text of an <see cref="AngleType"/>:
        /// a bearing for eBearing, else the azimuth in degrees, minutes and seconds; "" when cancelled.
        /// </summary>
        public static string GetAngleFromPoints(int iAngleType)
        {
            Point3d pt1 = default, pt2 = default;
            if (!GetTwoPoints(ref pt1, ref pt2))
                return "";
            double dAzimuth = Azimuth(new Point2d(pt1.X, pt1.Y), new Point2d(pt2.X, pt2.Y));
            short iAccuracy = MySettingsProperty.Settings.iDirectionAccu;
            return iAngleType == (int)AngleType.eBearing ? FormatBearing(dAzimuth, iAccuracy) : FormatDMS(dAzimuth, iAccuracy);
        }
    }
}
