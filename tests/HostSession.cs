using System.Diagnostics;
using System.IO;
using CadHost;

// The start runs in this process with one active document and one typed input: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs the host stand-in's start on a drawing with typed lines and gives back what it printed.</summary>
    public static class HostSession
    {
        public static string Data(string name) => Path.Combine(Host.Folder, "data", name);

        /// <summary>Copies a test drawing to a fresh temporary file, so that a test may change and save it.</summary>
        public static string CopyOf(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "-" + name);
            File.Copy(Data(name), path);
            return path;
        }

        /// <summary>In this process: the plug-ins load once, each run opens its drawing as the active document.</summary>
        public static string Run(string drawing, params string[] typed)
        {
            var output = new StringWriter();
            Host.Run(drawing, new StringReader(string.Join("\n", typed) + "\n"), output);
            return output.ToString();
        }

        /// <summary>As a user starts it: CadHost.exe under Mono, the typed lines on its standard input.</summary>
        public static string Start(string drawing, params string[] typed) =>
            Exe("CadHost.exe", "\"" + drawing + "\"", string.Join("\n", typed) + "\n");

        /// <summary>Runs an exe of the start's folder under Mono with the arguments, the typed text on its standard
        /// input and, where given, an environment variable set; gives back what it printed.</summary>
        public static string Exe(string exe, string arguments, string typed, string variable = null, string value = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Host.Folder, exe) + "\" " + arguments)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
            };
            if (value != null) info.EnvironmentVariables[variable] = value;
            using (var p = Process.Start(info))
            {
                p.StandardInput.Write(typed);
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
