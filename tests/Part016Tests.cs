using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo;
using Autodesk.Civil.Cogo.Traverse;
using Autodesk.Civil.UiCogo;
using Autodesk.Civil.UiCogo.TrvxFile;
using Autodesk.Civil.UiCogo.ViewModel;
using Xunit;

namespace Tests
{
    public class Part016Tests
    {
        // cogo.xml: metric, distances and coordinates to 2 places, bearings to the second; point 1 "CP1"
        // at E1000 N2000, point 2 "CP2" at E1100 N2100 (handle 31); alignment 40 east 100 then north 100.
        private static (string output, XElement[] added) Run(params string[] typed)
        {
            var drawing = HostSession.CopyOf("cogo.xml");
            var output = HostSession.Run(drawing, typed.Concat(new[] { "SAVE", "", "QUIT" }).ToArray());
            var before = XDocument.Load(HostSession.Data("cogo.xml")).Root.Elements().Select(e => (string)e.Attribute("Handle")).ToList();
            var added = XDocument.Load(drawing).Root.Elements().Where(e => !before.Contains((string)e.Attribute("Handle")) && e.Name != "BlockTableRecord" && e.Name != "LayerTableRecord").ToArray();
            File.Delete(drawing);
            return (output, added);
        }

        private static string[] Of(XElement[] added, string kind, string attribute) =>
            added.Where(e => e.Name == kind).Select(e => (string)e.Attribute(attribute)).ToArray();

        [Fact]
        public void InversePointToPointTakesNumbersNamesCoordinatesAndPicks()
        {
            var (output, added) = Run(
                "AeccCogoInversePP", "Keyin", "1", "Keyin", "2100,1100",
                "AeccCogoInversePP", "Keyin", "CP2", "Pick", "CogoPoint", "30");
            Assert.Contains("Specify the end point.", output);
            Assert.Equal(new[] { "1000,2000,0", "1100,2100,0" }, Of(added, "Line", "StartPoint"));
            Assert.Equal(new[] { "1100,2100,0", "1000,2000,0" }, Of(added, "Line", "EndPoint"));
            // Bearing above distance at the middle of the line; the text turns over for the line heading south-west.
            Assert.Equal(new[] { "N45°0'0\"E\n141.42", "S45°0'0\"W\n141.42" }, Of(added, "MText", "Contents"));
            Assert.Equal(new[] { "1050,2050,0", "1050,2050,0" }, Of(added, "MText", "Location"));
            Assert.Equal(Math.PI / 4, double.Parse(Of(added, "MText", "Rotation")[1]) % (2 * Math.PI), 9);
        }

        [Fact]
        public void InverseContinuousChainsPointsUntilAnInputFails()
        {
            var (output, added) = Run("AeccCogoInverseCons", "Keyin", "1", "Pick", "Location", "1100,2000", "Pick", "CogoPoint", "31", "Keyin", "nowhere");
            Assert.Equal(new[] { "1000,2000,0", "1100,2000,0" }, Of(added, "Line", "StartPoint"));
            Assert.Equal(new[] { "1100,2000,0", "1100,2100,0" }, Of(added, "Line", "EndPoint"));
            Assert.Equal(new[] { "N90°0'0\"E\n100.00", "N0°0'0\"E\n100.00" }, Of(added, "MText", "Contents"));
            Assert.Contains("The input is not a point number, a point name or northing,easting.", output);
        }

        [Fact]
        public void InverseRadialDrawsTheBacksightInRedAndDimensionsEachPoint()
        {
            // Centre point 1, backsight due north, then points due east and due south; an empty text ends.
            var (_, added) = Run("AeccCogoInverseRadial", "Keyin", "1", "Keyin", "2100,1000", "Keyin", "2000,1100", "Keyin", "1900,1000", "Keyin", "");
            var lines = added.Where(e => e.Name == "Line").ToArray();
            Assert.Equal(3, lines.Length);
            Assert.Equal("1", (string)lines[0].Attribute("ColorIndex"));
            Assert.Equal(new[] { "1000,2100,0", "1100,2000,0", "1000,1900,0" }, lines.Select(l => (string)l.Attribute("EndPoint")));
            var dims = added.Where(e => e.Name == "Point3AngularDimension").ToArray();
            Assert.Equal(new[] { "1100,2000,0", "1000,1900,0" }, dims.Select(d => (string)d.Attribute("XLine1Point")));
            Assert.All(dims, d => Assert.Equal("1000,2100,0", (string)d.Attribute("XLine2Point")));
            // The arc passes on the bisector of the counter-clockwise sweep to the backsight, 2 then 4 from the centre.
            var arc1 = (Point3d)Parse((string)dims[0].Attribute("ArcPoint"));
            var arc2 = (Point3d)Parse((string)dims[1].Attribute("ArcPoint"));
            Assert.Equal(new Point3d(1000 + Math.Sqrt(2), 2000 + Math.Sqrt(2), 0).DistanceTo(arc1), 0, 9);
            Assert.Equal(new Point3d(1004, 2000, 0).DistanceTo(arc2), 0, 9);
        }

        private static object Parse(string s) => new Point3d(s.Split(',').Select(double.Parse).ToArray());

        [Fact]
        public void InverseAlignmentGivesStationAndOffsetOrSaysThePointIsOff()
        {
            var (output, added) = Run("AeccCogoInverseAlignment", "40", "Pick", "Location", "100,-20", "AeccCogoInverseAlignment", "40", "Pick", "Location", "-20,-5");
            // Station 100 at the bend, 20 to the right: the perpendicular from the alignment, the text past the point.
            Assert.Equal(new[] { "100,0,0" }, Of(added, "Line", "StartPoint"));
            Assert.Equal(new[] { "100,-20,0" }, Of(added, "Line", "EndPoint"));
            var text = added.Single(e => e.Name == "MText" && ((string)e.Attribute("Contents")).StartsWith("STATION"));
            Assert.Equal("STATION 0+100.00\nOFFSET 20.00", (string)text.Attribute("Contents"));
            Assert.Equal("100,-22,0", (string)text.Attribute("Location"));
            Assert.Equal("1", (string)text.Attribute("ColorIndex"));
            Assert.Contains("The point is not within the stations of the alignment.", output);
        }

        /// <summary>Opens cogo.xml as the active drawing: the formats follow its settings.</summary>
        private static void OpenCogoDrawing() => HostSession.Run(HostSession.Data("cogo.xml"), "QUIT");

        [Fact]
        public void BearingsAnglesLocationsAndStationsFormatAndParseBack()
        {
            OpenCogoDrawing();
            Assert.Equal("N45°0'0\"E", AeccCogoOpUtils.FormatBearing(Math.PI / 4));
            // A bearing in each quadrant, to the second, reads back as the angle it was written from.
            foreach (var degrees in new[] { 10.5, 100.25, 190.75, 280 })
            {
                var angle = degrees * Math.PI / 180;
                var text = angle.ToACADBearing();
                double back = double.NaN;
                Assert.True(text.ACADBearingToAngle(ref back), text);
                Assert.Equal(angle, back, 5);
            }
            Assert.Equal("S79°45'0\"E", ((360 - 10.25) * Math.PI / 180).ToACADBearing());
            Assert.Equal("-0°0'13\"", AeccCogoOpUtils.FormatAngle(-12.5 / 3600 * Math.PI / 180));

            Assert.Equal("2000.00,1000.00", AeccCogoOpUtils.FormatNorthingEasting(1000, 2000));
            var location = new Point3d();
            Assert.True(AeccCogoOpUtils.ParseLocation("2000.00,1000.00", ref location));
            Assert.Equal(new Point3d(1000, 2000, 0), location);
            Assert.False(AeccCogoOpUtils.ParseLocation("2000.00", ref location));
            uint number = 0;
            Assert.True(AeccCogoOpUtils.ParsePointNumber("17", ref number));
            Assert.Equal(17u, number);
            Assert.False(AeccCogoOpUtils.ParsePointNumber("-3", ref number));
            double distance = 0;
            Assert.False(AeccCogoOpUtils.ParseDistance("12.5x", ref distance));

            Assert.Equal("1+234.50", AeccCogoOpUtils.FormatStation(1234.5));
            Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings.DrawingUnits = Autodesk.Civil.Settings.DrawingUnitType.Feet;
            Assert.Equal("12+34.50", AeccCogoOpUtils.FormatStation(1234.5));
        }

        [Fact]
        public void ClosureSummariesOfAClosedAndAnOpenTraverse()
        {
            var start = new Point2d(0, 0);
            var closed = new List<Point2d> { start, new Point2d(100, 0), new Point2d(100, 100), new Point2d(0, 100), new Point2d(0.3, -0.4) };
            var summary = CogoClosureSummary.CalculateClosedClosureSummary(closed, start);
            Assert.Equal(0.5, summary.ErrorDistance, 12);
            Assert.Equal(Math.Atan2(-0.4, 0.3) + 2 * Math.PI, summary.ErrorDirection, 12);
            var perimeter = 300 + new Point2d(0, 100).GetDistanceTo(new Point2d(0.3, -0.4));
            Assert.Equal(perimeter, summary.Perimeter, 9);
            Assert.Equal(perimeter / 0.5, summary.Precision, 9);
            Assert.Equal(10000 - 0.5 * 100 * 0.3, summary.Area, 9);
            Assert.Equal(CogoAdjustmentRuleManager.AngularRule.CalculateClosedAngularMisclosure(closed), summary.AngularMisclosure, 12);

            var exact = closed.Take(4).Concat(new[] { start }).ToList();
            Assert.True(double.IsPositiveInfinity(CogoClosureSummary.CalculateClosedClosureSummary(exact, start).Precision));

            var open = new List<Point2d> { start, new Point2d(100, 0), new Point2d(200, 0.2) };
            var openSummary = CogoClosureSummary.CalculateOpenClosureSummary(open, new Point2d(200, 0), 0.10, 0.12);
            Assert.Equal(0.2, openSummary.ErrorDistance, 12);
            Assert.Equal(Math.PI / 2, openSummary.ErrorDirection, 12);
            Assert.True(double.IsNaN(openSummary.Area));
            Assert.Equal(0.02, openSummary.AngularMisclosure, 12);
        }

        private static string Temp(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>
        /// The traverse adjustment window is WPF, which does not run here: its import runs as the window's
        /// manager does (the file's rows, then each side computed from the one before).
        /// </summary>
        private static List<CogoTrvxItemBase> Import(string file)
        {
            var import = new Cogo2Trv2FileImporter(file);
            return import.DoImport() ? CogoTrvxItemBase.BuildTrvxListAndDoCalculation(import.Cogo2Data) : null;
        }

        [Fact]
        public void TraverseAdjustmentImportsATrv2AndAdjustsItByEachRule()
        {
            OpenCogoDrawing();
            // closed.trv2: a square of 100 from CP1 round to E999.95 N2000.03, with a side shot.
            var items = Import(HostSession.Data("closed.trv2"));
            Assert.Equal(new[] { "Point", "Line", "Line", "Line", "Side Shot", "Line" }, items.Select(i => i._type));
            Assert.Equal("N90°0'0\"W", items[3].Bearing);
            Assert.Equal("2100.00,999.95", items[3].Location);
            Assert.Same(items[3], items[5]._previousTrvxItem);
            var points = items.Where(i => !i.IsSideShot).Select(i => i._calculatedPoint).ToList();
            var start = points[0];
            Assert.Equal(0, points.Last().GetDistanceTo(new Point2d(999.95, 2000.03)), 9);

            // The closure of the input: the window's summary shows 1 : 6,860, N59°2'10"W and 0°1'43".
            var input = CogoClosureSummary.CalculateClosedClosureSummary(points, start);
            Assert.Equal(6860, Math.Round(input.Precision));
            Assert.Equal("N59°2'10\"W", input.ErrorDirection.ToACADBearing());
            Assert.Equal("0°1'43\"", AeccCogoOpUtils.FormatAngle(input.AngularMisclosure));

            // Each rule closes the traverse on its start; Transit spreads the error by latitudes and departures.
            foreach (var rule in CogoAdjustmentRuleManager.Rules)
                Assert.Equal(0, rule.Adjust(start, start, points).Last().GetDistanceTo(start), 9);
            var transit = new CogoAdjustmentTransit().Adjust(start, start, points);
            Assert.Equal("2099.98,1000.00", AeccCogoOpUtils.FormatNorthingEasting(transit[3].X, transit[3].Y));
            Assert.Equal("100.02", AeccCogoOpUtils.FormatDistance(transit[3].GetDistanceTo(transit[2])));

            // The angular balance spreads the misclosure over the angles first; Compass then adjusts the balanced points.
            var balanced = CogoAdjustmentRuleManager.AngularRule.AdjustClosedTraverse(points);
            Assert.Equal("N89°59'34\"E", (balanced[1] - balanced[0]).Angle.ToACADBearing());
            Assert.Equal("0°0'0\"", AeccCogoOpUtils.FormatAngle(CogoClosureSummary.CalculateClosedClosureSummary(balanced, start).AngularMisclosure));
            var compass = new CogoAdjustmentCompass().Adjust(start, start, balanced);
            Assert.Equal("N89°59'37\"E", (compass[1] - compass[0]).Angle.ToACADBearing());
        }

        [Fact]
        public void AChordArcWithoutARadialAngleTakesItsCentreFromTheChord()
        {
            OpenCogoDrawing();
            // A 60° arc (clockwise, as the file's positive delta) on a chord of 100 due east, radius 100, no radial angle.
            var file = Temp(".trv2");
            File.WriteAllLines(file, new[] { "TrvFileHeader,Version=2,UnitIsMetric=True,DirectionIsDecimalDms=False",
                "Point,,,1000\t2000,,,,,,1,Start,", "Arc,0,100,,,,100,1.0471975511965976,,,," });
            var arc = (CogoTrvxItemArc)Import(file)[1];
            File.Delete(file);
            Assert.Equal(0, arc._calculatedPoint.GetDistanceTo(new Point2d(1100, 2000)), 9);
            // The PI lies north of the chord's middle by 50 tan 30°.
            Assert.Equal(0, arc.piPoint.GetDistanceTo(new Point2d(1050, 2000 + 50 * Math.Tan(Math.PI / 6))), 9);
        }

        [Fact]
        public void TraverseImportRejectsABadHeaderOrOtherUnitsAndMarksPointNumbersNotInTheDrawing()
        {
            OpenCogoDrawing();
            var header = Temp(".trv2");
            File.WriteAllLines(header, new[] { "Traverse,Version=2", "Point,,,0\t0,,,,,,,," });
            var feet = Temp(".trv2");
            File.WriteAllLines(feet, new[] { "TrvFileHeader,Version=2,UnitIsMetric=False,DirectionIsDecimalDms=False", "Point,,,0\t0,,,,,,,," });
            var missing = Temp(".trv2");
            File.WriteAllLines(missing, File.ReadAllLines(HostSession.Data("closed.trv2")).Select(l => l.Replace(",1,Start,", ",9,Start,").Replace("100.05,,,,,,,,,", "100.05,,,,,,,12,,")));
            // The two rejections show a message box (closed at the end of the typed input) and import nothing.
            Assert.Null(Import(header));
            Assert.Null(Import(feet));
            // Point numbers 9 and 12 are not COGO points of the drawing (the window lists them and keeps no rows).
            Assert.Equal(new uint[] { 9, 12 }, Import(missing).Where(i => !i._existingPointNumber).Select(i => i._pointNumber));
            foreach (var f in new[] { header, feet, missing }) File.Delete(f);
        }
    }
}
