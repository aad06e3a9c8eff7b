/*
 * WriteLog appends a timestamped line to IxmeLin_Log.txt in the temp folder and to Trace when
 * ShowLog is true, sending failures to WriteDebugLog, which forwards exceptions to
 * Utilities.WriteExceptionLog.
 */
using System;
using System.Diagnostics;
using System.IO;

using ACadAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using ACM = Autodesk.AutoCAD.Colors;
using ACW = Autodesk.AutoCAD.Windows;
using TCADDOC = Autodesk.AutoCAD.ApplicationServices.Document;

namespace IxmeLin
{
    public static class Utils
    {
        readonly static string LogFile = Path.GetTempPath() + @"IxmeLin_Log.txt";
        readonly static bool ShowLog = false;

        // This is for internal Log use....

        internal static void WriteLog(string str)
        {
            

            if (ShowLog == false)
                return;
            try
            {
                // The folder is created first because FileStream in Append mode creates a missing
                // file but not a missing folder.
                string dirName = Path.GetDirectoryName(LogFile);
                if (Directory.Exists(dirName) == false)
                {
                    Directory.CreateDirectory(dirName);
                }
                FileStream fs = new FileStream(LogFile,
                  FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);

                string strLog = DateTime.Now.ToString()+" " + str;

                Trace.WriteLine(strLog);

                sw.WriteLine(strLog);
                sw.Close();
                fs.Close();
            }
            catch (System.Exception e)
            {
                WriteDebugLog(e);
            }
        }

        internal static void WriteDebugLog(string str)
        {
        }

        internal static void WriteDebugLog(System.Exception ex)
        {
            // The exception text goes to the string overload and the exception object to
            // Utilities.WriteExceptionLog.
            WriteDebugLog(ex.ToString());
            Utilities.WriteExceptionLog(ex);
        }
    }
}
