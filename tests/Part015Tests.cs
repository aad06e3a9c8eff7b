using System.IO;
using System.Xml.Linq;
using CadHost;
using Xunit;

namespace Tests
{
    public class Part015Tests
    {
        [Fact]
        public void KeyinSetsTheWorksetOrSaysThatNoneMatches()
        {
            var dgn = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dgn");
            // A minimal design file with one line, so the test can check that setting the workset
            // keeps the drawing content.
            File.WriteAllText(dgn, "<DesignFile Format=\"V8\"><Line Handle=\"20\" EndPoint=\"1,1,0\" /></DesignFile>");
            // The keyins load the add-in, then set three worksets in turn. The last one names
            // Tunnels, yet the file ends on Bridges, so a workset that matches nothing leaves the
            // one set before in place.
            var output = HostSession.Exe("DgnHost.exe", "\"" + dgn + "\"",
                "mdl load BranoTra\nCmdSetConnectWorkset \"Civil\" \"Roads\"\nCmdSetConnectWorkset \"Civil\" \"Bridges\"\nCmdSetConnectWorkset \"Civil\" \"Tunnels\"\n");

            Assert.Contains("AddIn BranoTra is loaded.", output);
            Assert.Contains("Failed to find a proper WorkSet", output);
            var root = XDocument.Load(dgn).Root;
            Assert.Equal("Civil", (string)root.Attribute("WorkSpace"));
            Assert.Equal("Bridges", (string)root.Attribute("WorkSet"));
            Assert.Single(root.Elements("Line"));
        }
    }
}
