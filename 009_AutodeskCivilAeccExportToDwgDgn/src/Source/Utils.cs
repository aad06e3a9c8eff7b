using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ExportLayout;
using Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;
using Autodesk.Civil.AeccUiMgd;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    /// <summary>
    /// The export's helpers: the log, temporary drawings, files and folders, versions, the
    /// current drawing's space, and the DGN mapping file.
    /// </summary>
    class Utils
    {
        #region log
        /// <summary>Always false, so WriteDebugLog writes nothing.</summary>
        internal static bool _isWriteDebugLog { get { return false; } }
        /// <summary>Base path only; a dated suffix gives one file per day, as TalneZo.exe writes.</summary>
        static readonly string _LogFile = Path.GetTempPath() + "ExportC3DDrawing";

        internal static bool IsWriteLog { get; set; }

        internal static void WriteLog(string str, int skipFrame = 3)
        {
            if (!IsWriteLog) return;
            WriteToLogFile(DateTime.Now.ToString() + " " + str);
        }

        internal static void WriteDebugLog(string str, int skipFrame = 3)
        {
            if (!_isWriteDebugLog) return;
            WriteToLogFile(DateTime.Now.ToString() + " " + str);
        }

        static void WriteToLogFile(string str)
        {
            try
            {
                File.AppendAllText(_LogFile + string.Format(".{0}-{1}-{2}.txt", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day), str + Environment.NewLine);
                Trace.WriteLine(str);
            }
            catch
            {
            }
        }

        internal static void WriteExceptionLog(string exceptionPoint, Exception ex)
        {
            WriteLog(string.Format("!Exception here - {0}, {1}", exceptionPoint, ex.Message));
        }

        internal static void WriteExceptionDebugLog(string exceptionPoint, Exception ex)
        {
            WriteDebugLog(string.Format("!Exception here - {0}, {1}", exceptionPoint, ex.Message));
        }

        internal static void PrintTimeSpanLog(TimeSpan startTime)
        {
            WriteLog(string.Format("costs {0:F1} seconds", new TimeSpan(DateTime.Now.Ticks).Subtract(startTime).TotalSeconds));
        }
        #endregion

        #region the export's state
        /// <summary>The layout that the EXPORTC3DDRAWING command exports next.</summary>
        internal static ExportOneLayoutInfo ExportOneLayoutInfo { get; set; }

        /// <summary>Set while the export sends EXPORTC3DDRAWING to itself for one layout.</summary>
        internal static bool ExportingOneLayoutToDwg { get; set; }

        /// <summary>Destination names that the user renamed (an empty name skips that file).</summary>
        internal static Dictionary<string, string> OriginalNameResolvedName_Map { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The second CAD program is installed: its interop DLL lies beside this plug-in, as TalneZo.exe finds it.</summary>
        internal static bool IsMicroStationInstalled => File.Exists(GetCurModulePath() + "Bentley.Interop.MicroStationDGN.dll");

        /// <summary>Tells the civil objects that an explode is for the export.</summary>
        internal static void SetAeccBaseServicesExportToDwgDgnFlag(bool exporting)
        {
            ObjectExploder.SetExportToDwgDgnFlag(exporting);
        }
        #endregion

        #region files
        internal static string GetCurModulePath()
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
        }

        static readonly List<string> _tempDwgFiles = new List<string>();

        /// <summary>A temporary drawing name not taken yet, from the drawing's name (site.dwg → site_1.dwg in the temp folder); it is deleted after the layout's export.</summary>
        internal static string GetNotExistingTempDwgFile(string dwgFile)
        {
            string name = Path.GetFileNameWithoutExtension(dwgFile);
            int i = 1;
            string tempFile;
            do
            {
                tempFile = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}.dwg", name, i++));
            }
            while (File.Exists(tempFile) || _tempDwgFiles.Contains(tempFile));
            _tempDwgFiles.Add(tempFile);
            return tempFile;
        }

        /// <summary>Deletes the temporary drawings that are no longer open.</summary>
        internal static void DeleteTempDwgFiles()
        {
            foreach (string file in _tempDwgFiles.ToList())
            {
                if (AcApi.FindOpenDocument(file) == null)
                {
                    DeleteFile(file);
                    _tempDwgFiles.Remove(file);
                }
            }
        }

        internal static void DeleteFile(string file)
        {
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                WriteExceptionLog("DeleteFile " + file, ex);
            }
        }

        internal static bool IsValidFile(string file)
        {
            try
            {
                return !string.IsNullOrEmpty(Path.GetFileName(Path.GetFullPath(file)));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>A file that does not exist yet, or one that is not read-only.</summary>
        internal static bool FileWriteable(string file)
        {
            return IsValidFile(file) && (!File.Exists(file) || !new FileInfo(file).IsReadOnly);
        }

        internal static bool FileNotWriteable(string file)
        {
            return !FileWriteable(file);
        }

        internal static bool CreateDirIfNotExists(string file)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                return true;
            }
            catch (Exception ex)
            {
                WriteExceptionLog("CreateDirIfNotExists " + file, ex);
                return false;
            }
        }
        #endregion

        #region drawings
        internal static DwgVersion ToDwgVersion(ExportSaveFormat format)
        {
            return (DwgVersion)format;
        }

        internal static ExportSaveFormat ToExportSaveFormat(DwgVersion version)
        {
            return (ExportSaveFormat)version;
        }

        /// <summary>Reads a drawing into a database of its own (not opened in the editor); null when it cannot.</summary>
        internal static Database GetDbByReadDwgFile(string dwgFile)
        {
            try
            {
                Database db = new Database(false, true);
                db.ReadDwgFile(dwgFile, FileShare.ReadWrite, true, string.Empty);
                return db;
            }
            catch (Exception ex)
            {
                WriteExceptionLog("GetDbByReadDwgFile " + dwgFile, ex);
                return null;
            }
        }

        internal static bool SaveToDwg(Database db, string dwgFile, ExportSaveFormat format)
        {
            try
            {
                db.SaveAs(dwgFile, ToDwgVersion(format));
                return File.Exists(dwgFile);
            }
            catch (Exception ex)
            {
                WriteExceptionLog("SaveToDwg " + dwgFile, ex);
                return false;
            }
        }

        internal static bool IsCurrentDwgUnSaved()
        {
            return Convert.ToInt32(Application.GetSystemVariable("DBMOD")) != 0;
        }

        internal static bool DbHasCivilEntities(Database db)
        {
            return new HandleAeccEntities(db, false).HasC3DEntities();
        }

        internal static void SwitchCurDocToModelSpace()
        {
            using (AcApi.CurDoc.LockDocument())
            {
                LayoutManager.Current.CurrentLayout = Layout.ModelName;
            }
        }

        /// <summary>Writes the current drawing's model space to a new drawing file of the format.</summary>
        internal static void WblockObjectsToNewDb(string destDwgFile, ExportSaveFormat format)
        {
            using (Database db = AcApi.CurDatabase.Wblock())
            {
                SaveToDwg(db, destDwgFile, format);
            }
        }

        /// <summary>Detaches the drawing's xrefs; true when it had any.</summary>
        internal static bool DetachDBXrefs(Database db)
        {
            XrefGraph xg = db.GetHostDwgXrefGraph(false);
            for (int i = 1; i < xg.NumNodes; i++)
            {
                db.DetachXref(xg.GetXrefNode(i).BlockTableRecordId);
            }
            return xg.NumNodes > 1;
        }

        /// <summary>The layout engine of this host converts texts to MTexts when asked.</summary>
        internal static bool CanExportLayoutEngineTreatTextAsMText()
        {
            return typeof(CustomObjectConversionSettings).GetProperty("TreatTextAsMText") != null;
        }

        /// <summary>
        /// Explodes an entity of the current drawing: gives the pieces (not yet in the drawing) and
        /// the block record that holds the entity; the entity is erased when asked.
        /// </summary>
        internal static DBObjectCollection ExplodeEntityAtCurDB(ObjectId entityId, ref ObjectId blockTableRecordId, bool eraseEntity)
        {
            DBObjectCollection pieces = new DBObjectCollection();
            using (Transaction trans = AcApi.CurDatabase.TransactionManager.StartTransaction())
            {
                Entity entity = (Entity)trans.GetObject(entityId, OpenMode.ForWrite);
                entity.Explode(pieces);
                blockTableRecordId = entity.BlockId;
                if (eraseEntity)
                {
                    entity.Erase();
                }
                trans.Commit();
            }
            return pieces;
        }

        /// <summary>Closes the open documents of these files, discarding their changes, and empties the list.</summary>
        internal static void CloseDocumentsByFileNames(List<string> fileNames)
        {
            foreach (string file in fileNames.ToList())
            {
                Document doc = AcApi.FindOpenDocument(file);
                if (doc != null)
                {
                    doc.CloseAndDiscard();
                }
                fileNames.Remove(file);
            }
        }
        #endregion

        #region DGN mapping
        /// <summary>The DGN export's setups file of the host (used when the second program is not installed).</summary>
        internal static string GetDgnMappingFilePath()
        {
            return GetCurModulePath() + "dgnsetups.ini";
        }

        /// <summary>The names of the mapping setups of the setups file (read again when asked).</summary>
        internal static void GetDgnMappingSetupsFromIniFile(out List<string> names, bool reload)
        {
            if (reload)
            {
                DgnSetupsIniFile.GlobalDgnSetupsIniFile = null;
            }
            names = DgnSetupsIniFile.GlobalDgnSetupsIniFile._dgnMappingSetups.Select(s => s.Name).ToList();
        }
        #endregion
    }
}
