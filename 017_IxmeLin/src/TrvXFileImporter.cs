/*
 * Reads a comma-separated traverse file and turns it into a list of 13-slot string rows for a
 * grid. Import skips one header line and stores the back-bearing azimuth as a leading "Point" row.
 * It then scans past the rotation value and converts each seven-field record into a "Line", "Side
 * Shot", "Chord Arc" or "Radial Arc" row. The field trvXLastSide carries state from record to
 * record: tangent curves read it to pick their entry angle and then set it, while line, side-shot,
 * chord and radial records clear it. Rows build up in m_GridList, which is never cleared, so a
 * second Import on the same instance appends to the earlier rows.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.IO;

namespace IxmeLin
{
    /// <summary>
    /// Import TRVX files into grid rows
    /// </summary>
    internal class TrvXFileImporter
    {
        StreamReader sr;
        /// <summary>
        /// Empty until a tangent curve picks a side, then "L" or "R", so the next tangent curve
        /// knows which way the previous one turned.
        /// </summary>
        private string trvXLastSide = "";
        /// <summary>
        /// Positions of the seven comma-separated fields in a record line, used as array indexes.
        /// </summary>
        private enum TrvxColIndex { eSide, eAngle, eDistance, eRadius, eIncludedAngle, ePointDiscription, eHold };
        /// <summary>
        /// Each row holds 13 strings: slot 0 is the row kind, slot 11 the point description and
        /// slot 12 the source marker; slots a record type does not fill stay null.
        /// </summary>
        internal List<string[]> m_GridList = new List<string[]>();

        public TrvXFileImporter()
        {
        }

        /// <summary>
        /// Every trvx Point will be in lines
        /// </summary>
        /// <param name="sFilename"></param>
        internal List<String[]> Import(string sFilename)
        {
            try
            {
                // The reads below must happen in this order: header, azimuth line, one more line,
                // then the scan for the rotation marker.
                using (StreamReader sr = this.sr = new StreamReader(sFilename))
                {
                    assertHeader(sr);
                    string BackBearingAzimuth = sr.ReadLine();
                    String sPoint = sr.ReadLine();

                    //Korrigierung falls Startpunkt kein Azimut hat
                    BackBearingAzimuth = BackBearingAzimuth.Trim();
                    // A start point with no azimuth gets "0,0", so the first row never carries an
                    // empty bearing.
                    if (ExtensionClass.isNullOrEmpty(BackBearingAzimuth))
                        BackBearingAzimuth = "0,0";

                    String[] sNewline = new String[13];
                    sNewline[0] = "Point";
                    sNewline[1] = BackBearingAzimuth;
                    m_GridList.Add(sNewline);

                    string debug = string.Join(",", sNewline);
                    Utilities.WriteLog("Import traverse file:" + sFilename);
                    Utilities.WriteLog(debug);

                    // Leaves the reader on the first record line; if no line reads exactly
                    // "Rotation", this consumes the rest of the file and no records are imported.
                    SkipScaleAndRotation(sr);

                    while (!sr.EndOfStream)
                    {
                        String sLine = sr.ReadLine();
                        var points = sLine.Split(',');
                        // Any line without exactly seven fields ends the import, a blank line
                        // included, since splitting it yields a single field.
                        if (points.Length != 7)
                            break;
                        String[] sNewLine = new String[13];
                        string sType = points[0];

                        // A type code not listed here leaves slot 0 null, but the row is still
                        // added with its description and marker.
                        switch (sType)
                        {
                            case "L":
                                sNewLine[0] = "Line";
                                sNewLine[2] = points[(int)TrvxColIndex.eAngle];
                                sNewLine[3] = points[(int)TrvxColIndex.eDistance];
                                //Das ist, wenn ein Side-Shot abbricht bis L1
                                trvXLastSide = "";
                                break;

                            case "T":
                                // Unlike the other cases, trvXLastSide is not reset, so
                                // consecutive tangent curves keep continuing on the same side.
                                TrvxImportTangentCurve(points, ref sNewLine);
                                //T ist unabhängig
                                break;

                            case "S":
                                sNewLine[0] = "Side Shot";
                                sNewLine[2] = points[(int)TrvxColIndex.eAngle];
                                sNewLine[3] = points[(int)TrvxColIndex.eDistance];
                                //Bei Seitenschlag weiss keiner was passiert  also ist immer unabhängig
                                trvXLastSide = "";
                                break;

                            case "C":
                                TrvxImportChordCurve(points, ref sNewLine);
                                trvXLastSide = "";
                                break;

                            case "R":
                                TrvxImportRadialCurve(points, ref sNewLine);
                                trvXLastSide = "";
                                break;



                        }
                        sNewLine[11] = points[(int)TrvxColIndex.ePointDiscription];
                        //Letzte Spalte
                        sNewLine[12] = "FromTrvxFile";

                        m_GridList.Add(sNewLine);
                    }

                    sr.Close();


                }
                return m_GridList;

            }
            catch (Exception e)
            {
                // Any exception, such as a missing file or a null line in the header area, is
                // logged and an empty list is returned; rows already added stay in m_GridList.
                Utils.WriteDebugLog(e);
            }
            return new List<string[]>();
        }

        /// <summary>
        /// No need to check for scale and rotation
        /// </summary>
        /// <param name="sr"></param>
        private void SkipScaleAndRotation(StreamReader sr)
        {
            while (!sr.EndOfStream)
            {
                String line = sr.ReadLine();
                // The match is exact and case-sensitive, with no trimming; the line after the
                // marker is consumed as the rotation value.
                if (line == "Rotation")
                {
                    sr.ReadLine();
                    //m_Rotation oder Rotation wurde erfolgreich übersprungen... 
                    //Alles andere ist uns Schnuppe

                    return; //weil wir den Rotation-Header und den Wert überlesen...
                }

            }
        }

        private Autodesk.AutoCAD.Geometry.Point2d readPoint(System.IO.StreamReader sr)
        {
            String line = sr.ReadLine();
            String[] aData = line.Split(',');
            // Both comma-separated parts are trimmed before conversion, so the line needs at least
            // two fields.
            return new Autodesk.AutoCAD.Geometry.Point2d(ExtensionClass.ToDouble(aData[0].Trim()), ExtensionClass.ToDouble(aData[1].Trim()));
        }

        /// <summary>
        /// Just read the Header to jump over it
        /// </summary>
        /// <param name="sr"></param>
        private void assertHeader(StreamReader sr)
        {
            // The first line is read and discarded without checking its content.
            String header = sr.ReadLine();
        }

        /// <summary>
        /// Imports a tangent curve. The entry angle depends on the last side and on the sign of the distance.
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="sNewline"></param>
        private void TrvxImportTangentCurve(string[] sLine, ref string[] sNewline)
        {
            sNewline[0] = "Radial Arc";
            string sDistance = sLine[(int)TrvxColIndex.eDistance];
            string sDelta = sLine[(int)TrvxColIndex.eIncludedAngle];
            sDelta = NegativeDeltaAngleToPositive(sDelta);

            bool bNegativeDistance = false;
            if (sDistance.StartsWith("-"))
            {
                bNegativeDistance = true;
            }
            string sEnterAngle = "";

            // Example: with no prior side and distance "50", the entry is "L90" and the side
            // becomes "L"; a following tangent with distance "-30" then gets entry "180".
            switch (trvXLastSide)
            {
                case "":
                    if (!bNegativeDistance)
                        sEnterAngle = "L90";
                    else
                        sEnterAngle = "R90";
                    // Takes the first character of "L90" or "R90", so the side is "L" or "R".
                    trvXLastSide = sEnterAngle.Substring(0, 1);
                    break;
                case "L":
                    if (bNegativeDistance)
                        sEnterAngle = "180";
                    else
                        sEnterAngle = "0";
                    trvXLastSide = "L";
                    break;
                case "R":
                    if (bNegativeDistance)
                        sEnterAngle = "0";
                    else
                        sEnterAngle = "180";
                    trvXLastSide = "R";
                    break;
            }


            // Only one of the two values is altered: a negative distance goes through
            // absoluteValueInString and the delta keeps its value, while a positive distance keeps
            // its value and the delta goes through negateValueInString.
            if (bNegativeDistance)
            {
                sDistance = Utilities.absoluteValueInString(sDistance);
            }
            else
            {
                sDelta = Utilities.negateValueInString(sDelta);
            }


            sNewline[4] = sEnterAngle;
            sNewline[5] = sDistance;
            sNewline[6] = sDelta;
        }

        /// <summary>
        /// Turns a negative delta angle into its positive equivalent
        /// </summary>
        private static string NegativeDeltaAngleToPositive(string sDelta)
        {
            // Empty or non-numeric input is returned unchanged.
            if (ExtensionClass.IsNotNullOrEmpty(sDelta) && ExtensionClass.IsDouble(sDelta))
                if (sDelta.StartsWith("-"))
                {
                    double angle = ExtensionClass.ToDouble(sDelta);
                    // Adds full turns until the angle is non-negative, so "-90" becomes 270 and
                    // "-450" also becomes 270 after two passes.
                    while (angle < 0)
                        angle = angle + 360;
                    sDelta = angle.ToString();
                }

            return sDelta;
        }

        /// <summary>
        /// Import with the given order of fields
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="sNewline"></param>
        private void TrvxImportChordCurve(string[] sLine, ref string[] sNewline)
        {
            // A chord row fills bearing, distance and radius, and leaves the delta slot 6 empty.
            sNewline[0] = "Chord Arc";
            sNewline[2] = sLine[(int)TrvxColIndex.eAngle];
            sNewline[3] = sLine[(int)TrvxColIndex.eDistance];
            sNewline[5] = sLine[(int)TrvxColIndex.eRadius];
        }

        /// <summary>
        /// Imports a radial curve; the included angle is negated
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="sNewline"></param>
        private void TrvxImportRadialCurve(string[] sLine, ref string[] sNewline)
        {
            sNewline[0] = "Radial Arc";
            sNewline[4] = sLine[(int)TrvxColIndex.eAngle];
            sNewline[5] = sLine[(int)TrvxColIndex.eRadius];
            // The radial bearing goes into the entry-angle slot 4 and the radius into slot 5, not
            // into slots 2 and 3 as for lines.
            HandleDeltaAngle(sNewline, sLine[(int)TrvxColIndex.eIncludedAngle]);
        }

        private static void HandleDeltaAngle(string[] sNewline, string sDeltaAngle)
        {
            // An empty included angle leaves slot 6 null.
            if (ExtensionClass.isNullOrEmpty(sDeltaAngle))
                return;
            sDeltaAngle = NegativeDeltaAngleToPositive(sDeltaAngle);

            if (ExtensionClass.IsDouble(sDeltaAngle))
            {
                double angle = ExtensionClass.ToDouble(sDeltaAngle);

                // The positive form is then negated: "-90" becomes 270 and then -270, "45" becomes
                // -45; a non-numeric value is stored unchanged.
                angle = 0 - angle;
                sDeltaAngle = angle.ToString();
            }
            sNewline[6] = sDeltaAngle;
        }
    }
}
