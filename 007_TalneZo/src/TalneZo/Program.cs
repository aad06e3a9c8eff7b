/*
 * Runs a DWG-to-DGN export through DgnApi and, when needed, starts this same executable again as a
 * child process for two helper modes. Main parses the arguments into DgnApi.exportSettings, then
 * takes one of three paths. The first two are the child modes, which replace the UCF or run a
 * second pass on the DGN file. The third is the normal export. In export mode with HandleMSConfig
 * set, a child first replaces the configuration and writes a temporary info file; the parent waits
 * for it and reads the workspace and workset names from that file. The parent then exports, may
 * start a second-run child, and finally restores the configuration. The inner finally kills the
 * DGN application processes in every mode that reaches it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TalneZo
{
    class Program
    {
        /// <summary>
        /// Set only by RunProcessForMsConfig and read by RestoreConfigFileAndRemoveTempFiles. Both
        /// calls depend on the same HandleMSConfig flag.
        /// </summary>
        static string _msConfigInfoFile;
        static void Main(string[] args)
        {
            try
            {
                // Registered before DgnApi is used, so a failed load of the interop assembly falls
                // through to CurrentDomain_AssemblyResolve.
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

                // Only a first argument equal to "/?" (in any case) shows help. This return is
                // outside the inner try, so no processes are killed.
                if (args.Length > 0 && args[0].ToLower() == "/?")
                {             
                    PrintHelp();
                    return;
                }

                DgnApi.exportSettings.ParseArgs(args);

                try
                {                    
                    // Child mode. It hands the info-file path from the parent to
                    // ApplyAutodeskConfig and exits, and the inner finally below still kills the
                    // DGN application processes.
                    if (DgnApi.exportSettings.ReplacePersonalUcfProcess)
                    {
                        if (DgnApi.exportSettings.RestoreUcfInfoFile == string.Empty)
                        {
                            Utils.WriteLog("ERROR: RestoreUcfInfoFile is empty");
                            return;
                        }
                        new ApplyAutodeskConfig(DgnApi.exportSettings.RestoreUcfInfoFile);                     
                        return;
                    }

                    if (DgnApi.exportSettings.RunMsSecondTimeProcess)
                    {
                        DgnApi.RunMsSecondTime(DgnApi.exportSettings.ToDgnFile);
                        return;
                    }

                    // Export mode needs both paths. The second-run mode above needs only
                    // ToDgnFile.
                    if (string.IsNullOrEmpty(DgnApi.exportSettings.FromDwgFile)
                        || string.IsNullOrEmpty(DgnApi.exportSettings.ToDgnFile))
                    {
                        Utils.WriteLog("The input dwg file or output dgn file is empty. Please specify them.");
                        PrintHelp();
                        return;
                    }

                    try
                    {
                        // Started before any DGN work and stopped in the finally block, so it
                        // stays active for the whole export.
                        FindAndCloseExceptionDialogs.Start();

                        if (DgnApi.exportSettings.HandleMSConfig)
                        {
                            // This must finish before the export so that the exporting session
                            // uses the replaced configuration and the workspace and workset names
                            // already read.
                            RunProcessForMsConfig();
                        }

                        DgnApi.ExportToDgnByMicrostationAPI(
                            DgnApi.exportSettings.FromDwgFile,
                            DgnApi.exportSettings.ToDgnFile);

                        if (Settings.Default.RunMicroStationConnectSecondTime)
                        {
                            RunProcessForMsSecondRun();
                        }
                    }
                    finally
                    {
                        // The restore runs even when the export throws, so the user's
                        // configuration is put back after a failure.
                        if (DgnApi.exportSettings.HandleMSConfig)
                        {
                            RestoreConfigFileAndRemoveTempFiles();
                        }
                        FindAndCloseExceptionDialogs.Stop();
                    }

                }
                finally
                {
                    // Runs after every path through the inner try, including both child modes and
                    // export failures.
                    Utils.KillMicrostation();
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("TalneZo Main ", ex);
            }
        }

        static void RestoreConfigFileAndRemoveTempFiles()
        {
            new RestoreConfigFile(_msConfigInfoFile);
        }

        /// <summary>
        /// Caches the first entry of _versions in versionStr. Since versionStr starts empty, +=
        /// works as a plain assignment.
        /// </summary>
        internal static string _version
        {
            get
            {
                if (!string.IsNullOrEmpty(versionStr))
                {
                    return versionStr;
                }

                versionStr += _versions[0];
                return versionStr;
            }
        }
        static void PrintHelp()
        {
            Console.WriteLine(_version);
            Console.WriteLine(" TalneZo [FromDwgFile=<dwg file>] ");
            Console.WriteLine(" [ToDgnFile=<dgn file>] ");
            Console.WriteLine(" [SeedFile=<seed file>] ");
            Console.WriteLine(" [DwsFile=<dws file>] ");
            Console.WriteLine(" [UseRemappingFile=<0 or 1>] ");
            Console.WriteLine(" [RemappingFile=<remapping file>] ");
            Console.WriteLine(" [SelectedDgnVersion=<0 for V7; 1 for V8>] ");
            Console.WriteLine(" [OutputLog=<1 for output log>] ");
        }

        /// <summary>
        /// _version reads only index 0, so the newest entry must stay first.
        /// </summary>
        internal static string[] _versions = 
        {
            "Version=1.23 2021.03.11 Add MSSecondRunWaitSeconds setting to TalneZo.exe.config.",
            "Version=1.22 2021.01.21 Fix wrong workspace name for BranoTra; Call waitForRemapToBeLoaded when needed.",
            "Version=1.21 2021.01.15 Add waitForRemapToBeLoaded to fix remap exception; Add RunMicroStationConnectSecondTime flag to TalneZo.exe.config",
            "Version=1.20 2020.10.20 Read workspace and workset from personal.ucf",
            "Version=1.19 2020.10.19 Set workspace and workset for MicroStation CONNECT Edition",
            "Version=1.15 2020.10.10 Find the MicroStation CONNECT Edition first.",
            "Version=1.14 2020.09.29 Close Bentley.RibbonView.dll dialog",
            "Version=1.13 2020.09.16 MS CONNECT - handle autodesk*.ucf",
            "Version=1.12 2020.08.27 load the bentley.interop.microstationdgn.dll and set MS application visible",
            "Version=1.11 2020.08.21 set MS invisible at the first time.",
            "Version=1.10 2020.08.17 remove the useless code.",
            "Version=1.9 2020.08.13 wait 3 seconds for MicroStation quit.",
            "Version=1.8 2020.08.13 start MicroStation visible.",
            "Version=1.7 2020.08.07 do not take the OpenRoadsDesigner as the MicroStation application.",
            "Version=1.6 2020.08.06 auto copy the Bentley.Interop.MicroStationDGN.dll from the MS installer folder.",
            "Version=1.5 2020.08.06 add test functionality.",
            "Version=1.4 2020.08.06 Call TalneZo.exe directly. kill MicroStation exception dialogs; x86 wait 20 seconds"
        };
        internal static string versionStr = string.Empty;

        /// <summary>
        /// Polls once a second for at most maxWaitMinutes * 60 checks (300 for 5 minutes). It stops
        /// when no process with this name has this Id. If the limit is reached, it kills that
        /// process. The logged count is roughly the seconds waited.
        /// </summary>
        static void WaitProcessToEnd(string processName, int processId, string procDesc, int maxWaitMinutes = 10)
        {
            int maxSeconds = 60 * maxWaitMinutes;
            bool willWait = true;
            int i = 0;
            while (i < maxSeconds & willWait)
            {
                System.Threading.Thread.Sleep(1000);
                i++;
                willWait = false;
                foreach (Process proc in Process.GetProcessesByName(processName))
                {
                    if (proc.Id == processId)
                    {
                        willWait = true;
                    }
                }
            }

            if (willWait)
            {
                Utils.WriteLog($"!!! Time Out !!! for {procDesc}");
                foreach (Process proc in Process.GetProcessesByName(processName))
                {
                    if (proc.Id == processId)
                    {
                        proc.Kill();
                    }
                }
            }
            Utils.WriteLog($"{procDesc} costs: {i} seconds");
        }

        static void RunProcessForMsConfig()
        {
            string procPath = Assembly.GetExecutingAssembly().Location;

            // A GUID name in the temp folder gives each run its own info file. The child writes
            // it, this process reads it, and RestoreConfigFile deletes it.
            _msConfigInfoFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Utils.WriteLog("Start a new process to handle the MS UCF file - " + procPath);

            Process process = new Process();
            process.StartInfo.FileName = procPath;
            process.StartInfo.Arguments = GetMSConfigArguments(_msConfigInfoFile);
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;

            process.Start();

            // The name without extension matches the name Process.GetProcessesByName uses for this
            // executable. The child gets 5 minutes.
            WaitProcessToEnd(Path.GetFileNameWithoutExtension(procPath), process.Id, "Handle MS configure file Process - ", 5);

            // The info file is read only after the child has ended or been killed, so its content
            // is complete or missing but never half written.
            GetAutodeskWorkspaceAndWorksetNames();
        }

        static void RunProcessForMsSecondRun()
        {
            string curPath = Assembly.GetExecutingAssembly().Location;

            Utils.WriteLog("Start a new process to handle the MS Second Run - " + curPath);

            Process process = new Process();
            process.StartInfo.FileName = curPath;
            process.StartInfo.Arguments = GetMsSecondRunConfigArguments();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;

            process.Start();

            WaitProcessToEnd(Path.GetFileNameWithoutExtension(curPath), process.Id, "Handle MS Second Run Process - ");
        }

        static void GetAutodeskWorkspaceAndWorksetNames()
        {
            if (File.Exists(_msConfigInfoFile))
            {
                string[] lines = File.ReadAllLines(_msConfigInfoFile, Encoding.Default);
                // Fewer than four lines means the child found no workspace and workset pair, so
                // both names keep their empty defaults.
                if (lines.Length >= 4)
                {
                    _msAutodeskWorkspaceName = lines[2];
                    _msAutodeskWorksetName = lines[3];
                }
            }
        }

        public static string _msAutodeskWorkspaceName = string.Empty;
        public static string _msAutodeskWorksetName = string.Empty;

        /// <summary>
        /// Each value follows its key immediately in quotes, so paths with spaces survive the
        /// command-line split. This produces, for example, key"1" key"&lt;info path&gt;" key"0",
        /// which ParseArgs in the child must accept.
        /// </summary>
        static string GetMSConfigArguments(string infoFile)
        {
            return string.Format("{0}\"{1}\"", DefinedStrings.ReplacePersonalUcfProcess, 1) +
                string.Format(" {0}\"{1}\"", DefinedStrings.RestoreUcfInfoFile, infoFile) +
                string.Format(" {0}\"{1}\"", DefinedStrings.OutputLog, DgnApi.exportSettings.OutputLog ? 1 : 0);
        }

        /// <summary>
        /// Starts a child in RunMsSecondTimeProcess mode, which receives only the DGN path and the
        /// log flag. It uses the default 10-minute wait.
        /// </summary>
        static string GetMsSecondRunConfigArguments()
        {
            return string.Format("{0}\"{1}\"", DefinedStrings.RunMsSecondTimeProcess, 1) +
                string.Format(" {0}\"{1}\"", DefinedStrings.ToDgnFile, DgnApi.exportSettings.ToDgnFile) +
                string.Format(" {0}\"{1}\"", DefinedStrings.OutputLog, DgnApi.exportSettings.OutputLog ? 1 : 0);
        }

        /// <summary>
        /// Only a name that contains the interop assembly's name, compared in lowercase, is
        /// handled; it is loaded from the path DgnApi gives. Loading through Assembly.Load(byte[])
        /// reads the bytes, so the DLL file is not locked. Returning null lets the runtime report
        /// the load failure in the usual way.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string strName = new AssemblyName(args.Name).FullName.ToLower(); ;
            try
            {
                if (strName.Contains("Bentley.Interop.MicroStationDGN".ToLower()))
                {
                    // load the MicrostationDGN.dll from MicroStation installer's directory.
                    string microstationDLLPath = DgnApi.GetMicrostationDllFile();
                    if (File.Exists(microstationDLLPath))
                    {
                        Utils.WriteLog("Load MS DLL: " + microstationDLLPath);
                        return Assembly.Load(File.ReadAllBytes(microstationDLLPath));
                    }
                    else
                    {
                        Utils.WriteLog("Cannot find MS DLL: " + DgnApi.MicrostationdgnDLLName);
                        return null;
                    }
                }
                else
                {
                    Utils.WriteLog("Load other DLL: " + strName);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("CurrentDomain_AssemblyResolve ", ex);
            }
            return null;
        }
    }
}
