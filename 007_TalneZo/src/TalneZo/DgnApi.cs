using System;
using System.IO;
using System.Threading;
using Bentley.Interop.MicroStationDGN;

namespace TalneZo
{
    /// <summary>
    /// Drives the second CAD program through its COM application: finds its interop DLL and the
    /// user configuration file, converts a DWG to a DGN, and opens the DGN a second time.
    /// </summary>
    class DgnApi
    {
        internal const string MicrostationdgnDLLName = "Bentley.Interop.MicroStationDGN.dll";
        /// <summary>The configuration variable that names the user configuration file.</summary>
        const string USTN_USERCFG = "_USTN_USERCFG";

        /// <summary>The arguments of this run (see ParseArgs).</summary>
        internal static ExportSettings exportSettings = new ExportSettings();

        /// <summary>The program's application while this object drives it.</summary>
        internal Application pApp;

        /// <summary>The interop DLL in the second program's folder: it is installed beside this tool.</summary>
        internal static string GetMicrostationDllFile()
        {
            return Utils.GetCurModulePath() + MicrostationdgnDLLName;
        }

        bool StartProgram()
        {
            try
            {
                pApp = new Application();
                pApp.Visible = true;
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("Start MS Application", ex);
                return false;
            }
        }

        /// <summary>
        /// Starts the program and asks it for the user configuration file (ucfFile; the older
        /// editions keep _USTN_USERNAME in the same file, cfgFile) and whether it is an older edition
        /// (before version 10). False when the program does not start.
        /// </summary>
        internal static bool GetUSTNUSERCFGFileForMSConnect(ref string ucfFile, ref string cfgFile, ref bool isV8i)
        {
            DgnApi api = new DgnApi();
            if (!api.StartProgram())
            {
                return false;
            }
            try
            {
                ucfFile = api.pApp.ActiveWorkspace.ConfigurationVariableValue(USTN_USERCFG);
                cfgFile = ucfFile;
                isV8i = int.Parse(api.pApp.Version.Split('.')[0]) < 10;
                Utils.WriteLog($"UCF file: {ucfFile}");
                return true;
            }
            finally
            {
                Utils.QuitMicroStation(api, false);
            }
        }

        /// <summary>
        /// Opens the DWG in the program with the seed, standards and remapping files of the
        /// arguments, sets the workspace and workset that the swapped configuration names (through
        /// the BranoTra add-in's key-in), and saves the drawing as a DGN of the chosen version.
        /// </summary>
        internal static void ExportToDgnByMicrostationAPI(string fromDwgFile, string toDgnFile)
        {
            Utils.WriteLog($"ExportToDgnByMicrostationAPI {fromDwgFile} to {toDgnFile}");
            DgnApi api = new DgnApi();
            try
            {
                if (!api.StartProgram())
                {
                    return;
                }
                Workspace workspace = api.pApp.ActiveWorkspace;
                workspace.AddConfigurationVariable("_DWGOPEN_SEED", exportSettings.SeedFile, false);
                workspace.AddConfigurationVariable("_DWGOPEN_DWS", exportSettings.DwsFile, false);
                workspace.AddConfigurationVariable("_DWGOPEN_REMAP", exportSettings.UseRemappingFile ? exportSettings.RemappingFile : string.Empty, false);

                api.pApp.OpenDesignFile(fromDwgFile, true);

                if (!string.IsNullOrEmpty(Program._msAutodeskWorkspaceName) && !string.IsNullOrEmpty(Program._msAutodeskWorksetName))
                {
                    api.pApp.CadInputQueue.SendKeyin("mdl load BranoTra");
                    api.pApp.CadInputQueue.SendKeyin(string.Format("CmdSetConnectWorkset \"{0}\" \"{1}\"{2}",
                        Program._msAutodeskWorkspaceName, Program._msAutodeskWorksetName, exportSettings.OutputLog ? " \"1\"" : string.Empty));
                }

                api.pApp.ActiveDesignFile.SaveAs(toDgnFile, true,
                    exportSettings.SelectedDgnVersion == 0 ? MsdDesignFileFormat.V7 : MsdDesignFileFormat.V8);
                Utils.WriteLog($"Saved {toDgnFile}");
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("ExportToDgnByMicrostationAPI", ex);
            }
            finally
            {
                Utils.QuitMicroStation(api, true);
            }
        }

        /// <summary>
        /// Child mode B: opens the DGN written in the program once more, leaves it open for
        /// MSSecondRunWaitSeconds, then quits.
        /// </summary>
        internal static void RunMsSecondTime(string toDgnFile)
        {
            if (!File.Exists(toDgnFile))
            {
                Utils.WriteLog("RunMsSecondTime: no DGN file " + toDgnFile);
                return;
            }
            DgnApi api = new DgnApi();
            try
            {
                if (api.StartProgram())
                {
                    api.pApp.OpenDesignFile(toDgnFile, false);
                    Thread.Sleep(Settings.Default.MSSecondRunWaitSeconds * 1000);
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("RunMsSecondTime", ex);
            }
            finally
            {
                Utils.QuitMicroStation(api, true);
            }
        }
    }

    /// <summary>
    /// The arguments of TalneZo.exe, each written Name"value" (the quotes go when the command line
    /// is split, so each argument reads Namevalue; Name=value is read too). Flags are 1 or 0.
    /// </summary>
    class ExportSettings
    {
        public string FromDwgFile = string.Empty;
        public string ToDgnFile = string.Empty;
        public string SeedFile = string.Empty;
        public string DwsFile = string.Empty;
        public bool UseRemappingFile;
        public string RemappingFile = string.Empty;
        /// <summary>0 for V7, 1 for V8.</summary>
        public int SelectedDgnVersion = 1;
        public bool OutputLog;
        /// <summary>Swaps the user configuration for the conversion (child mode A) and restores it after.</summary>
        public bool HandleMSConfig;
        public bool ReplacePersonalUcfProcess;
        public string RestoreUcfInfoFile = string.Empty;
        public bool RunMsSecondTimeProcess;

        public void ParseArgs(string[] args)
        {
            foreach (string arg in args)
            {
                string value;
                if (Take(arg, DefinedStrings.FromDwgFile, out value)) FromDwgFile = value;
                else if (Take(arg, DefinedStrings.ToDgnFile, out value)) ToDgnFile = value;
                else if (Take(arg, DefinedStrings.SeedFile, out value)) SeedFile = value;
                else if (Take(arg, DefinedStrings.DwsFile, out value)) DwsFile = value;
                else if (Take(arg, DefinedStrings.UseRemappingFile, out value)) UseRemappingFile = value == "1";
                else if (Take(arg, DefinedStrings.RemappingFile, out value)) RemappingFile = value;
                else if (Take(arg, DefinedStrings.OutputLog, out value)) OutputLog = Utils.IsWriteLog = value == "1";
                else if (Take(arg, DefinedStrings.HandleMSConfig, out value)) HandleMSConfig = value == "1";
                else if (Take(arg, DefinedStrings.ReplacePersonalUcfProcess, out value)) ReplacePersonalUcfProcess = value == "1";
                else if (Take(arg, DefinedStrings.RestoreUcfInfoFile, out value)) RestoreUcfInfoFile = value;
                else if (Take(arg, DefinedStrings.RunMsSecondTimeProcess, out value)) RunMsSecondTimeProcess = value == "1";
                else if (Take(arg, DefinedStrings.SelectedDgnVersion, out value))
                {
                    if (value == "0" || value == "1")
                        SelectedDgnVersion = int.Parse(value);
                    else
                        Utils.WriteLog("Wrong SelectedDgnVersion (0 for V7, 1 for V8): " + value);
                }
                else
                {
                    Utils.WriteLog("Unknown argument: " + arg);
                }
            }
        }

        static bool Take(string arg, string name, out string value)
        {
            value = null;
            if (!arg.StartsWith(name, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            value = arg.Substring(name.Length);
            if (value.StartsWith("="))
            {
                value = value.Substring(1);
            }
            value = value.Trim('"');
            return true;
        }
    }
}
