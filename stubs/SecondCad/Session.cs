// Stand-in of the second CAD program's session: its configuration (the user configuration file and
// the workspaces with their worksets), the active design file, the loaded add-ins and key-ins.
// Its configuration folder is `Configuration` beside this assembly, or the folder that the
// environment variable DGNHOST_CONFIGURATION names. In it: `Users/personal.ucf` (lines
// `NAME = value`: the user's configuration variables, among them the active workspace and workset),
// and `WorkSpaces/<workspace>/<workset>.cfg`, one file a workset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Bentley.DgnPlatformNET;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DgnHost")]

namespace Bentley.MstnPlatformNET
{
    public partial class Session
    {
        internal const string UserConfigurationFile = "_USTN_USERCFG";
        internal const string WorkSpaceName = "_USTN_WORKSPACENAME";
        internal const string WorkSetName = "_USTN_WORKSETNAME";

        private readonly Dictionary<string, MethodInfo> keyins = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);

        private Session(TextWriter output)
        {
            Output = output;
            var root = Environment.GetEnvironmentVariable("DGNHOST_CONFIGURATION");
            ConfigurationFolder = string.IsNullOrEmpty(root) ? Path.Combine(Folder, "Configuration") : root;
            var ucf = Path.Combine(ConfigurationFolder, "Users", "personal.ucf");
            Variables[UserConfigurationFile] = ucf;
            if (File.Exists(ucf))
                foreach (var line in File.ReadAllLines(ucf).Where(l => l.Contains("=") && !l.TrimStart().StartsWith("#")))
                    Variables[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            Variables.TryGetValue(WorkSpaceName, out var workSpace);
            Variables.TryGetValue(WorkSetName, out var workSet);
            ActiveWorkSet = WorkSpaces().Where(w => w.Name == workSpace).SelectMany(w => w.WorkSets).FirstOrDefault(s => s.Name == workSet);
        }

        /// <summary>The running program's session (null before it starts and after it quits).</summary>
        public static Session Instance { get; private set; }

        /// <summary>Starts the program: reads its configuration; messages go to the output.</summary>
        internal static Session Start(TextWriter output) => Instance = new Session(output);

        internal static string Folder => Path.GetDirectoryName(typeof(Session).Assembly.Location);
        internal TextWriter Output { get; }
        internal string ConfigurationFolder { get; }
        internal Dictionary<string, string> Variables { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal DgnWorkSet ActiveWorkSet { get; set; }
        internal DgnFile ActiveFile { get; private set; }

        internal IEnumerable<DgnWorkSpace> WorkSpaces()
        {
            var folder = Path.Combine(ConfigurationFolder, "WorkSpaces");
            if (!Directory.Exists(folder)) return new DgnWorkSpace[0];
            return Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal).Select(d => new DgnWorkSpace(d)).ToList();
        }

        public DgnFile GetActiveDgnFile() => ActiveFile;

        internal DgnFile Open(string fileName, bool readOnly) => ActiveFile = new DgnFile(fileName, readOnly);

        internal void Quit()
        {
            ActiveFile = null;
            if (Instance == this) Instance = null;
        }

        /// <summary>
        /// Runs a key-in: `mdl load NAME` loads the add-in NAME.dll of the program's folder (its
        /// public static methods that take the key-in's text are its key-ins, by their names);
        /// an add-in's key-in runs with the rest of the line; `filedesign` opens the file dialog,
        /// which the stand-in does not show.
        /// </summary>
        public void Keyin(string keyin)
        {
            var words = keyin.Trim().Split(new[] { ' ' }, 2);
            var rest = words.Length > 1 ? words[1] : string.Empty;
            if (words[0].Equals("mdl", StringComparison.OrdinalIgnoreCase) && rest.StartsWith("load ", StringComparison.OrdinalIgnoreCase))
                LoadAddIn(rest.Substring(5).Trim());
            else if (keyins.TryGetValue(words[0], out var method))
                method.Invoke(null, new object[] { rest });
            else if (!words[0].Equals("filedesign", StringComparison.OrdinalIgnoreCase))
                MessageCenter.Instance.ShowInfoMessage("Unknown key-in: " + keyin, null, false);
        }

        private void LoadAddIn(string name)
        {
            var file = Path.Combine(Folder, name + ".dll");
            if (!File.Exists(file))
            {
                MessageCenter.Instance.ShowInfoMessage("Add-in not found: " + name, null, false);
                return;
            }
            var asm = Assembly.LoadFrom(file);
            foreach (var type in asm.GetExportedTypes())
            {
                foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    if (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string)) keyins[m.Name] = m;
                if (typeof(AddIn).IsAssignableFrom(type) && type.GetCustomAttribute<AddInAttribute>() != null)
                    ((AddIn)Activator.CreateInstance(type, IntPtr.Zero)).Load(new string[0]);
            }
        }
    }
}
