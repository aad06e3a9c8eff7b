/*
 * Tests the coordinate geometry editor and its RPN calculator in two ways. The end-to-end tests
 * start CadHost.exe under Mono and feed it typed lines: commands, control actions by control name,
 * and answers to prompts. They then check the printed text, a saved report file, the user.config
 * written under the test's own XDG_DATA_HOME folder, or the saved drawing XML. The model tests
 * build Traverse objects directly and call Compute. xUnit creates a new instance for each test, so
 * every test gets a fresh settings folder and starts from the editor's defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AeccCoGoEditor;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace Tests
{
    public class Part001Tests
    {
        /// <summary>
        /// Builds a random path and creates nothing; callers use it both for report files and for
        /// the settings folder that the started program fills.
        /// </summary>
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>Where this test's start keeps the user settings: a fresh folder, so that it sees the editor's defaults.</summary>
        private readonly string settings = TempFile("-settings");

        /// <summary>As HostSession.Start, with the user settings in the test's own folder.</summary>
        private string Start(string drawing, params string[] typed) =>
            HostSession.Exe("CadHost.exe", "\"" + drawing + "\"", string.Join("\n", typed) + "\n", "XDG_DATA_HOME", settings);

        /// <summary>A report line holding these cells, in columns.</summary>
        private static string Row(params string[] cells) => "(?m)^" + string.Join(@"\s+", cells.Select(Regex.Escape)) + @"\s*$";

        /// <summary>
        /// The typed script runs four stack sequences in one session, each followed by a print of
        /// the display, and then forces a division by zero.
        /// </summary>
        [Fact]
        public void CalculatorWorksItsStackThroughItsKeysAndRefusesADivisionByZero()
        {
            // The distance key takes two picked points: from 0,0 to 30,40 is sqrt(900 + 1600) =
            // 50. The trailing enter and escape answer the message box and then leave the
            // calculator.
            var output = Start(HostSession.CopyOf("coedit.xml"),
                "AeccRPNCalc", "Button1 click", "Button2 click", "ButtonEnter click", "Button3 click", "ButtonPlus click", "TextBoxDisplay print",
                "Button2 click", "ButtonyYx click", "TextBoxDisplay print",
                "TrigList = Radians", "ButtonPI click", "ButtonDegrees click", "TextBoxDisplay print",
                "ToolStripButton2 click", "0,0", "30,40", "TextBoxDisplay print",
                "Button9 click", "ButtonEnter click", "Button0 click", "ButtonDivide click", "enter", "escape", "QUIT");

            // This proves the command line loaded the editor's plug-in before any control action
            // ran.
            Assert.Contains("Loading coordinate geometry editor...", output);
            Assert.Contains("TextBoxDisplay print\n15.0000", output);    // 12 Enter 3 +
            Assert.Contains("TextBoxDisplay print\n225.0000", output);   // 15 Enter 2 y^x
            Assert.Contains("TextBoxDisplay print\n180.0004", output);   // pi as shown (3.1416) in degrees
            Assert.Contains("TextBoxDisplay print\n50.0000", output);    // the distance between two picked points
            // 9 / 0 opens a message box (its own dialog) instead of giving a result.
            Assert.Matches(@"ButtonDivide click\s+(?!RPN Calculator)[^\n]*> enter", output);
        }

        /// <summary>
        /// After the divide-by-zero message, the stack must still hold 9 and 0, and the precision
        /// list must re-render the number being typed.
        /// </summary>
        [Fact]
        public void CalculatorKeepsXAndYOnADivisionByZeroAndReformatsXAtANewPrecision()
        {
            // The lone enter dismisses the division message; PercisionList is the control's own
            // name and must be typed exactly so.
            var output = Start(HostSession.CopyOf("coedit.xml"),
                "AeccRPNCalc", "Button9 click", "ButtonEnter click", "Button0 click", "ButtonDivide click", "enter",
                "ButtonPlus click", "TextBoxDisplay print", "Button7 click", "PercisionList = 0.00", "TextBoxDisplay print", "escape", "QUIT");

            Assert.Contains("TextBoxDisplay print\n9.0000", output);   // 9 and 0 kept: 9 + 0
            Assert.Contains("TextBoxDisplay print\n7.00", output);     // the 7 typed, not the last result
        }

        /// <summary>
        /// Two separate program runs write to the same settings folder, so the second save must
        /// keep the layer chosen in the first even though its drawing lacks that layer.
        /// </summary>
        [Fact]
        public void EditorSettingsAreSavedWhenTheSavedLayerIsNotInTheDrawing()
        {
            // A minimal drawing whose only content is the layer named Survey, so the layer can be
            // chosen in the settings dialog.
            var surveyed = TempFile(".xml");
            File.WriteAllText(surveyed, "<Drawing><LayerTableRecord Handle=\"10\" Name=\"Survey\" /></Drawing>");
            Start(surveyed, "AeccCoGoEditor", "SettingsButton click", "ChainLayerCombo = Survey", "OKButton click", "CloseButton click", "QUIT");
            // A distance precision of 0.00 is stored as iDistAccu 2, the count of decimals.
            Start(HostSession.CopyOf("coedit.xml"), "AeccCoGoEditor", "SettingsButton click", "cboDistance = 0.00", "OKButton click", "CloseButton click", "QUIT");

            // Single fails unless both runs wrote to one and the same user.config under the test's
            // folder.
            var config = File.ReadAllText(Directory.GetFiles(settings, "user.config", SearchOption.AllDirectories).Single());
            Assert.Matches("name=\"iDistAccu\"[^<]*<value>2</value>", config);
            Assert.Matches("name=\"ChainLayer\"[^<]*<value>Survey</value>", config);
        }

        /// <summary>
        /// The traverse goes north 100, east 100.02, right 90 (south) 100 and west 100 from the POB
        /// at 1000,1000, so it ends at 1000.02,1000 and misses by 0.02 east.
        /// </summary>
        [Fact]
        public void EditorReportsTheClosureAdjustsAndAddsCogoPointsAndPolylines()
        {
            // The drawing is a copy because the script ends with SAVE and the test reads the saved
            // file back.
            var drawing = HostSession.CopyOf("coedit.xml");
            var report = TempFile(".txt");
            // Traverse grid cells are addressed as row, column: column 1 is the angle, 2 the
            // distance, 5 the description and 6 the hold flag, so the third side is held and
            // described as corner.
            var output = Start(drawing, "AeccCoGoEditor",
                "dataGridPoints 0 1 = CP1",
                "gridTraverseData 0 1 = N 0 E", "gridTraverseData 0 2 = 100",
                "gridTraverseData 1 1 = 90", "gridTraverseData 1 2 = 100.02",
                "gridTraverseData 2 1 = R 90", "gridTraverseData 2 2 = 100", "gridTraverseData 2 6 = true", "gridTraverseData 2 5 = corner",
                "gridTraverseData 3 1 = S 90 W", "gridTraverseData 3 2 = 100",
                "gridTraverseData 4 0 = Side shot", "gridTraverseData 4 1 = N 45 E", "gridTraverseData 4 2 = 10",
                "AdjustementDropDownList = Compass",
                "CheckButton click",
                "ReportSettingsButton click", "SectionGrid 0 1 click", "ColumnsButton click", "dgColumns print", "buttonCancel click", "CancelButton click",
                "SaveAsButton click", "type " + report, "enter", "escape",
                "AddCOGOPointsButton click", "AddTraverseAsPolylineButton click", "CloseButton click", "SAVE", "", "QUIT");

            // The column settings of the closure: name, display name, shown.
            Assert.Contains("Length\tLength\tTrue", output);
            // The report file exists only because the Save As dialog was typed a path and
            // confirmed.
            var text = File.ReadAllText(report);
            // Closure row: a total length of 400.020 over a misclosure of 0.020 gives a precision
            // of 400.020 / 0.020 = 1 : 20001.
            Assert.Matches(Row("400.020", "0.020", "1 : 20001", "0.000", "-0.020", "S 90°00'00\" W"), text);
            // This row shows side 4's unadjusted end, 1000.020,1000.000, which carries the full
            // 0.02 misclosure.
            Assert.Matches(Row("4", "S 90°00'00\" W", "R 90°00'00\"", "100.000", "1000.020", "1000.000"), text);
            Assert.Contains("Adjustment: Compass", text);
            // Side 3 is held; the others share the 0.02 westward in proportion to their lengths; the side shot moves with its station.
            Assert.Matches(Row("2", "N 90°00'00\" E", "100.013", "0.000", "-0.013", "R 0°00'00\"", "1100.007", "1100.000"), text);
            // The held side 3 keeps its length and direction, so its end shifts by the same 0.013
            // west as side 2's end.
            Assert.Matches(Row("3", "S 0°00'00\" E", "100.000", "0.000", "-0.013", "R 0°00'00\"", "1100.007", "1000.000"), text);
            Assert.Matches(Row("5", "N 45°00'00\" E", "10.000", "0.000", "-0.020", "R 0°00'00\"", "1007.071", "1007.071"), text);

            // The drawing's own COGO points have handles 20, 21 and 22 (the ones picked in the
            // next test); filtering them out leaves only the points the editor added.
            var saved = XDocument.Load(drawing).Root;
            var points = saved.Elements("CogoPoint").Where(p => (string)p.Attribute("Handle") != "20" && (string)p.Attribute("Handle") != "21" && (string)p.Attribute("Handle") != "22").ToList();
            Assert.Equal(new[] { "4", "5", "6", "7" }, points.Select(p => (string)p.Attribute("PointNumber")));
            // The third added point carries the description typed for the third side.
            Assert.Equal("corner", (string)points[2].Attribute("RawDescription"));
            // Handle 30 is the drawing's existing polyline, the one the next test reads sides
            // from.
            var lines = saved.Elements("Polyline").Where(p => (string)p.Attribute("Handle") != "30").ToList();
            Assert.Equal(2, lines.Count);    // the traverse (5 vertices) and the side shot (2)
            Assert.Equal(new[] { 5, 2 }, lines.Select(l => l.Elements("Vertex").Count()));
            // The traverse polyline's last vertex lies at the adjusted closing point 1000,1000,
            // not at the measured 1000.02,1000.
            var last = lines[0].Elements("Vertex").Last().Attribute("Point").Value.Split(',').Select(double.Parse).ToArray();
            Assert.Equal(1000, last[0], 6);
            Assert.Equal(1000, last[1], 6);
        }

        /// <summary>
        /// One session reads sides from polyline 30, then starts a new traverse from picked COGO
        /// points and reorders its sides.
        /// </summary>
        [Fact]
        public void EditorTakesSidesFromAPolylineAndFromPickedCogoPoints()
        {
            // The blank typed line ends point picking. Setting row 1 of the point grid to 2 makes
            // point number 2 the POC, and clicking cell 1,1 selects the second side for reverse
            // and move up.
            var output = Start(HostSession.CopyOf("coedit.xml"), "AeccCoGoEditor",
                "CreateFromPolyline click", "30", "gridTraverseData print",
                "NewButton click", "GridPickPointsButton click", "20", "21", "22", "", "dataGridPoints 1 1 = 2",
                "dataGridPoints print", "gridTraverseData print", "gridTraverseData 1 1 click", "GridReverseButton click", "GridUpButton click", "gridTraverseData print",
                "CloseButton click", "QUIT");

            // A closed polyline: lines, and a chord curve for its arc (turning left: negative radius).
            Assert.Contains("Chord curve\tN 45°00'00\" E\t141.421\t-100.000\t90°00'00\"", output);
            Assert.Contains("Line\tS 0°00'00\" E\t100.000", output);
            // Picked COGO points: the first is the POB, then a line to each; a point's number finds it for the POC.
            Assert.Contains("POB\tCP1\t\t1000.000\t1000.000\t\nPOC\t2\t\t1000.000\t1100.000", output);
            Assert.Contains("Line\tN 0°00'00\" E\t100.000\t\t\tIP\tFalse\nLine\tN 90°00'00\" E\t100.000\t\t\tFENCE\tFalse", output);
            // The second side reversed and moved up.
            Assert.Contains("Line\tS 90°00'00\" W\t100.000\t\t\tFENCE\tFalse\nLine\tN 0°00'00\" E\t100.000\t\t\tIP\tFalse", output);
        }

        /// <summary>
        /// One run changes the distance precision and the traverse colour, strips the report down
        /// to its closure section, and saves the report; the test then checks both the report and
        /// user.config.
        /// </summary>
        [Fact]
        public void SettingsAndReportLayoutAreSavedAndTakeEffect()
        {
            // A single side N 45 E 10 never returns to the POB, so the whole side is the
            // misclosure.
            var report = TempFile(".txt");
            Start(HostSession.CopyOf("coedit.xml"), "AeccCoGoEditor",
                "SettingsButton click", "cboDistance = 0.00", "ColorButtonTraverse click", "ColorIndex = 5", "OK click", "OKButton click",
                "dataGridPoints 0 1 = CP1", "gridTraverseData 0 1 = N 45 E", "gridTraverseData 0 2 = 10",
                "CheckButton click", "ReportSettingsButton click", "TitleTextBox = Closure only",
                "SectionGrid 1 0 = false", "SectionGrid 2 0 = false", "SectionGrid 3 0 = false", "SectionGrid 4 0 = false", "OKButton click",
                "SaveAsButton click", "type " + report, "enter", "escape", "CloseButton click", "QUIT");

            var text = File.ReadAllText(report);
            Assert.StartsWith("Closure only\n\nClosure\n", text);
            // Precision is 10.00 / 10.00 = 1 : 1. The correction is 10 × sin 45° ≈ 7.07 both south
            // and west, in direction S 45 W, shown with the two decimals chosen in settings.
            Assert.Matches(Row("10.00", "10.00", "1 : 1", "-7.07", "-7.07", "S 45°00'00\" W"), text);
            Assert.DoesNotContain("Point information", text);
            var config = File.ReadAllText(Directory.GetFiles(settings, "user.config", SearchOption.AllDirectories).Single());
            Assert.Matches("name=\"TempGraphicsTraverse\"[^<]*<value>5</value>", config);
            // With every section except the first switched off, the stored ReportSections value is
            // 1.
            Assert.Matches("name=\"ReportSections\"[^<]*<value>1</value>", config);
        }

        /// <summary>
        /// Builds a traverse from the POB 1000,1000 with one 100-unit side per angle text and
        /// computes it, so each test only states the angle strings.
        /// </summary>
        private static Traverse Square(params string[] angles)
        {
            var t = new Traverse { PobEasting = "1000", PobNorthing = "1000" };
            foreach (var a in angles)
                t.Sides.Add(new TraverseSide { Angle = a, Distance = "100" });
            t.Compute();
            return t;
        }

        /// <summary>
        /// Every angle form is checked against the square it should draw, and bad angle and
        /// distance texts are checked as invalid.
        /// </summary>
        [Fact]
        public void AnglesReadAsBearingsAzimuthsDeflectionsAndDegreesMinutesSeconds()
        {
            // Read as quadrant bearing, azimuth in DMS, right deflection and lowercase bearing
            // with d as the degree mark, these sides run north, east, south and west. The third
            // side ends at 1100,1000 and the loop closes; 89°59'60" equals 90°.
            var t = Square("N 0 E", "90°00'00\"", "R 90", "s 89d59'60\" w");
            Assert.True(t.IsValid);
            Assert.Equal(new Point2d(1100, 1000), new Point2d(Math.Round(t.Sides[2].EndPoint.X, 9), Math.Round(t.Sides[2].EndPoint.Y, 9)));
            Assert.True(t.Misclosure.Length < 1e-9);
            Assert.Equal(AngleType.eDeflectionAngle, t.Sides[2].AngleKind);
            Assert.Equal(AngleType.eBearing, t.Sides[3].AngleKind);
            // Left 90 from a north side gives azimuth 270°, stored as 3π/2; minus 2π that is -π/2.
            Assert.Equal(-Math.PI / 2, Square("N 0 E", "L 90 00 00").Sides[1].Direction - 2 * Math.PI, 9);
            // A bare number is an azimuth in decimal degrees, kept in radians clockwise from
            // north.
            Assert.Equal(45.5 * Math.PI / 180, Square("45.5").Sides[0].Direction, 12);
            // A quadrant angle past 90°, other letters, an empty or negative distance do not read.
            Assert.False(Square("N 95 E").Sides[0].IsValid);
            Assert.False(Square("X 10").Sides[0].IsValid);
            // The first side has an empty distance and the second a negative one; neither side,
            // nor the traverse, may read as valid.
            var t2 = new Traverse { PobEasting = "0", PobNorthing = "0", Sides = { new TraverseSide { Angle = "N 0 E", Distance = "" }, new TraverseSide { Angle = "N 0 E", Distance = "-1" } } };
            t2.Compute();
            Assert.False(t2.IsValid || t2.Sides.Any(s => s.IsValid));
        }

        /// <summary>
        /// The lengthened second side and the turned third side open the square; each adjustment
        /// method must close it while leaving the held first side untouched.
        /// </summary>
        [Fact]
        public void TheAdjustmentChosenSpreadsTheMisclosureOverTheSidesThatAreNotHeld()
        {
            var t = Square("N 0 E", "N 90 E", "S 0 E", "S 90 W");
            t.Sides[1].Distance = "100.1";
            t.Sides[2].Angle = "S 0°03'00\" E";
            foreach (var adjustment in new[] { eAdjustment.eCompas, eAdjustment.eTransit, eAdjustment.eCrandall })
            {
                t.Adjustment = adjustment;
                // The hold flag is set again before every Compute, so each method starts from the
                // same held side.
                t.Sides[0].Hold = true;
                t.Compute();
                Assert.True(t.IsAdjusted, adjustment.ToString());
                Assert.True(t.Sides[3].AdjustedEnd.GetDistanceTo(t.Pob) < 1e-9, adjustment + " closes");
                Assert.Equal(t.Sides[0].EndPoint, t.Sides[0].AdjustedEnd);
            }
            // With no adjustment, adjusted ends stay equal to measured ends and IsAdjusted is
            // false.
            t.Adjustment = eAdjustment.eNone;
            t.Compute();
            Assert.False(t.IsAdjusted);
            Assert.Equal(t.Sides[3].EndPoint, t.Sides[3].AdjustedEnd);
        }
    }
}
