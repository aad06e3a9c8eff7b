/*
 * Reads a quoted text file whose first line must be Record Data file, and turns it into 12-slot
 * string rows for the traverse grid in m_GridList. The second line becomes the location of the
 * starting point row, the next five lines are skipped, and each following four-field record
 * becomes a line or radial-arc row until a record of another shape ends the read. The Trvx helpers
 * map tangent, chord and radial curve records onto the same slots; the tangent case keeps the
 * previous turn side in trvxLastSide.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;
using System.IO;
using Autodesk.AutoCAD.Geometry;

namespace IxmeLin
{
    class TrvFileImporter
    {
        private StreamReader sr;
        internal List<string[]> m_GridList = new List<string[]>();

        /// <summary>
        /// Column layout read by TrvxImportTangentCurve.
        /// </summary>
        private enum TrvxColIndex
        {
            eSide = 0 ,
            eAngle ,
            eDistance ,
            eRadius ,

            eIncludedAngle ,
            ePointDiscription ,
            eHold ,
        }
        /// <summary>
        /// Side of the last tangent curve, "L" or "R", or empty after a straight line;
        /// TrvxImportTangentCurve uses it to pick the radial direction.
        /// </summary>
        private string trvxLastSide = "";

        public TrvFileImporter()
        {
        }

        internal List<string[]> Import(string sFilename)
        {
            sr = new StreamReader(sFilename);
            try
            {
                // Quotes are stripped from each line before it is compared or split.
                string sLine0 = sr.ReadLine().Replace("\"", "");
                if (sLine0 != "Record Data file")
                {
                    return m_GridList;
                }

                // When the header matches, the first grid row is a localized Point row holding the
                // second line as its location, while later rows use the literal names Line and
                // Radial Arc.
                string[] firstLine = new string[12];
                firstLine[0] = Properties.Resources.AECCCGP_STR_SIDE_POINT;
                firstLine[1] = sr.ReadLine().Replace("\"", "");
                m_GridList.Add(firstLine);

                for ( int j = 0 ; j < 5 ; j ++)
                {
                    if (!sr.EndOfStream)
                    {
                        sr.ReadLine();
                    }
                }


                while (!sr.EndOfStream)
                {
                    string sLine = sr.ReadLine().Replace("\"", "");
                    string[] sArray = sLine.Split(',');

                    // Reading stops at the first record that does not have exactly 4 fields or has
                    // an empty second field.
                    if(sArray.Length != 4 || sArray[1] == string.Empty)
                    {
                        break;
                    }
                    string[] sNewline = new string[12];
                    // An empty code marks a straight line (angle, distance). C marks a curve whose
                    // delta comes from the second field of the next line, which is read here. Any
                    // other code still adds an empty row.
                    switch(sArray[0])
                    {
                        case "":
                            sNewline[0] = "Line";
                            sNewline[2] = sArray[1];
                            sNewline[3] = sArray[2];
                            trvxLastSide = "";
                            break;
                        case "C":
                            sNewline[0] = "Radial Arc";
                            sNewline[4] = sArray[1];
                            sNewline[5] = sArray[2];
                            sLine = sr.ReadLine().Replace("\"", "");
                            sArray = sLine.Split(',');
                            sNewline[6] = sArray[1];
                            break;
                    }

                    m_GridList.Add(sNewline);
                }

                sr.Close();
            }
            finally
            {
                // Dispose also runs on the early return for a wrong first line.
                if (sr != null)
                    sr.Dispose();
            }
            return m_GridList;
        }




        /// <summary>
        /// Turns a tangent curve into a radial arc. The radial direction is a turn relative to the
        /// previous course: L90 or R90 after a line, and 0 or 180 after another curve, chosen by
        /// the radius sign and the previous side. A negative radius is stored as its absolute
        /// value; for a positive radius, the included angle is negated instead.
        /// </summary>
        private void TrvxImportTangentCurve(string[] sLine, ref string[] sNewline)
        {
            sNewline[0] = "Radial Arc";
            string radius = sLine[(int)TrvxColIndex.eRadius];
            string angle = sLine[(int)TrvxColIndex.eIncludedAngle];
            
            // This flag is true when the radius text begins with "-".
            bool isNegativeRadius = false;
            if (radius.StartsWith("-"))
            {
                isNegativeRadius = true;
            }

            string sDirection = "";
            switch (trvxLastSide)
            {
                case "":
                    {
                        if(!isNegativeRadius)
                            sDirection = "L90";
                        else
                            sDirection = "R90";
                        trvxLastSide = sDirection.Substring(0,1);
                    }
                    break;
                case "L":
                    {
                        if(!isNegativeRadius)
                            sDirection = "0";
                        else
                            sDirection = "180";
                        trvxLastSide = "L";
                    }
                    break;
                case "R":
                    {
                        if (!isNegativeRadius)
                            sDirection = "180";
                        else
                            sDirection = "0";
                        trvxLastSide = "R";
                    }
                    break;
            }

            if (isNegativeRadius)
            {
                radius = Utilities.absoluteValueInString(radius);
            }
            else
            {
                angle = Utilities.negateValueInString(angle);
            }
            sNewline[4] = sDirection;
            sNewline[5] = radius;
            sNewline[6] = angle;
        }

        /// <summary>
        /// Fields 1 and 2 fill the angle and distance slots, and field 3 goes into slot 5.
        /// </summary>
        private void TrvxImportChordCurve(string[] sLine, ref string[] sNewline)
        {
            sNewline[0] = "Chord Arc";
            sNewline[2] = sLine[1];
            sNewline[3] = sLine[2];
            sNewline[5] = sLine[3];//Chord
        }

        /// <summary>
        /// Field 1 is the radial direction, field 3 the radius and field 4 the delta; field 2 is
        /// not read.
        /// </summary>
        private void TrvxImportRadialCurve(string[] sLine, ref string[] sNewline)
        {
            sNewline[0] = "Radial Arc";
            sNewline[4] = sLine[1];
            sNewline[5] = sLine[3];
            sNewline[6] = sLine[4];
        }
    }
}
