/*
 * Static helpers for logging and for finding the DGN application processes. WriteLog prints to the
 * console when IsConsoleLog is set and appends to a daily file in the temp folder when IsWriteLog
 * is set; both start off. AllMicrostationProcesses looks up processes by the fixed names in
 * _dgnExeList, filling the list on first use. KillMicrostation, IsMicrostationRunning and
 * QuitMicroStation all use that lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace TalneZo
{
    class Utils
    {
        /// <summary>
        /// Base path only. WriteToLogFile adds ".year-month-day.txt" without zero padding, so each
        /// day gets its own file.
        /// </summary>
        static readonly string _LogFile = System.IO.Path.GetTempPath() + "ExportC3DDrawing";

        static bool __isWriteLog = false;
        internal static bool IsWriteLog
        {
            get { return __isWriteLog; }
            set { __isWriteLog = value; }
        }

        static bool __isConsoleLog = false;
        internal static bool IsConsoleLog
        {
            get { return __isConsoleLog; }
            set { __isConsoleLog = value; }
        }

        /// <summary>
        /// Console output does not depend on IsWriteLog; only the file write is gated by it.
        /// </summary>
        internal static void WriteLog(string str, int skipFrame = 3)
        {
            if (IsConsoleLog)
            {
                Console.WriteLine(str);
            }

            if (!IsWriteLog) { return; }

            WriteToLogFile(str, _LogFile, skipFrame, false);
        }

        private static void WriteToLogFile(string str, string logfile, int skipFrame, bool pureLog = false)
        {
            try
            {
                // FileMode.Append creates the file if it is missing. The file is opened and closed
                // on each call, so no handle stays open between writes.
                FileStream fstream = new FileStream(logfile + String.Format(".{0}-{1}-{2}.txt", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day), FileMode.Append, FileAccess.Write);
                StreamWriter writer = new StreamWriter(fstream);

                if (pureLog)
                {
                    Trace.WriteLine(str);
                    writer.WriteLine(str);
                }
                else
                {
                    string CInfo = DateTime.Now.ToString() + " " + str;
                    Trace.WriteLine(CInfo);
                    writer.WriteLine(CInfo);
                }

                writer.Close();
                fstream.Close();
            }
            catch
            {                
            }
        }

        /// <summary>
        /// Takes the frame skipFrame levels up the stack. File and line are included only when
        /// debug symbols supply a line number; otherwise only the method is shown.
        /// </summary>
        private static string CodeInfo(int skipFrame)
        {
            StackFrame sf = new StackFrame(skipFrame, true);
            string sFileName = sf.GetFileName();
            if (sf.GetFileLineNumber() > 0)
            {
                return String.Format(" ;File={0} Line={1} Method={2}", Path.GetFileName(sFileName), sf.GetFileLineNumber(), sf.GetMethod());
            }
            else
            {
                return String.Format(" ;Method={0}", sf.GetMethod());
            }
        }

        /// <summary>
        /// Logs only the exception message, not its type or stack trace.
        /// </summary>
        internal static void WriteExceptionLog(string exceptionPoint, Exception ex)
        {
            WriteLog(string.Format("!Exception here - {0}, {1}", exceptionPoint, ex.Message));
        }

        /// <summary>
        /// The names have no extension because Process.GetProcessesByName expects it that way. The
        /// list is filled only when empty, so repeated calls do not add duplicates.
        /// </summary>
        internal static List<Process> AllMicrostationProcesses()
        {
            if (_dgnExeList.Count == 0)
            {
                _dgnExeList.Add("ustation");
                _dgnExeList.Add("microstation");
                _dgnExeList.Add("openroadsdesigner");
            }

            List<Process> microstationProcesses = new List<Process>();
            foreach (string processName in _dgnExeList)
            {
                microstationProcesses.AddRange(Process.GetProcessesByName(processName));
            }
            return microstationProcesses;
        }

        internal static void KillMicrostation()
        {
            try
            {
                List<Process> microstationProcesses = AllMicrostationProcesses();
                // The catch is outside the loop, so if one Kill throws, the remaining processes
                // are left running.
                foreach (Process p in microstationProcesses)
                {
                    WriteLog("Kill process: " + p.ProcessName);
                    p.Kill();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing when no listed process is running. Otherwise it calls Quit on pApp and
        /// sleeps 3 seconds to give the process time to exit; it never kills.
        /// </summary>
        internal static void QuitMicroStation(DgnApi msApi, bool waitQuit)
        {
            if (!IsMicrostationRunning())
            {
                return;
            }

            if (msApi.pApp != null)
            {
                try
                {
                    WriteLog("MS Quiting.");
                    msApi.pApp.Quit();
                    Thread.Sleep(3000);
                }
                catch (Exception ex)
                {
                    WriteExceptionLog("MS Quiting.", ex);
                }
            }
        }

        internal static bool IsMicrostationRunning()
        {
            int iCount = AllMicrostationProcesses().Count;

            if (iCount > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// "C:\x" becomes "C:\x\", while "C:\x\" is returned unchanged.
        /// </summary>
        internal static string PathAppendSlashOnNeeded(string sPath)
        {
            return sPath + (sPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? string.Empty : Path.DirectorySeparatorChar.ToString());
        }

        internal static string GetCurModulePath()
        {
            return Utils.PathAppendSlashOnNeeded(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        /// <summary>
        /// Shared by every caller of AllMicrostationProcesses and filled lazily there.
        /// </summary>
        internal static List<string> _dgnExeList = new List<string>();
    }
}
