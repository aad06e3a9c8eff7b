/*
 * Registers an AutoCAD extension that writes a resource-held loading message to the active
 * document's command line on load, and defines two commands that each open a modal form.
 */
using AeccCoGoEditor.My;
using Autodesk.AutoCAD.Runtime;
using CADApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace AeccCoGoEditor
{
    public class CoGoEditor : IExtensionApplication
    {
        public CoGoEditor()
        {
        }

        public void Initialize()
        {
            CADApp.DocumentManager.MdiActiveDocument.Editor.WriteMessage(My.Resources.Resources.AECCTRT_STR_LOADING_COORDINATE_GEOMETRY_EDITOR + "\r\n");
        }

        public void Terminate()
        {
        }

        /// <summary>
        /// The third argument is a resource id for the localized command name, and Modal keeps the
        /// command from running transparently inside another command.
        /// </summary>
        [CommandMethod("AeccCoGoEditor", "AeccCoGoEditor", "AECCTRT_STR_COGOEDITOR", CommandFlags.Modal)]
        public static void AeccTraverse()
        {
            CADApp.ShowModalDialog(new DialogBase());
        }

        [CommandMethod("AeccCoGoEditor", "AeccRPNCalc", "AECCTRT_STR_RPNCALC", CommandFlags.Modal)]
        public static void AeccRPNCalculator()
        {
            CADApp.ShowModalDialog(new FormRPNCalc());
        }
    }
}
