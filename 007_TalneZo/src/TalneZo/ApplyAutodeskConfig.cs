/*
 * Points the user configuration of the DGN application at a replacement UCF and records enough to
 * undo the change later. The constructor does all the work. It asks DgnApi for the UCF path, the
 * CFG path and the edition flag, then searches the UCF folder for a replacement and backs up the
 * file it is about to change. For non-V8i it copies the replacement over the UCF; for V8i it
 * rewrites the _USTN_USERNAME line in the CFG. In every case the finally block writes an info
 * file. RestoreConfigFile and Program read that file later. The fields hold state shared between
 * these steps, so the steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TalneZo
{
    class ApplyAutodeskConfig
    {        
        const string AUTODESK = "autodesk";
        string _cfgFile = string.Empty;
        string _ucfFile = string.Empty;
        string _bakFile = string.Empty;
        string _bakSourceFile = string.Empty;
        /// <summary>
        /// Starts true, so if the DgnApi call does not change it, the V8i path (editing the CFG) is
        /// taken.
        /// </summary>
        bool _isV8i = true;
        string _autodeskucf = string.Empty;
        string _backUpInfoFile = string.Empty;

        /// <summary>
        /// Callers only construct this class; the constructor runs the whole replace-and-record
        /// sequence.
        /// </summary>
        public ApplyAutodeskConfig(string backUpInfoFile)
        {
            _backUpInfoFile = backUpInfoFile;
            ReplaceUcf();
        }

        public void ReplaceUcf()
        {
            try
            {
                Utils.WriteLog($"Handle the MS configure file Start.");
                // The ref arguments fill _ucfFile, _cfgFile and _isV8i; everything after this
                // depends on those values.
                if (!DgnApi.GetUSTNUSERCFGFileForMSConnect(ref _ucfFile, ref _cfgFile, ref _isV8i))
                {
                    Utils.WriteLog("Fail to start MS Application.");
                    Utils.WriteLog("Handle the MS configure file End.");
                    // This return still runs the finally block, so the info file is written with
                    // two empty lines, and RestoreConfigFile then skips the restore.
                    return;
                }

                Utils.WriteLog($"Is MS V8i = {_isV8i}");

                bool isCurUcfAutodesk = false;
                _autodeskucf = FindAutodeskUcf(ref isCurUcfAutodesk);
                // The active UCF is already a replacement, so nothing is backed up or overwritten.
                if (isCurUcfAutodesk)
                {
                    Utils.WriteLog($"The current UCF file is autodesk UCF file: {_ucfFile}");
                    return;
                }

                if (string.IsNullOrEmpty(_autodeskucf))
                {
                    Utils.WriteLog($"No autodesk UCF file is found under the same folder as {_ucfFile}");
                    return;
                }

                // BackUp swallows its own errors and leaves _bakFile empty when the copy fails, so
                // the check below stops the overwrite whenever no backup exists to restore from.
                BackUp();
                if (string.IsNullOrEmpty(_bakFile))
                {
                    return;
                }
                ReplaceFileContent();
            }
            finally
            {
                WriteBackupInfo();
                Utils.WriteLog($"Handle the MS configure file End.");
            }
        }

        public void ReplaceFileContent()
        {
            if (_isV8i)
            {
                ReplaceFileContent_MSV8i();
            }
            else
            {
                ReplaceFileContent_MSConnect();
            }
        }
        public void ReplaceFileContent_MSConnect()
        {
            try
            {
                // Both files must exist. The old UCF is deleted first because File.Copy without
                // the overwrite flag throws when the destination exists.
                if (File.Exists(_ucfFile) && File.Exists(_autodeskucf))
                {
                    File.Delete(_ucfFile);
                    File.Copy(_autodeskucf, _ucfFile);
                    Utils.WriteLog($"Copy {_autodeskucf} to {_ucfFile}");
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("ReplaceFileContent_MSConnect", ex);
            }
        }
        public void ReplaceFileContent_MSV8i()
        {            
            try
            {
                if (!File.Exists(_cfgFile))
                {
                    Utils.WriteLog($"MS V8i the cfg does not exists: {_cfgFile}");
                    return;
                }
                var lines = new List<string>();
                // The file is read and written with Encoding.Default, so it keeps the system code
                // page. Every line whose trimmed text starts with _USTN_USERNAME is replaced as a
                // whole, indentation included; all other lines are kept in order.
                foreach (var line in File.ReadLines(_cfgFile, Encoding.Default))
                {
                    if (line == null)
                    {
                        continue;
                    }
                    if (line.Trim().StartsWith("_USTN_USERNAME"))
                    {
                        lines.Add("_USTN_USERNAME = autodesk");
                    }
                    else
                    {
                        lines.Add(line);
                    }
                }                
                File.WriteAllLines(_cfgFile, lines, Encoding.Default);          
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("ReplaceFileContent_MSV8i", ex);
            }
        }        

        public void BackUp()
        {
            // The backed-up file is the same one the matching replace method edits: the CFG for
            // V8i, the UCF otherwise.
            string orgFilename = _ucfFile;
            if (_isV8i)
            {
                orgFilename = _cfgFile;
            }

            try
            {
                string barkFile = GetNotExistsBakFile(orgFilename);

                File.Copy(orgFilename, barkFile);
                // The two backup fields are set only after the copy is confirmed on disk, because
                // WriteBackupInfo and RestoreConfigFile depend on them.
                if (File.Exists(barkFile))
                {
                    _bakFile = barkFile;
                    _bakSourceFile = orgFilename;
                    Utils.WriteLog($"Backup: copy file from {orgFilename} to {_bakFile}");
                }
                else
                {
                    Utils.WriteLog($"Fail to backup the file: {orgFilename}");
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("Backup the configure file", ex);
            }
        }

        /// <summary>
        /// Returns the first suffix not yet on disk, so earlier backups are never overwritten. For
        /// example, if "a.ucf.bak0" exists, the loop tries "a.ucf.bak1" and returns it if absent.
        /// </summary>
        public static string GetNotExistsBakFile(string filename)
        {
            int i = 0;
            string barkFile = string.Format("{0}.bak{1}", filename, i++);
            while (File.Exists(barkFile))
            {
                barkFile = string.Format("{0}.bak{1}", filename, i++);
            }

            return barkFile;
        }

        /// <summary>
        /// Checks in this order. If the current UCF name starts with AUTODESK (ignoring case), it
        /// sets the flag and returns empty. Next it tries AUTODESK plus the UCF extension, then the
        /// second fixed name plus that extension, then the first match of AUTODESK*ext in the same
        /// folder only. For a UCF at C:\x\p.ucf, the exact name tried first is C:\x\autodesk.ucf.
        /// </summary>
        public string FindAutodeskUcf(ref bool isCurUcfAutodesk)
        {
            if (!File.Exists(_ucfFile))
            {
                return string.Empty;
            }

            string sPath = Path.GetDirectoryName(_ucfFile);
            string ext = Path.GetExtension(_ucfFile);
            if (Path.GetFileName(_ucfFile).ToLower().StartsWith(AUTODESK))
            {
                isCurUcfAutodesk = true;
                return string.Empty; // _ucfFile is Autodesk ucf already
            }

            string autodeskUcfFile = Path.Combine(sPath, AUTODESK + ext);
            if (File.Exists(autodeskUcfFile))
            {
                return autodeskUcfFile;
            }

            string autodeskUcfFileForC3D = Path.Combine(sPath, "autodeskForC3D" + ext);
            if (File.Exists(autodeskUcfFileForC3D))
            {
                return autodeskUcfFileForC3D;
            }

            var d = new DirectoryInfo(sPath);
            // GetFiles gives no guaranteed order, so when several files match, the one returned
            // may differ between systems.
            FileInfo[] fis = d .GetFiles($"{AUTODESK}*{ext}", SearchOption.TopDirectoryOnly);
            foreach(var fi in fis)
            {
                return fi.FullName; // return first file name
            }

            return string.Empty;
        }

        public void WriteBackupInfo()
        {
            Utils.WriteLog($"WriteBackupInfo infoFile={_backUpInfoFile}, bakSourceFile={_bakSourceFile}; bakFile={_bakFile}");
            try
            {
                var lines = new List<string>();
                lines.Add(_bakSourceFile);
                lines.Add(_bakFile);

                if (!_isV8i)
                {
                    if (!string.IsNullOrEmpty(_ucfFile) && File.Exists(_ucfFile))
                    {
                        string workSpace = string.Empty;
                        string workSet = string.Empty;
                        // This reads _ucfFile after any copy, so when the replacement succeeded
                        // the names come from the replacement's content.
                        var ucfLines = File.ReadAllLines(_ucfFile, Encoding.Default);
                        foreach (var ucfLine in ucfLines)
                        {
                            var line = ucfLine.Trim();
                            if (line.StartsWith(DefinedStrings.USTN_WORKSPACENAME))
                            {
                                // Removes every occurrence of the key and of "=" from the line,
                                // then trims. For example, "KEY = Site" becomes "Site". A later
                                // matching line overwrites an earlier one.
                                workSpace = line.Replace(DefinedStrings.USTN_WORKSPACENAME, string.Empty).Replace("=", string.Empty).Trim();
                            }
                            if (line.StartsWith(DefinedStrings.USTN_WORKSETNAME))
                            {
                                workSet = line.Replace(DefinedStrings.USTN_WORKSETNAME, string.Empty).Replace("=", string.Empty).Trim();
                            }
                        }

                        // A lone workspace or workset is dropped, so readers keep their empty
                        // defaults rather than using half a pair.
                        if (!string.IsNullOrEmpty(workSpace) && !string.IsNullOrEmpty(workSet))
                        {
                            lines.Add(workSpace);
                            lines.Add(workSet);
                        }
                    }
                }

                // Overwrites any existing info file, so stale lines from an earlier run do not
                // remain.
                File.WriteAllLines(_backUpInfoFile, lines, Encoding.Default);
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("WriteBackupInfo", ex);
            }
        }

    }
}
