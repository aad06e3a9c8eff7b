/*
 * Extends the AutoCAD Editor with WriteDebugMessage; the Exception overload turns the exception
 * into text with ToString, which includes message and stack trace, and hands that text to the
 * string overload.
 */
using System;
using System.Windows;

using ACadAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TCADDOC = Autodesk.AutoCAD.ApplicationServices.Document;
using Acaddbsrvices = Autodesk.AutoCAD.DatabaseServices;
using ACW = Autodesk.AutoCAD.Windows;
using ACM = Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;

namespace IxmeLin
{
    public static class EditorExtensionClass
    {
        public static void WriteDebugMessage(this Editor editor, string msg)
        {
        }

        public static void WriteDebugMessage(this Editor editor, System.Exception ex)
        {
            WriteDebugMessage(editor, ex.ToString());
        }

    }
}
