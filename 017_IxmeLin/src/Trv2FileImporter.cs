/*
 * Reads a comma-separated traverse file and turns each record into a 13-slot string row for the
 * traverse grid, collected in m_GridList. The first field of a record names its kind: point, line
 * and side-shot records are copied through the ExtensionClass import helpers, arcs go to
 * ImportCurve, and a TrvFileHeader record is checked by ImportHeader, whose version, unit and
 * decimal-DMS flags shape how later records are read. After the header, the center, flip and
 * control-point columns are also carried into slots 10 to 12. Problems are reported with warning
 * message boxes, and a header or unit error stops the read and returns the rows gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;
using System.IO;

namespace IxmeLin
{
    class Trv2FileImporter
    {
        private const char CHAR_EQUAL = '=';
        /// <summary>
        /// Rows are appended and never cleared, so calling Import twice on one instance returns the
        /// rows of both files.
        /// </summary>
        internal List<string[]> m_GridList = new List<string[]>();
        public Trv2FileImporter()
        {
        }

        internal List<string[]> Import(string sFilename)
        {
            using (StreamReader sr = new StreamReader(sFilename))
            {
                int version = 0;
                bool isHeaderRead = false;
                bool importPointNotExists = false;
                bool fileUnitIsMeters = false;
                bool isDecimalDMS = false;

                #region parse file
                while (!sr.EndOfStream)
                {
                    string sLine = sr.ReadLine();
                    // Fields are split on commas and passed through Utilities.ReplaceCommaSymbol
                    // before any column is read.
                    string[] sArray = sLine.Split(',');
                    Utilities.ReplaceCommaSymbol(sArray, true);
                    // Slot layout: 0 side, 1 location, 2 angle, 3 distance, 4 radial angle, 5
                    // radius, 6 delta angle, 7 arc length, 10 center, 11 flip, 12 control point.
                    string[] sNewline = new string[13];
                    // Records after the header must have at least 12 fields, because the column at
                    // index 11 is read.
                    if (isHeaderRead)
                    {
                        sNewline[10] = sArray[(int)OldTrv2ColIndex.eCenter];
                        sNewline[11] = sArray[(int)OldTrv2ColIndex.eFlip];
                        sNewline[12] = sArray[(int)OldTrv2ColIndex.eControlPoint];
                    }
                    // Side names that match no case leave slots 0 to 9 empty.
                    switch (sArray[(int)OldTrv2ColIndex.eSide])
                    {
                        case "Point":
                            {
                                sNewline[0] = ExtensionClass.ToLocalSide(sArray[(int)OldTrv2ColIndex.eSide]);
                                sNewline[1] = ExtensionClass.HandleImportForLocation(sArray[(int)OldTrv2ColIndex.eLocation], ref importPointNotExists);
                                sNewline[2] = ExtensionClass.HandleImportForAngle(sArray[(int)OldTrv2ColIndex.eAngle], isDecimalDMS);
                                sNewline[3] = ExtensionClass.HandleImportForDistance(sArray[(int)OldTrv2ColIndex.eDistance]);
                                break;
                            }
                        case "Line":
                        case "Side Shot":
                            {
                                sNewline[0] = ExtensionClass.ToLocalSide(sArray[(int)OldTrv2ColIndex.eSide]);
                                sNewline[1] = ExtensionClass.HandleImportForLocation(sArray[(int)OldTrv2ColIndex.eLocation], ref importPointNotExists);
                                sNewline[2] = ExtensionClass.HandleImportForAngle(sArray[(int)OldTrv2ColIndex.eAngle], isDecimalDMS);
                                sNewline[3] = ExtensionClass.HandleImportForDistance(sArray[(int)OldTrv2ColIndex.eDistance]);
                                if (sArray[(int)OldTrv2ColIndex.eReverse] == "True")
                                {
                                    // A reversed record is stored in the grid row with a negated
                                    // distance, which reverses the course.
                                    sNewline[3] = "-" + sNewline[3];
                                }
                                break;
                            }
                        case "Arc":
                            {
                                ImportCurve(sArray, ref sNewline, ref importPointNotExists, isDecimalDMS);
                                break;
                            }
                        case "TrvFileHeader":
                            {
                                // The header row itself produces an empty grid row, which the
                                // emptiness check below drops.
                                bool isHeaderStand = ImportHeader(sArray, ref version, ref fileUnitIsMeters, ref isDecimalDMS);
                                if( !isHeaderStand)
                                {
                                    MessageBox.Show(Properties.Resources.AECCCGP_STR_TRAVERSE_FILE_HEADER_ERROR,
                                        Properties.Resources.AECCCGP_STR_COGO_EDITOR,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return m_GridList;
                                }

                                // The unit check applies only to versions above 1, since only
                                // version 2 headers set the unit flag.
                                if (version > 1 && fileUnitIsMeters != Utilities.IsDrawingSettingMeters())
                                {
                                    MessageBox.Show(Properties.Resources.AECCCGP_STR_TRAVERSE_FILE_UNIT_CONFLICT,
                                        Properties.Resources.AECCCGP_STR_COGO_EDITOR,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return m_GridList;
                                }
                                // Set only after the header row has been handled, so the center,
                                // flip and control-point columns are read from the following
                                // records onward.
                                isHeaderRead = true;
                                break;
                            }
                    }

                    // A row is kept only if one of slots 1 to 11 holds text; the side name in slot
                    // 0 and the control point in slot 12 do not count.
                    bool isLineEmpty = true;
                    for (int i = 1; i < 12; i++)
                    {
                        if (!String.IsNullOrEmpty(sNewline[i]))
                        {
                            isLineEmpty = false;
                        }
                    }
                    if (!isLineEmpty)
                    {
                        m_GridList.Add(sNewline);
                    }
                }

                // The missing-point warning is shown once per file, after all rows; the early
                // returns above skip it.
                if(importPointNotExists)
                {
                    MessageBox.Show(Properties.Resources.AECCCGP_STR_ERROR_NO_POINTS_IN_DWG,
                             Properties.Resources.AECCCGP_STR_COGO_EDITOR,
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return m_GridList;
                #endregion
            }
        }

        /// <summary>
        /// Accepts 3 or 4 fields starting with TrvFileHeader, and takes the version from the text
        /// after '=' in field 1. Only version 2 reads the unit flag from field 2 and the
        /// decimal-DMS flag from field 3, and it needs exactly 4 fields; the DMS flag is also
        /// written into the default settings. Other versions are accepted without touching the
        /// flags. A missing '=' or a non-integer version throws, is logged, and returns false.
        /// </summary>
        private bool ImportHeader(string[] sLine, ref int iVersion, ref bool unitIsMeters, ref bool isDecimalDMS)
        {
            try
            {
                if (sLine.Count() != 3 && sLine.Count() != 4)
                {
                    return false;
                }

                if (sLine.First() != "TrvFileHeader")
                {
                    return false;
                }

                string[] sArray1 = sLine[1].Split('=');
                iVersion = Int32.Parse(sArray1[1]);
                if (iVersion == 2)
                {
                    if (sLine.Length != 4)
                    {
                        return false;
                    }

                    string[] sArray2 = sLine[2].Split('=');
                    unitIsMeters = sArray2[1] == "True";

                    string[] sArray3 = sLine[3].Split('=');
                    isDecimalDMS = sArray3[1] == "True";
                    Properties.Settings.Default.Option_Default_DecimalDMS = isDecimalDMS;

                }
                return true;
            }
            catch (System.Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
            return false;
        }

        /// <summary>
        /// An arc record with an empty angle column becomes a radial arc (radial angle, radius,
        /// delta, arc length); otherwise it becomes a chord arc that also carries angle, distance
        /// and location.
        /// </summary>
        private void ImportCurve(string[] sLine,ref string[] sNewline, ref bool importPointNotExists, bool isDecimalDMS)
        {
            if (sLine[(int)OldTrv2ColIndex.eAngle] == String.Empty)
            {
                sNewline[0] = ExtensionClass.ToLocalSide("Radial Arc");
                sNewline[4] = ExtensionClass.HandleImportForAngle(sLine[(int)OldTrv2ColIndex.eRadialAngle], isDecimalDMS);
                sNewline[5] = ExtensionClass.HandleImportUserinputForDouble(sLine[(int)OldTrv2ColIndex.eRadius]);
                sNewline[6] = ExtensionClass.HandleImportForAngle(sLine[(int)OldTrv2ColIndex.eDeltaAngle], isDecimalDMS);
                sNewline[7] = ExtensionClass.HandleImportUserinputForDouble(sLine[(int)OldTrv2ColIndex.eArcLength]);
            }
            else
            {
                sNewline[0] = ExtensionClass.ToLocalSide("Chord Arc");
                sNewline[2] = ExtensionClass.HandleImportForAngle(sLine[(int)OldTrv2ColIndex.eAngle], isDecimalDMS);
                sNewline[3] = ExtensionClass.HandleImportForDistance(sLine[(int)OldTrv2ColIndex.eDistance]);
                sNewline[1] = ExtensionClass.HandleImportForLocation(sLine[(int)OldTrv2ColIndex.eLocation], ref importPointNotExists);
                sNewline[5] = ExtensionClass.HandleImportUserinputForDouble(sLine[(int)OldTrv2ColIndex.eRadius]);
                sNewline[6] = ExtensionClass.HandleImportForAngle(sLine[(int)OldTrv2ColIndex.eDeltaAngle], isDecimalDMS);
                sNewline[7] = ExtensionClass.HandleImportUserinputForDouble(sLine[(int)OldTrv2ColIndex.eArcLength]);
                // A flipped chord arc is stored with a negated radius, which ArcByChord uses to
                // put the center on the other side of the chord.
                if (sLine[(int)OldTrv2ColIndex.eFlip] == "True")
                {
                    sNewline[5] = "-" + sNewline[5];
                }
            }
        }

        /// <summary>
        /// Column positions in this file format's records.
        /// </summary>
        private enum OldTrv2ColIndex
        {
            eSide=0,
            eAngle,
            eDistance,
            eLocation,
            eReverse,
            eRadialAngle,
            eRadius,
            eDeltaAngle,
            eArcLength,
            eCenter,
            eFlip,
            eControlPoint
        }
    }
}
