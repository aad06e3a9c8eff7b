using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AeccSurveyX;
using Xunit;

namespace Tests
{
    public class Part020Tests
    {
        private static string Temp(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>The file's lines with their fields separated by single spaces.</summary>
        private static string[] Lines(string file) =>
            File.ReadAllLines(file).Select(l => string.Join(" ", l.TrimStart('\uFEFF').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).Where(l => l.Length > 0).ToArray();

        [Fact]
        public void ConvertRW5ToFBKWritesTheFieldBookThatTheDialogsName()
        {
            var fbk = Temp(".fbk");
            HostSession.Run(null, "AeccConvertRW5ToFBK", "type " + HostSession.Data("job.rw5"), "enter", "type " + fbk, "enter");
            Assert.Equal(new[]
            {
                "JOB DEMO", "! DATE: 01-15-2024", "! TIME: 10:00:00", "UNIT METER", "SF 1.00000000", "CR ON", "UNIT DMS",
                "NEZ 1 5000 5000 100 \"CP\"", "NEZ 2 5100 5000 101 \"CP\"",
                "STN 1 1.5", "BS 2", "PRISM 1.8", "F1 VA 3 90 50 90 \"TREE\"",
            }, Lines(fbk));
        }

        [Fact]
        public void EditLsiFileOpensEditsAndSavesTheFileInTheSurveyDatabasesUnits()
        {
            var lsi = Temp(".lsi");
            File.Copy(HostSession.Data("network.lsi"), lsi);
            // Under Mono the grids report their new rows removed as they are laid out, so Open first
            // asks about unsaved changes: Yes goes on to the file dialog.
            HostSession.Run(HostSession.Data("survey.xml"), "AeccEditLsiFile", "UI m_btnOpen click", "Yes click", "type " + lsi, "enter",
                "UI m_btnExpandAll click", "UI m_dgv_NE 1 m_colN_NE = 5100.5", "UI m_btnSave click");
            var palette = Application.OpenForms.Cast<Form>().Last(f => f.Visible && f.Text.StartsWith("Edit Least Squares Input File - "));
            Assert.Equal("Edit Least Squares Input File - " + lsi, palette.Text);
            palette.Close();
            Assert.IsType<Civil3dApi>(Main.c3d);

            var saved = Lines(lsi);
            Assert.Equal(new[] { "! Coordinates", "NEZ 1 5000 5000 100 0.001 0.001", "?NEZ 2 5100.5 5000 101", "?NEZ 3 5000 5100 100", "! Observations" }, saved.Take(5));
            Assert.Contains("A 2 1 3 90 5", saved);
            Assert.Contains("! Coordinates: METERS", saved);
            Assert.Contains("! Angles: DMS", saved);

            // The saved file reads back with its units and its fixed point.
            var network = new Network();
            LSI_Parser.readFile(lsi, ref network);
            Assert.Equal(2u, network.pAngleUnit);
            Assert.Equal(2u, network.pDistanceUnit);
            Assert.Equal(5100.5, network.getSurveyPoint(2).pNorthing);
            Assert.Equal(1u, network.getSurveyPoint(1).pPointType);
            Assert.Equal(0.001, network.getSurveyPoint(1).pEastingStandardError);
        }

        [Fact]
        public void EditLsiFileSavesAnAddedPointWhoseFixedBoxWasNeverClickedAsNotFixed()
        {
            var lsi = Temp(".lsi");
            File.Copy(HostSession.Data("network.lsi"), lsi);
            HostSession.Run(HostSession.Data("survey.xml"), "AeccEditLsiFile", "UI m_btnOpen click", "Yes click", "type " + lsi, "enter",
                "UI m_btnExpandAll click", "UI m_dgv_NE 3 m_colPN_NE = 4", "UI m_dgv_NE 3 m_colN_NE = 5200", "UI m_dgv_NE 3 m_colE_NE = 5050",
                "UI m_dgv_NE 3 m_colZ_NE = 99", "UI m_btnSave click");
            Application.OpenForms.Cast<Form>().Last(f => f.Visible && f.Text.StartsWith("Edit Least Squares Input File - ")).Close();
            Assert.Contains("?NEZ 4 5200 5050 99", Lines(lsi));
        }

        [Fact]
        public void EditLsiFileStopsWithoutAnOpenOrWritableSurveyDatabase()
        {
            var output = HostSession.Run(null, "AeccEditLsiFile", "enter", "UI m_btnOpen click");
            Assert.Contains("Edit Least Squares Input File> ", output);
            Assert.Contains("No control named m_btnOpen.", output);

            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "ro"));
            File.WriteAllText(Path.Combine(folder, "ro", "Survey.sdb"), "");
            File.SetAttributes(Path.Combine(folder, "ro", "Survey.sdb"), FileAttributes.ReadOnly);
            File.WriteAllText(Path.Combine(folder, "d.xml"), "<Drawing><AeccSurveyProject Handle=\"30\" Name=\"R\" Path=\"ro\" Current=\"True\" /></Drawing>");
            output = HostSession.Run(Path.Combine(folder, "d.xml"), "AeccEditLsiFile", "enter", "UI m_btnOpen click");
            Assert.Contains("Edit Least Squares Input File> ", output);
            Assert.Contains("No control named m_btnOpen.", output);
        }

        [Fact]
        public void EditLsiFileOpensOnAWritableSurveyDatabase()
        {
            // The survey database is the Survey.sdb that the host keeps in the project's folder: writable, the palette opens.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "rw"));
            File.WriteAllText(Path.Combine(folder, "d.xml"), "<Drawing><AeccSurveyProject Handle=\"30\" Name=\"W\" Path=\"rw\" Current=\"True\" /></Drawing>");
            HostSession.Run(Path.Combine(folder, "d.xml"), "AeccEditLsiFile");
            var palette = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text.StartsWith("Edit Least Squares Input File"));
            Assert.NotNull(palette);
            palette.Close();
        }

        [Fact]
        public void RW5RecordsAndUnitsBecomeFieldBookLines()
        {
            var rw5 = Temp(".rw5");
            File.WriteAllLines(rw5, new[]
            {
                "MO,UN2,AU1", "MO,UN0,AU0",
                "SP,PN1,N 10.0,E 20.0,EL3.0,--A", "OC,OP1,N 10.0,E 20.0,EL3.0", "LS,HI1.2,HR2.0", "BK,OP1,BP2,BS45.0,BC0.0",
                "SS,OP1,FP5,AL10.0,ZE90.0,SD12.5,--L", "SS,OP1,FP6,AZ30.0,CE1.5,HD7.0,--Z", "LS,HR2.5", "SS,OP1,FP7,AR5.0,VA2.0,SD3.0,--R",
            });
            var network = new Network();
            RW5_Reader.readFile(rw5, ref network);
            var fbk = Temp(".fbk");
            network.writeFBKFile(fbk);
            Assert.Equal(new[]
            {
                "UNIT USFOOT", "UNIT GRAD", "UNIT FOOT", "UNIT DMS", "NEZ 1 10 20 3 \"A\"", "AZ 1 2 45", "STN 1 1.2", "BS 2",
                "PRISM 2", "F1 VA 5 -10 12.5 90 \"L\"", "ZD VD 6 30 7 1.5 \"Z\"", "PRISM 2.5", "F1 VA 7 5 3 2 \"R\"",
            }, Lines(fbk));
        }

        [Fact]
        public void RW5SetupsOfEachStationAreAllKept()
        {
            // A BK after the OC's own BK, and a shot from another station, each open a setup; the earlier ones stay in the network.
            var rw5 = Temp(".rw5");
            File.WriteAllLines(rw5, new[]
            {
                "OC,OP1,N 10.0,E 20.0,EL3.0", "BK,OP1,BP2,BS45.0,BC0.0", "SS,OP1,FP5,AR10.0,ZE90.0,SD12.5",
                "BK,OP3,BP1,BS90.0,BC0.0", "SS,OP3,FP6,AR20.0,ZE90.0,SD7.0", "SS,OP4,FP7,AR30.0,ZE90.0,SD3.0",
            });
            var network = new Network();
            RW5_Reader.readFile(rw5, ref network);
            Assert.Equal(new uint[] { 1, 3, 4 }, network.getInstrumentSetups().Select(s => s.pStationNumber));
        }

        [Fact]
        public void LsiSectionsAreReadAndAMalformedLineIsLeftOut()
        {
            var lsi = Temp(".lsi");
            File.WriteAllLines(lsi, new[]
            {
                "! Units: RADIANS US SURVEY FEET",
                "NE 1 100 200", "NEZ 2 300 400 5 0.01 0.02 0.03", "NEZ 3 500 600 7 0.04 0.05", "?NE 4 700 800", "?NEZ 5 900 1000 9",
                "NE x 1 2",
                "AZ 1 2 0.5 0.001", "A 1 2 3 1.5 0.002", "D 1 2 223.6 0.01", "SD 2 3 283.0 0.02", "VA 2 3 1.57 0.003", "VD 3 4 2.0 0.04",
                "D 1 x 223.6 0.01", "A 1 2 3 1.5",
            });
            var network = new Network();
            LSI_Parser.readFile(lsi, ref network);
            Assert.Equal(0u, network.pAngleUnit);
            Assert.Equal(3u, network.pDistanceUnit);

            Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, network.getSurveyPoints().Select(p => p.pPointNumber).OrderBy(n => n));
            var fixedWithZError = network.getSurveyPoint(2);
            Assert.Equal((1u, 400.0, 5.0, 0.01, 0.02, 0.03), (fixedWithZError.pPointType, fixedWithZError.pEasting, fixedWithZError.pElevation,
                fixedWithZError.pNorthingStandardError, fixedWithZError.pEastingStandardError, fixedWithZError.pElevationStandardError));
            var fixedWithoutZError = network.getSurveyPoint(3);
            Assert.Equal((1u, 600.0, 7.0, 0.04, 0.05), (fixedWithoutZError.pPointType, fixedWithoutZError.pEasting, fixedWithoutZError.pElevation,
                fixedWithoutZError.pNorthingStandardError, fixedWithoutZError.pEastingStandardError));
            Assert.Equal((3u, 900.0, 9.0), (network.getSurveyPoint(5).pPointType, network.getSurveyPoint(5).pNorthing, network.getSurveyPoint(5).pElevation));

            var obs = network.getObservations();
            Assert.Equal(6, obs.Length);
            Assert.Equal((4u, 1u, 2u, 0.5), (obs[0].pAngleType, obs[0].pAtNumber, obs[0].pToNumber, obs[0].pAngle));
            Assert.Equal((0u, 1u, 2u, 3u, 1.5), (obs[1].pAngleType, obs[1].pFromNumber, obs[1].pAtNumber, obs[1].pToNumber, obs[1].pAngle));
            Assert.Equal((1u, 223.6), (obs[2].pDistanceType, obs[2].pDistance));
            Assert.Equal((0u, 283.0), (obs[3].pDistanceType, obs[3].pDistance));
            Assert.Equal((0u, 1.57), (obs[4].pVerticalType, obs[4].pVertical));
            Assert.Equal((2u, 2.0), (obs[5].pVerticalType, obs[5].pVertical));
        }

        [Fact]
        public void ArcIsClockwiseFromAreaAgreesForPoint2dAndPoint3d()
        {
            // (0,0), (1,0), (0,1) run counter-clockwise; reversed they run clockwise.
            Assert.False(Calc.Arc_IsCW_From_Area(new Autodesk.AutoCAD.Geometry.Point2d(0, 0), new Autodesk.AutoCAD.Geometry.Point2d(1, 0), new Autodesk.AutoCAD.Geometry.Point2d(0, 1)));
            Assert.False(Calc.Arc_IsCW_From_Area(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(1, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(0, 1, 0)));
            Assert.True(Calc.Arc_IsCW_From_Area(new Autodesk.AutoCAD.Geometry.Point3d(0, 1, 0), new Autodesk.AutoCAD.Geometry.Point3d(1, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0)));
        }

        [Fact]
        public void ManageParcelPropertiesSavesEditsExportsTickedRowsAndFollowsTheActiveDrawing()
        {
            var drawing = HostSession.CopyOf("parcels.xml");
            var other = Temp(".xml");
            File.WriteAllText(other, File.ReadAllText(drawing).Replace("Smith", "Jones"));
            var csv = Temp(".csv");
            var output = HostSession.Run(drawing, "AeccManageParcelProperties",
                "UI m_dgv 0 m_colDescription = Inner lot", "UI m_dgv 1 10 = R2", "UI m_dgv 1 m_colStyle = Standard", "UI m_tbSave click",
                "UI m_tbExport click", "OK click",
                "UI m_dgv 1 m_colSelect = true", "UI m_tbExport click", "type " + csv, "enter", "SAVE", "",
                // An unsaved edit: Reload asks first (No keeps it); a drawing switch asks whether to discard it: No saves
                // it and reloads. Another edit, discarded (Yes) at the next switch, is not saved.
                "UI m_dgv 0 9 = Brown", "UI m_tbReload click", "No click", "OPEN", other, "No click", "UI m_dgv print",
                "CLOSE", "UI m_dgv print", "UI m_dgv 0 9 = Green", "OPEN", other, "Yes click", "CLOSE", "UI m_dgv print", "UI escape");

            // No ticked row: a message box (captioned like the export) instead of the file dialog.
            Assert.Contains("Export to file> OK click", output);
            Assert.Equal(new[]
            {
                "Name,Number,Description,Area (sq.m),Perimeter (m),Site,Style,Area label style,Owner,Zoning",
                "Lot 2,2,Corner,5981.75,328.540,Site 1,Standard,Number Only,,R2",
            }, File.ReadAllLines(csv));
            var saved = System.Xml.Linq.XDocument.Load(drawing).Root.Elements("Parcel").ToArray();
            Assert.Equal(("Inner lot", "Smith"), ((string)saved[0].Attribute("Description"), (string)saved[0].Elements("UDP").First(u => (string)u.Attribute("Name") == "Owner").Attribute("Value")));
            Assert.Equal(("Standard", "R2"), ((string)saved[1].Attribute("Style"), (string)saved[1].Elements("UDP").First(u => (string)u.Attribute("Name") == "Zoning").Attribute("Value")));
            // The other drawing's rows, then the first drawing's again with the edit that the switch saved, twice: the discarded one is not.
            var rows = output.Split('\n').Where(l => l.StartsWith("False\tLot 1")).ToArray();
            Assert.Equal(3, rows.Length);
            Assert.Contains("\tJones\t", rows[0]);
            Assert.Contains("\tBrown\t", rows[1]);
            Assert.Contains("\tBrown\t", rows[2]);
        }

        /// <summary>The lines that REGEN prints: each object's handle, class and the texts that it drew.</summary>
        private static string[] Drawn(string output) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^[0-9A-F]+ \w+: ")).ToArray();

        /// <summary>Ends a quick labels run on a survey database without figure properties, so that the palette lists none
        /// (with some listed, each drawing without a survey database activated after would warn that it closed).</summary>
        private static string QuickLabelsEnd => "OPEN\n" + HostSession.Data("survey-network.xml") + "\nUI m_btnRefresh click\nUI escape";

        [Fact]
        public void QuickLabelsLabelPolylinesFeatureLinesAndSurveyFiguresFromTheirGeometry()
        {
            // Refresh reads the drawing's survey database (the palette may have been opened on another drawing).
            var output = HostSession.Run(HostSession.Data("labels.xml"), "AeccQuickLabels", "UI m_btnRefresh click", "UI m_btnToggleLabels click", "REGEN",
                "UI m_btnToggleLabels click", "REGEN", QuickLabelsEnd);
            // Labelled while on (one REGEN), none once toggled off.
            Assert.Equal(new[]
            {
                "20 Polyline: 10.0000 | 10.0000 | 10.0000 | N90d0'0\"E  100.0000  100.0000 | 0.00% | N0d0'0\"E  78.5398  78.5398 | 0.00%  R=25.0000  D=180d0'0\"",
                "22 FeatureLine: Edge  Kerb | 100.0000 | 99.0000 | N36d52'12\"E  50.0000  50.0100 | -2.00%",
                "23 FeatureLine: BLDG1 | 50.0000 | 50.0000 | N90d0'0\"E  10.0000  10.0000 | 0.00%",
            }, Drawn(output));
        }

        [Fact]
        public void QuickLabelsFollowTheTickedObjectKindsAndProperties()
        {
            // Unticks 2D polylines, slopes and elevations and ticks the survey database's figure property Surveyor, applies
            // (the settings are saved), then ticks them again.
            var xprops = Path.Combine(Path.GetTempPath(), "{6E0B5C1A-2F4D-4C7B-9A51-3D2E8F7A6B10}_Labels.settings");
            File.Delete(xprops);
            var output = HostSession.Run(HostSession.Data("labels.xml"), "AeccQuickLabels", "UI m_btnRefresh click", "UI m_miObj_2DPoly click",
                "UI m_miProp_Slope click", "UI m_miProp_Elev click", "UI Surveyor click", "UI m_btnApply click", "UI m_btnToggleLabels click", "REGEN", "UI m_btnToggleLabels click",
                "UI m_miObj_2DPoly click", "UI m_miProp_Slope click", "UI m_miProp_Elev click", "UI m_btnApply click", QuickLabelsEnd);
            Assert.Equal(new[]
            {
                "22 FeatureLine: Edge  Kerb | N36d52'12\"E  50.0000  50.0100",
                "23 FeatureLine: BLDG1 | N90d0'0\"E  10.0000  10.0000",
            }, Drawn(output));
            Assert.True(MyDrawOverrule.bPolyline2D && MyDrawOverrule.bSlope && MyDrawOverrule.bElevations);
            Assert.Equal(new[] { "Code==False", "Surveyor==True" }, File.ReadAllLines(xprops));
        }

        [Fact]
        public void DtmQaCheckFindsBreaklineSegmentsLongerThanTheLimitAndCrossingBreaklines()
        {
            var output = HostSession.Run(HostSession.Data("survey-network.xml"), "AeccDtmQaCheck", "UI m_dgv_Settings 1 2 = 150",
                "UI m_btnRun click", "UI m_dgv_SL print", "UI m_dgv_XBL print", "UI escape");
            // BRK1's 250 m side (its middle at 1100,2125); the fence is no breakline; BRK2 crosses BRK1 once.
            Assert.Contains("m_dgv_SL print\nBRK1\t250\t1100\t2125\tZoom to\n", output.Replace("\r", ""));
            Assert.Contains("m_dgv_XBL print\nBRK2\tBRK1\t1050\t2000\tZoom to\n", output.Replace("\r", ""));
        }

        [Fact]
        public void MissingParcelSegmentLabelsCheckListsTheSegmentsWithFewerLabelsThanElements()
        {
            var output = HostSession.Run(HostSession.Data("parcels.xml"), "AeccMissingParcelSegmentLabelsCheck", "UI m_dgv print",
                "UI m_dgv hover", "UI m_dgv leave", "UI escape");
            // Segment 31 (one element, no label); 30 and 32 have a label for each of their three elements.
            Assert.Contains("m_dgv print\nFalse\t31\tSite 1\t1\t1\n", output.Replace("\r", ""));
        }

        [Fact]
        public void TranslateNetworkRotatesAndShiftsThePointsAndTheFiguresInTheSurveyDatabase()
        {
            var saved = Temp(".xml");
            var output = HostSession.Run(HostSession.Data("survey-network.xml"), "AeccTranslateNetwork",
                "m_lvNetworks select Net", "m_lvNetworks click", "m_btnNext click",
                "m_btnPick click", "1000,2000", "m_lvBasePoint hover", "m_btnNext click",
                "m_btnPick click", "30", "77.3", "m_lvRotationAngle hover", "m_btnNext click",
                "m_btnPick click", "5000,6000", "m_lvDestinationPoint hover", "m_btnNext click",
                "SAVE", saved);
            // No error box waits: the command line takes the next line.
            Assert.Contains("Command: SAVE", output);

            // Turned 47.3 degrees to the left about the base point, which moves onto the destination. The survey database's
            // angles are D.MMSS: the turn is kept as -47.18 and read back as 47 degrees 18 minutes (47.3), not 17 minutes and
            // 100 seconds.
            var objects = System.Xml.Linq.XDocument.Load(saved).Root.Elements().ToArray();
            Func<string, string, string> at = (handle, name) => (string)objects.First(o => (string)o.Attribute("Handle") == handle).Attribute(name);
            Func<string, string, double> number = (handle, name) => double.Parse(at(handle, name), System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(("5000", "6000", "100"), (at("32", "Easting"), at("32", "Northing"), at("32", "Elevation")));
            // 100 m east of the base point: 100 cos 47.3 and 100 sin 47.3 from the destination.
            Assert.Equal((67.816, 73.491, "101"), (Math.Round(number("33", "Easting") - 5000, 3), Math.Round(number("33", "Northing") - 6000, 3), at("33", "Elevation")));
            Assert.Equal(360 + 45 - 47.3, number("35", "Angle") * 180 / Math.PI, 9);
            // The figure in the drawing (BRK1), redrawn from its records in Survey.sdb: its first node on the destination,
            // its node 100 m east of the base point where the points' turn and shift put it.
            var nodes = objects.First(o => (string)o.Attribute("Handle") == "40").Elements("Node")
                .Select(n => (Math.Round((double)n.Attribute("X") - 5000, 3), Math.Round((double)n.Attribute("Y") - 6000, 3))).ToArray();
            Assert.Equal(new[] { (0.0, 0.0), (67.816, 73.491) }, nodes.Take(2));
        }

        [Fact]
        public void NetworkDataComeFromTheNamedNetwork()
        {
            HostSession.Run(HostSession.Data("survey-network.xml"));
            var c3d = new Civil3dApi();
            c3d.getNetworkData("Net");
            Assert.Equal(("Net", "Net"), (c3d.getCurrentSurveyNetwork().Name, c3d.pSvCurrentNetwork));
            Assert.Equal(new[] { "T1" }, c3d.getTraverseNames());
        }

        [Fact]
        public void DefineTraverseTakesItsStationsFromTheChosenFiguresPoints()
        {
            var saved = Temp(".xml");
            HostSession.Run(HostSession.Data("survey-network.xml"), "AeccDefineTraverse", "m_lvNetworks select Net", "m_lvNetworks click", "m_btnNext click",
                "m_lvTraverses select T1", "m_lvTraverses click", "m_btnNext click", "m_lvFigures select TRAV", "m_lvFigures click", "m_btnNext click",
                "m_btnNext click", "SAVE", saved);
            // The figure's first point is the initial station, the others the stations; the backsight and foresight stay.
            var traverse = System.Xml.Linq.XDocument.Load(saved).Root.Elements("AeccSurveyTraverse").Single();
            Assert.Equal(("5", "6 7", "10", "20"), ((string)traverse.Attribute("InitialStationPointNumber"), (string)traverse.Attribute("Stations"),
                (string)traverse.Attribute("InitialBacksightPointNumber"), (string)traverse.Attribute("FinalForesightPointNumber")));
        }

        [Fact]
        public void FigureOffsetsShowTheCurrentPrefixDatabasesFirstPrefix()
        {
            var output = HostSession.Run(HostSession.Data("survey-network.xml"), "AeccFigureOffsets", "m_dgv_FigPref print", "escape");
            Assert.Contains("Figure prefix database\tStandard\nFigure prefix\tEP\nBreakline\tTrue\nLot line\tFalse\nLayer\tV-EP\nStyle\tCurb\nSite\tSite 1", output.Replace("\r", ""));
        }
    }
}
