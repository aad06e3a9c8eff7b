using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Autodesk.Civil.AeccRehabReports;
using Autodesk.Civil.AeccRehabReports.ViewModel;
using Autodesk.Civil.Rehab;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and calls Dispose after it, so each test gets a
    /// fresh copy of the drawing from the field initializer.
    /// </summary>
    public class Part014Tests : IDisposable
    {
        // rehab.xml: alignment 30 east from (1000,2000), profile 31 rising 1 %, plane TIN 32, corridor 50 with one
        // baseline of two regions (0-20, 20-40, stations every 10), each station a left and a right mill lane of
        // 3.6 (subassemblies 41, 42) whose corrected cross slope is -2.0, -2.1, -2.3, -2.2, -2.0 % along it.
        private const string PickRegion1 = "50 1010,1998";
        /// <summary>
        /// The copy's random temporary name is also the prefix for every report or saved drawing a
        /// test writes, which is how Dispose finds them.
        /// </summary>
        private readonly string drawing = HostSession.CopyOf("rehab.xml");

        /// <summary>Deletes the test's drawing and the files written beside it.</summary>
        public void Dispose()
        {
            // Matches the copy itself and every sibling whose name begins with its name, such as
            // the ".ml.xml", ".edited.xml" or ".export.xml" files.
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(drawing), Path.GetFileName(drawing) + "*")) File.Delete(file);
        }

        /// <summary>
        /// QUIT is appended so the session always ends. No SAVE is added, so the copy keeps its
        /// contents unless the typed lines save it.
        /// </summary>
        private string Run(params string[] typed) =>
            HostSession.Run(drawing, typed.Concat(new[] { "QUIT" }).ToArray());

        /// <summary>The rows that the n-th "print" of the output printed.</summary>
        private static string[] Printed(string output, int n)
        {
            // Singleline lets the lazy group run across rows and stop at the first following
            // "\nCommand:" prompt. Each match is one "print" action, in output order.
            var prints = Regex.Matches(output, @"Action: \S+ print\n(.*?)\nCommand:", RegexOptions.Singleline);
            // n counts from zero, and an n past the last match throws. Rows come back
            // tab-separated, so callers split them on '\t'.
            return prints[n].Groups[1].Value.Split('\n');
        }

        /// <summary>
        /// Station is compared as text, so 10 matches only an attribute written exactly "10". First
        /// throws when no station or subassembly matches.
        /// </summary>
        private static XElement Subassembly(string file, int station, string handle) =>
            XDocument.Load(file).Descendants("AppliedAssembly").First(a => (string)a.Attribute("Station") == station.ToString())
                .Elements("AppliedSubassembly").First(s => (string)s.Attribute("SubassemblyId") == handle);

        [Fact]
        public void RehabManagerFillsThePaletteWithThePickedRegionsReports()
        {
            // "50 1060,2000" is picked first, at 60 along an alignment that ends at 40, to get the
            // out-of-interval message. PickRegion1 then picks station 10, inside region 0-20. The
            // second AECCREHABMANAGER finds the palette already open.
            var output = Run(
                "AECCREHABMANAGER", "50 1060,2000", PickRegion1,
                "UI correctSlopeTable print", "UI millLevelReportTable print", "AECCREHABMANAGER");
            // Expected from the first pick, which lies past the sampled stations.
            Assert.Contains("The station of the selected point is out of the sampling interval.", output);
            Assert.Contains("Selected region: < Region (1) >", output);
            // Per lane: Ex., Ideal, Tolerance, Difference, Corrected, Rel. grade, Accepted, Accepted rel. grade; the crown break between.
            Assert.Equal(new[] { "0+000.00", "0+010.00", "0+020.00" }, Printed(output, 0).Select(r => r.Split('\t')[0]));
            // Eighteen cells: the station, eight per lane, and the crown break 4.20 between the
            // lanes.
            Assert.Equal("0+010.00\t1.00\t-2.00\t0.50\t-3.00\t-2.10\t0.010\t-2.10\t0.010\t4.20\t-1.00\t-2.00\t0.50\t-1.00\t-2.10\t0.010\t-2.10\t0.010", Printed(output, 0)[1]);
            // Edge points (offset, depth) left to the crown, the left control point, three samples, then the right side.
            Assert.Equal("0+010.00\t-3.600\t-0.062\t0.000\t0.050\t-3.600\t-0.062\t\t\t\t3.600\t0.010\t0.000\t0.050\t3.600\t0.010", Printed(output, 1)[1]);
            Assert.Contains("Rehab report dialog is open.", output);
        }

        [Fact]
        public void RehabManagerForTestTakesTheRegionByItsIndex()
        {
            // The typed index is zero-based: "1" selects the second region.
            var output = Run("AECCREHABMANAGERFORTEST", "1", "UI correctSlopeTable print", "UI regionList print");
            // This region's own stations start after 20, which the row check below expects.
            Assert.Contains("The selected Region number is: Region (2)", output);
            // The second region starts where the first ends: its first station belongs to the first.
            Assert.Equal(new[] { "0+030.00", "0+040.00" }, Printed(output, 0).Select(r => r.Split('\t')[0]));
            Assert.Equal("Region (2)", Printed(output, 1)[0]);
        }

        [Fact]
        public void ReportCommandsWriteTheCurrentRegionsRowsToTheChosenFile()
        {
            // All three names extend the drawing's name, so Dispose removes them.
            string millAndLevel = drawing + ".ml.xml", crossSlope = drawing + ".cs.xml", exported = drawing + ".export.xml";
            // The first AECCCREATECROSSSLOPEREPORT runs before any region is picked and is
            // expected to be refused. The mill-and-level report then takes a sampling interval of
            // 3.
            var output = Run(
                "AECCCREATECROSSSLOPEREPORT",
                "AECCREHABMANAGER", PickRegion1,
                "AECCCREATEMILLANDLEVELREPORT", "3", "type " + millAndLevel, "enter",
                "AECCCREATECROSSSLOPEREPORT", "type " + crossSlope, "enter",
                "UI tabControl1 select Mill and Level", "UI exportReport click", "type " + exported, "enter");
            // Produced by the first, regionless cross-slope command.
            Assert.Contains("No valid lane regions. Please select another region.", output);
            Assert.Contains("sampling interval. Sampling interval should be between 0.1 to 100 <10>:", output);
            // Counts occurrences by splitting on the prompt text with its answer: three splits
            // leave four parts. The literal "<{0}>" is part of the expected text.
            Assert.Equal(3, output.Split(new[] { "Rows in the current report: <{0}>3" }, StringSplitOptions.None).Length - 1);

            var ml = File.ReadAllText(millAndLevel);
            // The expected href joins the host folder's Data directory with the relative text
            // "Rehab Report\millandlevel.xsl" exactly as written.
            Assert.Contains("<?xml-stylesheet type =\"text/xsl\" href=\"" + Path.Combine(CadHost.Host.Folder, "Data") + Path.DirectorySeparatorChar + "Rehab Report\\millandlevel.xsl\"?>", ml);
            var sections = XDocument.Parse(ml).Root.Elements("MillAndLevelSection").ToList();
            // One section per station of region (1).
            Assert.Equal(new[] { "0+000.00", "0+010.00", "0+020.00" }, sections.Select(s => (string)s.Attribute("RawStation")));
            // Profile elevation; the two lanes' overlay shapes, 3.6 by 0.05 each.
            Assert.Equal("100.100", (string)sections[1].Attribute("Elevation"));
            // 2 lanes × 3.6 × 0.05 = 0.36.
            Assert.Equal("0.36", (string)sections[1].Attribute("OverlayArea"));
            Assert.Equal("-0.062", (string)sections[1].Elements("EdgePoint").First().Attribute("MillValue"));
            // The typed interval's samples (the palette's is 5), one interval past each lane's edge.
            Assert.Equal(new[] { "-6.000", "-3.000", "0.000", "3.000", "6.000" }, sections[1].Elements("SamplePoint").Select(p => (string)p.Attribute("Offset")));

            var cs = XDocument.Load(crossSlope).Root;
            Assert.Equal("Region (1)", (string)cs.Attribute("Name"));
            Assert.Equal("EG", (string)cs.Element("TargetSurfaceName"));
            // ElementAt(2) is the third correction, station 20, where the listed corrected slope
            // is -2.3 %.
            var lanes = cs.Elements("SlopeCorrection").ElementAt(2).Element("LaneAndBreaks").Elements("Lane").ToList();
            Assert.Equal(new[] { "Left", "Right" }, lanes.Select(l => (string)l.Element("Side")));
            Assert.Equal(new[] { "-2.30", "-2.30" }, lanes.Select(l => (string)l.Element("AcceptedSlope")));
            // Left lane at station 20: |-2.3 - -2.1| / 10 = 0.020.
            Assert.Equal("0.020", (string)lanes[0].Element("RelativeGradient"));
        }

        /// <summary>
        /// A zero interval must end the command at once rather than sample forever.
        /// </summary>
        [Fact]
        public void MillAndLevelReportEndsOnAZeroInterval()
        {
            // In a process of its own with a heap of 1 GB, which a sampling by 0 would fill at once.
            var output = HostSession.Exe("CadHost.exe", "\"" + drawing + "\"", "AECCREHABMANAGER\n" + PickRegion1 + "\nAECCCREATEMILLANDLEVELREPORT\n0\nQUIT\n",
                "MONO_GC_PARAMS", "max-heap-size=1g");
            // "\r" is removed so the check holds whatever line ending the process writes. The test
            // expects the answered prompt, an empty line, then the QUIT command.
            Assert.Contains("<10>:0\n\nCommand: QUIT", output.Replace("\r", ""));
        }

        [Fact]
        public void AcceptedSlopeEditSetsTheCorridorsParametersAndResetClearsThem()
        {
            // "nonsense" is typed before -3, and the printed row is expected to show -3.00, so the
            // text entry changes nothing. The drawing is saved after -3, after -2, and after
            // reset. The second refresh is answered with Cancel.
            var output = Run(
                "AECCREHABMANAGER", PickRegion1,
                "UI refresh click",
                "UI correctSlopeTable 1 7 = nonsense", "UI correctSlopeTable 1 7 = -3", "UI correctSlopeTable print",
                "SAVE", drawing + ".edited.xml",
                "UI correctSlopeTable 1 7 = -2", "SAVE", drawing + ".ideal.xml",
                "UI refresh click", "Cancel click",
                "UI reset click", "SAVE", drawing + ".reset.xml");
            // The edited lane: accepted -3.00, its relative grade |-3.0 - -2.0| / 10, the crown break |-3.0 + -2.1|;
            // the next station's grade |-2.3 - -3.0| / 10.
            var row = Printed(output, 0)[1].Split('\t');
            // Cells 7, 8 and 9 are the left lane's accepted slope, its relative grade and the
            // crown break.
            Assert.Equal(new[] { "-3.00", "0.100", "5.10" }, new[] { row[7], row[8], row[9] });
            // Row 2 is station 20: |-2.3 - -3.0| / 10 = 0.070, checked in the relative grade cell
            // 8.
            Assert.Equal("0.070", Printed(output, 0)[2].Split('\t')[8]);

            // Subassembly 41 is the left lane at station 10, the edited one.
            var left = Subassembly(drawing + ".edited.xml", 10, "41");
            // -3 % is stored as a fraction: -0.03.
            Assert.Equal("-0.03", (string)left.Elements("Param").First(p => (string)p.Attribute("Key") == "DefaultSlope").Attribute("Override"));
            // The override value "5" is expected as written.
            Assert.Equal("5", (string)left.Elements("Param").First(p => (string)p.Attribute("Key") == "OverlaySlopeOptions").Attribute("Override"));
            // Every lane of the station is written: the right one's accepted -2.1 differs from its ideal -2.0.
            Assert.Equal("-0.021", (string)Subassembly(drawing + ".edited.xml", 10, "42").Elements("Param").First().Attribute("Override"));
            // No override is expected at station 20, which was not edited.
            Assert.Empty(Subassembly(drawing + ".edited.xml", 20, "41").Elements("Param").Where(p => p.Attribute("Override") != null));
            // Set back to its ideal -2.0, the edited lane's override takes that value too.
            Assert.Equal("-0.02", (string)Subassembly(drawing + ".ideal.xml", 10, "41").Elements("Param").First(p => (string)p.Attribute("Key") == "DefaultSlope").Attribute("Override"));

            // The refresh asks only once the corridor changed; reset takes the overrides off again.
            Assert.Single(output.Split(new[] { "Control Point Search/Detection Setttings> Cancel click" }, StringSplitOptions.None).Skip(1));
            // Reset removes every override, so the text "Override" must not appear anywhere in the
            // file.
            Assert.DoesNotContain("Override", File.ReadAllText(drawing + ".reset.xml"));
        }

        [Fact]
        public void MillAndLevelAfterAResetReadsTheResetSlopes()
        {
            // The -5 edit is reset before the interval change rebuilds the mill-and-level table.
            var output = Run(
                "AECCREHABMANAGER", PickRegion1,
                "UI correctSlopeTable 1 7 = -5", "UI reset click",
                "UI ebOffset = 2", "UI ebOffset key Enter", "UI millLevelReportTable print");
            // Station 10's left edge depth as before the edit, not by the -5 % that the reset took off.
            Assert.Equal("-0.062", Printed(output, 0)[1].Split('\t')[2]);
        }

        /// <summary>
        /// The test's name gives the rule, checked at 0.1, 3.61 and 3.6.
        /// </summary>
        [Fact]
        public void SamplingIntervalIsTakenAboveOneTenthUpToTheWidestLane()
        {
            // 0.1 and 3.61 are answered with an OK click and are expected to leave 5.000. 3.6, the
            // lane width, is taken without an OK click.
            var output = Run(
                "AECCREHABMANAGER", PickRegion1,
                "UI ebOffset = 0.1", "UI ebOffset key Enter", "OK click", "UI ebOffset print",
                "UI ebOffset = 3.61", "UI ebOffset key Enter", "OK click", "UI ebOffset print",
                "UI ebOffset = 3.6", "UI ebOffset key Enter", "UI ebOffset print", "UI millLevelReportTable print");
            // Printed rows 0 to 2 are the three ebOffset prints; row 3 is the table.
            Assert.Equal(new[] { "5.000", "5.000", "3.600" }, new[] { 0, 1, 2 }.Select(n => Printed(output, n)[0]));
            // Five samples (-7.2 to 7.2) in place of three: the station, 6 points by 2, 5 samples.
            Assert.Equal(18, Printed(output, 3)[0].Split('\t').Length);
        }

        /// <summary>
        /// Turning ShowExSlope off is expected to remove the existing-slope columns. Entering a
        /// missing stylesheet path is answered with OK twice, then the path is cleared. The test
        /// name says the missing stylesheet is refused.
        /// </summary>
        [Fact]
        public void SettingsHideColumnsAndRefuseAMissingStylesheet()
        {
            // The settings are the part's own (internal): read and restored by reflection.
            var settings = typeof(AeccApi).Assembly.GetType("Autodesk.Civil.AeccRehabReports.Properties.Settings").GetProperty("Default").GetValue(null);
            // Settings is internal to the library, so the property is reached by reflection on its
            // static Default instance.
            var showExSlope = settings.GetType().GetProperty("ShowExSlope");
            // The setting belongs to a static instance shared by every test in this process, so
            // the finally block must run even when an assertion fails.
            try
            {
                var output = Run(
                    "AECCREHABMANAGER", PickRegion1,
                    "UI showSettings click", "ShowExSlope = false", "PathCrossSlopeReportStyleSheetFile = /no/such.xsl", "OK click", "OK click",
                    "PathCrossSlopeReportStyleSheetFile = ", "OK click",
                    "UI correctSlopeTable print");
                // The settings prompt must appear, answered by an OK click.
                Assert.Contains("Control Point Search/Detection Setttings> OK click", output);
                // The OK click is expected to have written the choice into the shared settings.
                Assert.False((bool)showExSlope.GetValue(settings));
                // The two lanes' existing slope columns are gone: 18 cells less 2.
                Assert.Equal("0+010.00\t-2.00\t0.50\t-3.00\t-2.10\t0.010\t-2.10\t0.010\t4.20\t-2.00\t0.50\t-1.00\t-2.10\t0.010\t-2.10\t0.010", Printed(output, 0)[1]);
            }
            finally
            {
                // Sets it to true rather than to a saved earlier value.
                showExSlope.SetValue(settings, true);
            }
        }

        [Fact]
        public void ExportAfterTheSettingsKeepsTheDefaultStylesheet()
        {
            // Named after the drawing so Dispose deletes it.
            string exported = drawing + ".export.xml";
            // The settings dialog is opened and closed with OK before the export.
            Run("AECCREHABMANAGER", PickRegion1, "UI showSettings click", "OK click", "UI exportReport click", "type " + exported, "enter");
            // The export's default stylesheet href is expected to stay in place after the settings
            // round trip.
            Assert.Contains("href=\"" + Path.Combine(CadHost.Host.Folder, "Data") + Path.DirectorySeparatorChar + "Rehab Report\\Report Rehab-All.xsl\"", File.ReadAllText(exported));
        }

        [Fact]
        public void LanesLackingOptionalParametersStillGiveTheReport()
        {
            // Lane L has no side, so it is left out; lane R has neither a default slope nor a slope tolerance.
            var doc = XDocument.Load(drawing);
            // Finds a Param by the subassembly's Handle and the Param's Key; First throws if
            // either is missing.
            XElement Param(string handle, string key) => doc.Descendants("Subassembly").First(s => (string)s.Attribute("Handle") == handle)
                .Elements("Param").First(p => (string)p.Attribute("Key") == key);
            // Removing the Side of 41 and the slope parameters of 42 before the run, and saving,
            // gives the command a drawing that lacks them.
            foreach (var param in new[] { Param("41", "Side"), Param("42", "DefaultSlope"), Param("42", "SlopeTolerance") }) param.Remove();
            doc.Save(drawing);
            // Without a side, lane 41 is expected to be left out of the report, yet all three
            // station rows must still appear.
            var rows = Printed(Run("AECCREHABMANAGER", PickRegion1, "UI correctSlopeTable print"), 0);
            Assert.Equal(new[] { "0+000.00", "0+010.00", "0+020.00" }, rows.Select(r => r.Split('\t')[0]));
            // Cell 5 of station 10 is expected to be -2.10.
            Assert.Equal("-2.10", rows[1].Split('\t')[5]);
        }

        /// <summary>Takes the right lane (subassembly 42) out of station 0, the first region's first station.</summary>
        private void DropRightLaneAtStationZero()
        {
            // Edits the drawing on disk before any Run, so the session opens the changed file.
            var doc = XDocument.Load(drawing);
            doc.Descendants("AppliedAssembly").First(a => (string)a.Attribute("Station") == "0")
                .Elements("AppliedSubassembly").First(s => (string)s.Attribute("SubassemblyId") == "42").Remove();
            // Saves over the test's copy, which Dispose later deletes.
            doc.Save(drawing);
        }

        [Fact]
        public void AcceptedSlopeEditAtAStationLackingALaneIsTaken()
        {
            // Row 0 is station 0, which now has only its left lane.
            DropRightLaneAtStationZero();
            // Column 7 is the first lane's accepted slope, edited at station 0.
            var output = Run("AECCREHABMANAGER", PickRegion1, "UI correctSlopeTable 0 7 = -3", "UI correctSlopeTable print");
            // The edit at the one-lane station must not fail.
            Assert.DoesNotContain("Cannot do", output);
            // Expects the edit at station 0 to show as -3.00.
            Assert.Equal("-3.00", Printed(output, 0)[0].Split('\t')[7]);
        }

        [Fact]
        public void SingleCrossSlopeOfAStationLackingASideHasNoValue()
        {
            var settings = typeof(AeccApi).Assembly.GetType("Autodesk.Civil.AeccRehabReports.Properties.Settings").GetProperty("Default").GetValue(null);
            var singleLaneSlope = settings.GetType().GetProperty("SingleLaneSlope");
            // Keeps the current value so that finally restores exactly that value.
            var was = singleLaneSlope.GetValue(settings);
            try
            {
                // Drops station 0's right lane, so station 10's right gradient has no preceding
                // right slope.
                DropRightLaneAtStationZero();
                // Settings are changed and printed, then cell 13 of station 10 is edited.
                var output = Run(
                    "AECCREHABMANAGER", PickRegion1, "UI showSettings click", "SingleLaneSlope = true", "OK click",
                    "UI correctSlopeTable print", "UI correctSlopeTable 1 13 = -3");
                // Station 10's crown (left slope, gradient, break, right slope, gradient): no right gradient from station 0.
                Assert.Equal(new[] { "-2.10", "0.010", "4.20", "-2.10", "n/a" }, Printed(output, 0)[1].Split('\t').Skip(10).Take(5));
                // Editing cell 13 of station 10 must not fail.
                Assert.DoesNotContain("Cannot do", output);
            }
            finally
            {
                // Runs even when an assertion fails, so the setting does not leak into later
                // tests.
                singleLaneSlope.SetValue(settings, was);
            }
        }

        [Fact]
        public void MillAndLevelGivesNoDepthWhereTheGroundIsMissing()
        {
            // The surface ends 2 left of the centre line, so the left lane's edge at -3.6 has no ground.
            File.WriteAllText(drawing, File.ReadAllText(drawing).Replace(",2010,", ",2002,"));
            // Row 1 is station 10.
            var row = Printed(Run("AECCREHABMANAGER", PickRegion1, "UI millLevelReportTable print"), 0)[1].Split('\t');
            // Cells 1 and 2 are the left edge's depth, expected empty.
            Assert.Equal(new[] { "", "" }, new[] { row[1], row[2] });
            // The second-to-last cell is expected to be the right edge's offset.
            Assert.Equal("3.600", row[row.Length - 2]);
        }

        [Fact]
        public void PaletteFollowsTheSectionEditorAndMovesIt()
        {
            // The section editor opens on corridor 50 before the palette, then moves to station
            // 30; selecting row 1 should move the editor to station 40.
            var output = Run(
                "SECTIONEDITOR", "50", "",
                "AECCREHABMANAGER",
                "SECTIONEDITOR", "Station", "30", "UI regionList print",
                "UI correctSlopeTable select 1",
                "SECTIONEDITOR", "Close");
            // The palette should take its region from the open section editor without asking for
            // one.
            Assert.DoesNotContain("Select a lane rehab region", output);
            Assert.Equal("Region (2)", Printed(output, 0)[0]);
            // Only the output from the row selection up to the next SECTIONEDITOR command is
            // checked, so the editor message must come from that selection.
            var selected = output.Substring(output.IndexOf("UI correctSlopeTable select 1", StringComparison.Ordinal));
            Assert.Contains("Section editor at station 40.00.", selected.Substring(0, selected.IndexOf("Command: SECTIONEDITOR", StringComparison.Ordinal)));
        }

        [Fact]
        public void GradientAndLaneBreakLimitsFlagValuesPastThem()
        {
            // Compares to 12 decimal places.
            Assert.Equal(0.005, Utils.MaxRelGradientValue, 12);
            Assert.Equal(0.04, Utils.MaxLaneBreakSlopeValue, 12);
            var grade = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue);
            // Values equal to the limit are not flagged.
            Assert.False(grade.IsOutofRange(0.005));
            // Only magnitude counts: -0.00501 is past the 0.005 limit.
            Assert.True(grade.IsOutofRange(-0.00501));
            // A missing value is never flagged.
            Assert.False(grade.IsOutofRange(null));
            var laneBreak = new AeccReportLaneBreakSlopeCellFormatter(Utils.MaxLaneBreakSlopeValue);
            Assert.False(laneBreak.IsOutofRange(0.04));
            // 0.0401 is just past 0.04.
            Assert.True(laneBreak.IsOutofRange(0.0401));

            // A local helper that builds a lane from only its side and accepted slope.
            Lane Lane(LaneSideType side, double slope) => new Lane { LaneSide = side, AcceptedCrossSlope = slope };
            // Left then right: 0.04 is the sum of the two 0.02 magnitudes.
            Assert.Equal(0.04, new LaneBreakSlope(Lane(LaneSideType.LeftSide, -0.02), Lane(LaneSideType.RightSide, -0.02)).LaneBreakSlopeValue, 12);
            // Two lanes on the same side give the difference of magnitudes: |0.03 - 0.02| = 0.01.
            Assert.Equal(0.01, new LaneBreakSlope(Lane(LaneSideType.LeftSide, -0.03), Lane(LaneSideType.LeftSide, -0.02)).LaneBreakSlopeValue, 12);
            // Same on the right side, with the steeper lane second.
            Assert.Equal(0.01, new LaneBreakSlope(Lane(LaneSideType.RightSide, -0.02), Lane(LaneSideType.RightSide, -0.03)).LaneBreakSlopeValue, 12);
            // A right lane before a left lane is expected to throw.
            Assert.Throws<Exception>(() => new LaneBreakSlope(Lane(LaneSideType.RightSide, -0.02), Lane(LaneSideType.LeftSide, -0.02)));
        }

        [Fact]
        public void ToleranceComparisonsAtTheirEdges()
        {
            // The general comparisons use a tolerance of 1e-6: 0.9e-6 apart is equal, 1.1e-6 is
            // not.
            Assert.True(1.0.EqualTo(1 + 0.9e-6));
            Assert.False(1.0.EqualTo(1 + 1.1e-6));
            Assert.True((1 + 1.1e-6).GreaterThan(1));
            Assert.False((1 + 0.9e-6).GreaterThan(1));
            // GreaterEqualThan accepts a value up to 1e-6 below; LessEqualThan accepts one up to
            // 1e-6 above.
            Assert.True((1 - 0.9e-6).GreaterEqualThan(1));
            Assert.False((1 - 1.1e-6).GreaterEqualThan(1));
            Assert.True((1 - 1.1e-6).LessThan(1));
            Assert.False((1 - 0.9e-6).LessThan(1));
            Assert.True((1 + 0.9e-6).LessEqualThan(1));
            Assert.False((1 + 1.1e-6).LessEqualThan(1));
            // Stations use a tolerance of 1e-4: 0.00009 apart is equal, 0.00011 is not.
            Assert.True(100.0.StationEqualTo(100.00009));
            Assert.False(100.0.StationEqualTo(100.00011));
            Assert.True(99.99991.StationGreaterEqualThan(100));
            Assert.False(99.99989.StationGreaterEqualThan(100));
            // Slopes use a tolerance of 1e-5, so SlopeGreaterThan needs a margin above it.
            Assert.True((0.02 + 1.1e-5).SlopeGreaterThan(0.02));
            Assert.False((0.02 + 0.9e-5).SlopeGreaterThan(0.02));
        }

        [Fact]
        public void StationTextParsesBackToTheStation()
        {
            // Covers zero, a whole number, a fraction and a negative station.
            foreach (var station in new[] { 0, 10, 1234.56, -120 })
            {
                // Formats each station and parses the text back, expecting a match to 9 places.
                Assert.True(AeccRehabUtils.ParseStationRehab(AeccRehabUtils.FormatStationRehab(station), out var parsed));
                Assert.Equal(station, parsed, 9);
            }
            // The part before "+" is the thousands; the part after is the rest, with two decimals.
            Assert.Equal("1+234.56", AeccRehabUtils.FormatStationRehab(1234.56));
            // More than one "+" does not parse.
            Assert.False(AeccRehabUtils.ParseStationRehab("1+2+3", out _));
            // A percent sign is accepted, and the value comes back as a fraction: -2.5 % gives
            // -0.025.
            Assert.True(AeccRehabUtils.ParseSlope("-2.5%", out var slope));
            Assert.Equal(-0.025, slope, 12);
        }
    }
}
