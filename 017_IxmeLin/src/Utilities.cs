namespace IxmeLin
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.Civil.Runtime;
    using Autodesk.Civil.Settings;
    using Autodesk.Windows;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Exception = System.Exception;
    using P = Autodesk.Civil.DatabaseServices.Styles;

    /// <summary>
    /// Utilities
    /// </summary>
    public class Utilities
    {
        static readonly string LogFile = Path.GetTempPath() + "IxmeLin_Log.txt";
        static readonly bool ShowLog = false;

        public static readonly Plane xyz = new Plane(new Point3d(0, 0, 0), Vector3d.ZAxis);

        private const double HALF_PI = Math.PI / 2.0;

        /// <summary>
        /// Show Log
        /// </summary>
        /// <param name="str">string</param>
        internal static void WriteLog(string str)
        {
            if (!ShowLog) return;
            try
            {
                string sDir = Path.GetDirectoryName(LogFile);
                if (!Directory.Exists(sDir))
                    Directory.CreateDirectory(sDir);
                FileStream fs = new FileStream(LogFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                str = DateTime.Now.ToString() + " " + str;
                Trace.WriteLine(str);
                sw.WriteLine(str);
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }

        /// <summary>
        /// Write Exception to logs.
        /// </summary>
        /// <param name="ex">Exception</param>
        internal static void WriteExceptionLog(Exception ex)
        {
            if (!ShowLog)
                return;

            WriteLog(string.Format("!Exception Here. {0}", ex.ToString()));
        }

        /// <summary>
        /// Forces a Regen to redraw transient vectors.
        /// </summary>
        /// <param name="transientDrawer">TraverseTransientDrawer</param>
        internal static void AcadRegen(TraverseTransientDrawer transientDrawer)
        {
            // Redraw everything if and only if there are differences from before.
            if (transientDrawer.m_drawn.SequenceEqual(transientDrawer.m_drawnOld))
                return;

            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            transientDrawer.m_drawnOld = new List<Drawable>(transientDrawer.m_drawn);
        }

        public static int DIRECTION_PREC = 4;
        public static int ANGULAR_PREC = 4;
        public static string DISTANCE_FORMAT = string.Empty;
        public static string DIRECTION_FORMAT = "{0}°{1:00}'{2:00}\"";
        public static string POINT_FORMAT = string.Empty;
        public static string NE_FORMAT = string.Empty;

        public static string DIR_L_LOCAL = "L";
        public static string DIR_R_LOCAL = "R";

        public const char CHAR_COMMA = ',';
        public const string COMMA_SYMBOL_STRING = ",";
        public const string TAB_SYMBOL_STRING = "\t";
        public const string COMMA_SYMBOL_REPLACEMENT = "{B238651D-COMMA-REPLACEMENT-8FFCD77DC530}";
        public const string TRVX_ITEM_TYPE_POINT = @"Point";
        public const string TRVX_ITEM_TYPE_LINE = @"Line";
        public const string TRVX_ITEM_TYPE_ARC = @"Arc";
        public const string TRVX_ITEM_TYPE_CHORDARC = @"Chord Arc";
        public const string TRVX_ITEM_TYPE_RADIALARC = @"Radial Arc";
        public const string TRVX_ITEM_TYPE_SIDESHOT = @"Side Shot";

        public const string TRVX_ITEM_STR_TRUE = "True";
        public const string TRVX_ITEM_STR_FALSE = "False";

        public const string TRVX_ITEM_STR_NEGATIVE_SIGN = "-";

        /// <summary>
        /// 1 try to synchronize DataGrid and DataTable for consistency checking
        /// </summary>
        public const string FROM_TRVX_FILE = "FromTrvxFile";

        public const string DIR_N = "N";
        public const string DIR_S = "S";
        public const string DIR_E = "E";
        public const string DIR_W = "W";
        public const string DIR_L = "L";
        public const string DIR_R = "R";

        public const double d_init_double_value = -99999999.0;
        public const string STR_BRACE_TAB = "{TAB}";
        public const string STR_BACKSLASH_N = "\n";
        public const char CHAR_SLASH = '\\';
        public const string STR_SLASH = "\\";

        public const string STR_3POINTS = "...";

        public const int TRVFILE_VERSION_1 = 1; // no version flag. 
        public const int TRVFILE_VERSION = 2; // use version flag. 

        public const string STR_TRVHEADER = @"TrvFileHeader";
        public const string STR_VERSION = @"Version";
        public const string STR_UNITISMETRIC = @"UnitIsMetric";
        public const string STR_DIRECTIONISDECIMALDMS = @"DirectionIsDecimalDms";

        public static bool b_isMetric
        {
            get
            {
                return IsDrawingSettingMeters();
            }
        }

        /// <summary>
        /// Swaps commas in the field text for a marker and back again, so the fields can be stored
        /// in comma-separated lines without splitting the text on its own commas.
        /// </summary>
        public static void ReplaceCommaSymbol(String[] sNewline, bool replacementToComma)
        {
            for (int i = 0; i < sNewline.Length; i++)
            {
                String str = sNewline[i];
                if (!str.IsNotNullOrEmpty()) continue;
                if (replacementToComma)
                {
                    if (str.Contains(COMMA_SYMBOL_REPLACEMENT))
                    {
                        sNewline[i] = str.Replace(COMMA_SYMBOL_REPLACEMENT, COMMA_SYMBOL_STRING);
                    }
                }
                else
                {
                    if (str.Contains(COMMA_SYMBOL_STRING))
                    {
                        sNewline[i] = str.Replace(COMMA_SYMBOL_STRING, COMMA_SYMBOL_REPLACEMENT);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Annotation Scale.
        /// </summary>
        /// <returns>Double</returns>

        internal static double GetAnnotationScale()
        {
            return Convert.ToDouble(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CANNOSCALEVALUE"));
        }

        /// <summary>
        /// Get the current base angle of the drawing.
        /// </summary>
        /// <returns>Double</returns>
        internal static double GetBaseAngle()
        {
            return Convert.ToDouble(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(STR_SYSVAR_NAME_ANGBASE));
        }
        public const string STR_SYSVAR_NAME_ANGBASE = @"ANGBASE";

        /// <summary>
        /// Determines whether QAFLAGS is equal to 1.
        /// </summary>
        /// <returns>Boolean</returns>
        internal static bool IsQaFlagsEqToOne()
        {
            return Convert.ToBoolean(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(STR_SYSVAR_NAME_QAFLAGS));
        }
        public const string STR_SYSVAR_NAME_QAFLAGS = @"QAFLAGS";

        /// <summary>
        /// Gets the version for the trvx file to save in txt format.
        /// </summary>
        /// <param name="version"><see cref="TRVFILE_VERSION_1"/> or <see cref="TRVFILE_VERSION"/></param>
        /// <returns>String</returns>
        internal static string GetTRVFileHeader(int version)
        {
            // Version 1 writes a fixed placeholder after the version. Version 2 records the
            // drawing units and the decimal-DMS option so a later reader can tell how the values
            // were written. Any other version gives an empty header.
            if (version == TRVFILE_VERSION_1)
                return string.Format("{0},{1}={2},{3}", STR_TRVHEADER, STR_VERSION, version, "Others TBD");
            else if (version == TRVFILE_VERSION)
                return string.Format("{0},{1}={2},{3}={4},{5}={6}", STR_TRVHEADER, STR_VERSION, version, STR_UNITISMETRIC, IsDrawingSettingMeters().BoolToString(),
                    STR_DIRECTIONISDECIMALDMS, Properties.Settings.Default.Option_Default_DecimalDMS.BoolToString());
            else
                return string.Empty;
        }

        internal static bool ParseUserinputAndDouble(string sourceString, ref String userInput, ref double doubleVale, int version)
        {
            try
            {
                if (string.IsNullOrEmpty(sourceString))
                    return false;
                // The stored form is "userInput\value". Text with no backslash throws on
                // arrStr[1], which is caught and returns false, leaving userInput already set to
                // the whole text.
                var arrStr = sourceString.Split(CHAR_SLASH);
                userInput = arrStr[0];
                doubleVale = double.Parse(arrStr[1]);
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return false;
            }
        }

        internal static string GetStr_UserinputAndDouble(string userInput, double doubleVale, int version)
        {
            // Empty user input stores nothing, so a value without its typed source is dropped.
            if (userInput.Length == 0)
                return string.Empty;
            return userInput + STR_SLASH + doubleVale.ToString();
        }

        internal static bool ParseUserinputAndLocation(string sourceString, ref String userInput, ref Point2d point2d, int version)
        {
            try
            {
                if (string.IsNullOrEmpty(sourceString))
                    return false;
                var arrStr = sourceString.Split(CHAR_SLASH);
                userInput = arrStr[0];
                point2d = ParseLocation2D(arrStr[1]);
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return false;
            }
        }

        internal static Point2d ParseLocation2D(string sourceString)
        {
            // Tab wins over space as the separator. The result must have exactly two parts, so "1,
            // 2" with an extra space has three parts and throws.
            if (sourceString.Contains(TAB_SYMBOL_STRING))
                sourceString = sourceString.Replace(TAB_SYMBOL_STRING, COMMA_SYMBOL_STRING);
            else if (sourceString.Contains(" "))
                sourceString = sourceString.Replace(" ", COMMA_SYMBOL_STRING);

            string[] sPaths = sourceString.Split(CHAR_COMMA);
            if (sPaths.Length != 2)
            {
                throw new ArgumentException("ParseLocation2D method.");
            }
            return new Point2d(double.Parse(sPaths[0]), double.Parse(sPaths[1]));
        }

        internal static string GetStr_UserinputAndLocation(string userInput, Point2d point2d, int version)
        {
            // A tab separates X and Y, so the stored value contains no comma and is not affected
            // by comma escaping in the file.
            return userInput + STR_SLASH + point2d.X.ToString() + TAB_SYMBOL_STRING + point2d.Y.ToString();
        }

        /// <summary>
        /// Determines whether IsDrawingSettingMeters.
        /// </summary>
        /// <returns>Boolean</returns>
        internal static bool IsDrawingSettingMeters()
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            SettingsUnitZone unitZoneSettings = civilDoc.Settings.DrawingSettings.UnitZoneSettings;

            return unitZoneSettings.DrawingUnits == DrawingUnitType.Meters;
        }

        public static double dFactorToMetric = 0.0;
        public static double dFactorToImperial = 0.0;
        /// <summary>
        /// Set the Precision. 
        /// </summary>
        internal static void SetPrecision()
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            SettingsAmbient ambientSettings = civilDoc.Settings.DrawingSettings.AmbientSettings;
            SettingsUnitZone unitZoneSettings = civilDoc.Settings.DrawingSettings.UnitZoneSettings;

            object dis_prec = ambientSettings.Distance.Precision.Value;
            object coord_prec = ambientSettings.Coordinate.Precision.Value;
            DIRECTION_PREC = ambientSettings.Direction.Precision.Value;
            ANGULAR_PREC = ambientSettings.Angle.Precision.Value;

            // Builds a fixed-point format from the drawing precision. Example: precision 3 gives
            // "{0:f3}", so 12.3456 shows as "12.346".
            DISTANCE_FORMAT = "{0:f" + dis_prec + "}";
            POINT_FORMAT = "{0:f" + coord_prec + "}, {1:f" + coord_prec + "}";
            NE_FORMAT = "{0:f" + coord_prec + "}";
            // Only precisions 5 and 6 show fractional seconds, with one and two places. For any
            // value outside 1–6 the previous format is kept.
            switch (DIRECTION_PREC)
            {
                case 6:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:00.00}\"";
                    break;
                case 5:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:0.0}\"";
                    break;
                case 4:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:00}\"";
                    break;
                case 3:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:00}\"";
                    break;
                case 2:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:00}\"";
                    break;
                case 1:
                    DIRECTION_FORMAT = "{0}°{1:00}'{2:00}\"";
                    break;
                default:
                    // leave Direction format as is
                    break;
            }

            UnitsValue uvDistance = GetUnitsValueFromLinearUnitType(ambientSettings.Distance.Unit.Value);
            // Metres-to-feet factor for metric values placed in a feet drawing. With US survey
            // feet selected, the exact survey factor is used instead.
            dFactorToMetric = UnitsConverter.GetConversionFactor(UnitsValue.Meters, UnitsValue.Feet);
            if(unitZoneSettings.ImperialToMetricConversion == ImperialToMetricConversionType.UsSurveyFoot
                && uvDistance == UnitsValue.Feet)
                dFactorToMetric = 3.2808333333333333;
            // Feet-to-metres factor for imperial values placed in a metres drawing. With US survey
            // feet selected, the survey-foot length in metres is used instead.
            dFactorToImperial = UnitsConverter.GetConversionFactor(UnitsValue.Feet, UnitsValue.Meters);
            if (unitZoneSettings.ImperialToMetricConversion == ImperialToMetricConversionType.UsSurveyFoot
                && uvDistance == UnitsValue.Meters)
                dFactorToImperial = 0.3048006096012192;
        }

        public static double ToCurrent(double dDistance, bool isMetric)
        {
            // Converts only when the value's unit system differs from the drawing's. The factors
            // come from SetPrecision, so values are left as they are only when both systems match;
            // before SetPrecision runs, a mismatch yields 0.
            if ((isMetric && b_isMetric) || (!isMetric && !b_isMetric))
                return dDistance;

            if (isMetric && !b_isMetric) // Metric-based point, but drawning setting to Imperial
                return dDistance * dFactorToMetric;

            if (!isMetric && b_isMetric)
                return dDistance * dFactorToImperial;

            return dDistance;
        }

        /// <summary>
        /// This handles locations for command line import in
        /// TrvCommands.cs
        /// </summary>
        /// <param name="slocation">string</param>
        /// <returns>String</returns>
        public static string HandleImportForLocation(string slocation)
        {
            string userInput = slocation;
            if (slocation.Contains(STR_SLASH))
            {
                Point2d point2dValue = new Point2d(0, 0);
                ParseUserinputAndLocation(slocation, ref userInput, ref point2dValue, TRVFILE_VERSION);
            }

            if (!string.IsNullOrEmpty(userInput) && userInput.Contains(TAB_SYMBOL_STRING))
                userInput = userInput.Replace(TAB_SYMBOL_STRING, COMMA_SYMBOL_STRING);

            return userInput;
        }
        /// <summary>
        /// Gets the user input part of an imported distance value.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string HandleImportUserinputForDouble(string source)
        {
            string userInput = source;
            if (source.Contains(STR_SLASH))
            {
                double doubleValue = 0;
                ParseUserinputAndDouble(source, ref userInput, ref doubleValue, TRVFILE_VERSION);
            }
            return userInput;
        }

        /// <summary>
        /// Setup the localized strings.
        /// </summary>
        public static void SetLocalizedStrings()
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            DIR_L_LOCAL = civilDoc.Settings.DrawingSettings.AbbreviationsSettings.GeneralText.Left;
            DIR_R_LOCAL = civilDoc.Settings.DrawingSettings.AbbreviationsSettings.GeneralText.Right;
        }

        /// <summary>
        /// Erases a list of ObjectIds.
        /// </summary>
        /// <param name="lstIds">List</param>
        public static void EraseEntities(List<ObjectId> lstIds)
        {
            if (lstIds == null || !lstIds.Any()) return;
            Database localDb = lstIds.First().Database;
            // Uses one open-close transaction on the first id's database for all ids. Objects that
            // fail to open or erase are logged and skipped, and the rest are still committed.
            using (OpenCloseTransaction otr = localDb.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (ObjectId oid in lstIds)
                {
                    try
                    {
                        DBObject o = otr.GetObject(oid, OpenMode.ForWrite);
                        o.Erase();
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
                otr.Commit();
            }
        }

        /// <summary>
        /// Gets the angle from a string.
        /// </summary>
        /// <param name="strDegrees">string</param>
        /// <param name="dblDegrees">Returned double</param>
        /// <param name="eAngle">Returned <see cref="AngleType"/></param>
        /// <returns>Boolean</returns>
        public static bool GetAngleFromString(string strDegrees, ref double dblDegrees, ref AngleType eAngle)
        {
            dblDegrees = 0;
            bool bRet = false;
            try
            {
                double dVal = 0;
                bRet = CalculateMathA(strDegrees, out dVal, out eAngle);
                dblDegrees = dVal;
            }
            catch (Exception e)
            {
                bRet = false;
                Utils.WriteDebugLog(e);
            }
            return bRet;
        }
        /// <summary>
        /// Gets a single angle from a string.
        /// </summary>
        /// <param name="strDegrees"></param>
        /// <param name="dblDegrees"></param>
        /// <param name="eAngle"></param>
        /// <returns></returns>
        public static bool GetAngleFromStringA(string strDegrees, ref double dblDegrees, ref AngleType eAngle)
        {
            if (string.IsNullOrEmpty(strDegrees)) return false; // check string len greater than zero

            strDegrees = strDegrees.Trim(); // remove odd spaces
            // Local left/right abbreviations are mapped to L and R before the text is upper-cased,
            // because the abbreviations are matched case-sensitively.
            strDegrees = strDegrees.Replace(DIR_L_LOCAL, DIR_L);
            strDegrees = strDegrees.Replace(DIR_R_LOCAL, DIR_R);

            eAngle = AngleType.eBearing;
            strDegrees = strDegrees.ToUpper(); // convert to upper to handle n and N e and E,...

            // check for characters and simple N,E,S,W
            if (strDegrees == @"N")
            {
                dblDegrees = HALF_PI;
                return true;
            }
            if (strDegrees == @"E")
            {
                dblDegrees = 0.0;
                return true;
            }
            if (strDegrees == @"S")
            {
                dblDegrees = -HALF_PI;
                return true;
            }
            if (strDegrees == @"W")
            {
                dblDegrees = HALF_PI + HALF_PI;
                return true;
            }

            // handle bearings first only because we need to convert °
            if (Char.IsLetter(strDegrees[0]) || strDegrees.Contains("°") || strDegrees.Contains("D"))
            {
                try
                {
                    dblDegrees = GetAngleFromBearingString(strDegrees);
                    // The text was upper-cased above, so these checks cannot see a lowercase
                    // letter. The "D" check above matches the upper-cased degree marker.
                    if (strDegrees.Contains(@"N") || strDegrees.Contains(@"S"))
                        eAngle = AngleType.eBearing;
                    else if (strDegrees.Contains(@"-"))
                        eAngle = AngleType.eCourseAngleLeft;
                    else
                        eAngle = AngleType.eCourseAngleRight;
                    return true;
                }
                catch
                {
                }
            }
            // prepare string/remove unnecessary characters
            // value will now look like this 13 23 23.23 where 32d is 32 degrees, 32' is 32 minutes, 32.2332" 32.2332 seconds

            strDegrees = strDegrees.Replace(@"°", " ");
            // The names of a point pair keep their letters.
            if (!strDegrees.Contains(STR_3POINTS))
                strDegrees = strDegrees.Replace("D", " ");
            strDegrees = strDegrees.Replace("\'", " ");
            strDegrees = strDegrees.Replace("\"", " ");

            eAngle = AngleType.eCourseAngleRight;
            // Any minus sign anywhere in the text marks the angle as a left course angle, even
            // when it is inside a value.
            if (strDegrees.Contains(@"-"))
                eAngle = AngleType.eCourseAngleLeft;
            // parse the action here
            try
            {
                // check whether the string only contains a number only
                if (IsNumeric(strDegrees, out dblDegrees))
                    return DMS(strDegrees, ref dblDegrees); // use this as deg, min, sec values

                // The "..." check has to come before the ".." quadrant check, because "..." also
                // contains "..".
                if (strDegrees.Contains(STR_3POINTS))
                {
                    // we have a bearing that is defined from 3 points
                    // Point 1, followed by ..., Point 2 which defines an angle
                    string[] svals = strDegrees.Split(new string[] { STR_3POINTS }, StringSplitOptions.RemoveEmptyEntries);
                    // With two or more parts only the first two are used, and the bearing runs
                    // from the first location to the second. Example: (0,0)...(1,1) gives π/4.
                    if (svals.Length >= 2)
                    {
                        string sFirstPt = svals[0];
                        string sSecondPt = svals[1];
                        // Get first point
                        Point3d ptFirst = new Point3d();
                        ObjectId oidFirstPt = ObjectId.Null;
                        bool bOk = Utilities.GetLocationFromString(sFirstPt, ref ptFirst, ref oidFirstPt);
                        // Get second point
                        Point3d ptSecond = new Point3d();
                        ObjectId oidSecondPt = ObjectId.Null;
                        bool bOk2 = Utilities.GetLocationFromString(sSecondPt, ref ptSecond, ref oidSecondPt);

                        if (bOk && bOk2)
                        {
                            // Get Angle
                            dblDegrees = ptFirst.GetVectorTo(ptSecond).AngleOnPlane(xyz);
                            // we found 2 cogo points, so save reference to the hash sets
                            DataGridSetReferenceToCogoPoints(oidFirstPt, oidSecondPt);
                            eAngle = AngleType.eBearing;
                            return true;
                        }
                        return false;
                    }
                    else if (svals.Length == 1)
                    {
                        // Perhaps we need handle the case X(point) = XXXX.XXXX; Y(point) = YYYY.YYYY;
                        string sFirstPt = svals[0];
                        // Get first point
                        Point3d ptFirst = new Point3d();
                        ObjectId oidFirstPt = ObjectId.Null;
                        bool bOk = Utilities.GetLocationFromString(sFirstPt, ref ptFirst, ref oidFirstPt);
                        if (bOk)
                        {
                            // Get Angle: X(point) = XXXX.XXXX; Y(point) = YYYY.YYYY;
                            Point3d origPt = new Point3d(0, 0, 0);
                            dblDegrees = origPt.GetVectorTo(ptFirst).AngleOnPlane(xyz);
                            eAngle = AngleType.eBearing;
                            return true;
                        }
                    }
                    return false;
                }

                int iQuad = 0;
                // A leading quadrant digit in the form "q..angle" (the digit at index 0, ".." at
                // index 1) sets the quadrant directly. Substring(3) drops the digit, the two dots
                // and one separator character. Example: "2..30 15 00" gives quadrant 2 (SE) and
                // the angle "30 15 00".
                if (strDegrees.Contains("..") && strDegrees.IndexOf("..") == 1)
                {
                    iQuad = Convert.ToInt32(strDegrees.Substring(0, 1));
                    strDegrees = strDegrees.Substring(3);
                    eAngle = AngleType.eBearing;
                }
                else
                {
                    // further handling of angle types prior to string functions needed
                    if (strDegrees.StartsWith(DIR_L))
                    {
                        // Removes every "L" in the string, not just the leading one.
                        strDegrees = strDegrees.Replace(DIR_L, "");
                        eAngle = AngleType.eDeflectionAngleLeft;
                    }
                    else if (strDegrees.StartsWith(DIR_R))
                    {
                        // A right deflection is written as a negative value, so "R 10 00 00"
                        // becomes "-10 00 00".
                        strDegrees = strDegrees.Replace(DIR_R, TRVX_ITEM_STR_NEGATIVE_SIGN);
                        strDegrees = strDegrees.Replace(TRVX_ITEM_STR_NEGATIVE_SIGN + " ", TRVX_ITEM_STR_NEGATIVE_SIGN);
                        eAngle = AngleType.eDeflectionAngleRight;
                    }

                    //string value will now look like this 13 23 23.23 where 32d is 32 degrees, 32' is 32 minutes, 32.2332" 32.2332 seconds
                    strDegrees = strDegrees.Replace(@"°", " ");
                    strDegrees = strDegrees.Replace("\"", " ");
                    strDegrees = strDegrees.Replace("'", " ");
                    // Runs twice so that up to four spaces are collapsed. Longer runs of spaces
                    // still leave double spaces behind.
                    strDegrees = strDegrees.Replace("  ", " ");
                    strDegrees = strDegrees.Replace("  ", " ");

                    // split out into string + int + string
                    string pattern = "([NS])([0-9. ]+)([EW]?)";
                    Regex r = new Regex(pattern);
                    if (r.IsMatch(strDegrees))
                    {
                        eAngle = AngleType.eBearing;

                        string[] arrString = r.Split(strDegrees).Where(s => !string.IsNullOrEmpty(s)).ToArray();
                        // * if there are only 2 results then the angle is just N or S and we need to override this setting to eUnknown
                        // * if there are only 1 result it is a simple bearing N or S or a numeric and we need to override this setting to eUnknown
                        // * if there is a 2nd section it is a split angle N or S will be the first section 'E' will be the last section

                        String sFirst = arrString[0];
                        if (arrString.Length == 3)
                            sFirst += arrString[2];
                        switch (sFirst)
                        {
                            case "NE": { iQuad = 1; break; }
                            case "SE": { iQuad = 2; break; }
                            case "SW": { iQuad = 3; break; }
                            case "NW": { iQuad = 4; break; }
                            case "N": { iQuad = 5; break; }
                            case "S": { iQuad = 6; break; }
                            default: { iQuad = -1; break; }
                        }

                        // Quadrants 5 and 6 (N or S with no E/W) are handled like NE and SW in
                        // HandleQuarter, so "N 30" measures 30° from north toward east.
                        if (iQuad > 0)
                            strDegrees = arrString[1];
                        // else point is invalid do not continue processing
                    }
                }

                // do not continue processing quadrant was invalid
                if (iQuad < 0)
                    return false;

                // process the strDegrees data offset by the quadrant if it exists
                if (DMS(strDegrees, ref dblDegrees))
                {
                    // convert to quadrant if defined ie 60d N 20d30'23.23" W
                    dblDegrees = HandleQuarter(dblDegrees, iQuad);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Any quadrant outside 1–6, including 0 when no quadrant was given, returns the angle
        /// unchanged.
        /// </summary>
        private static double HandleQuarter(double dblDegrees, int iQuad)
        {
            switch (iQuad)
            {
                case 1: case 5: // NE or N
                    dblDegrees = HALF_PI - dblDegrees;
                    break;
                case 2: // SE
                    dblDegrees = (HALF_PI + HALF_PI + HALF_PI) + dblDegrees;
                    break;
                case 3: case 6: // SW or S
                    dblDegrees = (HALF_PI + HALF_PI + HALF_PI) - dblDegrees;
                    break;
                case 4: // NW
                    dblDegrees = HALF_PI + dblDegrees;
                    break;
            }
            return dblDegrees;
        }

        /// <summary>
        /// Gets the angle from a bearing string.
        /// </summary>
        /// <param name="sBearing"></param>
        /// <returns></returns>
        private static double GetAngleFromBearingString(string sBearing)
        {
            sBearing = sBearing.Replace(@"°", "d");
            return ACADConverterStringToAngle(
                sBearing,
                AngularUnitFormat.SurveyQuadrant);
        }

        /// <summary>
        /// Converts a CAD angle string to its value in radians, relative to the base angle.
        /// </summary>
        /// <returns>Angle value expressed in radians</returns>
        public static double ACADConverterStringToAngle(string value, AngularUnitFormat units)
        {
            // Subtracting ANGBASE stores angles relative to the drawing's base angle.
            // AngleToString adds it back. The two range checks only fold by one turn, so the
            // result lies in [0, 2π] when the input is within one turn of that range.
            double angle = Converter.StringToAngle(value, units) - GetBaseAngle();
            double twoPi = Math.PI * 2.0;
            // An angle exactly equal to 2π is kept as it is, because the check is strictly greater
            // than.
            if (angle > twoPi) angle -= twoPi;
            if (angle < 0.0) angle += twoPi;

            return angle;
        }

        /// <summary>
        /// Converts the angle to a CAD angle string, adding the base angle.
        /// </summary>
        /// <param name="value">System Double</param>
        /// <param name="units"><see cref="AngularUnitFormat"/></param>
        /// <param name="prec">Precision</param>
        /// <returns>String</returns>
        public static string ACADConverterAngleToString(double value, AngularUnitFormat units, int prec)
        {
            return Converter.AngleToString(value + GetBaseAngle(), units, prec);
        }

        /// <summary>
        /// Gets the delta angle from string.
        /// </summary>
        /// <param name="strValue">string</param>
        /// <param name="dDelta">Returned double</param>
        /// <returns>Boolean</returns>
        internal static bool GetDeltaAngleFromString(string strValue, ref double dDelta)
        {
            AngleType at = AngleType.eUnknown;
            bool bOk = GetAngleFromString(strValue, ref dDelta, ref at);

            // Only course-left or unknown angle types count as valid deltas. Bearings and
            // deflections are rejected.
            switch (at)
            {
                case AngleType.eCourseAngleLeft:
                    break;
                case AngleType.eBearing:
                case AngleType.eDeflectionAngleLeft:
                case AngleType.eDeflectionAngleRight:
                    bOk = false;
                    break;

                default:
                case AngleType.eUnknown:
                    break;
            }

            return bOk;
        }

        /// <summary>
        /// Gets the distance from a string.
        /// </summary>
        /// <param name="strCurDistance">string</param>
        /// <param name="dblDistance">Returned double</param>
        /// <returns>Boolean</returns>
        public static bool GetDistanceFromStringA(string strCurDistance, out double dblDistance)
        {
            dblDistance = 0;
            try
            {
                if (IsNumeric(strCurDistance, out dblDistance))
                    return true;

                // Second try
                // handles " 65'07"
                // handles 5000, or 1000 
                try
                {
                    dblDistance = Converter.StringToDistance(
                        strCurDistance,
                        DistanceUnitFormat.Architectural); // UNIT OPTION CHOICE
                    // architectural input is returned in inches, so convert to feet
                    // before converting to the current units.
                    dblDistance = dblDistance / 12;
                    // The architectural converter returns inches, so the value is divided by 12 to
                    // give feet, and is then treated as imperial when converting to the drawing
                    // units.
                    dblDistance = ToCurrent(dblDistance, false);
                    return true;
                }
                catch (Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }
                // need to set the value to fall through in all conditions below
                // need to check against something besides decimal
                strCurDistance = strCurDistance.Trim(); // remove odd spaces
                strCurDistance = strCurDistance.ToLower();
                // Splits "a to b" or "a...b" into two point references for a point-to-point
                // distance. The parts are lower-cased, and the point lookup upper-cases them
                // again.
                string pattern = "[\\s?]to[\\s?]|[\\.]{3}";
                string[] svals = Regex.Split(strCurDistance, pattern);

                if (svals.Length == 2)
                {
                    string sFirstPt = svals[0];
                    string sSecondPt = svals[1];

                    // Get first point
                    Point3d ptFirst = new Point3d();
                    ObjectId oidFirstPt = ObjectId.Null;
                    ObjectId oidSecondPt = ObjectId.Null;
                    bool bOk = Utilities.GetLocationFromString(sFirstPt, ref ptFirst, ref oidFirstPt);
                    // Get second point
                    Point3d ptSecond = new Point3d();
                    bool bOk2 = Utilities.GetLocationFromString(sSecondPt, ref ptSecond, ref oidSecondPt);

                    if (bOk && bOk2)
                    {
                        // Got Cogo Points
                        Point2d p1 = ptFirst.Convert2d(xyz);
                        Point2d p2 = ptSecond.Convert2d(xyz);
                        dblDistance = p1.GetDistanceTo(p2);

                        // we found 2 cogo points, so save reference to the hash sets
                        DataGridSetReferenceToCogoPoints(oidFirstPt, oidSecondPt);
                        return true;
                    }
                    return false;
                }

                // handle distance numbers and decimals
                // handle M,C,V,R,L in situations c 31.42c 503.25m47.312

                Regex r = new Regex(@"([lcmvr])");
                var first = r.Split(strCurDistance).Where(s => !string.IsNullOrEmpty(s)).ToArray();
                if (first.Count() > 0) // requires measurement numbers and M,C,V,R,L note below
                {
                    double dVal = 0.0;
                    for (int i = 0; i < first.Count(); i++)
                    {
                        if (!Double.TryParse(first[i], out dVal))
                            return false;

                        // Expects number-letter pairs. A trailing number with no letter makes
                        // first[i] go out of range, which the outer catch turns into false.
                        i++;
                        string sType = first[i];
                        switch (sType.ToLower())
                        {
                            // A metre term returns at once. The metres gathered so far, together
                            // with any feet added by earlier terms, are converted as metric, and
                            // any terms after it are ignored.
                            case "m": dblDistance = dblDistance + dVal;
                                dblDistance = ToCurrent(dblDistance, true);
                                return true;
                            // A number followed by an unknown token is ignored. The letters are
                            // lower-cased by the split, so the lower-case check here never changes
                            // them.
                            case "l": dblDistance = dblDistance + (dVal * .66);
                                break;
                            case "c": dblDistance = dblDistance + (dVal * 66);
                                break;
                            case "r": dblDistance = dblDistance + (dVal * 16.5);
                                break;
                            case "v": dblDistance = dblDistance + (dVal / 0.36);
                                break;
                        }
                    }
                    dblDistance = ToCurrent(dblDistance, false);
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Saves references to the cogo points in the data grid of the active document.
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        private static void DataGridSetReferenceToCogoPoints(ObjectId o1, ObjectId o2)
        {
            try
            {
                TraverseDocsMgr tdm = TraverseDocsMgr.Instance();
                Autodesk.AutoCAD.ApplicationServices.Document acDoc =
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                DataGridPage dataGridEx = tdm.GetDataGridPage(acDoc);
                dataGridEx.SetReferencedReactor(o1);
                dataGridEx.SetReferencedReactor(o2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the distance from a string that may hold an expression.
        /// </summary>
        /// <param name="strCurDistance"></param>
        /// <param name="dblDistance"></param>
        /// <returns></returns>
        public static bool GetDistanceFromString(string strCurDistance, out double dblDistance)
        {
            dblDistance = 0;
            bool bRet = false;
            try
            {
                double dVal = 0;
                bRet = CalculateMathD(strCurDistance, ref dVal);
                dblDistance = dVal;
            }
            catch (Exception e)
            {
                bRet = false;
                Utils.WriteDebugLog(e);
            }
            return bRet;
        }

        /// <summary>
        /// Determines whether the expression is a signed DMS value.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static bool IsDMSExpression(string expression)
        {
            // Matches a leading sign followed by degrees, minutes and seconds separated by single
            // spaces, for example "-13 2 18.39".
            Regex regex = new Regex(@"^[+-]{1}\d{1,} \d{1,} \d{1,2}.?\d{1,}\z");
            return regex.IsMatch(expression);
        }

        /// <summary>
        /// Evaluates an angle expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="dReturn"></param>
        /// <param name="aType"></param>
        /// <returns></returns>
        private static bool CalculateMathA(string expression, out double dReturn, out AngleType aType)
        {
            dReturn = 0.0;
            bool bOk = true;
            aType = AngleType.eUnknown;
            string[] operators = { "(", ")", "+", "-" };
            // Expressions are evaluated only when they contain parentheses, plus or minus and are
            // not just a signed DMS value. A value like "-13 2 18.39" then goes straight to the
            // single-angle parser.
            if (expression.Any(i => operators.Contains(i.ToString())) && !IsDMSExpression(expression))
            {
                // 1749.99-13 2 18.39=1736 57'41.61" (left/right portion of curve)
                MathExpressionParser arrayMathExpressionParser = new MathExpressionParser();
                List<string> tokens = MathExpressionParser.getTokens(expression);
                AngleType expAngleType = AngleType.eUnknown;
                tokens = tokens.Select(i =>
                {
                    if (!operators.Contains(i))
                    {
                        double tmpVal = double.MinValue;
                        AngleType atType = AngleType.eUnknown;
                        bool getRes = GetAngleFromStringA(i, ref tmpVal, ref atType);
                        // Throwing inside the token mapping aborts the whole expression. The
                        // exception is caught by GetAngleFromString, which then returns false.
                        if (!getRes) throw new ArgumentException("GetAngleFromStringA failed.");
                        if (expAngleType == AngleType.eUnknown) expAngleType = atType;

                        // Once the first operand is a bearing, each later operand that is not a
                        // bearing is negated before being combined. This assumes course and
                        // deflection angles measure the other way round from bearings.
                        if ((expAngleType == AngleType.eBearing) && (atType != AngleType.eBearing))
                                return String.Format("-{0:F20}", tmpVal);
                        else
                            return String.Format("{0:F20}", tmpVal);

                    }
                    return i;
                }).ToList();
                dReturn = arrayMathExpressionParser.Eval(string.Join("", tokens.ToArray()));
                aType = expAngleType;
            }
            else
            {
                bOk = GetAngleFromStringA(expression, ref dReturn, ref aType);
            }
            return bOk;
        }

        /// <summary>
        /// Evaluates a distance expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="dReturn"></param>
        /// <returns></returns>
        public static bool CalculateMathD(string expression, ref double dReturn)
        {
            dReturn = 0.0;
            bool bOk = true;
            string[] operators = { "(", ")", "*", "/", "+", "-" };
            // Any operator, including "-" or "/" inside a token, sends the input through
            // expression evaluation. Each operand is parsed as a distance in the current units
            // before the expression is evaluated.
            if (expression.Any(i => operators.Contains(i.ToString())))
            {
                MathExpressionParser arrayMathExpressionParser = new MathExpressionParser();
                List<string> tokens = MathExpressionParser.getTokens(expression);
                tokens = tokens.Select(i =>
                {
                    if (!operators.Contains(i))
                    {
                        double tmpVal = double.MinValue;
                        bool getRes = GetDistanceFromStringA(i, out tmpVal);
                        if (!getRes) throw new ArgumentException("GetDistanceFromStringA failed.");
                        return tmpVal.ToString();
                    }
                    return i;
                }).ToList();
                dReturn = arrayMathExpressionParser.Eval(string.Join("", tokens.ToArray()));
            }
            else
            {
                bOk = GetDistanceFromStringA(expression, out dReturn);
            }
            return bOk;
        }

        /// <summary>
        /// Replaces the first occurrence of a substring.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="subString"></param>
        /// <param name="strReplace"></param>
        /// <returns></returns>
        public static string ReplaceFirstSubString(string expression, string subString, string strReplace)
        {
            int index = expression.IndexOf(subString);
            string cleanPath = expression.Substring(0, index);
            // The subString must be present. An index of −1 makes Substring throw.
            string restOfPath = expression.Substring(index + subString.Length, expression.Length - (index + subString.Length));
            string fullPath = cleanPath + strReplace + restOfPath;
            return fullPath;
        }

        /// <summary>
        /// Gets a location from coordinates or from a cogo point name or number.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pt"></param>
        /// <param name="cgPtId"></param>
        /// <returns></returns>
        public static bool GetLocationFromString(string name, ref Point3d pt, ref ObjectId cgPtId)
        {
            try
            {
                if (string.IsNullOrEmpty(name)) return false;
                name = name.ToUpper();
                // A comma means coordinates. With an "NE" prefix they are read as northing then
                // easting, so "NE100,200" gives X = 200 and Y = 100.
                if (name.Contains(COMMA_SYMBOL_STRING))
                {
                    // "x,y" that starts with NE
                    bool switchPos = false;
                    if (name.StartsWith("NE"))
                    {
                        name = name.Substring(2);
                        switchPos = true;
                    }

                    string[] svals = name.Split(CHAR_COMMA);
                    if (svals.Length == 2)
                    {
                        double x, y = 0.0;
                        // The non-short-circuit & makes both parses always run, so x and y are
                        // both assigned.
                        if (double.TryParse(svals[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) & double.TryParse(svals[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        {
                            if (!switchPos)
                            {
                                pt = new Point3d(x, y, 0.0);
                            }
                            else
                            {
                                pt = new Point3d(y, x, 0.0);
                            }
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    // get cogo point from point number or description
                    return GetCogoPointFromString(name, ref pt, ref cgPtId, true);
                }
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return false;
            }
        }

        internal static bool CogoPointExists(string name)
        {
            Point3d ptTmp = Point3d.Origin;
            ObjectId oidTmp = ObjectId.Null;

            return GetCogoPointFromString(name, ref ptTmp, ref oidTmp, true);
        }
        /// <summary>
        /// Gets the CogoPoint from string.
        /// </summary>
        /// <param name="name">string</param>
        /// <param name="pt">Returned Point3d</param>
        /// <param name="cgPtId">Returned ObjectId</param>
        /// <returns>Boolean</returns>
        internal static bool GetCogoPointFromString(string name, ref Point3d pt, ref ObjectId cgPtId, bool showWarningMsg = true)
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            ObjectIdCollection cgIds = civilDoc.GetAllPointIds();
            // A drawing with no points shows a warning dialog when requested. Callers that only
            // probe for points still pass true.
            if (cgIds.Count == 0)
            {
                if (showWarningMsg)
                {
                    MessageBox.Show(Properties.Resources.AECCCGP_STR_ERROR_NO_POINTS_IN_DWG,
                        Properties.Resources.AECCCGP_STR_COGO_EDITOR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return false;
            }

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager tManager = doc.TransactionManager;
            CogoPoint cgPt = null;

            using (OpenCloseTransaction tr = tManager.StartOpenCloseTransaction())
            {
                try
                {
                    uint iNbr;
                    // Numeric text is looked up only by point number. A point whose name is
                    // numeric cannot be found by name.
                    if (uint.TryParse(name, out iNbr))
                    {
                        if (civilDoc.CogoPoints.Contains(iNbr))
                        {
                            ObjectId cogoId = civilDoc.CogoPoints.GetPointByPointNumber(iNbr);
                            cgPt = tr.GetObject(cogoId, OpenMode.ForRead) as CogoPoint;
                            pt = cgPt.Location;
                            cgPtId = cgPt.Id;
                            tr.Commit();
                            return true;
                        }
                    }
                    else
                    {
                        foreach (ObjectId cgId in cgIds)
                        {
                            cgPt = tr.GetObject(cgId, OpenMode.ForRead) as CogoPoint;
                            // Names are compared case-insensitively, and the first match in
                            // drawing order wins.
                            if (!string.IsNullOrEmpty(cgPt.PointName) && cgPt.PointName.ToUpper() == name.ToUpper())
                            {
                                pt = cgPt.Location;
                                cgPtId = cgPt.Id;
                                tr.Commit();
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }
                tr.Commit();
            }
            return false;
        }
        /// <summary>
        /// Prints an angle to the command line.
        /// </summary>
        /// <param name="dblDegrees"></param>
        private static void PrintAngle(double dblDegrees)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc =
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            ed.WriteMessage("\n{0} {1}", dblDegrees, AngleToString(dblDegrees, AngleType.eUnknown, true, true));
        }

        /// <summary>
        /// creats DMS value from string
        /// </summary>
        /// <param name="strDegrees"></param>
        /// <param name="dDegrees"></param>
        /// <returns>Boolean</returns>
        public static bool DMS(String strDegrees, ref double dDegrees)
        {
            try
            {
                strDegrees = strDegrees.TrimStart();
                strDegrees = strDegrees.TrimEnd();

                // Space-separated text is tried as degrees, minutes and seconds first. When that
                // conversion throws, the code falls through and reads the text as a single value
                // in the drawing's direction unit, which may fail on the spaces.
                if (strDegrees.Contains(" "))
                {
                    string[] sv = strDegrees.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    string strValue = "";
                    switch (sv.Length)
                    {
                        case 1:
                            strValue = sv[0] + "d";
                            break;
                        case 2:
                            strValue = sv[0] + "d" + sv[1] + "'";
                            break;
                        case 3:
                            // A seconds part longer than two characters is read with an implied
                            // decimal point after two digits: "233" becomes "23.3". A seconds part
                            // that already holds a dot, such as "23.5", becomes "23..5", and the
                            // next replace turns ".." back into ".".
                            if (sv[2].Length > 2)
                            {
                                sv[2] = sv[2].Substring(0, 2) + "." + sv[2].Substring(2);
                            }
                            strValue = sv[0] + "d" + sv[1] + "'" + sv[2] + "\"";
                            strValue = strValue.Replace("..", ".");
                            break;
                    }
                    // should always convert real numbers first
                    try
                    {
                        dDegrees = ACADConverterStringToAngle(strValue, AngularUnitFormat.Degrees); // UNIT OPTION CHOICE
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }

                Properties.Settings settings = Properties.Settings.Default;
                CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                // If the direction unit is none of degree, grad or radian, dDegrees keeps its
                // incoming value and the method still returns true.
                if (civilDoc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value == AngleUnitType.Degree)
                {
                    dDegrees = Angle_DecimalDegreeStringToDouble(strDegrees, settings.Option_Default_DecimalDMS); // UNIT OPTION CHOICE
                }
                else if (civilDoc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value == AngleUnitType.Grad)
                {
                    dDegrees = ACADConverterStringToAngle(strDegrees, AngularUnitFormat.Gradians); // UNIT OPTION CHOICE
                }
                else if (civilDoc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value == AngleUnitType.Radian)
                {
                    dDegrees = ACADConverterStringToAngle(strDegrees, AngularUnitFormat.Radians); // UNIT OPTION CHOICE
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Converts a decimal degree string to an angle.
        /// </summary>
        /// <param name="strDegrees"></param>
        /// <param name="isDecimalDms"></param>
        /// <returns></returns>
        public static double Angle_DecimalDegreeStringToDouble(String strDegrees, bool isDecimalDms)
        {
            // With decimal DMS, the fraction encodes minutes and seconds: "45.3015" means
            // 45°30'15". Fractions of 0, 1 or 3 digits are padded by one zero before use. Example:
            // "45.3" gives 45°30'0", and "45.301" becomes "3010", which gives 45°30'10.0".
            if (isDecimalDms)
            {
                string[] spos = null;
                spos = strDegrees.Split(new char[] { '.' });
                strDegrees = spos[0] + "d";
                if (spos.Length > 1)
                {
                    // The two zero-pads in a row turn an empty fraction such as "45." into "00",
                    // which is zero minutes.
                    if (spos[1].Length == 0)
                    {
                        spos[1] = spos[1] + "0";
                    }
                    if (spos[1].Length == 1)
                    {
                        spos[1] = spos[1] + "0";
                    }
                    if (spos[1].Length == 3)
                    {
                        spos[1] = spos[1] + "0";
                    }

                    if (spos[1].Length >= 2)
                        strDegrees = strDegrees + spos[1].Substring(0, 2) + "'";
                    if (spos[1].Length >= 4)
                        strDegrees = strDegrees + spos[1].Substring(2, 2) + ".";
                    if (spos[1].Length > 4)
                        strDegrees = strDegrees + spos[1].Substring(4) + "\"";
                    else
                        strDegrees += "0\"";
                }
                return ACADConverterStringToAngle(strDegrees, AngularUnitFormat.Degrees);
            }
            return ACADConverterStringToAngle(strDegrees, AngularUnitFormat.Decimal);
        }

        /// <summary>
        /// turn a radian angle into a degrees; minutes,seconds; representation.
        /// </summary>
        /// <param name="a">Angle value expressed in radians.</param>
        /// <param name="bAllowNegative">Indicates whether we allow negative angles (i.e. -360+25d=-335d)</param>
        /// <param name="bPadString">Whether string will be initialized w/leading zeros.
        /// Used for display purposes to get a fixed width when representing DMS.</param>
        /// <returns>System.String</returns>
        public static string AngleToString(double a, AngleType at = AngleType.eUnknown,
            bool bAllowNegative = true, bool bPadString = true)
        {
            string sOut = "";
            try
            {
                if (at == AngleType.eBearing)
                {
                    sOut = ACADConverterAngleToString(
                        a,
                        AngularUnitFormat.SurveyQuadrant,
                        DIRECTION_PREC); // UNIT OPTION CHOICE
                }
                else
                {
                    // With negatives disallowed, one full turn is added. Example: −5 rad becomes
                    // about 1.28 rad.
                    if (a < 0.0 && !bAllowNegative)
                        a = (Math.PI * 2.0) + a; // -5 + 6.28 = 1.28 (in radians)

                    // getting an standard angle degree string and adding negative tag
                    sOut = ACADConverterAngleToString(
                        a,
                        AngularUnitFormat.Degrees,
                        ANGULAR_PREC); // UNIT OPTION CHOICE

                    // Negative angles are formatted from their absolute value and then prefixed
                    // with "-", so −30° shows as "-30°..." and not as the converter's own form.
                    if (a < 0.0 & bAllowNegative)
                    {
                        double dNormal = Math.Abs(a);
                        sOut = ACADConverterAngleToString(
                            dNormal,
                            AngularUnitFormat.Degrees,
                            ANGULAR_PREC); // UNIT OPTION CHOICE
                        sOut = "-" + sOut;
                    }
                }
                // The "d" to "°" swap must happen before the padding, because the regex only
                // touches digits.
                sOut = sOut.Replace(@"d", @"°");

                if (bPadString)
                {
                    // this code will set all of the symbol codes to fixed width set at 2 digits
                    sOut = Regex.Replace(sOut, @"\d+", n => n.Value.PadLeft(2, '0'));
                }
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
            return sOut;
        }

        /// <summary>
        /// Formats a distance with the distance precision.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        internal static string DistanceToString(double d)
        {
            return string.Format(DISTANCE_FORMAT, d);
        }

        /// <summary>
        /// Zoom Window.
        /// </summary>
        /// <param name="extents">Extents3d</param>
        public static void ZoomWindow(Extents3d extents)
        {
            Point2d minPoint = extents.MinPoint.Convert2d(new Plane(Point3d.Origin, Vector3d.ZAxis));
            Point2d maxPoint = extents.MaxPoint.Convert2d(new Plane(Point3d.Origin, Vector3d.ZAxis));

            // Zooms to the box with a 10% margin. The corner vector gives both the centre offset
            // (half of it) and the view size.
            Vector2d width = minPoint.GetVectorTo(maxPoint);

            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Vector3d v = acDoc.Editor.GetCurrentView().ViewDirection;

            ViewTableRecord acView = new ViewTableRecord();
            acView.ViewDirection = v;
            acView.CenterPoint = minPoint + (width / 2.0);
            acView.Width = width.X * 1.1;
            acView.Height = width.Y * 1.1;

            acDoc.Editor.SetCurrentView(acView);
        }

        /// <summary>
        /// Gets the planar angle between two points.
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        internal static double PlanarAngleFrom3DPoints(Point3d pt1, Point3d pt2)
        {
            // can only increment angle since we are parallel to the XY plane, 
            // so convert to points in the same plane and remove the altitude coordinate
            Point2d pt1Planar = pt1.Convert2d(xyz);
            Point2d pt2Planar = pt2.Convert2d(xyz);

            return pt1Planar.GetVectorTo(pt2Planar).Angle;
        }

        /// <summary>
        /// Show a TaskDialog. 
        /// </summary>
        /// <param name="sTitle">string</param>
        /// <param name="sMainInstruction">string</param>
        /// <param name="sButtons">List of Strings</param>
        /// <returns>The index of the list of strings</returns>
        public static int ShowTaskDialog(string sTitle, string sMainInstruction, List<string> sButtons)
        {
            int tdResult = 0;
            Autodesk.Windows.TaskDialog oTaskDialog = new Autodesk.Windows.TaskDialog();
            oTaskDialog.WindowTitle = sTitle;
            oTaskDialog.Width = 200U;
            oTaskDialog.UseCommandLinks = true;
            oTaskDialog.MainIcon = TaskDialogIcon.Warning;
            oTaskDialog.MainInstruction = sMainInstruction;

            int iCntr = 0;
            foreach( string s in sButtons )
            {
                // Button ids follow list order, so the returned value is the index into sButtons.
                oTaskDialog.Buttons.Add( new TaskDialogButton(iCntr, s));
                iCntr++;
            }

            oTaskDialog.AllowDialogCancellation = true;
            // The last button clicked is recorded. If the dialog is cancelled, the result stays 0,
            // the same as the first button.
            oTaskDialog.Callback = ( atd, e, sender ) =>
            {
                if (e.Notification == TaskDialogNotification.ButtonClicked)
                    tdResult = e.ButtonId;
                return false;
            };
            oTaskDialog.Show(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle); // MainWindowHandle

            return tdResult;
        }

        /// <summary>
        /// Sets the font of a cell for calculated or entered values.
        /// </summary>
        /// <param name="dataGridViewCell"></param>
        /// <param name="bCalculated"></param>
        internal static void FormatCell(DataGridViewCell dataGridViewCell, bool bCalculated)
        {
            if (bCalculated)
                dataGridViewCell.Style.Font = new Font(dataGridViewCell.InheritedStyle.Font, FontStyle.Italic);
            else
                dataGridViewCell.Style.Font = new Font(dataGridViewCell.InheritedStyle.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Sets the text color of a cell for valid or invalid values.
        /// </summary>
        /// <param name="dataGridViewCell"></param>
        /// <param name="bOk"></param>
        internal static void FormatCellError(DataGridViewCell dataGridViewCell, bool bOk)
        {
            if (bOk)
                dataGridViewCell.Style.ForeColor = Color.Black;
            else
                dataGridViewCell.Style.ForeColor = Color.Red;
        }

        /// <summary>
        /// Marks all cells of a row as valid.
        /// </summary>
        /// <param name="row"></param>
        internal static void FormatAllCellsOK(DataGridViewRow row)
        {
            foreach (DataGridViewCell cell in row.Cells)
                FormatCellError(cell, true);
        }

        /// <summary>
        /// Determines if a string is numeric.
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>Boolean</returns>
        public static bool IsNumeric(string str)
        {
            double dbl = 0;
            if (double.TryParse(str, out dbl))
                return true;
            else
                return false;
        }

        public static bool IsNumeric(string str, out double dbl)
        {
            if (double.TryParse(str, out dbl))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines if a string is Point Number.
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>Boolean</returns>
        public static bool IsPointNumber(string str)
        {
            int dbl = 0;
            // A point number must be positive. The int form rejects values above int.MaxValue,
            // while the uint form accepts them.
            if (int.TryParse(str, out dbl))
                return (dbl > 0);
            else
                return false;
        }

        public static bool IsPointNumber(string str, out uint dbl)
        {
            if (uint.TryParse(str, out dbl))
                return (dbl != 0);
            else
                return false;
        }

        /// <summary>
        /// Determines if string is negative <=> starts with "-" sign.
        /// </summary>
        /// <param name="val">string</param>
        /// <returns>Boolean</returns>
        internal static bool isNegativeValueInString(String val)
        {
            if (string.IsNullOrEmpty(val)) return false;
            return val.StartsWith(TRVX_ITEM_STR_NEGATIVE_SIGN);
        }

        /// <summary>
        /// Strips the sign "-" if needed from the string..
        /// </summary>
        /// <param name="val">string</param>
        /// <returns>String</returns>
        internal static String absoluteValueInString(String val)
        {
            if (isNegativeValueInString(val)) return val.Substring(1);
            return val;
        }

        /// <summary>
        /// Changes the negated value of the string.
        /// </summary>
        /// <param name="val">string</param>
        /// <returns>String</returns>
        internal static String negateValueInString(String val)
        {
            String str = TRVX_ITEM_STR_NEGATIVE_SIGN + val;
            // Adding a minus to a value that is already negative cancels both signs, so "-5"
            // becomes "5".
            if (str.StartsWith(TRVX_ITEM_STR_NEGATIVE_SIGN + TRVX_ITEM_STR_NEGATIVE_SIGN))
                str = str.Substring(2);
            return str;
        }

        /// <summary>
        /// Increments the last number found in a string.
        /// </summary>
        public static string IncrementString(string str)
        {
            // Only digits are gathered, so the int parse fails and the method returns empty when
            // the string has no digits or more digits than an int can hold.
            string sNums = new String(str.Where(Char.IsDigit).ToArray());
            int iTest;
            if (int.TryParse(sNums, out iTest) == false)
            {
                return string.Empty;
            }

            int iLgt = sNums.Length; // get total digits
            int iDex = 1; // get substring dex starting at len - 1
            string sDig = sNums.Substring(sNums.Length - iDex); // get last digit

            // Finds the run of digits that ends at the last digit in the string, by growing a
            // suffix of all digits and checking it still sits directly before the previous match.
            // Example: "P12A" gives digits "12"; the suffix "2" is at index 2, "12" is at index 1,
            // so the run spans indexes 1..2 and the result is "P13A".
            int iOld = str.LastIndexOf(sDig);
            int idex = iOld;
            int iNew = iOld;
            // The loop stops as soon as the longer suffix is found somewhere other than one
            // position to the left, which means the digit run was broken by a non-digit. Example:
            // for "7A12" the digits are "712"; "712" does not occur in the text, so the run stays
            // "12".
            while (iNew == idex && iDex < iLgt)
            {
                ++iDex;
                sDig = sNums.Substring(sNums.Length - iDex); // get last digit
                iNew = str.LastIndexOf(sDig); // get new number index
                --idex;
            }

            // When the longer suffix is not found at all, idex has already moved one place too far
            // left, so it is stepped back to the start of the run.
            if (iNew < 0)
                ++idex;

            string s1 = str.Substring(0, idex);
            string s3 = str.Substring(iOld + 1);
            string s2 = str.Substring(idex, (iOld - idex) + 1);
            uint ui = Convert.ToUInt32(s2);
            // A lone zero with no prefix or suffix text returns empty instead of becoming "1". "0"
            // with surrounding text, such as "P0", still becomes "P1".
            if (ui == 0 && s1.isNullOrEmpty() && s3.isNullOrEmpty())
            {
                return string.Empty;
            }

            ++ui;
            string sN = string.Format("{0}", ui);
            // Left-pads the incremented number with zeros to the original run width, so "P009"
            // becomes "P010". A run that overflows its width keeps the longer number, so "P99"
            // becomes "P100".
            for (int i = s2.Length; sN.Length < i; sN = "0" + sN)
            {
            }
            return string.Format("{0}{1}{2}", s1, sN, s3);
        }

        /// <summary>
        /// Appends a point name with a number.
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="iNum">int</param>
        /// <returns>String</returns>
        public static string AppendPointName(string str, int iNum)
        {
            return string.Format("{0}({1})", str, iNum);
        }

        /// <summary>
        /// Converts from a LinearUnitType to an UnitsValue.
        /// </summary>
        /// <param name="uFrom"><see cref="LinearUnitType"/></param>
        /// <returns><see cref="UnitsValue"/> - the converted value.</returns>
        public static UnitsValue GetUnitsValueFromLinearUnitType(LinearUnitType uFrom)
        {
            UnitsValue uvTo = UnitsValue.Undefined;

            // Any linear unit not listed below falls back to feet.
            uvTo = UnitsValue.Feet;
            switch (uFrom)
            {
                case LinearUnitType.Centimeter:
                    uvTo = UnitsValue.Centimeters;
                    break;
                case LinearUnitType.Decimeter:
                    uvTo = UnitsValue.Decimeters;
                    break;
                case LinearUnitType.Foot:
                    uvTo = UnitsValue.Feet;
                    break;
                case LinearUnitType.Inch:
                    uvTo = UnitsValue.Inches;
                    break;
                case LinearUnitType.Kilometer:
                    uvTo = UnitsValue.Kilometers;
                    break;
                case LinearUnitType.Meter:
                    uvTo = UnitsValue.Meters;
                    break;
                case LinearUnitType.Mile:
                    uvTo = UnitsValue.Miles;
                    break;
                case LinearUnitType.Millimeter:
                    uvTo = UnitsValue.Millimeters;
                    break;
                case LinearUnitType.Yard:
                    uvTo = UnitsValue.Yards;
                    break;
            }
            return uvTo;
        }

        /// <summary>
        /// See if point name is unique.
        /// </summary>
        /// <param name="points"><see cref="CogoPointCollection"/></param>
        /// <param name="pointname">string</param>
        /// <returns>Boolean</returns>
        public static bool IsPointNameAvailable(CogoPointCollection points, string pointname)
        {
            bool bFound = false;
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // Names are compared exactly and case-sensitively, unlike the lookup by name
                // above.
                bFound = points.Any(i => (tr.GetObject(i, OpenMode.ForRead) as CogoPoint).PointName == pointname);
            }

            return !bFound;
        }

        /// <summary>
        /// Gets point's ObjectId using the point name.
        /// </summary>
        /// <param name="points"><see cref="CogoPointCollection"/></param>
        /// <param name="pointname">string</param>
        /// <returns><see cref="ObjectId"/></returns>
        public static ObjectId GetObjIdByPointName(CogoPointCollection points, string pointname)
        {
            ObjectId foundObjId = ObjectId.Null;
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foundObjId = points.FirstOrDefault(i => (tr.GetObject(i, OpenMode.ForRead) as CogoPoint).PointName == pointname);
            }
            return foundObjId;
        }

        /// <summary>
        /// Gets point number by its location.
        /// </summary>
        /// <param name="points"><see cref="CogoPointCollection"/></param>
        /// <param name="location"><see cref="Point3d"/></param>
        /// <param name="ptNumber">Returned uint</param>
        /// <returns>Boolean</returns>
        public static bool GetPointNumber(CogoPointCollection points, Point3d location, ref uint ptNumber)
        {
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId ptId in points)
                {
                    CogoPoint cp = tr.GetObject(ptId, OpenMode.ForRead) as CogoPoint;
                    // Locations are matched within 1e-6 drawing units, and the first point found
                    // wins.
                    if (cp.Location.IsEqualTo(location, new Tolerance(1.0e-6, 1.0e-6)))
                    {
                        ptNumber = cp.PointNumber;
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
