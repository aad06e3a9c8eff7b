/*
 * Runs the host on a drawing with typed lines, then checks its output for plugin loading and
 * unknown-command errors, and checks that SAVE writes back XML equal to what was opened.
 */
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsPluginsRunsTypedLinesAndSavesTheDrawing()
        {
            var drawing = HostSession.CopyOf("start.xml");
            var output = HostSession.Start(drawing, "NOSUCHCOMMAND", "SAVE", "", "QUIT");

            Assert.Contains("Loaded AutodeskCivilSyroLin.dll", output);
            Assert.Contains("Command: NOSUCHCOMMAND", output);
            Assert.Contains("Unknown command \"NOSUCHCOMMAND\"", output);
            // Compares the root elements of the data file and the saved drawing with DeepEquals,
            // and shows the saved file's text if they differ.
            Assert.True(XNode.DeepEquals(XDocument.Load(HostSession.Data("start.xml")).Root, XDocument.Load(drawing).Root),
                "SAVE writes back what was opened:\n" + File.ReadAllText(drawing));
        }
    }
}
