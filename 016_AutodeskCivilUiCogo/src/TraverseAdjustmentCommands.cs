/*
 * Registers the TraverseAdjustment command, which opens a single modeless BalanceWindow, binds it
 * to the current document and refreshes its UI. AeccTraverseAdjustmentWithTraverseFile reads a
 * traverse file path left in a temporary file under the roaming AppData folder, deletes that file,
 * opens the window through the same command path, and passes the file name to it.
 */
using System;
using System.Windows;
using Autodesk.Civil.UiCogo.ViewModel;
using Autodesk.Civil.UiCogo.View;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using System.IO;

using System.Security.AccessControl;
using System.Security.Principal;

namespace Autodesk.Civil.UiCogo
{
 


    public class TraverseAdjustmentCommands
    {
       
        /// <summary>
        /// Shared by both entry points; nothing here sets it back to null, so the command opens the
        /// window only the first time.
        /// </summary>
        public static BalanceWindow TraverseAdjustmentWindow;

        [CommandMethod("TraverseAdjustment")]
        public static void TraverseAdjustment()
        {
            if (TraverseAdjustmentWindow == null)
            {
                TraverseAdjustmentWindow = new BalanceWindow();
                

             
                Application.ShowModelessWindow(TraverseAdjustmentWindow);
                TraverseAdjustmentWindow.WindowState = System.Windows.WindowState.Normal;
                TraverseAdjustmentWindow.Activate();
                // Switching Topmost on and then off brings the window to the front without keeping
                // it above other windows.
                TraverseAdjustmentWindow.Topmost = true;
                TraverseAdjustmentWindow.Topmost = false;
                TraverseAdjustmentWindow.Focus();


                // The view-model manager gets the active document before ForceUpdateUI, so the
                // refresh reflects that document.
                BalanceViewModelMgr.SetActivatedDocument(Application.DocumentManager.CurrentDocument);

                TraverseAdjustmentWindow.ForceUpdateUI();
            }
        }

        public static void AeccTraverseAdjustmentWithTraverseFile()
        {
            string appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string tempfile = appDataPath+"\\tmp_traverseFileLocation.txt";
            if (!File.Exists(tempfile))
            {
                return;
            }

            string trvFileName = string.Empty;
            using (var reader = new StreamReader(tempfile))
            {
                while (!reader.EndOfStream)
                {
                    // Lines are joined without separators, so a path split across lines is rebuilt
                    // as a single string.
                    trvFileName += reader.ReadLine();
                }
            }
            // Deleted after reading, so each handoff of a file name is used once.
            File.Delete(tempfile);

            TraverseAdjustment();
            
            // If the window already existed, TraverseAdjustment did nothing, and the existing
            // window still receives the new file name.
            TraverseAdjustmentWindow.UpdateUIWithFileNameChange(trvFileName);
        }
    }
}
