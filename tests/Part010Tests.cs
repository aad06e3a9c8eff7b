using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public class Part010Tests
    {
        // p010.xml: point 11 at (-10,0,99); feature line 20 "Base" (0,0,100) (20,0,101) (40,0,102) (60,0,103) in
        // site 10, the baseline of corridor 30 (Crown on it, ETW 3 to its right, at stations 0 20 30 40 60), from
        // which TIN surface 50 is made and into which 51 pastes 50; TIN surface 52 "EG" z = 40 + 0.1 (x + 20) + 0.1 (y + 20).
        // Site 60: "North" 61 (0,10)-(10,10)-(20,10) and "East" 62 (20,10)-(20,20)-(20,30) at 50, joined at (20,10);
        // "Diagonal" 63 (0,20,40)-(30,20,46) crosses "West" 64 (10,15)-(10,25) at 45 and East at its vertex (20,20).
        private static (string output, XElement drawing) Run(params string[] typed) => Run(null, typed);

        private static (string output, XElement drawing) Run(XElement[] first, params string[] typed)
        {
            var path = HostSession.CopyOf("p010.xml");
            if (first != null)
            {
                var copy = XDocument.Load(path);
                copy.Root.AddFirst(first);
                copy.Save(path);
            }
            var output = HostSession.Run(path, typed.Concat(new[] { "OSMODE", "0", "SAVE", "", "QUIT" }).ToArray());
            var drawing = XDocument.Load(path).Root;
            File.Delete(path);
            return (output, drawing);
        }

        private static string[] Points(XElement drawing, string handle) =>
            drawing.Elements().First(e => (string)e.Attribute("Handle") == handle).Elements("Point")
                .Select(p => (string)p.Attribute("At") + ((string)p.Attribute("Kind") == "Elevation" ? " E" : "")).ToArray();

        private static string Attribute(XElement drawing, string handle, string name) =>
            (string)drawing.Elements().First(e => (string)e.Attribute("Handle") == handle).Attribute(name);

        [Fact]
        public void SetFeatureElevCorridorSetsTheBaseVertexByGradeFromTheReferencePoint()
        {
            // The reference point snaps to the node at (-10,0,99), the corridor point to the corridor's end at station 40.
            var (output, drawing) = Run("OSMODE", "9", "AeccSetFeatureElevCorridor", "-10,0", "40,0", "2");
            Assert.Contains("Reference point elevation: 99.00  Corridor point elevation: 102.00  Grade: 6.00%  Slope: 16.67", output);
            Assert.Equal(new[] { "0,0,100", "20,0,101", "40,0,100", "60,0,103" }, Points(drawing, "20"));
            // The corridor, then the surface made from it and the one that pastes that, are rebuilt.
            Assert.Null(Attribute(drawing, "30", "IsOutOfDate"));
            Assert.Null(Attribute(drawing, "50", "IsOutOfDate"));
            Assert.Null(Attribute(drawing, "51", "IsOutOfDate"));
        }

        [Fact]
        public void SetFeatureElevCorridorRebuildsThePastingSurfacesPastOneThatPastesAGridSurface()
        {
            // Surface 54, put first in the drawing, pastes a grid surface: the search for the surfaces pasting 50 goes on to 51.
            var (output, drawing) = Run(new[] { XElement.Parse("<GridSurface Handle=\"53\" Name=\"Grid\" />"),
                XElement.Parse("<TinSurface Handle=\"54\" Name=\"On grid\"><Operation Type=\"PasteSurface\" SurfaceId=\"53\" /></TinSurface>") },
                "OSMODE", "9", "AeccSetFeatureElevCorridor", "-10,0", "40,0", "2");
            Assert.DoesNotContain("InvalidCastException", output);
            Assert.Null(Attribute(drawing, "51", "IsOutOfDate"));
        }

        [Fact]
        public void SetFeatureElevCorridorInsertsAPIWhereTheCorridorPointHasNoVertex()
        {
            // Station 30 has no vertex: Enter accepts the PI; a slope of 50 (run over rise) is a grade of 2%.
            var (output, drawing) = Run("OSMODE", "1", "AeccSetFeatureElevCorridor", "-10,0,99", "30,0", "", "Slope", "50");
            Assert.Contains("Insert a PI?", output);
            Assert.Equal(new[] { "0,0,100", "20,0,101", "30,0,99.8", "40,0,102", "60,0,103" }, Points(drawing, "20"));
            Assert.DoesNotContain(drawing.Elements(), e => e.Name == "Polyline3d");
        }

        [Fact]
        public void SetFeatureElevCorridorAsksAgainForAPointOffTheCorridor()
        {
            var (output, drawing) = Run("OSMODE", "1", "AeccSetFeatureElevCorridor", "-10,0,99", "30,5", "eXit");
            Assert.Contains("The point is not on a corridor.", output);
            Assert.Equal(new[] { "0,0,100", "20,0,101", "40,0,102", "60,0,103" }, Points(drawing, "20"));
        }

        [Fact]
        public void SetMultiFeatureGradeGradesThePathTracedOverConnectedLines()
        {
            // The cursor moves along North to the joint and on along East; 5% over 40 from the typed 48.
            var (output, drawing) = Run("AeccSetMultiFeatureGrade", "61", "0,10", "48", "10,10 20,10 20,20 20,30", "5");
            Assert.Contains("Distance: 40.000m, Grade: 5.00%", output);
            Assert.Equal(new[] { "0,10,48", "10,10,48.5", "20,10,49" }, Points(drawing, "61"));
            Assert.Equal(new[] { "20,10,49", "20,20,49.5", "20,30,50" }, Points(drawing, "62"));
            Assert.Equal(new[] { "0,20,40", "30,20,46" }, Points(drawing, "63"));
        }

        [Fact]
        public void SetMultiFeatureGradeTakesTheStartAndEndElevationsFromASurface()
        {
            // EG gives 45 at the start (0,10) and 49 at the end (20,30); the surface of the end is asked for once.
            var (output, drawing) = Run("AeccSetMultiFeatureGrade", "61", "0,10",
                "Surface", "comboBoxSurfaces = EG", "buttonOK click", "10,10 20,10 20,20 20,30",
                "Elevation", "Surface", "comboBoxSurfaces = EG", "buttonOK click");
            Assert.Equal(new[] { "0,10,45", "10,10,46", "20,10,47" }, Points(drawing, "61"));
            Assert.Equal(new[] { "20,10,47", "20,20,48", "20,30,49" }, Points(drawing, "62"));
        }

        [Fact]
        public void SetMultiFeatureGradeAsksTheEndElevationAgainWhenTheSurfaceIsCancelled()
        {
            // The command looped without end; now 47 typed after the cancel grades 48 to 47 over 40.
            var run = System.Threading.Tasks.Task.Run(() => Run("AeccSetMultiFeatureGrade", "61", "0,10", "48",
                "10,10 20,10 20,20 20,30", "Elevation", "Surface", "buttonCancel click", "47"));
            Assert.True(run.Wait(60000));
            Assert.Equal(new[] { "20,10,47.5", "20,20,47.25", "20,30,47" }, Points(run.Result.drawing, "62"));
        }

        [Fact]
        public void SetMultiFeatureGradeRefusesALineConnectedToNoOther()
        {
            var (output, _) = Run("AeccSetMultiFeatureGrade", "63");
            Assert.Contains("The feature line is not connected to any other feature line.", output);
        }

        [Fact]
        public void FeatureLineCrossingPutsPointsOnBothLinesAndFindsThemTheNextTime()
        {
            var (output, drawing) = Run("AeccFeatureLineCrossing", "", "63", "AeccFeatureLineCrossing", "PI", "63");
            // Mid-segment on Diagonal and West; at East's vertex (20,20) East keeps one point, at Diagonal's elevation.
            Assert.Contains("Inserted 4 PIs", output);
            Assert.Contains("The points already exist at the crossings.", output);
            Assert.Equal(new[] { "0,20,40", "10,20,42", "20,20,44", "30,20,46" }, Points(drawing, "63"));
            Assert.Equal(new[] { "10,15,45", "10,20,42", "10,25,45" }, Points(drawing, "64"));
            Assert.Equal(new[] { "20,10,50", "20,20,44", "20,30,50" }, Points(drawing, "62"));
        }

        [Fact]
        public void FeatureLineCrossingInsertsElevationPoints()
        {
            var (output, drawing) = Run("AeccFeatureLineCrossing", "ElevationPoint", "64");
            Assert.Contains("Inserted 2 elevation points", output);
            Assert.Equal(new[] { "0,20,40", "10,20,45 E", "30,20,46" }, Points(drawing, "63"));
            Assert.Equal(new[] { "10,15,45", "10,20,45 E", "10,25,45" }, Points(drawing, "64"));
        }
    }
}
