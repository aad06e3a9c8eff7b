/*
 * Writes the traverse grid to a comma-separated file: a header line, then one line per row whose
 * matching TraverseSide is valid. Rows and sides are paired by position, so the side list must be
 * at least as long as the row collection. Each line is built in a 12-slot array. Which slots are
 * filled depends on the row's side type, read from the first cell and converted to English. Each
 * value is formed by passing the text the user typed and the side's computed number to a Utilities
 * helper. If a row throws, the error is logged and the line is still written with whatever slots
 * were filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IxmeLin
{
    class Trv2FileExporter
    {
        public Trv2FileExporter()
        {

        }

        internal void Export(string sFilename, DataGridViewRowCollection rows, List<TraverseSide> traverseSides)
        {
            // More rows than sides would make traverseSides[count++] run past the list end, so
            // that case is rejected up front.
            if (rows == null || traverseSides == null || rows.Count > traverseSides.Count)
                throw new ArgumentException("Export method.");
            using (StreamWriter sw = new StreamWriter(sFilename))
            {
                sw.WriteLine(Utilities.GetTRVFileHeader(Utilities.TRVFILE_VERSION));
                var count = 0;
                foreach (DataGridViewRow row in rows)
                {
                    // proper commas will be used from the util.
                    string[] values = new string[12];
                    // count advances for every row, including skipped ones, so row i always pairs
                    // with side i.
                    TraverseSide side = traverseSides[count++];
                    // Invalid sides produce no output line at all, so the file can have fewer
                    // lines than the grid has rows.
                    if (!side.Valid)
                        continue;
                    try
                    {
                        // Angle mode
                        object angleMode = row.Cells[10].Value;
                        // The distance mode is read only when an angle mode is present, so a row
                        // with no angle mode leaves both slots empty.
                        if (angleMode != null)
                        {
                            values[9] = angleMode.ToString();
                            // Distance mode
                            object distanceMode = row.Cells[11].Value;
                            if (distanceMode != null)
                                values[10] = distanceMode.ToString();
                        }
                        // convert locale-based side value into english.
                        string sideValue = ExtensionClass.ToEnglishSide(row.Cells[0].Value.ToString());
                        // The switch compares English names, which is why the cell text is
                        // converted first. Any other type leaves only the mode slots set.
                        switch (sideValue)
                        {
                            case "Point":
                                values[0] = sideValue;
                                // keep the location's separator from clashing with the csv commas.
                                string location = row.Cells[1].Value.ToString();
                                // For example, a location typed as 100,200 is written as
                                // 100<tab>200, so the location stays in its single CSV field.
                                if (location.Contains(","))
                                    location = location.Replace(",", "\t");
                                values[3] = Utilities.GetStr_UserinputAndLocation(location, ExtensionClass.ToPoint2d(side.Location), Utilities.TRVFILE_VERSION);
                                values[1] = Utilities.GetStr_UserinputAndDouble(row.Cells[2].Value.ToString(), side.AngleForExport, Utilities.TRVFILE_VERSION);
                                values[2] = Utilities.GetStr_UserinputAndDouble(row.Cells[3].Value.ToString(), side.Distance, Utilities.TRVFILE_VERSION);
                                break;
                            case "Line":
                            case "Side Shot":
                                values[0] = sideValue;
                                values[1] = Utilities.GetStr_UserinputAndDouble(row.Cells[2].Value.ToString(), side.AngleForExport, Utilities.TRVFILE_VERSION);
                                values[2] = Utilities.GetStr_UserinputAndDouble(row.Cells[3].Value.ToString(), side.Distance, Utilities.TRVFILE_VERSION);
                                break;
                            case "Chord Arc":
                                // Both arc kinds are written with type Arc. Chord Arc fills slots
                                // 1 and 2 (angle and distance) plus 5 to 8. Radial Arc fills only
                                // 5 to 8.
                                values[0] = "Arc";
                                values[1] = Utilities.GetStr_UserinputAndDouble(row.Cells[2].Value.ToString(), side.AngleForExport, Utilities.TRVFILE_VERSION);
                                // The radial angle has no grid cell here, so the computed value's
                                // own text serves as the user input.
                                values[5] = Utilities.GetStr_UserinputAndDouble(side.CalculatedRadialAngle.ToString(), side.CalculatedRadialAngle, Utilities.TRVFILE_VERSION);
                                values[2] = Utilities.GetStr_UserinputAndDouble(row.Cells[3].Value.ToString(), side.Distance, Utilities.TRVFILE_VERSION);
                                values[6] = Utilities.GetStr_UserinputAndDouble(row.Cells[5].Value.ToString(), side.Radius, Utilities.TRVFILE_VERSION);
                                values[7] = Utilities.GetStr_UserinputAndDouble(row.Cells[6].Value.ToString(), side.DeltaAngle, Utilities.TRVFILE_VERSION);
                                string chordValue = row.Cells[7].Value.ToString();
                                // The chord is taken from the cell text both as the user input
                                // and, parsed, as the number; text that does not parse throws and
                                // is logged by the catch below.
                                values[8] = Utilities.GetStr_UserinputAndDouble(chordValue, double.Parse(chordValue), Utilities.TRVFILE_VERSION);
                                break;
                            case "Radial Arc":
                                values[0] = "Arc";
                                // Unlike Chord Arc, the radial angle comes from cell 4, the text
                                // the user entered.
                                values[5] = Utilities.GetStr_UserinputAndDouble(row.Cells[4].Value.ToString(), side.CalculatedRadialAngle, Utilities.TRVFILE_VERSION);
                                values[6] = Utilities.GetStr_UserinputAndDouble(row.Cells[5].Value.ToString(), side.Radius, Utilities.TRVFILE_VERSION);
                                values[7] = Utilities.GetStr_UserinputAndDouble(row.Cells[6].Value.ToString(), side.DeltaAngle, Utilities.TRVFILE_VERSION);
                                string chord = row.Cells[7].Value.ToString();
                                values[8] = Utilities.GetStr_UserinputAndDouble(chord, double.Parse(chord), Utilities.TRVFILE_VERSION);
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.WriteDebugLog(e);
                    }

                    // Runs on every line, including one whose row threw part-way. Slots that are
                    // still null when joined become empty fields.
                    Utilities.ReplaceCommaSymbol(values, false);
                    var csv = string.Join(",", values);
                    sw.WriteLine(csv);
                }
            }
        }
    }
}
