/*
 * Extension methods for tolerant number parsing, angle and value comparisons with a 1e-10 margin,
 * 2D/3D point conversion, and cleanup of field strings. Each HandleImport method takes a raw
 * field. When the field contains a backslash, Utilities parsers using TRVFILE_VERSION split it
 * into a user-input part and a default value. If the input names COGO points that cannot be found,
 * the method falls back to that default. ToEnglishSide and ToLocalSide map side names between
 * localized resource strings and fixed English names.
 */
using System;
using System.Globalization;
using System.Linq;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;

using IxmeLin.Properties;

namespace IxmeLin
{
    public static class ExtensionClass
    {
        /// <summary>
        /// TryParse uses the current culture, so "1.5" can fail where the decimal separator is a
        /// comma.
        /// </summary>
        public static bool IsDouble(this string text)
        {
            double value;
            return double.TryParse(text, out value);
        }

        /// <summary>
        /// Returns 0 when parsing fails, so "abc" and "0" give the same result; call IsDouble first
        /// when the difference matters.
        /// </summary>
        public static double ToDouble(this string text)
        {
            double value;
            double.TryParse(text, out value);
            return value;
        }

        /// <summary>
        /// True only when |angle| exceeds π by at least 1e-10. For example, π+1e-12 counts as
        /// within range, which absorbs rounding noise.
        /// </summary>
        public static bool AbsMoreThanPI(this double angle)
        {
            return Math.Abs(angle) - Math.PI >= 1e-10;  //Math.Abs(angle) > Math.PI
        }
        public static bool AbsLessThanOrEqualPI(this double angle)
        {
            return !angle.AbsMoreThanPI();
        }

        /// <summary>
        /// Strict comparison with a 1e-10 margin: values closer than that count as neither MoreThan
        /// nor LessThan each other.
        /// </summary>
        public static bool MoreThan(this double value1, double value2)
        {
            return value1 - value2 > 1e-10;
        }

        public static bool LessThan(this double value1, double value2)
        {
            return value2 - value1 > 1e-10;
        }


        public static Point2d ToPoint2d(this Point3d point3d)
        {
            return new Point2d(point3d.X, point3d.Y);
        }

        /// <summary>
        /// Z is set to 0, so a ToPoint2d/ToPoint3d round trip loses the original elevation.
        /// </summary>
        public static Point3d ToPoint3d(this Point2d point2d)
        {
            return new Point3d(point2d.X, point2d.Y, 0);
        }

        /// <summary>
        /// Turns a location field into a coordinate string or point reference. A null input throws
        /// at Contains, while an empty parsed result is returned as is. importPointNotExists is
        /// only ever set to true, never reset, so the caller must initialise it.
        /// </summary>
        public static string HandleImportForLocation(this string slocation, ref bool importPointNotExists)
        {
            string str1 = slocation;
            Point2d defaultNetPoint = Point2d.Origin;
            if (slocation.Contains(@"\"))
                Utilities.ParseUserinputAndLocation(slocation, ref str1, ref defaultNetPoint, Utilities.TRVFILE_VERSION);

            if (!string.IsNullOrEmpty(str1))
            {
                // Tab-separated coordinates become comma-separated, e.g. "100\t200" becomes
                // "100,200".
                if (str1.Contains("\t"))
                    str1 = str1.Replace("\t", ",");
                else  //只检测是否存在ColoPointName
                {
                    Point3d pnt3dCoordinates = Point3d.Origin;
                    ObjectId objectId = ObjectId.Null;
                    if (!Utilities.GetCogoPointFromString(str1, ref pnt3dCoordinates, ref objectId, false))  // false 不检查是否在创建的线路顶点上
                    {
                        importPointNotExists = true;
                        // InvariantCulture keeps a dot decimal separator, e.g. a default of (12.5,
                        // 3) gives "12.5,3" in any locale.
                        str1 = string.Format(CultureInfo.InvariantCulture, "{0},{1}", defaultNetPoint.X, defaultNetPoint.Y);  //为new COGO point做准备
                    }
                }
            }

            return str1;
        }

        /// <summary>
        /// Text without a backslash is returned unchanged. Otherwise the parsed user input is
        /// either reformatted to the active angle setting or, for an unresolvable "A...B" pair,
        /// replaced by the default as a bearing string.
        /// </summary>
        public static string HandleImportForAngle(this string sAngle, bool isDecimalDMS)
        {
            string str1 = sAngle;
            if (sAngle.Contains(@"\"))
            {
                double defaultValue = 0.0;
                Utilities.ParseUserinputAndDouble(sAngle, ref str1, ref defaultValue, Utilities.TRVFILE_VERSION);
                //依据不同角度单位，对角度格式进行转换
                if (isDecimalDMS != Settings.Default.Option_Default_DecimalDMS && Utilities.IsNumeric(str1) && str1.Contains('.') && (CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Direction).Unit.Value == Autodesk.Civil.AngleUnitType.Degree)
                {
                    str1 = str1.ConverToDecimalWithSetting();
                }
                else
                {//这种情况特别处理，否则Utilities.Angle_Bearing2AutoCADAngle会抛出异常
                    if (str1.Contains("..."))
                    {
                        string[] strArrayaa = str1.Split(new string[] { "..." }, StringSplitOptions.RemoveEmptyEntries);
                        if (strArrayaa.Count() == 2)
                        {
                            Point3d point3d_Element = Point3d.Origin;
                            ObjectId ObjectId_Element = ObjectId.Null;
                            // Both lookups write into the same variables because only their
                            // success matters here. If either point is missing, the default is
                            // used.
                            if (!Utilities.GetCogoPointFromString(strArrayaa.First(), ref point3d_Element, ref ObjectId_Element, false)
                                || !Utilities.GetCogoPointFromString(strArrayaa.Last(), ref point3d_Element, ref ObjectId_Element, false))
                            {  //input "basepoint...foresightingpoint"
                                str1 = Utilities.AngleToString(defaultValue, AngleType.eBearing, true, true);
                            }
                        }
                    }
                }
            }

            return str1;
        }

        /// <summary>
        /// With the option off, the input is parsed with the radial/bearing flag and formatted as
        /// decimal degrees. With it on, the result is formatted as DMS and its symbols are
        /// stripped, so a string like 10d30'15" becomes 10.3015.
        /// </summary>
        public static string ConverToDecimalWithSetting(this string numericInputContainsDot)
        {
            bool settingIsRadialOrBearing = !Settings.Default.Option_Default_DecimalDMS;
            double result = Utilities.Angle_DecimalDegreeStringToDouble(numericInputContainsDot, settingIsRadialOrBearing);
            if (settingIsRadialOrBearing)
                return Utilities.ACADConverterAngleToString(result, AngularUnitFormat.Degrees, Utilities.ANGULAR_PREC);
            else
            {
                string localString = Utilities.ACADConverterAngleToString(result, AngularUnitFormat.DegreesMinutesSeconds, Utilities.ANGULAR_PREC);
                localString = localString.Replace('d', '.');
                localString = localString.Replace("'", "");
                localString = localString.Replace("\"", "");//带小数点，无度分秒
                return localString;
            }
        }

        /// <summary>
        /// Same "A...B" fallback as the angle handler. Here the default is written with
        /// double.ToString(), which follows the current culture.
        /// </summary>
        public static string HandleImportForDistance(this string sDistance)
        {
            string str1 = sDistance;
            if (str1.Contains(@"\"))
            {
                double defaultValue = 0.0;
                Utilities.ParseUserinputAndDouble(sDistance, ref str1, ref defaultValue, Utilities.TRVFILE_VERSION);
                if (str1.Contains("..."))
                {
                    string[] strArrayaa = str1.Split(new string[] { "..." }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArrayaa.Count() == 2)
                    {
                        Point3d point3d_Element = Point3d.Origin;
                        ObjectId ObjectId_Element = ObjectId.Null;
                        if (!Utilities.GetCogoPointFromString(strArrayaa.First(), ref point3d_Element, ref ObjectId_Element, false)
                            || !Utilities.GetCogoPointFromString(strArrayaa.Last(), ref point3d_Element, ref ObjectId_Element, false))
                        {  //input "basepoint...foresightingpoint"
                            str1 = defaultValue.ToString();
                        }
                    }
                }
            }
            return str1;
        }

        /// <summary>
        /// Only extracts the user-input part of a backslash field. It does no point lookup and no
        /// fallback.
        /// </summary>
        public static string HandleImportUserinputForDouble(this string source)
        {
            string str1 = source;
            if (source.Contains(@"\"))
            {
                double defaultValue = 0.0;
                Utilities.ParseUserinputAndDouble(source, ref str1, ref defaultValue, Utilities.TRVFILE_VERSION);
            }
            return str1;
        }


        /// <summary>
        /// Values that match none of the resource strings are returned unchanged.
        /// </summary>
        public static string ToEnglishSide(this string localSide)
        {
            if (localSide == Resources.AECCCGP_STR_SIDE_LINE)
                return "Line";
            if (localSide == Resources.AECCCGP_STR_SIDE_RADIAL_ARC)
                return "Radial Arc";
            if (localSide == Resources.AECCCGP_STR_SIDE_CHORD_ARC)
                return "Chord Arc";
            if (localSide == Resources.AECCCGP_STR_SIDE_POINT)
                return "Point";
            if (localSide == Resources.AECCCGP_STR_SIDE_SIDE_SHOT)
                return "Side Shot";
            return localSide;   //能覆盖 意大利语
        }

        /// <summary>
        /// Inverse of ToEnglishSide. Unknown names pass through unchanged.
        /// </summary>
        public static string ToLocalSide(this string engSide)
        {
            if (engSide == "Line")
                return Resources.AECCCGP_STR_SIDE_LINE;
            if (engSide == "Radial Arc")
                return Resources.AECCCGP_STR_SIDE_RADIAL_ARC;
            if (engSide == "Chord Arc")
                return Resources.AECCCGP_STR_SIDE_CHORD_ARC;
            if (engSide == "Point")
                return Resources.AECCCGP_STR_SIDE_POINT;
            if (engSide == "Side Shot")
                return Resources.AECCCGP_STR_SIDE_SIDE_SHOT;
            return engSide;   //能覆盖 意大利语
        }

        public static bool IsNotNullOrEmpty(this string sValue)
        {
            return !string.IsNullOrEmpty(sValue);
        }
        /// <summary>
        /// Lower-case twin of IsNotNullOrEmpty, returning the opposite result.
        /// </summary>
        public static bool isNullOrEmpty(this string sValue)
        {
            return string.IsNullOrEmpty(sValue);
        }
        /// <summary>
        /// 命名为"BoolToString()"
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns></returns>
        public static string BoolToString(this bool bValue)
        {
            // Gives fixed "True"/"False" text whatever the current culture.
            if (!bValue) return "False"; else return "True";
        }
    }

}
