using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.AeccExportToDwgDgn.Source;
using Autodesk.Civil.AeccExportToDwgDgn.View;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;

[assembly: ExtensionApplication(typeof(Autodesk.Civil.AeccExportToDwgDgn.ExtensionApplication))]

namespace Autodesk.Civil.AeccExportToDwgDgn
{
    /// <summary>
    /// The plug-in: its command EXPORTC3DDRAWING opens the export window; the export sends the same
    /// command to itself for each layout that it exports, which then runs ExportOneLayoutToDwg.
    /// </summary>
    public class ExtensionApplication : IExtensionApplication
    {
        /// <summary>The export window (a WPF window) while it is open: the owner of the dialogs that it shows.</summary>
        internal static object mainWind;

        public void Initialize() { }

        public void Terminate() { }

        [CommandMethod("EXPORTC3DDRAWING", CommandFlags.Session)]
        public static void ExportC3DDrawing()
        {
            if (Utils.ExportingOneLayoutToDwg)
            {
                Utils.ExportingOneLayoutToDwg = false;
                ExportCommand.ExportOneLayoutToDwg();
                return;
            }
            ShowExportWindow();
        }

        private static void ShowExportWindow()
        {
            var window = new ExportWindow { DataContext = new ExportViewModel() };
            mainWind = window;
            try
            {
                window.ShowDialog();
            }
            finally
            {
                mainWind = null;
            }
        }
    }
}
