/*
 * Collects shared helpers for the rehab reports: a small test harness that dumps region reports to
 * XML files, constant strings for subassembly names, feature line names and parameter keys, and
 * the static Utils class. Utils covers logging that writes only when ShowLog is true, display
 * colors for lane editing, name filtering used to match baseline and region names to their
 * indices, surface target lookup on a corridor, and locating XSL files through a registry data
 * directory. The corridor lookups open their own transaction and return -1 or null when nothing
 * matches.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.Drawing;
using Autodesk.Civil.AeccRehabReports.ViewModel;
using Autodesk.Civil.AeccRehabReports.View;
using Autodesk.Civil.Rehab;

namespace Autodesk.Civil.AeccRehabReports
{
    public class UnitTestCases
    {
        public UnitTestCases()
        {

        }

        /// <summary>
        /// Makes region 0 current, narrows the mill-and-level station range by 100 at each end,
        /// sets a sampling interval of 15, reads the data and writes both reports to XML, replacing
        /// earlier files. Returns true even when there is no current region.
        /// </summary>
        public bool TestRegionReports()
        {
            var rehabData = RehabManager.Instance;
            rehabData.SetCurrentRegionForTest(0);
            var curRegion = ViewModel.RehabManager.Instance.CurrentRegionHasRehab;
            if (curRegion != null)
            {
                //test millandlevel data class;
                var millandlevelreport = curRegion.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
                millandlevelreport.SetStationRange(millandlevelreport.StationRangeStart + 100, millandlevelreport.StationRangeEnd - 100);
                millandlevelreport.SamplingInterval = 15;
                millandlevelreport.ReadData();
                Utils.WriteToFile(@"c:\millandlevel.xml", ToXmlEx.ToXml(millandlevelreport), true);
                //test cross slope correction data class;
                var crosscorrection = curRegion.GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
                crosscorrection.ReadData();
                Utils.WriteToFile(@"c:\RegionReportCrossSlopeCorrection.xml", ToXmlEx.ToXml(crosscorrection), true);
            }

            return true;
        }

        /// <summary>
        /// Writes the current region as XML, replacing any earlier file, and reports the path on
        /// the command line.
        /// </summary>
        public bool TestToXmlCurRegion()
        {
            string path = @"c:\RehabReport-CurRegion.xml";
            Utils.WriteToFile(path, ToXmlEx.ToXml(ViewModel.RehabManager.Instance.CurrentRegionHasRehab), true);
            string resultInfor = "xml to " + path + " done. " + Environment.NewLine;
            AeccApi.CurEditor.WriteMessage(resultInfor);
            return true;
        }

    }
    /// <summary>
    /// string constants used in SA files. 
    /// </summary>
    public class SAConstStrings
    {
        #region Feature Line names

        public const string OVERLAY = "Overlay";
        public const string DATUM = "Datum";
        public const string CODELevelToLower = "level";
        public const string CODEMillToLower = "mill";
        public const string CODEOverlayToLower = "overlay";
        /// <summary>
        /// Constants may use ones declared further down the class; this one evaluates to
        /// "EOV_Overlay".
        /// </summary>
        public const string EOV_Overlay = EOV + "_" + OVERLAY;// "EOV_Overlay";
        public const string Crown_Overlay = CROWN + "_" + OVERLAY;// "Crown_Overlay";

        #endregion
        #region SubAssemblies names
        public const string c3dstocksubassemblies_newrehabdll = "c3dstocksubassemblies.dll";
        public const string Overlay_Level_1Lane_1Side = "Subassembly." + OVERLAY + "_Level_1Lane_1Side";
        public const string Overlay_Mill_Level_1Lane_1Side = "Subassembly." + OVERLAY + "_Mill_Level_1Lane_1Side";
        public const string Overlay_Mill_1Lane_1Side = "Subassembly." + OVERLAY + "_Mill_1Lane_1Side";
        public const string Overlay_Mill_Crown = "Subassembly." + OVERLAY + "_Mill_Crown";
        public const string Overlay_Mill_Level_Crown = "Subassembly." + OVERLAY + "_Mill_Level_Crown";
        public const string Overlay_Level_Crown = "Subassembly." + OVERLAY + "_Level_Crown";
        public const string CROWN = "Crown";
        public const string EOV = "EOV";
        #endregion
        #region Param keys used in SA
        public const string ParamKeyCrownOffset = "CrownOffset";
        public const string ParamKeyDefaultSlope = "DefaultSlope";
        /// <summary>
        /// Left and right keys are built by prefixing. Some prefixes carry a space ("Left EG
        /// Slope") and some do not ("LeftDefaultSlope"), so keys must be matched exactly as
        /// composed.
        /// </summary>
        public const string ParamKeyDefaultLeftSlope = "Left" + ParamKeyDefaultSlope;
        public const string ParamKeyDefaultRightSlope = "Right" + ParamKeyDefaultSlope;
        public const string ParamKeyEGSlope = "EG Slope";
        public const string ParamKeyEGLeftSlope = "Left " + ParamKeyEGSlope;
        public const string ParamKeyEGRightSlope = "Right " + ParamKeyEGSlope;
        public const string ParamKeyCorrectedSlope = "Corrected Cross Slope";
        public const string ParamKeyCorrectedLeftSlope = "Left " + ParamKeyCorrectedSlope;
        public const string ParamKeyCorrectedRightSlope = "Right " + ParamKeyCorrectedSlope;
        public const string ParamKeyUseProfileOptions = "UseProfileOptions";
        public const string ParamKeyLeftLaneWidth = "Left" + ParamKeyLaneWidth;
        public const string ParamKeyRightLaneWidth = "Right" + ParamKeyLaneWidth;
        public const string ParamKeySide = "Side";
        public const string ParamKeyIEOLOffset = "IEOLOffset";
        public const string ParamKeyLaneWidth = "LaneWidth";
        public const string ParamKeySlopeTolerance = "SlopeTolerance";
        public const string ParamKeyLeftSlopeTolerance = "Left" + ParamKeySlopeTolerance;
        public const string ParamKeyRightSlopeTolerance = "Right" + ParamKeySlopeTolerance;
        public const string ParamKeyOverlaySlopeOptions = "OverlaySlopeOptions";
        public const string ParamKeyLeftOverlaySlopeOptions = "Left" + ParamKeyOverlaySlopeOptions;
        public const string ParamKeyRightOverlaySlopeOptions = "Right" + ParamKeyOverlaySlopeOptions;
        public const string ParamKeyControlPointIndex = "Control Point Index";
        public const string ParamKeyLeftControlPointIndex = "Left " + ParamKeyControlPointIndex;
        public const string ParamKeyRightControlPointIndex = "Right " + ParamKeyControlPointIndex;
        public const string ParamKeyOverlayDepth = "OverlayDepth";
        #endregion
    }
    public class Utils
    {
        #region Log

        /// <summary>
        /// Readonly and false, so WriteLog and every helper built on it return without writing.
        /// </summary>
        private static readonly bool ShowLog = false;

        /// <summary>
        /// The log file sits in the system temp path.
        /// </summary>
        private static readonly string LogFile = Path.GetTempPath() + "C3DRehabReportsLog.txt";

        #endregion
        #region Lane Edit Colors;
        
        public static Color ColorBackColorOutofRange = Color.FromArgb(255, 150, 150);
        public static Color ColorBackColorNotSame = Color.FromArgb(255, 237, 136);
        public static Color ColorForeColorEdited = Color.FromArgb(0, 156, 33);
        public static Color ColorForeColorDefault = Color.Black;
        public static Color ColorBackColorDefault = Color.Empty;
        #endregion
        /// <summary>
        /// The relative gradient limit scaled down by 100, e.g. a limit of 2 becomes 0.02.
        /// </summary>
        public static double MaxRelGradientValue { get { return AeccRehabUtils.GetRelativeGradientLimit() / 100.0; } }
        public static double MaxLaneBreakSlopeValue { get { return AeccRehabUtils.GetLaneBreakSlopeLimit(); } }

        /// <summary>
        /// Removes spaces and swaps ( ) _ for { } -, so "Base (A)_1" becomes "Base{A}-1". A null
        /// input throws, since Replace is called on it.
        /// </summary>
        internal static string filterSpecialCharacter(string strInput)
        {
            string strTest = "";

            strTest = strInput.Replace(" ", "");
            strTest = strTest.Replace("(", "{");
            strTest = strTest.Replace(")", "}");
            strTest = strTest.Replace("_", "-");
            return strTest;
        }

        /// <summary>
        /// get the baseline index of a baseline name from a corridor.
        /// </summary>
        /// <param name="corrId"></param>
        /// <param name="blName"></param>
        /// <returns></returns>
        internal static int GetBaselineIndexFromFilteredName(ObjectId corrId, string blName)
        {
            	// Only the corridor's baseline names are filtered; blName is compared as given, so
            	// callers must pass an already filtered name. Returns the position in Baselines,
            	// or -1 when nothing matches or the id does not open as a corridor. The
            	// transaction is only read from and is disposed without a commit.
            	using (var tr = corrId.Database.TransactionManager.StartTransaction())
                {
                    var corridor = tr.GetObject(corrId, OpenMode.ForRead) as Corridor;
                    if (corridor != null)
                    {
                        int index = 0;
                        foreach (var bl in corridor.Baselines)
                        {
                            var firstBaselineName = filterSpecialCharacter(bl.Name);

                            if (blName == firstBaselineName)
                                return index;
                            index++;
                        }
                    }
                }
            return -1;
        }


        /// <summary>
        /// get the region inde of a region name from a baseline.
        /// </summary>
        /// <param name="bl"></param>
        /// <param name="regionName"></param>
        /// <returns></returns>
        internal static int GetRegionIndexFromFilteredName(Baseline bl, string regionName)
        {
            // Same matching rule as the baseline lookup, applied to the baseline's regions;
            // returns -1 when no filtered name matches.
            using(var tr = bl.CorridorId.Database.TransactionManager.StartTransaction())
            {
                if (bl != null)
                {
                    int index = 0;
                    foreach (var region in bl.BaselineRegions)
                    {
                        var regName = filterSpecialCharacter(region.Name);

                        if (regionName == regName)
                            return index;
                        index++;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// print log with start time, and "now" as end time.
        /// </summary>
        /// <param name="tsFrom"></param>
        /// <param name="desc"></param>
        internal static void PrintTimeSpanLog_TotalMilliseconds(TimeSpan tsFrom, string desc)
        {
            // tsFrom must hold ticks taken earlier from DateTime.Now; Duration makes the span
            // positive either way.
            TimeSpan tsNOW = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan tsBackDuration = tsNOW.Subtract(tsFrom).Duration();
            Utils.WriteLog(string.Format(" [{0}] span time: {1} milliseconds", desc, tsBackDuration.TotalMilliseconds));
        }

        /// <summary>
        /// Writes a message to the debug log file specified, if the 
        /// log is active.
        /// </summary>
        /// <param name="str"> 
        ///   A string containing the message to be written.
        /// </param>
        internal static void WriteLog(string str)
        {
            if (!ShowLog)
                return;

            // Each entry is prefixed with the local time and appended, so the log is never
            // replaced.
            string s = DateTime.Now.ToString() + " " + str;
            Utils.WriteToFile(LogFile, s, false);
        }

        /// <summary>
        /// Writes the specified string to the debug log file.
        /// </summary>
        /// <param name="fileName"> 
        ///   A string containing the name of the file to which to
        ///   write debug information.
        /// </param>
        /// <param name="toOutput"> 
        ///   A string containing the message to be written to
        ///   the debug log.
        /// </param>
        /// <param name="removeExisted"> 
        ///   A Boolean flag that tells whether to remove the 
        ///   old debug information from the log
        /// </param>
        internal static void WriteToFile(string fileName, string toOutput, bool removeExisted)
        {
            try
            {
                // Creates the directory if needed, deletes the file first when removeExisted is
                // set, then appends one line and also sends it to Trace listeners. Both sides of &
                // are evaluated, so File.Exists runs even when removeExisted is false. Any
                // exception is swallowed, and callers get no sign of failure.
                string dir = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (removeExisted & File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                FileStream fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                System.Diagnostics.Trace.WriteLine(toOutput);
                streamWriter.WriteLine(toOutput);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Goes through WriteLog, so an exception is recorded only when logging is on, and only its
        /// message.
        /// </summary>
        internal static void WriteExceptionLog(string exceptionPoint, System.Exception ex)
        {
            WriteLog(String.Format("!Exception here - {0}, {1}", exceptionPoint, ex.Message));
        }

        /// <summary>
        /// Returns the target ids of the first surface target whose subassembly name matches
        /// exactly, or null when none matches or the id does not open as a corridor.
        /// </summary>
        internal static ObjectIdCollection TargetSurface(ObjectId corridorId, string subassemblyName)
        {
            using (var tr = corridorId.Database.TransactionManager.StartTransaction())
            {
                Corridor corridor = tr.GetObject(corridorId, OpenMode.ForRead) as Corridor;
                if (corridor != null)
                {
                    SubassemblyTargetInfoCollection targets = corridor.GetTargets();
                    foreach (SubassemblyTargetInfo sti in targets)
                    {
                        if (sti.TargetType == SubassemblyLogicalNameType.Surface)
                        {
                            string name = sti.SubassemblyName;
                            string logicalName = sti.LogicalName;

                            if (subassemblyName == sti.SubassemblyName)
                            {
                                //return a copy of the surface ID in this situation.
                                return sti.TargetIds;
                            }

                        }//end of surface target
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Counts as changed only when both values exist and EqualTo says they differ; a missing
        /// value on either side counts as unchanged, so (1.0, null) gives false.
        /// </summary>
        public static bool IsValueChanged(double? v1, double? v2)
        {
            if (!v1.HasValue || !v2.HasValue)
                return false;
            return !v1.Value.EqualTo(v2.Value);
        }

        /// <summary>
        /// Reads DataDir from HKEY_LOCAL_MACHINE under the product's machine registry root key plus
        /// AEC\Directories.
        /// </summary>
        internal static string GetXSLRootPath()
        {
            // Get C3D global Exe root path
            string productRootKey = HostApplicationServices.Current.MachineRegistryProductRootKey;
            string regPath = "AEC\\Directories";
            string regName = "DataDir";
            Autodesk.AutoCAD.Runtime.RegistryKey rootDir = Autodesk.AutoCAD.Runtime.Registry.LocalMachine.OpenSubKey(productRootKey + '\\' + regPath);
            object dataDir = rootDir.GetValue(regName);
            return dataDir.ToString();
        }

        /// <summary>
        /// An empty or null xslPathDir selects the default file, whose relative path is appended
        /// directly to the DataDir text; otherwise the argument itself is returned as the full
        /// path. Any type other than the two handled returns an empty string.
        /// </summary>
        internal static string GetXSLFileFullPath(string xslPathDir, XSLFileType type)
        {
            string finalPathDir = "";
            switch(type)
            {
                case XSLFileType.CrossSlope:
                    {
                        if (string.IsNullOrEmpty(xslPathDir))
                            finalPathDir = GetXSLRootPath() + @"Rehab Report\Report Rehab-All.xsl";
                        else
                            finalPathDir = xslPathDir;
                        break;
                    }
                case XSLFileType.MillAndLevel:
                    {
                        if (string.IsNullOrEmpty(xslPathDir))
                            finalPathDir = GetXSLRootPath() + @"Rehab Report\millandlevel.xsl";
                        else
                            finalPathDir = xslPathDir;
                        break;
                    }
                default:
                    break;
            }
            return finalPathDir;
            
        }

        /// <summary>
        /// Whole days from today until a fixed end date, which is zero on that day and negative
        /// afterwards.
        /// </summary>
        internal static int GetRemainingDaysBeforeLicenseExpired()
        {
            DateTime endTime = new DateTime(2017, 11, 1);
            DateTime todayTime = DateTime.Today;
            return (endTime - todayTime).Days;
        }

        /// <summary>
        /// QAFlags : 1 founds a break point in the execution of the method or function.
        /// </summary>
        /// <returns></returns>
        internal static bool GetQAFlags()
        {
            // Only the exact text "1" counts; any other value of the system variable gives false.
            string strFlag = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("QAFlags").ToString();
            if (strFlag == "1")
                return true;
            return false;
        }
    }
}
