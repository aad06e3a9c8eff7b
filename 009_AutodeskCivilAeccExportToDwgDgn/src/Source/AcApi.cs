using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    /// <summary>
    /// The host's documents as the export uses them: the current one, opening a drawing (the
    /// export closes what it opened), activating and saving.
    /// </summary>
    class AcApi
    {
        internal static Document CurDoc => Application.DocumentManager.MdiActiveDocument;

        internal static Database CurDatabase => CurDoc?.Database;

        /// <summary>The open document of the drawing file (opened from it, or its drawing saved to it).</summary>
        internal static Document FindOpenDocument(string dwgFile)
        {
            string full = Path.GetFullPath(dwgFile);
            return Application.DocumentManager.Cast<Document>()
                .FirstOrDefault(d => string.Equals(Path.GetFullPath(d.Name), full, StringComparison.OrdinalIgnoreCase)
                                  || string.Equals(Path.GetFullPath(d.Database.Filename), full, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Makes the document current again if it is still open.</summary>
        internal static void SetCurDocument(Document doc)
        {
            if (doc != null && Application.DocumentManager.Cast<Document>().Contains(doc))
            {
                Application.DocumentManager.MdiActiveDocument = doc;
            }
        }

        internal static bool ActivateTheDrawingIfOpened(string dwgFile)
        {
            Document doc = FindOpenDocument(dwgFile);
            if (doc == null)
            {
                return false;
            }
            Application.DocumentManager.MdiActiveDocument = doc;
            return true;
        }

        internal static void SaveCurDocAs(string dwgFile)
        {
            CurDatabase.SaveAs(dwgFile, DwgVersion.Current);
        }

        /// <summary>Opens the drawing as the current document; the export closes it when done.</summary>
        internal static bool OpenTheDrawingAndSetCurrent(string dwgFile)
        {
            try
            {
                if (!ActivateTheDrawingIfOpened(dwgFile))
                {
                    Application.DocumentManager.Open(dwgFile, false);
                    ExportViewModel.DocsShouldBeClosed.Add(dwgFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("OpenTheDrawingAndSetCurrent " + dwgFile, ex);
                return false;
            }
        }
    }
}
