/*
 * Tests the traverse editor by running the host on a copy of a drawing and feeding it typed
 * commands, palette cell edits and clicks. Each test then checks the printed grid, the saved
 * drawing XML or the traverse files written. The private helpers build the host's input, give
 * fresh temp paths and split saved coordinates. The last two tests call the angle and distance
 * parsers directly, after the host has run once in the same process.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using IxmeLin;
using Xunit;

namespace Tests
{
    public class Part017Tests
    {
        /// <summary>
        /// Only builds a random name in the temp folder and creates no file, so each test's outputs
        /// and the settings folder never collide between runs.
        /// </summary>
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>As HostSession.Start, with the editor's user settings in a fresh folder (its defaults; what a test saves stays there).</summary>
        private static string Start(string drawing, params string[] typed) =>
            HostSession.Exe("CadHost.exe", "\"" + drawing + "\"", string.Join("\n", typed) + "\n", "XDG_DATA_HOME", TempFile("-settings"));

        /// <summary>A printed grid row: its cells, the empty ones included, separated by tabs.</summary>
        private static string Row(params string[] cells) => string.Join("\t", cells);

        /// <summary>
        /// Reads an attribute such as "x,y,z" into its numbers. A missing attribute casts to null
        /// and Split then throws NullReferenceException.
        /// </summary>
        private static double[] Xy(XElement e, string attribute) => ((string)e.Attribute(attribute)).Split(',').Select(double.Parse).ToArray();

        [Fact]
        public void PaletteEditsRowsIntoCogoPointsThePolylineAndSideShots()
        {
            // The drawing copy is what SAVE writes back to, so it is loaded after the host session
            // ends.
            var drawing = HostSession.CopyOf("traverse.xml");
            var output = Start(drawing, "TraverseEditor",
                "UI dataEntryGrid 0 1 = 1000,2000",
                "UI dataEntryGrid 1 2 = N45E", "UI dataEntryGrid 1 3 = 100",
                // The drawing's left abbreviation (Lt) stands for L: a side shot 90 degrees left of the line.
                "UI dataEntryGrid 2 0 = Side Shot", "UI dataEntryGrid 2 2 = Lt90", "UI dataEntryGrid 2 3 = 20",
                "UI dataEntryGrid 3 0 = Chord Arc", "UI dataEntryGrid 3 2 = S45E", "UI dataEntryGrid 3 3 = 50", "UI dataEntryGrid 3 5 = 100",
                "UI dataEntryGrid 4 0 = Radial Arc", "UI dataEntryGrid 4 4 = N0E", "UI dataEntryGrid 4 5 = 100", "UI dataEntryGrid 4 6 = 90",
                "UI dataEntryGrid print", "SAVE", "", "QUIT");

            // The last two coordinate cells of a row are north then east, traced from (2000, 1000)
            // for the typed point. N45E 100 adds 100·sin45° = 70.711 to each, giving 2070.711 and
            // 1070.711.
            Assert.Contains(Row("Line", "", "N45E", "100", "", "", "", "", "2070.711", "1070.711", "122", ""), output);
            // Lt90 turns the N45E line to N45W for 20: 2070.711 + 14.142 = 2084.853 north and
            // 1070.711 − 14.142 = 1056.569 east.
            Assert.Contains(Row("Side Shot", "", "Lt90", "20", "", "", "", "", "2084.853", "1056.569", "123", ""), output);
            // The chord arc's delta and length are computed (a right turn), the radial arc's length too.
            Assert.Contains(Row("Chord Arc", "", "S45E", "50", "", "100", "28.9550", "50.536", "2035.355", "1106.066", "124", ""), output);
            // From the chord arc's end, the radial arc's length is 100·π/2 = 157.080, and its end
            // lies 100 north and 100 west of that end.
            Assert.Contains(Row("Radial Arc", "", "", "", "N0E", "100", "90", "157.080", "2135.355", "1006.066", "125", ""), output);

            var saved = XDocument.Load(drawing).Root;
            // Points numbered 121 and up are the ones the rows created. The filter leaves out the
            // drawing's own points.
            var points = saved.Elements("CogoPoint").Where(p => (uint)p.Attribute("PointNumber") >= 121).ToList();
            Assert.Equal(new[] { 121u, 122u, 123u, 124u, 125u }, points.Select(p => (uint)p.Attribute("PointNumber")));
            // A Location's first component is the row's east cell, so the side shot's point 123
            // sits at x = 1056.569.
            Assert.Equal(1056.569, Xy(points[2], "Location")[0], 3);
            // The traverse is one polyline (the side shot aside): a right turn on the chord arc, a left one on the radial arc.
            var vertices = saved.Elements("Polyline").Last().Elements("Vertex").ToList();
            // The vertices are the start point and the ends of the line, the chord arc and the
            // radial arc; the side shot adds none.
            Assert.Equal(4, vertices.Count);
            // Bulge magnitudes are tan(delta/4): tan(28.955°/4) = 0.127 and tan(90°/4) = 0.414.
            // The straight segments have 0.
            Assert.Equal(new[] { 0, -0.127, -0.414, 0 }, vertices.Select(v => Math.Round((double)v.Attribute("Bulge"), 3)));
            Assert.Equal(new[] { 1006.066, 2135.355 }, Xy(vertices[3], "Point").Select(c => Math.Round(c, 3)));
            // Single also fails if the saved drawing holds any other Line element besides the side
            // shot.
            var sideShot = saved.Elements("Line").Single();
            Assert.Equal(new[] { 1056.569, 2084.853, 0 }, Xy(sideShot, "EndPoint").Select(c => Math.Round(c, 3)));
        }

        /// <summary>
        /// The palette opens a .trvx, saves it as .trv2 and reopens it. Loading from a polyline
        /// then replaces the rows once the unsaved changes are thrown away.
        /// </summary>
        [Fact]
        public void OpensTrvxAndTrv2SavesTrv2AndLoadsRowsFromAPolyline()
        {
            var trv2 = TempFile(".trv2");
            var output = Start(HostSession.CopyOf("traverse.xml"), "TraverseEditor",
                "UI ButtonOpen click", "type " + HostSession.Data("traverse.trvx"), "enter", "UI dataEntryGrid print",
                "UI ButtonSaveAs click", "type " + trv2, "enter", "UI FileName print",
                "UI ButtonOpen click", "type " + trv2, "enter", "UI dataEntryGrid print",
                "UI ButtonLoadFrom click", "Throw away these changes click", "40", "UI dataEntryGrid print", "QUIT");

            var rows = new[]
            {
                Row("Point", "1000,2000", "", "", "", "", "", "", "2000.000", "1000.000", "121", ""),
                Row("Line", "", "N45E", "100", "", "", "", "", "2070.711", "1070.711", "122", "P2"),
                Row("Side Shot", "", "N10E", "20", "", "", "", "", "2090.407", "1074.184", "123", "SS"),
                Row("Chord Arc", "", "S45E", "50", "", "100", "-28.9550", "50.536", "2035.355", "1106.066", "124", "P3"),
                Row("Radial Arc", "", "", "", "N0E", "100", "-90", "157.080", "2135.355", "1206.066", "125", "P4"),
            };
            // Captures the text between each grid print and the next command prompt. Singleline
            // lets the lazy match span rows and stop at the first prompt. grids[0] comes from the
            // .trvx, grids[1] from the reopened .trv2 and grids[2] from the polyline.
            var grids = Regex.Matches(output, @"Action: dataEntryGrid print\n(.*?)\nCommand:", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // The same rows, descriptions included, are expected from both files, so the .trv2
            // round trip loses no cell.
            Assert.Equal(string.Join("\n", rows), grids[0]);
            Assert.Contains("FileName print\n" + trv2, output);
            // The .trv2 keeps the header, each typed value beside the value it stands for, and the points.
            var lines = File.ReadAllLines(trv2);
            Assert.Equal("TrvFileHeader,Version=2,UnitIsMetric=False,DirectionIsDecimalDms=False", lines[0]);
            // lines[1] is the point record, so lines[2] is the line. 0.785398163397448 is 45° in
            // radians, stored after the typed N45E.
            Assert.Equal(@"Line,N45E\0.785398163397448,100\100,,,,,,,122,P2,", lines[2]);
            Assert.Equal(string.Join("\n", rows), grids[1]);
            // A polyline's segments become rows: its line and its arc (left turn of 90 degrees, radius 100).
            Assert.Contains(Row("Line", "", "N90°00'00\"E", "100.000", "", "", "", "", "0.000", "100.000", "127", ""), grids[2]);
            Assert.Contains(Row("Radial Arc", "", "", "", "N00°00'00\"E", "100.000", "-90.0000", "157.080", "100.000", "200.000", "128", ""), grids[2]);
        }

        [Fact]
        public void OpensATrv2LineRecordMarkedReversedAsTheReverseCourse()
        {
            // The file is written by hand so that the Line record's fifth field can carry True.
            var trv2 = TempFile(".trv2");
            File.WriteAllLines(trv2, new[] { "TrvFileHeader,Version=2,UnitIsMetric=False,DirectionIsDecimalDms=False",
                "Point,,,1000\t2000\\1000\t2000,,,,,,121,,", @"Line,N45E\0.785398163397448,100\100,,True,,,,,122,P2," });
            var output = Start(HostSession.CopyOf("traverse.xml"), "TraverseEditor",
                "UI ButtonOpen click", "type " + trv2, "enter", "UI dataEntryGrid print", "QUIT");

            // The reversed course runs S45W: 2000 − 70.711 = 1929.289 and 1000 − 70.711 = 929.289,
            // and the distance prints as −100.
            Assert.Contains(Row("Line", "", "N45E", "-100", "", "", "", "", "1929.289", "929.289", "122", "P2"), output);
        }

        [Fact]
        public void LocationPickerTakesATypedCogoPoint()
        {
            var output = Start(HostSession.CopyOf("traverse.xml"), "TraverseEditor", "UI dataEntryGrid 0 0 = Point",
                "UI dataEntryGrid 0 1 click", "UI LocationPickerButton click", "p1", "UI dataEntryGrid 0 2 click", "UI dataEntryGrid print", "QUIT");

            // The cogo point's name fills the location cell and the point number cell, and its
            // coordinates fill the two coordinate cells.
            Assert.Contains(Row("Point", "p1", "", "", "", "", "", "", "10.000", "10.000", "p1", ""), output);
        }

        [Fact]
        public void BalanceSavesTheTraverseAndHandsItsFileTo016()
        {
            var trv2 = TempFile(".trv2");
            // The hand-off file lives in the user's application data folder, where the balance
            // tool reads it.
            var handOff = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "tmp_traverseFileLocation.txt");
            // File.Delete throws DirectoryNotFoundException when the folder is absent, so the
            // folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(handOff));
            // Deleting any earlier hand-off file keeps a stale copy from passing the check further
            // down.
            File.Delete(handOff);
            var output = Start(HostSession.CopyOf("traverse.xml"), "TraverseEditor",
                "UI ButtonOpen click", "type " + HostSession.Data("traverse.trvx"), "enter",
                "UI ButtonLoadBalanceTool click", "type " + trv2, "enter", "QUIT");

            // The opened traverse is saved first, then its file is handed over; 016's window is WPF, which does not run here.
            Assert.Equal(6, File.ReadAllLines(trv2).Length);
            Assert.Equal(trv2, File.ReadAllText(handOff).Trim());
            // The click still fails as a whole once the window cannot open, after the file was
            // saved and handed over.
            Assert.Contains("Cannot do \"ButtonLoadBalanceTool click\"", output);
        }

        [Fact]
        public void ExistingPointOfARowsNumberMovesOrStaysByTheOption()
        {
            var drawing = HostSession.CopyOf("traverse.xml");
            Start(drawing, "TraverseEditor",
                "UI dataEntryGrid 0 1 = 1000,2000",
                "UI dataEntryGrid 1 10 = 5", "UI dataEntryGrid 1 2 = N45E", "UI dataEntryGrid 1 3 = 100",
                "UI toolStripButtonSettings click", "comboPointConflict = Add a new point", "buttonOK click",
                "UI dataEntryGrid 2 10 = 7", "UI dataEntryGrid 2 2 = N45E", "UI dataEntryGrid 2 3 = 100",
                "SAVE", "", "QUIT");

            // Points are keyed by handle so that a drawing point can be followed even after its
            // number changes.
            var points = XDocument.Load(drawing).Root.Elements("CogoPoint").ToDictionary(p => (string)p.Attribute("Handle"));
            // By default the drawing's point 5 moves to the row's point.
            Assert.Equal("5", (string)points["34"].Attribute("PointNumber"));
            // The row's point lies 70.711 north and east of (1000, 2000), so the moved point 5
            // stands at (1070.711, 2070.711).
            Assert.Equal(new[] { 1070.711, 2070.711 }, Xy(points["34"], "Location").Take(2).Select(c => Math.Round(c, 3)));
            // Set to add a new point, the row gets a point of its own, numbered 7, and the drawing's point 7 stays and takes 8.
            Assert.Equal(new[] { 11.0, 9 }, Xy(points["35"], "Location").Take(2));
            Assert.Equal("8", (string)points["35"].Attribute("PointNumber"));
            // The second N45E 100 leg ends at east 1070.711 + 70.711 = 1141.421, so only the new
            // point 7 lies past 1141.
            Assert.Single(points.Values, p => (string)p.Attribute("PointNumber") == "7" && Xy(p, "Location")[0] > 1141);
        }

        [Fact]
        public void EachDrawingKeepsItsPalette()
        {
            var second = HostSession.CopyOf("traverse.xml");
            // Both drawings start from the same file, so any difference in the grids comes from
            // the palette each one holds.
            var output = Start(HostSession.CopyOf("traverse.xml"), "TraverseEditor",
                "UI dataEntryGrid 0 1 = 1000,2000", "UI dataEntryGrid 1 2 = N45E", "UI dataEntryGrid 1 3 = 100",
                "OPEN", second, "TraverseEditor", "UI dataEntryGrid 0 1 = 5,5", "UI dataEntryGrid print",
                "CLOSE", "UI dataEntryGrid print", "QUIT");

            // Anchoring on the next CLOSE command picks the print made while the second drawing
            // was active.
            Assert.Contains("print\n" + Row("Point", "5,5", "", "", "", "", "", "", "5.000", "5.000", "121", "") + "\nCommand: CLOSE", output);
            Assert.Contains("print\n" + Row("Point", "1000,2000", "", "", "", "", "", "", "2000.000", "1000.000", "121", "") + "\n" +
                Row("Line", "", "N45E", "100", "", "", "", "", "2070.711", "1070.711", "122", "") + "\nCommand: QUIT", output);
        }

        [Fact]
        public void SelfTestRunsOnlyWithQaFlagsAndPrintsTheLinesThatFail()
        {
            // The first call runs with QA flags set to 1. The second call, after they are set back
            // to 0, is refused.
            var output = HostSession.Run(HostSession.Data("traverse.xml"), "AeccInnerUseOnlyForTraverseEditiorAT", "QAFLAGS", "1", "AeccInnerUseOnlyForTraverseEditiorAT", "QAFLAGS", "0", "QUIT");

            Assert.Contains("!! This command is innser use only. !!", output);
            // Every parser's expectation holds but those of the delta angles, which expect bearings and
            // deflections that the delta's parser refuses.
            var failed = Regex.Matches(output, @"test fail at method:Void (\w+)\(\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(17, failed.Count);
            Assert.All(failed, m => Assert.Equal("TestGetDeltaAngleFromString", m));
            // Only the output after the last call is searched, so an OK from the first run cannot
            // match.
            Assert.DoesNotContain("OK", output.Substring(output.LastIndexOf("AeccInnerUseOnlyForTraverseEditiorAT", StringComparison.Ordinal)));
        }

        [Fact]
        public void CellsReadAnglesDistancesPointReferencesAndArithmetic()
        {
            // The host runs on the drawing once first; the parsers below are then called in the
            // same process.
            HostSession.Run(HostSession.Data("traverse.xml"), "QUIT");
            const double deg = Math.PI / 180;
            (bool ok, double value, AngleType type) Angle(string text)
            {
                // Both values are passed by ref, and the parser overwrites them when it succeeds.
                double v = 0; var t = AngleType.eUnknown;
                return (Utilities.GetAngleFromString(text, ref v, ref t), v, t);
            }
            void IsAngle(string text, double degrees, AngleType type)
            {
                var (ok, v, t) = Angle(text);
                Assert.True(ok, text);
                // The parser returns radians, so the expected degrees are converted and compared
                // to nine places.
                Assert.Equal(degrees * deg, v, 9);
                Assert.Equal(type, t);
            }
            // Decimal degrees (the decimal-DMS option is off), DMS, bearings, deflections, quadrant codes, point pairs.
            IsAngle("45.5", 45.5, AngleType.eCourseAngleRight);
            IsAngle("N45°30'E", 44.5, AngleType.eBearing);
            IsAngle("S45W", 225, AngleType.eBearing);
            IsAngle("R30", 330, AngleType.eDeflectionAngleRight);
            IsAngle("L30", 30, AngleType.eDeflectionAngleLeft);
            IsAngle("2..30", 300, AngleType.eBearing);
            IsAngle("p2...p1", 225, AngleType.eBearing);
            IsAngle("N30E + 10", 50, AngleType.eBearing);
            IsAngle("45d30'", 45.5, AngleType.eCourseAngleRight);
            foreach (var bad in new[] { "N45X", "1..-30", "p00...p01", "" })
                Assert.False(Angle(bad).ok, bad);

            double Distance(string text) => Utilities.GetDistanceFromString(text, out var d) ? d : double.NaN;
            Assert.Equal(100, Distance("100"));
            Assert.Equal(65.5, Distance("65'6\""), 9);      // feet and inches in a drawing in feet
            // A link is 0.66 ft, so 100 links give 66 ft.
            Assert.Equal(66, Distance("100L"), 9);          // links
            Assert.Equal(Math.Sqrt(2), Distance("2...5"), 9);
            // The point pair p0...p01 measures 1, so 120 − (1 + 30) = 89.
            Assert.Equal(89, Distance("120-(p0...p01+30)"), 9);
            Assert.Equal(60, Distance("15 * 4"), 9);
            Assert.Equal(-60, Distance("15 * -4"), 9);
            foreach (var bad in new[] { "15 + 4 + D", "(1 + 98", "p0", "1...20" })
                Assert.True(double.IsNaN(Distance(bad)), bad);
        }
    }
}
