/*
 * Undoes what ApplyAutodeskConfig did, using the info file it wrote. The constructor reads the
 * source and backup paths from the first two lines, copies the backup back over the source, then
 * deletes the temp files. A missing info file, fewer than two lines, or an empty line leaves the
 * fields empty, so nothing is restored. The info file itself is deleted in every case.
 */
using System;
using System.IO;
using System.Text;

namespace TalneZo
{
    class RestoreConfigFile
    {
        private string _bakSourceFile;
        private string _bakFile;
        private string _backUpInfoFile;
        /// <summary>
        /// Set only in the catch of ResetBackUpFileToSource, so the backup is kept whenever the
        /// copy-back throws.
        /// </summary>
        private bool _restoreFailed;

        public RestoreConfigFile(string backUpInfoFile)
        {
            _backUpInfoFile = backUpInfoFile;
            ReadBackupFile(backUpInfoFile);
            ResetBackUpFileToSource();
            // Temp files are removed even when restore did not happen. A backup that failed to copy
            // back is kept.
            RemoveTempFiles();
        }

        private void RemoveTempFiles()
        {
            if (!_restoreFailed)
            {
                DeleteFile(_bakFile);
            }
            DeleteFile(_backUpInfoFile);
        }

        /// <summary>
        /// Errors are logged and swallowed, so a failed delete of one file does not stop the other.
        /// </summary>
        private void DeleteFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                    Utils.WriteLog("Delete temp file:" + fileName);
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("DeleteFile", ex);
            }
        }

        private void ReadBackupFile(string backUpInfoFile)
        {
            if (!File.Exists(backUpInfoFile))
            {
                return;
            }

            string[] lines = File.ReadAllLines(backUpInfoFile, Encoding.Default);
            if (lines.Length >= 2)
            {
                _bakSourceFile = lines[0];
                _bakFile = lines[1];
            }
        }

        /// <summary>
        /// The source is deleted before copying because File.Copy without overwrite throws on an
        /// existing destination. If the delete or copy throws, _restoreFailed keeps the backup on
        /// disk.
        /// </summary>
        public void ResetBackUpFileToSource()
        {
            if (string.IsNullOrEmpty(_bakSourceFile) || string.IsNullOrEmpty(_bakFile))
            {
                return;
            }

            Utils.WriteLog("ResetBackUpFileToSource");
            if (!File.Exists(_bakFile))
            {
                Utils.WriteLog("Not exists:" + _bakFile);
                return;
            };

            try
            {
                if (File.Exists(_bakSourceFile))
                {
                    File.Delete(_bakSourceFile);
                }
                File.Copy(_bakFile, _bakSourceFile);
                Utils.WriteLog($"Copy from {_bakFile} to {_bakSourceFile}");
            }
            catch (Exception ex)
            {
                _restoreFailed = true;
                Utils.WriteExceptionLog("ResetBackUpFileToSource", ex);
            }
        }
    }
}
