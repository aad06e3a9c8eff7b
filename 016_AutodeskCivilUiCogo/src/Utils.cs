/*
 * Logging helpers. WriteLog appends timestamped lines to a temp-folder file and to Trace only when
 * ShowLog is true, and it is false here. WriteDebugLog has an empty string overload, so exceptions
 * that other classes log through it are discarded.
 */
using System;
using System.Diagnostics;
using System.IO;


namespace Autodesk.Civil.UiCogo
{
    public static class Utils
    {
        /// <summary>
        /// Built from the user's temp path, so each user has a separate log file.
        /// </summary>
        private static readonly string LogFile =
            Path.GetTempPath() + "AeccUiCogoMgd_Log.txt";

        private static readonly bool ShowLog = false;

        /// <summary>
        /// The log text will be written into %AppData%\Local\Temp\AeccUiCogoMgd_Log.txt
        /// </summary>
        /// <param name="str"></param>
        internal static void WriteLog(string str)
        {
            if (!ShowLog)
            {
                return;
            }
            try
            {
                var directory = Path.GetDirectoryName(LogFile);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // Append mode creates the file when it is missing and otherwise adds to its end.
                var fileStream = new FileStream(LogFile, FileMode.Append, FileAccess.Write);
                var streamWriter = new StreamWriter(fileStream);
                string sWrite = DateTime.Now.ToString() + " " + str;
                Trace.WriteLine(sWrite); //for debug 
                streamWriter.WriteLine(sWrite);
                streamWriter.Close();
                fileStream.Close();
            }
            catch (Exception e)
            {
                //ignore
            }

        }

        internal static void WriteDebugLog(string str)
        {
        }

        internal static void WriteDebugLog(Exception ex)
        {
            WriteDebugLog(ex.ToString());
        }
    }

}
