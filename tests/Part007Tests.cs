/*
 * Tests TalneZo.exe, which converts a drawing to DGN through a second program. The help output is
 * checked, and a conversion runs with the program's configuration copied to a temporary folder, so
 * that the test can check that the user configuration is swapped and then restored.
 * ExportSettings.ParseArgs is tested directly on the accepted argument forms.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CadHost;
using TalneZo;
using Xunit;

namespace Tests
{
    public class Part007Tests
    {
        /// <summary>Runs TalneZo.exe with the arguments, the second program's configuration in the folder given.</summary>
        private static string TalneZo(string configuration, params string[] args) =>
            HostSession.Exe("TalneZo.exe", string.Join(" ", args.Select(a => "'" + a + "'")), "", "DGNHOST_CONFIGURATION", configuration);

        [Fact]
        public void HelpPrintsVersionAndUsage()
        {
            // /? prints the version first and then the usage lines.
            var help = TalneZo(null, "/?");
            Assert.StartsWith("Version=1.23 ", help);
            Assert.Contains("[ToDgnFile=<dgn file>]", help);

            var dgn = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dgn");
            // A ToDgnFile with no FromDwgFile prints the usage again and writes no DGN.
            Assert.Contains("[ToDgnFile=<dgn file>]", TalneZo(null, "ToDgnFile\"" + dgn + "\""));
            Assert.False(File.Exists(dgn));
        }

        [Fact]
        public void ConvertsThroughTheSecondProgramWithTheSwappedConfigurationAndRestoresIt()
        {
            // The host's whole Configuration tree is copied into a random folder, because the
            // conversion rewrites files in Users.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var users = Path.Combine(folder, "Configuration", "Users");
            foreach (var file in Directory.GetFiles(Path.Combine(Host.Folder, "Configuration"), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(folder, "Configuration", file.Substring(Path.Combine(Host.Folder, "Configuration").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Saved so the test can check that personal.ucf is the same after the conversion.
            var personal = File.ReadAllText(Path.Combine(users, "personal.ucf"));
            File.Copy(HostSession.Data("export-site.xml"), Path.Combine(folder, "site.dwg"));
            var dgn = Path.Combine(folder, "site.dgn");

            // Each name is followed directly by its quoted value; SelectedDgnVersion 0 asks for
            // V7.
            TalneZo(Path.Combine(folder, "Configuration"), "FromDwgFile\"" + Path.Combine(folder, "site.dwg") + "\"", "ToDgnFile\"" + dgn + "\"",
                "HandleMSConfig\"1\"", "SelectedDgnVersion\"0\"", "DwsFile\"/standards.dws\"");

            var root = XDocument.Load(dgn).Root;
            Assert.Equal("V7", (string)root.Attribute("Format"));
            Assert.Equal("/standards.dws", (string)root.Attribute("Standards"));
            // The WorkSet attribute shows which workset the second program ran with during the
            // conversion.
            Assert.Equal("FromDwg", (string)root.Attribute("WorkSet"));
            Assert.Equal(2, root.Elements("Line").Count());
            // personal.ucf is back to its old content and only the two original files remain, so
            // the swapped configuration was put back.
            Assert.Equal(personal, File.ReadAllText(Path.Combine(users, "personal.ucf")));
            Assert.Equal(new[] { "autodesk.ucf", "personal.ucf" }, Directory.GetFiles(users).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void ParsesNameValueArguments()
        {
            var settings = new ExportSettings();
            // The accepted forms are a name followed directly by its value, name=value, and a name
            // with a quoted value; Nonsense1 has no known name and changes nothing.
            settings.ParseArgs(new[] { "FromDwgFileC:\\a b.dwg", "ToDgnFile=x.dgn", "UseRemappingFile1", "RemappingFile\"r.csv\"", "SelectedDgnVersion2", "Nonsense1", "OutputLog0" });

            Assert.Equal("C:\\a b.dwg", settings.FromDwgFile);
            Assert.Equal("x.dgn", settings.ToDgnFile);
            Assert.True(settings.UseRemappingFile);
            Assert.Equal("r.csv", settings.RemappingFile);
            // The text SelectedDgnVersion2 yields 1.
            Assert.Equal(1, settings.SelectedDgnVersion);
            Assert.False(settings.OutputLog);
            // HandleMSConfig was not given, so it keeps its default of false.
            Assert.False(settings.HandleMSConfig);

            // A second parse updates only the settings it names.
            settings.ParseArgs(new[] { "SelectedDgnVersion0", "HandleMSConfig1" });
            Assert.Equal(0, settings.SelectedDgnVersion);
            Assert.True(settings.HandleMSConfig);
        }
    }
}
