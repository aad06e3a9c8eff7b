/*
 * Tests the page callbacks that browse a folder tree through the file-sync connector. Paths
 * relative to the workspace root serve as item ids, encoded in base64. The first test sends all
 * eight callbacks as typed "JS" commands to a host session and parses the JSON answers from its
 * output. The second calls the callback class directly to check error codes, then stops the
 * connector. Both tests use the workspace created by ConnectorWorkspace.Create.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using AeccCollaborationJavaScript;
using AeccCollaborationUtils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs tests in the same collection one after another, so one test's Stop cannot race
    /// another test's use of the shared workspace.
    /// </summary>
    [Collection(ConnectorWorkspace.Collection)]
    public class Part011Tests
    {
        /// <summary>The page's id of an item: its relative path, base64.</summary>
        private static string Id(string path) => Convert.ToBase64String(Encoding.UTF8.GetBytes(path));

        /// <summary>
        /// Projects each item of a JSON array onto its "name" value, in array order, so the
        /// assertions also check ordering.
        /// </summary>
        private static string[] Names(JToken items) => items.Select(i => (string)i["name"]).ToArray();

        [Fact]
        public void TheEightCallbacksAnswerFromTheStartOnASmallFolderTree()
        {
            // The returned root path is what getWorkspaceRootFolder must report and what the site
            // path below is built under.
            var root = ConnectorWorkspace.Create();
            var site = Path.Combine(root, "Acme", "Bridge", "Plans", "site.dwg");
            var output = HostSession.Run(null,
                "JS listBIM360Accounts {}",
                "JS getWorkspaceRootFolder",
                "JS listBIM360ProjectsByAccount {\"id\":\"" + Id("Acme") + "\"}",
                "JS listBIM360TopFoldersByProject {\"id\":\"" + Id(@"Acme\Bridge") + "\"}",
                "JS listBIM360FolderContents {\"id\":\"" + Id(@"Acme\Bridge\Plans") + "\"}",
                "JS listBIM360ItemsLockStatus {\"ids\":[\"" + Id(@"Acme\Bridge\Plans\site.dwg") + "\",\"" + Id(@"Acme\Bridge\Plans\road.dwg") + "\"]}",
                "JS listBIM360ItemPropertyDefinitions {}",
                "JS areFilesInDesktopConnectorDrive {\"filePaths\":[\"" + site + "\",\"/elsewhere/x.dwg\"]}");

            // Only output lines that start with {"code" are answers; any other host output is
            // ignored, so exactly one such line is expected per callback.
            var answers = output.Split('\n').Where(l => l.StartsWith("{\"code\"")).Select(JObject.Parse).ToList();
            Assert.Equal(8, answers.Count);
            Assert.All(answers, a => Assert.Equal(0, (int)a["code"]));
            // Each answer's "result" is itself a JSON string, so it is parsed a second time.
            var results = answers.Select(a => JToken.Parse((string)a["result"])).ToList();
            Assert.Equal(new[] { "Acme" }, Names(results[0]));
            Assert.Equal(root, (string)results[1]);
            Assert.Equal(new[] { "Bridge", "Tunnel" }, Names(results[2]));
            Assert.Equal(new[] { "Plans" }, Names(results[3]));

            // Files on the server first, with lock state, properties and thumbnail; then folders and files not uploaded.
            var contents = results[4];
            // For example, road.dwg and site.dwg come first because they are on the server,
            // view.png is next, then the Sheets folder, and notes.txt comes last because it is not
            // uploaded.
            Assert.Equal(new[] { "road.dwg", "site.dwg", "view.png", "Sheets", "notes.txt" }, Names(contents));
            Assert.Equal(Id(@"Acme\Bridge\Plans\site.dwg"), (string)contents[1]["id"]);
            Assert.Equal("other.user", (string)contents[1]["lockStatus"]["lockOwner"]);
            Assert.Equal("Draft", (string)contents[1]["properties"].Single(p => (string)p["id"] == "status")["value"]);
            Assert.False((bool)contents[0]["lockStatus"]["isLocked"]);
            // notes.txt has a null lock status rather than an unlocked one, which fits a file that
            // is not on the server.
            Assert.Equal(JTokenType.Null, contents[4]["lockStatus"].Type);
            Assert.StartsWith("data:image/png;base64,", (string)contents[2]["thumbnail"]);
            Assert.Equal(JTokenType.Null, contents[1]["thumbnail"].Type);

            // The lock states come back in the order the ids were asked for, and each entry
            // carries its id.
            Assert.Equal(new[] { true, false }, results[5].Select(s => (bool)s["isLocked"]));
            Assert.Equal(Id(@"Acme\Bridge\Plans\road.dwg"), (string)results[5][1]["id"]);
            Assert.Equal("Status", (string)results[6].Single()["name"]);
            // The answer is an object keyed by each path exactly as it was sent; only the path
            // under the workspace root counts as inside.
            Assert.Equal(new[] { true, false }, new[] { (bool)results[7][site], (bool)results[7]["/elsewhere/x.dwg"] });
        }

        [Fact]
        public void BadArgumentsAndAStoppedConnectorAnswerWithTheirErrorCodes()
        {
            ConnectorWorkspace.Create();
            JObject Answer(string json) => JObject.Parse(json);

            // Malformed or non-JSON arguments give a parameter error code rather than an
            // exception.
            Assert.Equal((int)ReturnCode.PARAMETER_ERROR, (int)Answer(BIM360DriveJS.GetFolderContents("{id:"))["code"]);
            Assert.Equal((int)ReturnCode.PARAMETER_ERROR, (int)Answer(BIM360DriveJS.AreFilesInDesktopConnectorDrive("not json"))["code"]);
            // A project id sent where an account id is expected is refused, and the answer text
            // names the reason.
            var project = Answer(BIM360DriveJS.GetProjectsByAccount("{\"id\":\"" + Id(@"Acme\Bridge") + "\"}"));
            Assert.Equal("Parameter Error: id is not about an account.", (string)project["result"]);
            var account = Answer(BIM360DriveJS.GetTopFoldersByProject("{\"id\":\"" + Id("Acme") + "\"}"));
            Assert.Equal((int)ReturnCode.PARAMETER_ERROR, (int)account["code"]);

            ConnectorWorkspace.Stop();
            var stopped = Answer(BIM360DriveJS.GetAccounts("{}"));
            Assert.Equal((int)ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING, (int)stopped["code"]);
            Assert.Equal("The file-sync connector is not running. Start it and try again.", (string)JObject.Parse((string)stopped["result"])["text"]);
        }
    }
}
