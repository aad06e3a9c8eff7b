/*
 * Reads a comma-separated traverse file into CogoPaletteData rows. ImportToImp treats the first
 * line as a header and checks it with ImportHeader. For newer versions it refuses the import when
 * the file's meter flag differs from the active drawing's units. Each later line is split on
 * commas and has its placeholder commas restored. A line that passes validateInputLine becomes a
 * new row appended to the shared _cogo2Data list, and setRowData then fills it column by column
 * through UserInputParser, passing the header version along.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.UiCogo.Properties;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class Cogo2Trv2FileImporter : TraverseFileImporterBase
    {

        public Cogo2Trv2FileImporter(string fileInput) : base(fileInput) { }

        private const string TRVHEADER = "TrvFileHeader";
        private const string VERSION   = "Version";

        /// <summary>
        /// ImportToImp compares units for any version above 1, but ImportHeader reads the two flag
        /// fields only when the version equals TRVFILE_VERSION.
        /// </summary>
        public const int TRVFILE_VERSION_1  = 1;
        public const int TRVFILE_VERSION    = 2;

        /// <summary>
        /// A flag counts as set only when the text after '=' is exactly this, so "true" or "TRUE"
        /// read as false.
        /// </summary>
        public const string TRVX_ITEM_STR_TRUE = "True";
        public const string TRVX_ITEM_STR_FALSE = "False";

        public const char CHAR_EQUAL = '=';

        /// <summary>
        /// Column order of every data row; eIoMaxIndex equals the column count, 12, which is also
        /// the fewest fields validateInputLine accepts.
        /// </summary>
        public enum NewTrv2IoCols
        {
            eIoSide = 0,
            eIoAngle,
            eIoDistance,
            eIoLocation,
            eIoReverse,
            eIoRadialAngle,
            eIoRadius,
            eIoDeltaAngle,
            eIoArcLength,
            eIoPointNumOrName,
            eIoPointDescription,
            eIoTBD,
            eIoMaxIndex
        };

        /// <summary>
        /// Returns false when there are not 3 or 4 fields, when the first field is not the header
        /// tag, or when a version 2 header lacks its fourth field. A field with no '=' or a
        /// non-integer version throws inside the try, is logged, and also gives false. Example: the
        /// fields "TrvFileHeader", "Version=2", "a=True", "b=False" give version 2, meters true and
        /// DMS false.
        /// </summary>
        private bool ImportHeader(string[] sLine, ref int iVersion, ref bool unitIsMeters, ref bool isDecimalDMS)
        {
            try
            {
                int icount = sLine.Count();
                if (icount != 3 && icount != 4)
                    return false;

                string sHeaderLine = sLine.First();
                if (sHeaderLine != TRVHEADER)
                    return false;

                string sdata = sLine[1];
                string[] sVersion = sdata.Split(CHAR_EQUAL);
                iVersion = int.Parse(sVersion[1]);

                if (iVersion == TRVFILE_VERSION)
                {
                    if (sLine.Length != 4)
                        return false;

                    // The ref flags are written only on this path, so for other versions the
                    // caller's starting values remain.
                    string[] sUnit = sLine[2].Split(CHAR_EQUAL);
                    unitIsMeters = (sUnit[1] == Cogo2Trv2FileImporter.TRVX_ITEM_STR_TRUE);

                    string[] sDecimal = sLine[3].Split(CHAR_EQUAL);
                    isDecimalDMS = (sDecimal[1] == Cogo2Trv2FileImporter.TRVX_ITEM_STR_TRUE);
                }

                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex); 
            }

            return false;
        }

        /// <summary>
        /// True only when the drawing units are exactly meters; every other unit type counts as
        /// non-meter.
        /// </summary>
        public static bool IsDrawingSettingMeters()
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            SettingsUnitZone zone = doc.Settings.DrawingSettings.UnitZoneSettings;
            return zone.DrawingUnits == DrawingUnitType.Meters;
        }

        public override bool ImportToImp(StreamReader sr)
        {
            int trvxFileVersion = -1;

            // 处理文件头数据
            try
            {
                // The line is split before ReplaceCommaSymbol restores commas, so a comma stored
                // as a placeholder inside a field does not create an extra field.
                string sHeader = sr.ReadLine(); Utils.WriteLog(sHeader);
                string[] strArray = sHeader.Split(',');
                TraverseFileImporterBase.ReplaceCommaSymbol(strArray, true);

                bool fileUnitIsMeters = false;
                bool fileAngleIsDMS = false;

                bool bresult = this.ImportHeader(strArray, ref trvxFileVersion, ref fileUnitIsMeters, ref fileAngleIsDMS);
                if (!bresult)
                {
                    MessageBox.Show(Resources.STR_MSG_SAVE_TRAVERSE_TO_NEW_FORMAT, Resources.TITLE_SAVE_TO_NEW_FORMAT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // 当当前的图纸单位和文件的单位不一样时，提示错误，以便用户保存为其他的格式。
                bool isMeterForDrawingSettings = IsDrawingSettingMeters();
                // Example: a version 2 file flagged as meters, opened in a drawing set to feet, is
                // refused. A version 1 file has no unit flag and skips this check.
                if (trvxFileVersion > TRVFILE_VERSION_1 && fileUnitIsMeters != isMeterForDrawingSettings)
                {
                    MessageBox.Show(Resources.AECCCGP_STR_TRAVERSE_FILE_UNIT_CONFLICT, Resources.TITLE_IMPORT_TRVX_FILE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            { 
                Utils.WriteDebugLog(ex);
                return false;
            }

            // Lines that fail validateInputLine, including blank lines, are dropped without
            // notice. An exception from setRowData is not caught here, so it propagates to the
            // caller.
            while (!sr.EndOfStream)
            {
                string sNewline = sr.ReadLine(); Utils.WriteLog(sNewline);
                string[] strArray = sNewline.Split(',');
                TraverseFileImporterBase.ReplaceCommaSymbol(strArray, true);

                if (this.validateInputLine(strArray))
                {
                    CogoPaletteData cd = new CogoPaletteData();
                    this._cogo2Data.Add(cd);
                    this.setRowData(cd, strArray, trvxFileVersion);
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the 12 columns in enum order. A field that is empty after trimming is skipped and
        /// keeps the row's default: NaN, an empty string or false.
        /// </summary>
        private void setRowData(CogoPaletteData cogo2, string[] values, int version)
        {
            Utils.WriteLog(values[0]);
            int i = 0;
            while (i < (int)NewTrv2IoCols.eIoMaxIndex)
            {
                string sValue = values[i].Trim();
                if (sValue.isNullOrEmpty())
                {
                    i++;
                    continue;
                }

                NewTrv2IoCols col = (NewTrv2IoCols)i;

                if (col == NewTrv2IoCols.eIoLocation)
                {
                    // A tab between coordinates becomes a comma before parsing, so "100\t200" is
                    // handed on as "100,200".
                    sValue = sValue.Replace('\t', ',');
                }

                switch (col)
                {
                    case NewTrv2IoCols.eIoSide:
                        cogo2.Side = sValue;
                        Utils.WriteLog(string.Format("side name is:{0}", cogo2.Side));
                        break;

                    case NewTrv2IoCols.eIoAngle:
                        {
                            cogo2.LineAngle = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;

                    case NewTrv2IoCols.eIoDistance:
                        {
                            cogo2.LineDistance = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;

                    case NewTrv2IoCols.eIoLocation:
                        {
                            cogo2.LineLocation = UserInputParser.ParseUserInputDataForLocation(sValue, version);
                        }
                        break;

                    case NewTrv2IoCols.eIoReverse:
                        {
                            cogo2.LineReverse = sValue.ToBool();
                        }
                        break;

                    case NewTrv2IoCols.eIoRadialAngle:
                        {
                            cogo2.ArcAngle = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoRadius:
                        {
                            cogo2.ArcRadius = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoDeltaAngle:
                        {
                            cogo2.ArcDeltaAngle = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoArcLength:
                        {
                            cogo2.ArcLength = UserInputParser.ParseUserInputDataForDouble(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoPointNumOrName:
                        {
                            cogo2.seIoPointNumOrName = UserInputParser.ParseUserInputDataForString(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoPointDescription:
                        {
                            cogo2.seIoPointDescription = UserInputParser.ParseUserInputDataForString(sValue, version);
                        }
                        break;
                    case NewTrv2IoCols.eIoTBD:
                        {
                            cogo2.seIoTBD = UserInputParser.ParseUserInputDataForString(sValue, version);
                        }
                        break;
                }
                i++;
            }

            // The text before the first backslash of the raw angle field must parse as a number,
            // and the raw distance field must start with '-'. When both hold, the stored angle is
            // turned by π and passed through Normalize2Pi. Example: 0.5 rad with distance "-10"
            // gives about 3.6416.
            string sLineAngle = values[(int)NewTrv2IoCols.eIoAngle];
            if (sLineAngle.Contains("\\"))
            {
                string[] sAngles = sLineAngle.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                string sDistance = values[(int)NewTrv2IoCols.eIoDistance];

                double dValue = 0.0;
                if (double.TryParse(sAngles.First(), out dValue) && sDistance.StartsWith("-"))
                {
                    cogo2.LineAngle = (cogo2.LineAngle + Math.PI).Normalize2Pi();
                }
            }
        }

        /// <summary>
        /// An Arc row needs a radial angle, radius or delta angle; every other row needs an angle,
        /// location or distance. Fields are compared with "" without trimming. Exceptions are
        /// logged and reject the row.
        /// </summary>
        private bool validateInputLine(string[] values)
        {
            try
            {
                if (values.Length < (int)NewTrv2IoCols.eIoMaxIndex)
                    return false;

                string type = values[(int)NewTrv2IoCols.eIoSide];
                if (type == TRVX_ARC)
                {
                    return (values[(int)NewTrv2IoCols.eIoRadialAngle] != "" ||
                            values[(int)NewTrv2IoCols.eIoRadius] != "" ||
                            values[(int)NewTrv2IoCols.eIoDeltaAngle] != "");
                }
                else
                {
                    return (values[(int)NewTrv2IoCols.eIoAngle] != "" ||
                            values[(int)NewTrv2IoCols.eIoLocation] != "" ||
                            values[(int)NewTrv2IoCols.eIoDistance] != "");
                }
            }
            catch(Exception ex)
            { 
                Utils.WriteDebugLog(ex); 
                return false; 
            }
        }
    }
}
