/*
 * Adds debug-message extensions to the AutoCAD editor; the string overload has an empty body, so
 * messages from both overloads are discarded.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.UiCogo
{
    public static class EditorExtensionClass
    {

        public static void WriteDebugMessage(this Editor editor, string msg)
        {
        }

        public static void WriteDebugMessage(this Editor editor, System.Exception ex)
        {
            // Forwards the full exception text to the string overload.
            editor.WriteDebugMessage(ex.ToString());
        }
    }
}
