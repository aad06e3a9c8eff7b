/*
 * Writes diagnostic messages to the console and to a daily text file in the temp directory,
 * switched by static flags that callers set.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Bentley.MstnPlatformNET;

namespace BranoTra
{
    class Utils
    {
        /// <summary>
        /// Fixed at false, so WriteDebugLog writes nothing and no caller location is added to log
        /// lines.
        /// </summary>
        internal static bool _isWriteDebugLog { get { return false; } }
        /// <summary>
        /// Base path only: WriteToLogFile adds .year-month-day.txt without zero padding, so each
        /// day gets one file.
        /// </summary>
        static readonly string _LogFile = System.IO.Path.GetTempPath() + "ExportC3DDrawing";

        static bool __isWriteLog = false;
        static bool __isConsoleLog = false;
        internal static bool IsWriteLog { get { return __isWriteLog; } set { __isWriteLog = value; } }
        internal static bool IsConsoleLog { get { return __isConsoleLog; } set { __isConsoleLog = value; } }

        internal static void WriteDebugLog(string str, int skipFrame = 3)
        {
            if (!_isWriteDebugLog) return;
            WriteToLogFile(str, _LogFile, skipFrame);
        }
        /// <summary>
        /// Console output depends only on IsConsoleLog and happens even when file logging is off.
        /// </summary>
        internal static void WriteLog(string str, int skipFrame = 3)
        {
            if (IsConsoleLog) Console.WriteLine(str);
            if (!IsWriteLog) return;
            WriteToLogFile(str, _LogFile, skipFrame);
        }
        /// <summary>
        /// Appends to the day's file, creating it if needed, and puts a timestamp first unless
        /// pureLog is set; the same text also goes to Trace. Every exception is swallowed, so a
        /// failed write never reaches the caller.
        /// </summary>
        static void WriteToLogFile(string str, string logfile, int skipFrame, bool pureLog = false)
        {
            try
            {
                System.IO.FileStream f = new System.IO.FileStream(logfile + string.Format(".{0}-{1}-{2}.txt", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day), System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter st = new System.IO.StreamWriter(f);
                if (pureLog)
                {
                    System.Diagnostics.Trace.WriteLine(str);
                    st.WriteLine(str);
                }
                else
                {
                    string s = System.DateTime.Now.ToString() + " " + str;
                    if (_isWriteDebugLog)
                    {
                        s += CodeInfo(skipFrame);
                    }
                    System.Diagnostics.Trace.WriteLine(s);
                    st.WriteLine(s);
                }
                st.Close();
                f.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Frame 0 is CodeInfo, 1 is WriteToLogFile and 2 is WriteLog, so the default skip of 3
        /// reaches WriteLog's caller. File and line appear only when line info exists.
        /// </summary>
        static string CodeInfo(int skipFrame)
        {
            System.Diagnostics.StackFrame f = new System.Diagnostics.StackFrame(skipFrame, true);
            string s = f.GetFileName();
            if (f.GetFileLineNumber() > 0)
            {
                return (string.Format(" ;File={0} Line={1} Method={2}", System.IO.Path.GetFileName(s), f.GetFileLineNumber(), f.GetMethod()));
            }
            else
            {
                return (string.Format(" ;Method={0}", f.GetMethod()));
            }
        }

        internal static void WriteExceptionLog(string exceptionPoint, Exception ex)
        {
            WriteLog(string.Format("!Exception here - {0}, {1}", exceptionPoint, ex.Message));
        }
    }
}
