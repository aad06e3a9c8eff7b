/*
 * Batch-exports the checked layouts of Civil 3D drawings to DWG or DGN files, driven by the tree
 * items held in the view model. Execute walks the drawings, and ExportOneDrawing handles each
 * checked layout. For each one it resolves the target names, opens a temporary copy of the
 * drawing, switches to the layout and exports it. That export runs either by calling
 * ExportOneLayoutToDwg directly or by sending the EXPORTC3DDRAWING command, and both routes read
 * the shared Utils.ExportOneLayoutInfo. For DGN output, the intermediate DWG is converted either
 * by an external process, when MicroStation is installed, or by ObjectExploder.ConvertDwgToDgn
 * with a DGN setups ini whose export section is rewritten before the run and restored after it.
 * The static _viewModel and lastDestDwgFile are shared by every static helper, progress goes to
 * ExportViewModel.PregressInfo, and the user's cancel flag is checked between steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;
using Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities;
using Autodesk.Civil.AeccExportToDwgDgn.Properties;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ExportLayout;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using Autodesk.Civil.Internal;

using Autodesk.Civil.AeccUiMgd;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    using Settings = Autodesk.Civil.AeccExportToDwgDgn.Properties.Settings;

    public class ExportCommand : ICommand
    {
        /// <summary>
        /// Joins a color book name and a color name into the key used to look up DwgToDgnColors in
        /// a DGN mapping setup; for example, book "BookA" and color "Red 1" give "BookA|:Red 1".
        /// </summary>
        private const string MAPPING_SETUP_ITEM_NAME_SEPARATOR = "|:";

        /// <summary>
        /// Stores the view model in the static _viewModel field, so the most recently constructed
        /// command supplies the settings and cancel flag that all static helpers below read.
        /// </summary>
        public ExportCommand(ExportViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        #region ICommand Members
        /// <summary>
        /// Every query raises CanExecuteChanged with a null sender and null arguments before
        /// returning true, so the command is always reported as executable.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(null, null);
            }
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Runs the whole export. The finally block always puts things back, even after an
        /// exception: it restores the previously active document and layout, closes the documents
        /// queued in DocsShouldBeClosed, deletes temporary DWG files, restores the DGN ini backup
        /// when one was taken, and logs the end waypoint.
        /// </summary>
        public void Execute(object parameter)
        {
            // prepare the parameters for export one by one
            lastDestDwgFile = string.Empty;
            
            if (_viewModel.ExportLayoutsForBind == null)
            {
                return;
            }
            
            int totalOutputFilesNum = _viewModel.GetTotalOutputFileNum();
            // With nothing to export, the progress dialog is set straight to its finished state: 0
            // of 0 files, a full bar and OK enabled. This also avoids dividing by zero when the
            // progress fraction is computed below.
            if (totalOutputFilesNum == 0)
            {
                ExportViewModel.PregressInfo.Info1 = string.Format(Resources.ProgressingFileInfo, string.Empty);
                ExportViewModel.PregressInfo.Info2 = string.Format(Resources.ExportedFilesInfo, 0, 0);
                ExportViewModel.PregressInfo.ProgressValue = 1;
                ExportViewModel.PregressInfo.OKButtonIsEnabled = true;
                ExportViewModel.PregressInfo.CancelButtonIsEnabled = false;
                return;
            }
            
            // Kept as a double so the progress fraction dExportedFilesNum / dTotalOutputFilesNum
            // is a real division rather than integer division.
            double dTotalOutputFilesNum = totalOutputFilesNum;

            ExportViewModel.PregressInfo.ClearFailedFileList();

            // The active document and layout are captured before any temp copies are opened, so
            // the finally block can switch the user back to where they were.
            Document oldActiveDoc = AcApi.CurDoc;
            string curLayoutBeforeExport = LayoutManager.Current.CurrentLayout;

            FindAndCloseAcadDialogs.Start();

            bool bExportToDgn = _viewModel.SelectedExportFileType == ViewModelEnum.ExportFileType.ExDgn;
            // Only the path without MicroStation uses the DGN setups ini, so only that path backs
            // up and rewrites it. The matching restore in the finally block uses the same
            // condition.
            if (bExportToDgn && !Utils.IsMicroStationInstalled)
            {
                this.HandleDgnsetupsIniFileBeforeExport();
            }

            // Counts output files that have been started, not ones that succeeded.
            // ExportOneDrawing increments it through ref, and it is reported as NumberTotal in the
            // end waypoint.
            double dExportedFilesNum = 0;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                Utils.WriteLog(string.Format("--- Export Start ---"), 3);

                // add waypoint api
                AdpWaypoint waypoint = new AdpWaypoint("CIV3D.ExportC3DDrawingBegin");
                waypoint.addAttribute("ToDwgOrDgn", bExportToDgn ? "dgn" : "dwg", false);
                waypoint.addAttribute("IsMicroStationInstalled", Utils.IsMicroStationInstalled ? "yes" : "no", false);
                waypoint.reached();

                // begin export start
                ExportViewModel.DocsShouldBeClosed.Clear();

                List<string> exportFailedSourceFiles = new List<string>();
            
                ExportViewModel.PregressInfo.Info1 = string.Format(Resources.ProgressingFileInfo, string.Empty);
                ExportViewModel.PregressInfo.Info2 = string.Format(Resources.ExportedFilesInfo, dExportedFilesNum, dTotalOutputFilesNum);
                int exportFailedFileListCount = ExportViewModel.PregressInfo.ExportFailedFileListCount;
                ExportViewModel.PregressInfo.Info3 = string.Format(Resources.ExportFailInfo, exportFailedFileListCount);
                ExportViewModel.PregressInfo.ErrorInfoIsVisible = exportFailedFileListCount > 0;
                // While the export runs, OK is disabled and Cancel is enabled; the finally block
                // swaps them back.
                ExportViewModel.PregressInfo.OKButtonIsEnabled = false;
                ExportViewModel.PregressInfo.CancelButtonIsEnabled = true;
                ExportViewModel.PregressInfo.ProgressValue = dExportedFilesNum / dTotalOutputFilesNum;

                List<ExportTreeViewItem> exportOneDrawings = _viewModel.ExportLayoutsForBind.ExportLayouts;
                foreach (ExportTreeViewItem oneDrawing in exportOneDrawings)
                {
                    // The cancel flag is checked between drawings. ExportOneDrawing also checks it
                    // between the steps of each layout.
                    if (_viewModel.CanceledByUser)
                    {
                        break;
                    }

                    ExportOneDrawing(oneDrawing, dTotalOutputFilesNum, ref dExportedFilesNum);
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("ExportCommand.Execute", ex);
            }
            finally
            {
                if (bExportToDgn && !Utils.IsMicroStationInstalled)
                {
                    this.HandleDgnsetupsIniFileAfterExport();
                }

                FindAndCloseAcadDialogs.Stop();

                ExportViewModel.PregressInfo.OKButtonIsEnabled = true;
                ExportViewModel.PregressInfo.CancelButtonIsEnabled = false;
                // The document is restored before the layout, because SwithLayout acts on
                // whichever document is current.
                AcApi.SetCurDocument(oldActiveDoc);
                SwithLayout(curLayoutBeforeExport);
                Utils.CloseDocumentsByFileNames(ExportViewModel.DocsShouldBeClosed);
                Utils.DeleteTempDwgFiles();

                Utils.WriteLog(string.Format("--- Export End ---"), 3);

                sw.Stop();
                TimeSpan tsSpan = sw.Elapsed;
                // add waypoint api
                AdpWaypoint waypointEnd = new AdpWaypoint("CIV3D.ExportC3DDrawingEnd");
                waypointEnd.addAttribute("ToDwgOrDgn", bExportToDgn ? "dgn" : "dwg", false);
                waypointEnd.addAttribute("IsMicroStationInstalled", Utils.IsMicroStationInstalled ? "yes" : "no", false);
                waypointEnd.addAttribute("NumberTotal", dExportedFilesNum.ToString(), false);
                waypointEnd.addAttribute("NumberFailure", ExportViewModel.PregressInfo.ExportFailedFileListCount.ToString(), false);
                waypointEnd.addAttribute("TimeSpanTotalMinutes", tsSpan.TotalMinutes.ToString(), false);
                waypointEnd.reached();
            }
        }

        /// <summary>
        /// Exports every checked child layout of one drawing item. Each layout has its own
        /// try/finally. Because the finally block runs on every continue as well, the layout's
        /// success or failure is logged, the failed list is updated and temp files are cleaned up
        /// for each layout that reaches it. A break for cancellation also goes through that
        /// finally.
        /// </summary>
        private static void ExportOneDrawing(
                                ExportTreeViewItem item
                                , double dTotalOutputFilesNum
                                , ref double dExportedFilesNum)
        {
            string toFile = string.Empty;

            try
            {
                // A null IsChecked, such as a partly checked parent, does not return here; only an
                // explicit false skips the drawing.
                if (item.IsChecked == false)
                {
                    return;
                }
                bool bOpenError = false;
                string sDwgFile = item.OriginalName;

                // The extension comparison is case-sensitive, so a name ending in ".DWG" is also
                // rebuilt as SourceLocation\DisplayName.dwg.
                if (Path.GetExtension(sDwgFile) != ".dwg")
                {
                    sDwgFile = item.SourceLocation + "\\" + item.DisplayName + ".dwg";
                }

                string sSourceLayoutName = string.Empty;
                if (!File.Exists(sDwgFile))
                {
                    // This flag is declared outside the child loop. Once it is set, it stays set
                    // for every remaining layout of this drawing.
                    bOpenError = true;
                }


                int childrenNum = item.Children.Count;
                for (int i = 0; i < childrenNum; ++i)
                {
                    ExportTreeViewItem child = item.Children[i];
                    if (child.IsChecked == true)
                    {
                        TimeSpan exportStartTime = new TimeSpan(DateTime.Now.Ticks);

                        try
                        {
                            bool bExportToDgn = _viewModel.SelectedExportFileType == ViewModelEnum.ExportFileType.ExDgn;

                            sSourceLayoutName = child.OriginalName;

                            // For DGN output, resolvedName stays the intermediate DWG path and
                            // toDgnFile becomes the final target. For DWG output, the two names
                            // are the same path.
                            string resolvedName = _viewModel.GetDetinationDwgFileName(sDwgFile, child.OriginalName);
                            toFile = resolvedName;

                            string toDgnFile = string.Empty;
                            if (bExportToDgn)
                            {
                                toDgnFile = _viewModel.GetDetinationDgnFileName(sDwgFile, child.OriginalName);
                                toFile = toDgnFile;
                            }

                            // replace the original name to resolved name
                            if (Utils.OriginalNameResolvedName_Map.ContainsKey(toFile))
                            {
                                if (Utils.OriginalNameResolvedName_Map[toFile] == string.Empty)
                                {
                                    continue;
                                }

                                toFile = Utils.OriginalNameResolvedName_Map[toFile];
                                if (bExportToDgn)
                                {
                                    toDgnFile = toFile;
                                }
                                else
                                {
                                    resolvedName = toFile;
                                }
                            }

                            Utils.WriteLog(string.Format("[Exporting] Source file:{0}, LayoutName:{1}, Destination file:{2}"
                                                    , sDwgFile, sSourceLayoutName, toFile), 3);

                            ExportViewModel.PregressInfo.Info1 = string.Format(Resources.ProgressingFileInfo, System.IO.Path.GetFileName(toFile));
                            ExportViewModel.PregressInfo.Info2 = string.Format(Resources.ExportedFilesInfo, dExportedFilesNum, dTotalOutputFilesNum);
                            int exportFailedFileListCount = ExportViewModel.PregressInfo.ExportFailedFileListCount;
                            ExportViewModel.PregressInfo.Info3 = string.Format(Resources.ExportFailInfo, exportFailedFileListCount);
                            ExportViewModel.PregressInfo.ErrorInfoIsVisible = exportFailedFileListCount > 0;
                            // The progress fraction is computed before the increment, so it shows
                            // the files finished before this one. For example, starting the third
                            // of four files shows 2/4 = 0.5.
                            ExportViewModel.PregressInfo.ProgressValue = dExportedFilesNum / dTotalOutputFilesNum;
                            dExportedFilesNum++;

                            string handlingDocFileName = sDwgFile;
                            bool result = AcApi.ActivateTheDrawingIfOpened(sDwgFile);
                            // An open drawing with unsaved edits is saved under a new temp name
                            // and opened from there, so those edits are included without
                            // overwriting the source. Otherwise the file on disk is copied to a
                            // temp file and that copy is opened.
                            if (result && Utils.IsCurrentDwgUnSaved())
                            {
                                handlingDocFileName = Utils.GetNotExistingTempDwgFile(sDwgFile);
                                AcApi.SaveCurDocAs(handlingDocFileName);
                                if (!AcApi.OpenTheDrawingAndSetCurrent(handlingDocFileName))
                                {
                                    bOpenError = true;
                                }
                            }
                            else
                            {
                                if (!OpenCopiedTempDwgFile(sDwgFile, ref handlingDocFileName))
                                {
                                    bOpenError = true;
                                }
                            }

                            if (_viewModel.CanceledByUser)
                            {
                                break;
                            }

                            if (bOpenError)
                            {
                                continue;
                            }

                            if (!Utils.FileWriteable(toFile))
                            {
                                continue;
                            }

                            // Any old output is removed first, so the File.Exists(toFile) check in
                            // the finally block reflects only this run.
                            Utils.DeleteFile(toFile);

                            ExportSaveFormat savedDwgFormat = (ExportSaveFormat)Settings.Default.DwgFileFormat;
                            // The comparison relies on the enum's numeric order. With MicroStation
                            // installed, any saved format later than Microstation27 is lowered to
                            // Microstation27.
                            if (bExportToDgn && Utils.IsMicroStationInstalled && savedDwgFormat > ExportSaveFormat.Microstation27)
                            {
                                savedDwgFormat = ExportSaveFormat.Microstation27;
                            }
                            else if (!bExportToDgn && savedDwgFormat == ExportSaveFormat.USE_CURRENT_FILE_VERSION)
                            {
                                // USE_CURRENT_FILE_VERSION is mapped to the format of the
                                // drawing's original file version, read from the temp copy that is
                                // now current.
                                savedDwgFormat = Utils.ToExportSaveFormat(AcApi.CurDatabase.OriginalFileVersion);
                            }

                            if (!Utils.FileWriteable(resolvedName)) // reresolve
                            {
                                continue;
                            }
                            if (bExportToDgn)
                            {
                                // The intermediate DWG is deleted so that its existence after the
                                // export, checked before the DGN conversion, shows that this run
                                // produced it.
                                Utils.DeleteFile(resolvedName);
                            }

                            if (!Utils.CreateDirIfNotExists(resolvedName))
                            {
                                continue;
                            }

                            // switch to the layout before export
                            SwithLayout(sSourceLayoutName);

                            if (_viewModel.CanceledByUser)
                            {
                                break;
                            }

                            // a global variable here to help C3D handling entities in object render methods
                            Utils.ExportOneLayoutInfo = new ExportOneLayoutInfo(sDwgFile, child.IsModelSpace
                                                                        , bExportToDgn, resolvedName, handlingDocFileName
                                                                        , sSourceLayoutName, savedDwgFormat);
                            
                            if (child.IsModelSpace)
                            {
                                // controls whether aecobjectsexplode or EXPORTLAYOUT will be called
                                HandleC3DEntBeforeExport handleC3DEntBeforeExport = new HandleC3DEntBeforeExport(AcApi.CurDatabase);
                                // Drawings containing parcels go through the EXPORTC3DDRAWING
                                // command, even in model space. All other model-space layouts are
                                // exported by a direct call.
                                if (handleC3DEntBeforeExport.HasParcel())
                                {
                                    SendExportOneLayoutToDwgCmd();  // export now
                                }
                                else
                                {
                                    ExportOneLayoutToDwg();     // export now
                                }
                            }
                            else
                            {
                                SendExportOneLayoutToDwgCmd();  // export layout
                            }

                            if (_viewModel.CanceledByUser)
                            {
                                break;
                            }

                            Utils.PrintTimeSpanLog(exportStartTime);

                            // The DGN conversion runs only when the intermediate DWG exists,
                            // because ExportToDgn reads that file.
                            if (bExportToDgn && File.Exists(resolvedName))
                            {
                                Utils.WriteLog(string.Format("[Exporting to DGN]"), 3);
                                TimeSpan exporingDgnTime = new TimeSpan(DateTime.Now.Ticks);

                                if (!Utils.CreateDirIfNotExists(toDgnFile))
                                {
                                    continue;
                                }
                                ExportToDgn(resolvedName, toDgnFile); // dgn

                                Utils.PrintTimeSpanLog(exporingDgnTime);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utils.WriteExceptionLog("export one target file", ex);
                        }
                        finally
                        {
                            try
                            {
                                // Success is decided only by whether the final target exists. A
                                // missing file counts as a failure unless the user cancelled.
                                if (!string.IsNullOrEmpty(toFile))
                                {
                                    if (File.Exists(toFile))
                                    {
                                        Utils.WriteLog(string.Format("[Export OK] Source file:{0}, LayoutName:{1}, Destination file:{2}"
                                                    , sDwgFile, sSourceLayoutName, toFile), 3);
                                    }
                                    else
                                    {
                                        if (!_viewModel.CanceledByUser)
                                        {
                                            ExportViewModel.PregressInfo.AddFailedFile(toFile);
                                            Utils.WriteLog(string.Format("[Export  fail] Source file:{0}, LayoutName:{1}, Destination file:{2}"
                                                , sDwgFile, sSourceLayoutName, toFile), 3);
                                        }
                                    }
                                }

                                ExportViewModel.PregressInfo.Info2 = string.Format(Resources.ExportedFilesInfo, dExportedFilesNum, dTotalOutputFilesNum);
                                int exportFailedFileListCount = ExportViewModel.PregressInfo.ExportFailedFileListCount;
                                ExportViewModel.PregressInfo.Info3 = string.Format(Resources.ExportFailInfo, exportFailedFileListCount);
                                ExportViewModel.PregressInfo.ErrorInfoIsVisible = exportFailedFileListCount > 0;
                                ExportViewModel.PregressInfo.ProgressValue = dExportedFilesNum / dTotalOutputFilesNum;
                                // Closing queued documents and deleting temp files after each
                                // layout stops the temporary copies from piling up across a large
                                // batch.
                                Utils.CloseDocumentsByFileNames(ExportViewModel.DocsShouldBeClosed);
                                Utils.DeleteTempDwgFiles();
                            }
                            catch (Exception ex)
                            {
                                Utils.WriteExceptionLog("finally in export one drawing", ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("export one drawing", ex);
            }
        }

        /// <summary>
        /// The trailing newline submits the command as if Enter had been pressed.
        /// </summary>
        private const string MY_COMMAND = "EXPORTC3DDRAWING\n";
        /// <summary>
        /// Sets Utils.ExportingOneLayoutToDwg and sends EXPORTC3DDRAWING to the current document
        /// through its COM object. Nothing is sent when there is no current document.
        /// </summary>
        public static void SendExportOneLayoutToDwgCmd()
        {
            Utils.ExportingOneLayoutToDwg = true;
            Document doc = AcApi.CurDoc;
            if (doc != null)
            {
                AcadDocument objDoc = (AcadDocument)doc.GetAcadDocument();
                //send the command to the Document object
                objDoc.SendCommand(MY_COMMAND);
            }
        }
        
        /// <summary>
        /// Exports the layout described by Utils.ExportOneLayoutInfo. Model space goes through
        /// ExportModelSpaceToDwg and returns false when the destination file is missing afterwards.
        /// Paper space goes through ExportPaperLayoutToDwg, and that branch returns true whatever
        /// the save result. The finally block resets both ObjectExploder flags, so later exports
        /// are not affected by this call.
        /// </summary>
        public static bool ExportOneLayoutToDwg()
        {
            ExportOneLayoutInfo info = Utils.ExportOneLayoutInfo;
            if (info == null)
            {
                return false;
            }

            string sDwgFile = info._originalFileName;
            bool bIsModelSpace = info._isModelSpace;
            bool bIsExportedToDgn = info._isExportedToDgn;
            string sDestDwgFile = info._destDwgFile;
            string handlingDocFile = info._handlingDocFileName;
            string sSourceLayoutName = info._layoutName;
            ExportSaveFormat savedDwgFormat = info._savedDwgFormat;

            // switch to the layout before export
            SwithLayout(sSourceLayoutName);
            try
            {
                // The feature-line mode is set before exporting because the explode and convert
                // calls below run while it is in effect.
                ExportFeatureLineType exportType = Settings.Default.ExportFeatureLineAs3D
                                        ? ExportFeatureLineType.As3DPolyline
                                        : ExportFeatureLineType.As2DPolyline;
                ObjectExploder.SetExportFeatureLineAs3D(exportType);

                // try to save the model space
                if (bIsModelSpace)
                {
                    ExportModelSpaceToDwg(sDwgFile, handlingDocFile, sDestDwgFile, savedDwgFormat);
                    if (!File.Exists(sDestDwgFile))
                    {
                        return false;
                    }
                }
                else
                {
                    ObjectExploder.SetIsInC3DExportPaperSpace(true);
                    ExportPaperLayoutToDwg(sDestDwgFile, savedDwgFormat);    // this support xref
                }
            }
            finally
            {
                ObjectExploder.SetExportFeatureLineAs3D(ExportFeatureLineType.Default);
                ObjectExploder.SetIsInC3DExportPaperSpace(false);
            }
            return true;
        }

        #region microstation
        /// <summary>
        /// Public and static, so the static helpers can read the settings and cancel flag. It is
        /// assigned by the constructor.
        /// </summary>
        public static ExportViewModel _viewModel = null;
        /// <summary>
        /// Holds the DGN setups ini as it was before the export, for
        /// HandleDgnsetupsIniFileAfterExport to write back. It stays empty when the file did not
        /// exist.
        /// </summary>
        private static string _oldDgniniContent = string.Empty;
        /// <summary>
        /// Backs up the current ini text first, then replaces its export section. An exception is
        /// logged and the export continues.
        /// </summary>
        private void HandleDgnsetupsIniFileBeforeExport()
        {
            _oldDgniniContent = string.Empty;
            try
            {
                string mappingFile = Utils.GetDgnMappingFilePath();
                if (File.Exists(mappingFile))
                {
                    var sr = File.OpenText(mappingFile);
                    _oldDgniniContent = sr.ReadToEnd();
                    sr.Close();
                }
                WriteTheDgnsetupsIniFileByReplaceExportSection();
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("HandleDgnsetupsIniFileBeforeExport", ex);
            }
        }
        /// <summary>
        /// Builds an [EXPORTSECTION] block with fixed keys, plus the units, mapping setup and seed
        /// file taken from a fresh ExportSettingsViewModel. It then splices the block into the
        /// backed-up content and writes the result over the ini file.
        /// </summary>
        private static void WriteTheDgnsetupsIniFileByReplaceExportSection()
        {
            ExportSettingsViewModel exportSettingsViewModel = new ExportSettingsViewModel();
            try
            {
                string contentForExportSection = string.Empty;
                contentForExportSection += "[EXPORTSECTION]" + Environment.NewLine;
                contentForExportSection += "ExistingXRefOperation=0" + Environment.NewLine;
                contentForExportSection += "ExportDgnUnderlay=1" + Environment.NewLine;
                if (exportSettingsViewModel.SelectedDgnConversionUnits == ViewModelEnum.DgnConversionUnits.Master)
                {
                    contentForExportSection += "IsMasterUnits=1" + Environment.NewLine;
                }
                else
                {
                    contentForExportSection += "IsMasterUnits=0" + Environment.NewLine;
                }
                contentForExportSection += "MappingSetupName=" + exportSettingsViewModel.SelectedDgnMappingSetup + Environment.NewLine;
                contentForExportSection += "SeedFileName=" + exportSettingsViewModel.SeedFile + Environment.NewLine;
                contentForExportSection += "TranslationOption=2" + Environment.NewLine;

                string newContentIni = GetContentByReplaceExportSection(contentForExportSection);
                WriteDgnsetupsIniFile(newContentIni);
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("WriteTheDgnsetupsIniFile", ex);
            } 
        }

        /// <summary>
        /// Replaces the [EXPORTSECTION] block in the backup with the new block. The old block runs
        /// from its header to the next "[" after it. For example,
        /// "[A]\nx=1\n[EXPORTSECTION]\nold=1\n[B]" becomes "[A]\nx=1\n" + new block + "[B]". When
        /// no "[" follows, everything after the header is dropped. On an exception, only the new
        /// block is returned.
        /// </summary>
        private static string GetContentByReplaceExportSection(string contentForExportSection)
        {
            string oldContent = _oldDgniniContent;
            try
            {
                int index = oldContent.IndexOf("[EXPORTSECTION]");
                if (index < 0)
                {
                    // With no existing export section, the new section is appended after the
                    // existing content of the old file.
                    return (oldContent.Length > 0 && !oldContent.EndsWith("\n") ? oldContent + Environment.NewLine : oldContent) + contentForExportSection;
                }
                string head = oldContent.Substring(0, index);

                string tail = string.Empty;
                int index2 = oldContent.IndexOf("[", index + "[EXPORTSECTION]".Length);
                if (index2 > 0)
                {
                    tail = oldContent.Substring(index2);
                }

                return head + contentForExportSection + tail;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("GetContentByReplaceExportSection", ex);
                return contentForExportSection;
            }
        }

        /// <summary>
        /// Writes the backup back. An empty backup is skipped by WriteDgnsetupsIniFile, so in that
        /// case the rewritten file is left in place.
        /// </summary>
        private void HandleDgnsetupsIniFileAfterExport()
        {
            WriteDgnsetupsIniFile(_oldDgniniContent);
        }

        /// <summary>
        /// FileMode.Create truncates or creates the file, and Encoding.Unicode writes UTF-16 text
        /// with a byte order mark. Empty or null content writes nothing.
        /// </summary>
        private static void WriteDgnsetupsIniFile(string contentInifile)
        {
            if (string.IsNullOrEmpty(contentInifile))
            {
                return;
            }
            try
            {
                string filePath = Utils.GetDgnMappingFilePath();
                FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                StreamWriter writeBinary = new StreamWriter(fs, Encoding.Unicode);

                writeBinary.Write(contentInifile);
                writeBinary.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("WriteDgnsetupsIniFile", ex);
            }
        }

        /// <summary>
        /// Produces destDwgFile from whichever source the model-space export left behind. A
        /// destination that already exists, for example from a rerun, is kept as it is. A null db
        /// means the explode route wrote tempDwgFileBeforeFinal, which is copied. A db holding
        /// Civil entities is made current and its objects are wblocked in the requested format. Any
        /// other db's file is copied.
        /// </summary>
        private static void CopyToDwgFile(Database db, string tempDwgFileBeforeFinal, string destDwgFile
                                , ExportSaveFormat savedDwgFormat)
        {
            if (File.Exists(destDwgFile))
            {
                return;
            }

            if (db == null) // explode
            {
                if (File.Exists(tempDwgFileBeforeFinal))
                {
                    CopyFile(tempDwgFileBeforeFinal, ref destDwgFile);
                }
                else
                {
                    Utils.WriteLog("!Exception - CopyToDwgFile when db is null.", 3);
                }
                return;
            }

            if (Utils.DbHasCivilEntities(db))
            {
                bool result = AcApi.ActivateTheDrawingIfOpened(db.Filename);
                if (!result)
                {
                    AcApi.OpenTheDrawingAndSetCurrent(db.Filename);
                    Utils.SwitchCurDocToModelSpace();
                }

                Utils.WblockObjectsToNewDb(destDwgFile, savedDwgFormat);
            }
            else
            {
                CopyFile(db.Filename, ref destDwgFile);
            }
        }

        /// <summary>
        /// Copies with overwrite, clears the read-only flag and updates destDwgFile to the full
        /// path. If the copy fails, the exception is logged and destDwgFile keeps its earlier
        /// value, so callers check File.Exists afterwards.
        /// </summary>
        private static void CopyFile(string sourceDwgFile, ref string destDwgFile)
        {
            try
            {
                var fi = new FileInfo(sourceDwgFile);
                var newFile = fi.CopyTo(destDwgFile, true);
                newFile.IsReadOnly = false;
                destDwgFile = newFile.FullName;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("CopyFile", ex);
            }
        }

        /// <summary>
        /// First tries ObjectExploder.ConvertC3DToACAD into a unique temp file. If that file
        /// appears, HandleAeccEntities may report that another pass is needed. If it does not
        /// appear, the explode commands run on the current database instead. The finally block
        /// copies the result to destDwgFile unless the user cancelled, and this also runs after the
        /// return false paths in the catch blocks.
        /// </summary>
        private static bool ExportModelSpaceToDwg(string originalFileName,
                        string handlingDocFileName, string destDwgFile
                        , ExportSaveFormat savedDwgFormat)
        {
            Database dbForWblock = null;
            string tempDwgFileBeforeFinal = string.Empty;
            try
            {
                try
                {
                    Utils.SwitchCurDocToModelSpace();
                    tempDwgFileBeforeFinal = Utils.GetNotExistingTempDwgFile(originalFileName);
                    string readXrefDwgFile;

                    ObjectExploder.ConvertC3DToACAD(handlingDocFileName, tempDwgFileBeforeFinal
                                                , _viewModel.SelectedXrefOption, savedDwgFormat, out readXrefDwgFile);
                }
                catch (Exception ex)
                {
                    Utils.WriteExceptionLog("ExportCommand.ExportModelSpaceToDwg", ex);
                }

                if (File.Exists(tempDwgFileBeforeFinal))
                {
                    if (_viewModel.CanceledByUser)
                    {
                        return false;
                    }

                    dbForWblock = null;
                    // Both flags are true only when this destination was already processed in the
                    // current run. Comparing with lastDestDwgFile allows at most one rerun of
                    // ExportOneLayoutToDwg per destination.
                    bool isOkToAddEntityByDBObjectRenderMethod = lastDestDwgFile == destDwgFile;
                    HandleAeccEntities.TryToRemoveC3DEntities(ref tempDwgFileBeforeFinal
                                                , Utils.ToDwgVersion(savedDwgFormat)
                                                , lastDestDwgFile == destDwgFile
                                                , ref isOkToAddEntityByDBObjectRenderMethod);
                    // For the rerun, the shared info is pointed at the database that is now
                    // current. After the rerun, destDwgFile may already exist, in which case the
                    // outer CopyToDwgFile call returns early.
                    if (isOkToAddEntityByDBObjectRenderMethod && lastDestDwgFile != destDwgFile)
                    {
                        lastDestDwgFile = destDwgFile;
                        ExportOneLayoutInfo info = Utils.ExportOneLayoutInfo;
                        info._handlingDocFileName = AcApi.CurDatabase.Filename;
                        info._originalFileName = AcApi.CurDatabase.Filename;
                        Utils.WriteDebugLog(string.Format("ExportModelSpaceToDwg again dwg={0}", info._handlingDocFileName), 3);
                        ExportOneLayoutToDwg();
                    }
                }
                else
                {
                    Utils.WriteLog("*** Use the aecobjexplode command to export " + destDwgFile, 3);
                    try
                    {
                        Utils.SwitchCurDocToModelSpace();
                        //First check if the drawing has any C3D objects
                        HandleC3DEntBeforeExport handleC3DEntBeforeExport = new HandleC3DEntBeforeExport(AcApi.CurDatabase);

                        handleC3DEntBeforeExport.DoExport();

                        OldExAecObj.DoAecObjExport(ViewModelEnum.XREFOption.Ignore);
                        if (_viewModel.CanceledByUser)
                        {
                            return false;
                        }
                        // This makes CopyToDwgFile take one of its database branches, either
                        // wblock or file copy, instead of copying the temp file.
                        dbForWblock = AcApi.CurDatabase;
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteExceptionLog("use the aecobjexplode command", ex);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("ExportCommand.ExportModelSpaceToDwg before finally ", ex);
                return false;
            }
            finally
            {
                if (!_viewModel.CanceledByUser)
                {
                    CopyToDwgFile(dbForWblock, tempDwgFileBeforeFinal, destDwgFile, savedDwgFormat);
                }
            }
            return File.Exists(destDwgFile);
        }

        /// <summary>
        /// Copies the original to an unused temp path and opens it as the current document.
        /// handlingDocFileName is changed only when both the copy and the open succeed.
        /// </summary>
        private static bool OpenCopiedTempDwgFile(string originalFileName, ref string handlingDocFileName)
        {
            string tempDwgFileCopy = Utils.GetNotExistingTempDwgFile(originalFileName);

            CopyFile(originalFileName, ref tempDwgFileCopy);
            if (!File.Exists(tempDwgFileCopy))
            {
                return false;
            }

            if (!AcApi.OpenTheDrawingAndSetCurrent(tempDwgFileCopy))
            {
                return false;
            }
            handlingDocFileName = tempDwgFileCopy;
            return true;
        }

        #region export dwg to dgn
        private static bool CheckExportToDgnFiles(string toDgnFile)
        {
            if (toDgnFile == null || !Utils.IsValidFile(toDgnFile))
            {
                return false;
            }

            if (Utils.FileNotWriteable(toDgnFile))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Produces a temp DWG in which by-layer properties of model-space entities have been
        /// replaced with the layer's actual values, and color-book colors have been remapped to ACI
        /// through the selected mapping setup. It returns false, with outputDwgFile left empty,
        /// when neither option is on, the user cancelled, or the drawing cannot be read. An
        /// exception inside the transaction is logged and the changes made so far are still
        /// committed.
        /// </summary>
        private static bool assignObjectPropsBeforeExToDgn (string sDwgFile
                                    , bool bAssignByLayerProps, bool RemapColorBookToIndexChecked
                                    , string SelectedDgnMappingSetup
                                    , out string outputDwgFile) 
        {
	        outputDwgFile = string.Empty;

            if (!bAssignByLayerProps && !RemapColorBookToIndexChecked)
            {
                return false;
            }

            if (_viewModel.CanceledByUser)
            {
                return false;
            }

	        ExportSaveFormat enExportSaveFormat = ExportSaveFormat.Microstation27;
	
	        DgnMappingSetup dgnMappingSelected = GetSelectedDgnMappingSetup(SelectedDgnMappingSetup);

            try
            {
                Database db = Utils.GetDbByReadDwgFile(sDwgFile);
                if (db == null)
                {
                    return false;
                }
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        if (RemapColorBookToIndexChecked && !string.IsNullOrEmpty(SelectedDgnMappingSetup))
                        {
                            LayerTable lt = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                            foreach (ObjectId layerID in lt)
                            {
                                LayerTableRecord lyr = (LayerTableRecord)trans.GetObject(layerID, OpenMode.ForWrite);
                                RemapAutoCADColorbookToColorindexForLayerTableRecord(dgnMappingSelected, lyr);
                            }
                        }

                        BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                        BlockTableRecord btrModelSpace = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);

                        foreach (ObjectId entID in btrModelSpace)
                        {
                            if (_viewModel.CanceledByUser)
                            {
                                // Returning here leaves the transaction uncommitted, so disposing
                                // it aborts the edits made so far.
                                return false;
                            }

                            // The arguments open the entity without opening erased objects, and
                            // force it open even when its layer is locked, so entities on locked
                            // layers are also rewritten.
                            Entity entity = (Entity)trans.GetObject(entID, OpenMode.ForWrite, false, true);
                            if (bAssignByLayerProps)
                            {
                                LayerTableRecord layerTabRec = (LayerTableRecord)entity.LayerId.GetObject(OpenMode.ForRead);
                                LinetypeTableRecord linetypeTabRec = (LinetypeTableRecord)layerTabRec.LinetypeObjectId.GetObject(OpenMode.ForRead);
                                // By-layer values are detected by comparing the property's text
                                // with "BYLAYER", ignoring case. Plot style and transparency
                                // assignments may throw, and those failures are ignored for that
                                // entity.
                                if (entity.Color.ToString().ToUpper() == "BYLAYER")
                                {
                                    entity.Color = layerTabRec.Color;
                                }
                                if (entity.Linetype.ToUpper() == "BYLAYER")
                                {
                                    entity.Linetype = linetypeTabRec.Name;
                                }
                                if (entity.LineWeight.ToString().ToUpper() == "BYLAYER")
                                {
                                    entity.LineWeight = layerTabRec.LineWeight;
                                }
                                if (entity.PlotStyleName.ToUpper() == "BYLAYER")
                                {
                                    try
                                    {
                                        entity.PlotStyleName = layerTabRec.PlotStyleName;
                                    }
                                    catch { }
                                }
                                if (entity.Transparency.IsByLayer)
                                {
                                    try
                                    {
                                        entity.Transparency = layerTabRec.Transparency;
                                    }
                                    catch { }
                                }
                            }

                            if (RemapColorBookToIndexChecked && !string.IsNullOrEmpty(SelectedDgnMappingSetup)) // combined with assinge layer's layerfile
                            {
                                RemapAutoCADColorbookToColorindexForEntity(dgnMappingSelected, entity);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteExceptionLog("assignObjectPropsBeforeExToDgn 1", ex);
                    }
                    trans.Commit();
                }
                outputDwgFile = Utils.GetNotExistingTempDwgFile(sDwgFile);
                // The output is always saved in Microstation27 format, whatever format the export
                // setting asks for.
                Utils.SaveToDwg(db, outputDwgFile, enExportSaveFormat);
                db.Dispose();
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("assignObjectPropsBeforeExToDgn 2", ex);
                return false;
            }
	        return true;
        }

        /// <summary>
        /// Returns the first setup in the global DGN setups ini whose name matches exactly, or null
        /// when none does. The remap helpers treat null as nothing to do.
        /// </summary>
        private static DgnMappingSetup GetSelectedDgnMappingSetup(string SelectedDgnMappingSetup)
        {
	        DgnSetupsIniFile dgnini = DgnSetupsIniFile.GlobalDgnSetupsIniFile;

	        foreach (DgnMappingSetup item in dgnini._dgnMappingSetups)
	        {
		        if (item.Name == SelectedDgnMappingSetup)
		        {
			        return item;	
		        }
	        }
	        return null;
        }

        /// <summary>
        /// A color without a book name or a color name gets an empty key, so it is remapped only if
        /// the mapping holds an entry for "". A mapped value that is not a valid short throws, and
        /// that exception is caught and logged.
        /// </summary>
        private static void RemapAutoCADColorbookToColorindexForEntity(DgnMappingSetup dgnMappingSelected, Entity entity)
        {
            try
            {
                if (dgnMappingSelected != null && entity != null)
                {
                    string bookName = entity.Color.BookName;
                    string colorName = entity.Color.ColorName;
                    string mappingSetupName = bookName + MAPPING_SETUP_ITEM_NAME_SEPARATOR + colorName;
                    if (string.IsNullOrEmpty(bookName) || string.IsNullOrEmpty(colorName))
                    {
                        mappingSetupName = string.Empty;
                    }
                    if (dgnMappingSelected.DwgToDgnColors.ContainsKey(mappingSetupName))
                    {
                        entity.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, short.Parse(dgnMappingSelected.DwgToDgnColors[mappingSetupName]));
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("Remap AutoCADColorbookToColorindex ForEntity", ex);
            }
        }
        /// <summary>
        /// Works the same way as the entity version but on a layer's color. Entities left as
        /// ByLayer take the remapped layer color.
        /// </summary>
        private static void RemapAutoCADColorbookToColorindexForLayerTableRecord(DgnMappingSetup dgnMappingSelected, LayerTableRecord layer)
        {
            try
            {
                if (dgnMappingSelected != null && layer != null)
                {
                    string bookName = layer.Color.BookName;
                    string colorName = layer.Color.ColorName;
                    string mappingSetupName = bookName + MAPPING_SETUP_ITEM_NAME_SEPARATOR + colorName;
                    if (string.IsNullOrEmpty(bookName) || string.IsNullOrEmpty(colorName))
                    {
                        mappingSetupName = string.Empty;
                    }
                    if (dgnMappingSelected.DwgToDgnColors.ContainsKey(mappingSetupName))
                    {
                        layer.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, short.Parse(dgnMappingSelected.DwgToDgnColors[mappingSetupName]));
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("RemapAutoCADColorbookToColorindexForLayerTableRecord", ex);
            }
        }

        /// <summary>
        /// UseAcadColorIndex rebuilds a book color from its own color method and index, which drops
        /// the book name, and ignores any failure. UseRgbColor rebuilds it from its RGB value.
        /// UseAcadColorBookColor leaves it unchanged.
        /// </summary>
        private static void HandleColorBookForLayerTableRecord<T>(ViewModelEnum.AcadColorBookRemapOption iAcadColorBookRemapOption
                    , T dbObj)
                    where T : LayerTableRecord
        {
            switch (iAcadColorBookRemapOption)
            {
                case ViewModelEnum.AcadColorBookRemapOption.UseAcadColorIndex:
                    if (dbObj.Color.HasBookName)
                    {
                        try
                        {
                            dbObj.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(
                                            dbObj.Color.ColorMethod
                                            , dbObj.Color.ColorIndex);
                        }
                        catch { }
                    }
                    break;
                case ViewModelEnum.AcadColorBookRemapOption.UseRgbColor:
                    if (dbObj.Color.HasBookName)
                    {
                        dbObj.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(
                                            dbObj.Color.ColorValue.R
                                            , dbObj.Color.ColorValue.G
                                            , dbObj.Color.ColorValue.B);
                    }
                    break;
                case ViewModelEnum.AcadColorBookRemapOption.UseAcadColorBookColor:
                    break;
            }
        }

        /// <summary>
        /// Follows the same rules as the layer version. It also sets setEntityToRgbColor when a
        /// book color is converted to RGB, and otherwise leaves that flag alone.
        /// </summary>
        private static void HandleColorBookForEntity(ViewModelEnum.AcadColorBookRemapOption iAcadColorBookRemapOption
                    , Entity dbObj
                    , ref bool setEntityToRgbColor)
        {
            switch (iAcadColorBookRemapOption)
            {
                case ViewModelEnum.AcadColorBookRemapOption.UseAcadColorIndex:
                    if (dbObj.Color.HasBookName)
                    {
                        try
                        {
                            dbObj.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(
                                            dbObj.Color.ColorMethod
                                            , dbObj.Color.ColorIndex);
                        }
                        catch { }
                    }
                    break;
                case ViewModelEnum.AcadColorBookRemapOption.UseRgbColor:
                    if (dbObj.Color.HasBookName)
                    {
                        setEntityToRgbColor = true;
                        dbObj.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(
                                            dbObj.Color.ColorValue.R
                                            , dbObj.Color.ColorValue.G
                                            , dbObj.Color.ColorValue.B);
                    }
                    break;
                case ViewModelEnum.AcadColorBookRemapOption.UseAcadColorBookColor:
                    break;
            }
        }

        /// <summary>
        /// Converts an intermediate DWG to DGN after validating the target. With MicroStation
        /// installed, the optional property pass may replace the source with its temp output before
        /// the external process runs. Without MicroStation, ObjectExploder converts the file using
        /// the seed file, the ini rewritten in Execute, and the selected DGN version as an integer.
        /// </summary>
        private static void ExportToDgn(string fromDwgFile, string toDgnFile)
        {
            if (!CheckExportToDgnFiles(toDgnFile))
            {
                return;
            }

            if (System.IO.File.Exists(fromDwgFile))
            {
                ExportSettingsViewModel exportSettingsViewModel = new ExportSettingsViewModel();
                // Try to assign layer's Properties first
                if (Utils.IsMicroStationInstalled)
                {
                    string outputDwgFile = string.Empty;
                    assignObjectPropsBeforeExToDgn(fromDwgFile, exportSettingsViewModel.ReplaceByLayerPropertiesWithLayerProperties,
                                exportSettingsViewModel.RemapColorBookToIndexChecked, exportSettingsViewModel.SelectedDgnMappingSetup
                                , out outputDwgFile);

                    if (!string.IsNullOrEmpty(outputDwgFile) && File.Exists(outputDwgFile))
                    {
                        fromDwgFile = outputDwgFile;
                    }
                    Utils.WriteLog("ExportToDgnByMicrostationAPI start.", 3);
                    ExportToDgnByMicrostationAPITryTwiceFirstRun(fromDwgFile, toDgnFile);
                    Utils.WriteLog("ExportToDgnByMicrostationAPI end.", 3);
                }
                else
                {
                    string filePath = Utils.GetDgnMappingFilePath();
                    ObjectExploder.ConvertDwgToDgn(fromDwgFile, toDgnFile, exportSettingsViewModel.SeedFile
                        , filePath, (int)exportSettingsViewModel.SelectedDgnVersion);
                }
            }
        }

        /// <summary>
        /// Each option is a DefinedStrings prefix followed directly by its value in double quotes,
        /// and options are separated by single spaces. For example, prefix P with the value
        /// C:\a.dwg gives P"C:\a.dwg". Boolean options are passed as 1 or 0.
        /// </summary>
        private static string GetToDgnArguments(string fromDwgFile, string toDgnFile)
        {
            string toDgnArguments = string.Format("{0}\"{1}\"", DefinedStrings.FromDwgFile, fromDwgFile);

            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.ToDgnFile, toDgnFile);
            var settingsModel = new ExportSettingsViewModel();
            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.SeedFile, settingsModel.SeedFile);
            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.DwsFile, settingsModel.DwsFile);
            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.UseRemappingFile, settingsModel.UseRemappingFile ? 1 : 0);
            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.RemappingFile, settingsModel.RemappingFile);
            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.SelectedDgnVersion, (int)settingsModel.SelectedDgnVersion);

            toDgnArguments += string.Format(" {0}\"{1}\"", DefinedStrings.OutputLog, Utils.IsWriteLog ? 1 : 0);

            return toDgnArguments;
        }

        public static string GetBatFile()
        {
            // The path is built by plain concatenation, so GetCurModulePath's result has to end
            // with a directory separator.
            return Utils.GetCurModulePath() + "ExportDwgToDgnByMicrostationAPI.bat";
        }
        /// <summary>
        /// Runs TalneZo.exe from the module folder without a window and waits up to 10 minutes for
        /// it to exit. It returns true whenever the executable exists, even if starting it threw.
        /// It returns false on cancellation or when the executable is missing, so callers check for
        /// the output file.
        /// </summary>
        private static bool ExportToDgnByMicrostationAPI(string fromDwgFile, string toDgnFile)
        {
            if (_viewModel.CanceledByUser)
            {
                return false;
            }

            string exePath = Utils.GetCurModulePath() + "TalneZo.exe";

            if (System.IO.File.Exists(exePath))
            {
                try
                {
                    Utils.WriteLog("Call TalneZo.exe to export DGN", 3);
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.FileName = exePath;
                    proc.StartInfo.Arguments = GetToDgnArguments(fromDwgFile, toDgnFile);
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.UseShellExecute = false;

                    proc.Start();

                    WaitProcessToEnd(Path.GetFileNameWithoutExtension(exePath), proc.Id, "Export To DGN"
                                        , 10);
                }
                catch (Exception ex)
                {
                    Utils.WriteExceptionLog("ExportToDgnByMicrostationAPI", ex);
                }
                return true;
            }
            else
            {
                Utils.WriteLog("Error! Cannot find TalneZo.exe.", 3);
            }
            return false;
        }

        /// <summary>
        /// Polls once a second for a process with this name and id, up to maxWaitMinutes * 60
        /// times; for example, 10 minutes gives 600 polls. If the process is still running after
        /// that, it is killed. The seconds that are logged count the polls made, and the calling
        /// thread is blocked the whole time.
        /// </summary>
        private static void WaitProcessToEnd(string processName, int processId, string procDesc
                                            , int maxWaitMinutes = 10)
        {
            int secondsInterval = maxWaitMinutes * 60;

            //Wait the export process to end
            bool bExportProcRunning = true;
            int secondsPass = 0;
            while (secondsPass < secondsInterval && bExportProcRunning)
            {
                Thread.Sleep(1000);
                ++secondsPass;

                bExportProcRunning = false;
                Process[] processes = Process.GetProcessesByName(processName);
                foreach (var process in processes)
                {
                    if (process.Id == processId)
                    {
                        bExportProcRunning = true;
                    }
                }
            }

            if (bExportProcRunning)
            {
                Utils.WriteLog(string.Format("!!! Time Out !!! for {0}", procDesc), 3);
                Process[] processes = Process.GetProcessesByName(processName);
                foreach (var process in processes)
                {
                    if (process.Id == processId)
                    {
                        process.Kill();
                    }
                }
            }
            Utils.WriteLog(string.Format("{0} costs: {1} seconds", procDesc, secondsPass), 3);
        }

        /// <summary>
        /// A second attempt is made only when the DGN file is missing after the first run.
        /// </summary>
        private static void ExportToDgnByMicrostationAPITryTwiceFirstRun(string fromDwgFile, string toDgnFile)
        {
            ExportToDgnByMicrostationAPI(fromDwgFile, toDgnFile);
            if (!File.Exists(toDgnFile))
            {
                // first run of the service will fail, then it will succeed, So just check to see if the file is there and run again if it isn't
                Utils.WriteLog("!! Microstation API fails - run MicrostationAPI again.", 3);

                ExportToDgnByMicrostationAPI(fromDwgFile, toDgnFile);
            }
        }
        #endregion
        #endregion

        #region export paperlayout to dwg file
        /// <summary>
        /// Exports the current paper layout to a new database and saves it in the requested format.
        /// Xrefs are bound first, under a document lock, so their content is included. It returns
        /// false when the target is not writable, its folder cannot be created, or an exception
        /// occurs.
        /// </summary>
        internal static bool ExportPaperLayoutToDwg(string filePath, ExportSaveFormat version)
        {
            MTextProcessor.DeleteC3DExportToDwgMTextInfo();

            bool result = false;
            try
            {
                if (Utils.FileNotWriteable(filePath))
                {
                    return result;
                }
                if (!Utils.CreateDirIfNotExists(filePath))
                {
                    return result;
                }

                string currentLayout = LayoutManager.Current.CurrentLayout;
                using (AcApi.CurDoc.LockDocument())
                {
                    BindAndInsertAllXrefs(AcApi.CurDatabase);

                    ////input Layout
                    Engine engine = Engine.Instance();
                    
                    if (Utils.CanExportLayoutEngineTreatTextAsMText())
                    {
                        result = ExportLayoutTreatTextAsMText(filePath, version, currentLayout, engine);
                    }
                    else
                    {
                        Database db = engine.ExportLayout(LayoutManager.Current.GetLayoutId(currentLayout));
                        result = Utils.SaveToDwg(db, filePath, version);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog(string.Format("ExportPaperLayoutToDwg file is {0}", filePath), ex);
                return false;
            }
            return result;
        }

        /// <summary>
        /// AppendOriginalEntityHandle keeps each exported entity's source handle, and
        /// MTextProcessor then post-processes the MText in the exported database before it is
        /// saved.
        /// </summary>
        private static bool ExportLayoutTreatTextAsMText(string filePath, ExportSaveFormat version, string currentLayout, Engine engine)
        {
            CustomObjectConversionSettings settings = new CustomObjectConversionSettings();
            settings.TreatTextAsMText = true;
            settings.AppendOriginalEntityHandle = true;

            Database db = engine.ExportLayout(LayoutManager.Current.GetLayoutId(currentLayout), settings);

            MTextProcessor mTextProcessor = new MTextProcessor();
            mTextProcessor.HandleMTextsAfterExportLayout(db);

            return Utils.SaveToDwg(db, filePath, version);
        }

        /// <summary>
        /// Collects xrefs that are resolved both in the graph and on their block table record, then
        /// binds them all in one call with insertBind set to true. If the bind fails, only a log
        /// entry is written and export continues with the xrefs unbound.
        /// </summary>
        internal static void BindAndInsertAllXrefs(Database db)
        {
            XrefGraph xg = db.GetHostDwgXrefGraph(false);

            using (ObjectIdCollection idColl = new ObjectIdCollection())
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < xg.NumNodes; i++)
                    {
                        XrefGraphNode xNode = xg.GetXrefNode(i);
                        if (xNode.XrefStatus == XrefStatus.Resolved)
                        {
                            ObjectId id = xNode.BlockTableRecordId;
                            if (!id.IsNull && !id.IsErased)
                            {
                                BlockTableRecord bt = trans.GetObject(id, OpenMode.ForRead, false) as BlockTableRecord;
                                if (bt != null && bt.XrefStatus == XrefStatus.Resolved)
                                {
                                    idColl.Add(id);
                                }
                            }
                        }
                    }
                    trans.Commit();
                }

                try
                {
                    if (idColl.Count > 0)
                    {
                        db.BindXrefs(idColl, true);
                    }
                }
                catch (Exception ex)
                {
                    Utils.WriteLog(string.Format("!Exception here - BindInsertAllXrefs is reasonable:{0}", ex.Message), 3);
                }
            }
        }

        /// <summary>
        /// When drawing lock document and active another
        /// </summary>
        /// <param name="layoutName"></param>
        private static void SwithLayout(string layoutName)
        {
            // The comparison ignores case, so a switch is made only when the names really differ.
            // The change is made under a lock on the current document.
            if (string.Compare(LayoutManager.Current.CurrentLayout, layoutName, true) != 0)
            {
                using (AcApi.CurDoc.LockDocument())
                {
                    LayoutManager.Current.CurrentLayout = layoutName;
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Set by ExportModelSpaceToDwg once a destination has had its rerun, and reset at the
        /// start of each Execute call.
        /// </summary>
        public static string lastDestDwgFile = string.Empty;
    }
}
