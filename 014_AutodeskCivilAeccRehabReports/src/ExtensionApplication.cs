/*
 * Registers the rehab commands and keeps one rehab reports palette per drawing. The manager
 * command picks a corridor, baseline and region, either from the active corridor section editor or
 * from a prompt. It passes them to CreateOrReloadRehabManagerUI, which checks the region, makes it
 * current in the RehabManager singleton and creates or reloads the palette that RehabDocsMgr holds
 * for the drawing. The two report commands read that current region and stop with a message when
 * none is set. Initialize and Terminate attach and detach RehabDocsMgr handlers for document
 * activation, deactivation and destruction.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.AeccUiMgd.Roadway;
using Autodesk.Civil.Internal;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.UiApplication;
using Autodesk.Civil.AeccRehabReports.ViewModel;

namespace Autodesk.Civil.AeccRehabReports
{
    public class ExtensionApplication : IExtensionApplication
    {
        /// <summary>
        /// Global command names, shared with the CommandMethod attributes below.
        /// </summary>
        internal const string AECCREHABMANAGERFORTEST = "AECCREHABMANAGERFORTEST";

        internal const string AECCCREATEMILLANDLEVELREPORT = "AECCCREATEMILLANDLEVELREPORT";

        internal const string AECCCREATECROSSSLOPEREPORT = "AECCCREATECROSSSLOPEREPORT";

        /// <summary>
        /// Carries no CommandMethod attribute; it only opens the CSV dialog modally and returns
        /// when that dialog closes.
        /// </summary>
        public void REHABMANAGERCSVTest_Command()
        {
            View.AeccRehabCSVDlg fCsv = new View.AeccRehabCSVDlg();
            fCsv.ShowDialog();
        }

        /// <summary>
        /// Group REHABMANAGER and global name AECCREHABMANAGER. cmdRehabLocal is the resource key
        /// also read by Commands.cmdRehabLocal. UsePickSet lets the command use an existing
        /// pick-first selection.
        /// </summary>
        [CommandMethod("REHABMANAGER", "AECCREHABMANAGER", "cmdRehabLocal", CommandFlags.UsePickSet)]
        public void AECCREHABMANAGER_Command()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // With no active drawing the command does nothing.
            if (doc == null)
            {
                return;
            }
            RehabDocsMgr docsMgr = RehabDocsMgr.Instance();

            // If this drawing already has a visible rehab palette, the command only prints a
            // message and exits, so that palette is neither reselected nor reloaded.
            if (docsMgr.Contains(doc.Database)
                && docsMgr.GetPaletteSet(doc.Database) != null
                && (docsMgr.GetPaletteSet(doc.Database)).Visible)
            {
                doc.Editor.WriteMessage(Properties.Resources.RehabDialogShownYet + Environment.NewLine);
                return;
            }

            AdpWaypoint wayPoint = new AdpWaypoint("CIV3D.RehabManager");
            wayPoint.reached();

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Database db = HostApplicationServices.WorkingDatabase;
            ObjectId corridorId = ObjectId.Null;
            int baselineIndex = 0;
            int regionIndex = 0;
            bool showCommandlineInfo = false;

            CorridorSectionEditorData cseData = CorridorSectionEditorData.Instance();
            // Both flags must be set to take this path. The corridor and baseline come from the
            // section editor's current state, and the region is found from the editor's current
            // station by GetRegionIndex.
            if (cseData.IsCSVForCorridorRehab && cseData.IsCorridorSectionEditorCommandActive)
            {
                CorridorBaseline cseBaseline = cseData.CurrentBaseline;
                // The editor's baseline number is cast to int and used directly as an index into
                // corridor.Baselines.
                baselineIndex = (int)cseBaseline.m_nBaseline;
                double station = cseData.CurrentStation.m_dRawStation;
                corridorId = cseData.OidCorridor;
                regionIndex = GetRegionIndex(corridorId, baselineIndex, station);
            }
            else
            {
                // Only the prompt path sets this flag, so only choices made at the prompt are
                // echoed to the command line by CreateOrReloadRehabManagerUI.
                showCommandlineInfo = true;
                PrompSelectNewRehabRegions regionPrompt = new PrompSelectNewRehabRegions(Properties.Resources.PromptMsgSelectARegion);
                PromptStatus status = regionPrompt.PrompSelectRegion();
                if (status == PromptStatus.OK)
                {
                    corridorId = regionPrompt.GetSeletedCorridor();
                    baselineIndex = regionPrompt.GetSeletedBaselineIndex();
                    regionIndex = regionPrompt.GetSeletedRegionIndex();
                }
                else
                {
                    // Cancel, or any other result that is not OK, ends the command before any
                    // palette work.
                    return;
                }
            }
            CreateOrReloadRehabManagerUI(corridorId, baselineIndex, regionIndex, showCommandlineInfo);
        }

        /// <summary>
        /// Picks a corridor, baseline and region by zero-based index at the command line, then
        /// builds a new palette. It skips the profile, alignment and target checks of
        /// CreateOrReloadRehabManagerUI and does not reuse a palette stored in RehabDocsMgr.
        /// </summary>
        [CommandMethod(ExtensionApplication.AECCREHABMANAGERFORTEST)]
        public void AECCREHABMANAGERFORTEST_Command()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            RehabDocsMgr docsMgr = RehabDocsMgr.Instance();

            if (docsMgr.Contains(doc.Database)
                && docsMgr.GetPaletteSet(doc.Database) != null
                && (docsMgr.GetPaletteSet(doc.Database)).Visible)
            {
                doc.Editor.WriteMessage(Properties.Resources.RehabDialogShownYet + Environment.NewLine);
                return;
            }

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Database db = HostApplicationServices.WorkingDatabase;
            ObjectId corridorId = ObjectId.Null;
            int baselineIndex = 0;
            int regionIndex = 0;
            CorridorCollection corridorColl = civilDoc.CorridorCollection;
            int corridorCount = corridorColl.Count;
            // Select Corridor
            if (corridorCount == 0)
            {

                doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.msgNoCorridorInDrawing + Environment.NewLine);
                return;
            }
            else if (corridorCount == 1)
            {
                corridorId = corridorColl[0];
            }
            else
            {
                // With more than one corridor, the index defaults to 0 and stays 0 if the prompt
                // does not return OK, so the first corridor is used.
                int index = 0;
                PromptIntegerOptions pio = new PromptIntegerOptions(Environment.NewLine + "Select a Corridor, specify the index of the Corridor: ");
                pio.DefaultValue = 0;
                pio.UseDefaultValue = true;
                pio.AllowNone = false;
                pio.AllowNegative = false;
                PromptIntegerResult pir = doc.Editor.GetInteger(pio);
                if (pir.Status == PromptStatus.OK)
                {
                    index = pir.Value;
                }
                corridorId = corridorColl[index];
            }
            // The transaction is not in a using block; each return after this point disposes it
            // explicitly.
            Transaction t = db.TransactionManager.StartTransaction();
            Corridor corridor = t.GetObject(corridorId, OpenMode.ForRead) as Corridor;
            doc.Editor.WriteMessage("The selected Corridor name is: {0}" + Environment.NewLine, corridor.Name);
            // Select Corridor Baseline
            int iBaselineCnt = corridor.Baselines.Count;
            // A single baseline is taken without asking. Otherwise the typed index is used, or 0
            // when the prompt is not OK.
            if (iBaselineCnt == 1)
            {
                baselineIndex = 0;
            }
            else
            {
                PromptIntegerOptions pib = new PromptIntegerOptions(Environment.NewLine + "Select a Baseline, specify the index of the Baseline: ");
                pib.UseDefaultValue = true;
                pib.DefaultValue = 0;
                pib.AllowNone = false;
                pib.AllowNegative = false;
                PromptIntegerResult pir = doc.Editor.GetInteger(pib);
                if (pir.Status == PromptStatus.OK)
                {
                    baselineIndex = pir.Value;
                }
            }
            Baseline baseline = corridor.Baselines[baselineIndex];
            doc.Editor.WriteMessage("The selected Baseline index is: {0}" + Environment.NewLine, corridor.Baselines[baselineIndex].Name);

            // Select Region
            int iRegionCnt = baseline.BaselineRegions.Count;
            // Regions follow the same rule as baselines: no prompt when there is one, and 0 when
            // the prompt is not OK.
            if (iRegionCnt == 1)
            {
                regionIndex = 0;
            }
            else
            {
                PromptIntegerOptions pio = new PromptIntegerOptions(Environment.NewLine + "Select a Corridor Region, specify the index of the Region: ");
                pio.DefaultValue = 0;
                pio.UseDefaultValue = true;
                pio.AllowNegative = false;
                pio.AllowNone = false;
                PromptIntegerResult pir = doc.Editor.GetInteger(pio);
                if (pir.Status == PromptStatus.OK)
                {
                    regionIndex = pir.Value;
                }
            }
            doc.Editor.WriteMessage("The selected Region number is: {0}" + Environment.NewLine, corridor.Baselines[baselineIndex].BaselineRegions[regionIndex].Name);

            // The region is selected by names, not indices. A null CurrentRegionHasRehab
            // afterwards is treated as the region not being a rehab region.
            RehabManager.Instance.SetCurrentRegion(corridorId, baseline.Name, baseline.BaselineRegions[regionIndex].Name);

            if (RehabManager.Instance.CurrentRegionHasRehab == null)
            {
                doc.Editor.WriteMessage("The selected corridor, baseline and region is not a rehab corridor region." + Environment.NewLine);
                t.Dispose();
                return;
            }


            // This palette has a slightly wider minimum size than the one built in
            // CreateOrReloadRehabManagerUI and no event handlers, so its size and show state are
            // not written back.
            PaletteSet ps = new PaletteSet("Rehab Reports", new Guid());
            ps.MinimumSize = new System.Drawing.Size(920, 300);
            View.AeccRehabReportUI report = new View.AeccRehabReportUI();
            ps.Add("Rehab Reports", report);
            ps.Visible = true;
            ps.KeepFocus = true;
            ps.Focus();
            // Registering the palette with the drawing's database is what the visibility check at
            // the start of both manager commands finds on a later run.
            docsMgr.AddOrUpdate(doc.Database, ps, report, true);
            t.Dispose();
        }

        /// <summary>
        /// Copies the report control's current size into user settings;
        /// CreateOrReloadRehabManagerUI applies those settings when it builds a new palette. The
        /// palette is looked up through the active document, not through the sender.
        /// </summary>
        private static void PaletteSet_SizeChanged(object sender, PaletteSetSizeEventArgs e)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            RehabDocInfo info = RehabDocsMgr.Instance().GetRehabDocInfo(doc.Database);
            if (info == null)
            {
                return;
            }
            if (info.RehabReportUI != null)
            {
                Properties.Settings.Default.WindowWidth = info.RehabReportUI.Size.Width;
                Properties.Settings.Default.WindowHeight = info.RehabReportUI.Size.Height;
            }
        }

        /// <summary>
        /// Copies the palette's hide or show state into RehabDocInfo.Show for the active drawing.
        /// The event is ignored entirely while RehabDocsMgr.ResponsePaletteStatusChange is false,
        /// and states other than Hide and Show leave Show unchanged.
        /// </summary>
        private static void PaletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            if (RehabDocsMgr.ResponsePaletteStatusChange == false)
            {
                return;
            }
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            RehabDocInfo info = RehabDocsMgr.Instance().GetRehabDocInfo(doc.Database);

            if (info == null)
            {
                return;
            }

            switch (e.NewState)
            {
                case StateEventIndex.Hide:
                    info.Show = false;
                    break;
                case StateEventIndex.Show:
                    info.Show = true;
                    break;
            }
        }

        /// <summary>
        /// Opens product help at the rehab reports topic when help is requested from the palette.
        /// </summary>
        private static void RehabHelp(object sender, PaletteSetHelpEventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "IDH_AECC_CORRIDOR_REHAB_REPORTS_DLG");
        }

        /// <summary>
        /// The indices are zero-based positions in corridor.Baselines and in that baseline's
        /// BaselineRegions. showCommandlineInfo only controls whether the chosen names are echoed.
        /// </summary>
        internal static void CreateOrReloadRehabManagerUI(ObjectId corridorId, int baselineIndex, int regionIndex, bool showCommandlineInfo)
        {
            Document doc = AeccApi.CurDoc;
            Database db = AeccApi.CurDatabase;

            Baseline baseline;
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                Corridor corridor = t.GetObject(corridorId, OpenMode.ForRead) as Corridor;
                baseline = corridor.Baselines[baselineIndex];

                // The baseline needs a valid profile and alignment, and the region needs at least
                // one target. Each failed check writes one message and returns; returning inside
                // the using block still disposes the transaction.
                if (baseline.ProfileId.InvalidOrErased())
                {
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgErrorNoProfile);
                    return;
                }
                if (baseline.AlignmentId.InvalidOrErased())
                {
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgErrorNoAlignment);
                    return;
                }
                if (baseline.BaselineRegions[regionIndex].GetTargets().Count == 0)
                {
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgErrorNoTargetSurface);
                    return;
                }

                if (showCommandlineInfo)
                {
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgSelectedCorridorName + Environment.NewLine, corridor.Name);
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgSelectedBaselineName + Environment.NewLine, baseline.Name);
                    doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgSelectedRegionName + Environment.NewLine, baseline.BaselineRegions[regionIndex].Name);
                }
            }

            string regionName = baseline.BaselineRegions[regionIndex].Name;

            // Decides whether an existing palette must reload, so it is computed before
            // SetCurrentRegion, against the previous selection. Example: same corridor, not
            // modified, same baseline, previous region "R1" and requested "R2" gives true. The
            // identical selection with an unmodified corridor gives false. A different corridor,
            // or no current corridor, gives true.
            bool isNewCorridorRegion = false;
            if (RehabManager.Instance.CurrentCorridor != null && RehabManager.Instance.CurrentCorridor.CorridorId == corridorId)
            {
                isNewCorridorRegion = RehabManager.Instance.CurrentCorridor.IsCorridorModified;
                if (!isNewCorridorRegion && RehabManager.Instance.CurrentBaseline != null && RehabManager.Instance.CurrentBaseline.Name != baseline.Name)
                {
                    isNewCorridorRegion = true;
                }
                if (!isNewCorridorRegion && RehabManager.Instance.CurrentRegionHasRehab != null && RehabManager.Instance.CurrentRegionHasRehab.Name != regionName)
                {
                    isNewCorridorRegion = true;
                }
            }
            else
            {
                isNewCorridorRegion = true;
            }
            // From here on RehabManager holds the new selection, even when the region turns out
            // not to be a rehab region and the method returns.
            RehabManager.Instance.SetCurrentRegion(corridorId, baseline.Name, regionName);
            if (RehabManager.Instance.CurrentRegionHasRehab == null)
            {
                doc.Editor.WriteMessage(Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgNotRehab + Environment.NewLine);
                return;
            }

            // One palette per database: it is created on first use and reused after that.
            PaletteSet ps = RehabDocsMgr.Instance().GetPaletteSet(AeccApi.CurDatabase);
            if (ps == null)
            {
                // A new palette gets the size, state and help handlers and the size saved in
                // settings. It is registered with RehabDocsMgr before TryToDoSelectionByCSEData
                // runs.
                ps = new PaletteSet(Autodesk.Civil.AeccRehabReports.Properties.Resources.PaletteNameRehabReports, new Guid());
                ps.MinimumSize = new System.Drawing.Size(900, 300);
                View.AeccRehabReportUI report = new View.AeccRehabReportUI();
                report.Size = new System.Drawing.Size(Properties.Settings.Default.WindowWidth, Properties.Settings.Default.WindowHeight);
                ps.Add(Autodesk.Civil.AeccRehabReports.Properties.Resources.PaletteNameRehabReports, report);
                ps.StateChanged += new PaletteSetStateEventHandler(PaletteSet_StateChanged);
                ps.SizeChanged += new PaletteSetSizeEventHandler(PaletteSet_SizeChanged);
                ps.Help += new PaletteSetHelpEventHandler(RehabHelp);
                RehabDocsMgr.Instance().AddOrUpdate(doc.Database, ps, report,true);
                report.TryToDoSelectionByCSEData();
            }
            else
            {
                // An existing palette reloads only for a new or modified selection; otherwise it
                // is just shown and focused again below.
                if (isNewCorridorRegion)
                {
                    // IsRefreshing stays true for the whole reload and is reset in finally, so an
                    // exception during the reload does not leave it set.
                    RehabManager.Instance.IsRefreshing = true;
                    try
                    {
                        View.AeccRehabReportUI report = RehabDocsMgr.Instance().GetAeccRehabReportUI(AeccApi.CurDatabase);
                        report.UIReload();
                        report.SetRefreshStatus(false);
                        report.TryToDoSelectionByCSEData();
                    }
                    finally
                    {
                        RehabManager.Instance.IsRefreshing = false;
                    }
                }
            }

            // Set on both the create path and the reuse path, after any reload.
            RehabManager.Instance.CurrentBaselineIndex = baselineIndex;
            ps.Visible = true;
            ps.Focus();
            return;
        }

        /// <summary>
        /// Returns the zero-based index of the first region for which StationGreaterEqualThan holds
        /// both for the station against the region's start and for the region's end against the
        /// station. The loop stops at the first match, so an earlier region wins on a shared
        /// boundary. If no region matches, the result equals the number of regions.
        /// </summary>
        private int GetRegionIndex(ObjectId oidCorridor,int blIdx, double station)
        {
            int regionIndex = 0;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Database db = HostApplicationServices.WorkingDatabase;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                Corridor corridor = trans.GetObject(oidCorridor, OpenMode.ForRead) as Corridor; 
                Baseline baseline = corridor.Baselines[blIdx];

                
                foreach (BaselineRegion region in baseline.BaselineRegions)
                {
                    double startSta = region.StartStation;
                    double endSta = region.EndStation;

                    if (station.StationGreaterEqualThan(startSta) && endSta.StationGreaterEqualThan(station))
                    {
                        break;
                    }
                    ++regionIndex;
                }
            }
            return regionIndex;
        }



        /// <summary>
        /// Builds the milling and leveling report for RehabManager's current rehab region at the
        /// sampling interval the user types. It prints the row count and writes the report file
        /// with a stylesheet heading.
        /// </summary>
        [CommandMethod(ExtensionApplication.AECCCREATEMILLANDLEVELREPORT)]
        public void cmdCreateMillAndLevelReport()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Database db = HostApplicationServices.WorkingDatabase;

            double dInterval = 0.0;
            // The interval is asked for before the region is checked. With a default of 10.0, any
            // result other than OK leaves the interval at 0.0; a zero interval ends the command, as
            // sampling by it would never end.
            PromptDoubleOptions pio = new PromptDoubleOptions(Environment.NewLine + Autodesk.Civil.AeccRehabReports.Properties.Resources.PromptMsgSamplingInterval);
            pio.DefaultValue = 10.0;
            pio.UseDefaultValue = true;
            pio.AllowNegative = false;
            pio.AllowNone = false;
            PromptDoubleResult pir = doc.Editor.GetDouble(pio);
            if (pir.Status == PromptStatus.OK)
            {
                dInterval = pir.Value;
            }
            if (dInterval <= 0.0)
            {
                return;
            }

            // Relies on a region made current earlier, for example by the manager command; this
            // command selects no region itself.
            ViewModel.RehabReportRegion rehabReportRegion = ViewModel.RehabManager.Instance.CurrentRegionHasRehab;
            if (rehabReportRegion == null)
            {
                AeccApi.CurEditor.WriteMessage(Environment.NewLine + Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgNoValidRegion);
                return;
            }
            rehabReportRegion = ViewModel.RehabManager.Instance.CurrentRegionHasRehab;
            if (rehabReportRegion != null)
            {
                AdpWaypoint wayPoint = new AdpWaypoint("CIV3D.RehabCreateMillAndLevelReport");
                wayPoint.reached();

                // The interval is assigned before ForceReadData, so the forced read happens with
                // the newly typed interval in place.
                ViewModel.RegionReportMillandLevel report = rehabReportRegion.GetRegionReport(ViewModel.ReportType.MillingAndLeveling) as ViewModel.RegionReportMillandLevel;
                report.SamplingInterval = dInterval;
                report.ForceReadData();
                string strRowCountXML = Properties.Resources.MsgReportRowsCount + report.Rows.Count + Environment.NewLine;
                AeccApi.CurEditor.WriteMessage(strRowCountXML);

                // The stylesheet path is the root from Utils.GetXSLRootPath plus a fixed relative
                // file. The heading is text in the form of xml-stylesheet pseudo-attributes, type
                // and href, passed to CreateReportFile.
                string xslLocation = Utils.GetXSLRootPath() + "Rehab Report\\millandlevel.xsl";
                string heading = "type =\"text/xsl\" href=\"" + xslLocation + "\"";
                View.AeccRehabReportUI.CreateReportFile(heading, report);
            }
            
        }

        /// <summary>
        /// Follows the same flow as the mill and level command, but with no interval prompt; it
        /// calls ReadData instead of ForceReadData and counts ReportRows.
        /// </summary>
        [CommandMethod(ExtensionApplication.AECCCREATECROSSSLOPEREPORT)]
        public void cmdCreateCrossSlopeReport()
        {
            ViewModel.RehabReportRegion rehabReportRegion = ViewModel.RehabManager.Instance.CurrentRegionHasRehab;
            if (rehabReportRegion == null)
            {
                AeccApi.CurEditor.WriteMessage(Environment.NewLine + Autodesk.Civil.AeccRehabReports.Properties.Resources.MsgNoValidRegion);
                return;
            }
            rehabReportRegion = ViewModel.RehabManager.Instance.CurrentRegionHasRehab;
            if (rehabReportRegion != null)
            {
                AdpWaypoint wayPoint = new AdpWaypoint("CIV3D.RehabCreateCrossSlopeReport");
                wayPoint.reached();
                ViewModel.RegionReportCrossSlopeCorrection report = rehabReportRegion.GetRegionReport(ViewModel.ReportType.CrossSlopeCorrection) as ViewModel.RegionReportCrossSlopeCorrection;
                report.ReadData();
                string strRowCountXML = Properties.Resources.MsgReportRowsCount + report.ReportRows.Count + Environment.NewLine;
                AeccApi.CurEditor.WriteMessage(strRowCountXML);

                // Uses the combined rehab stylesheet in place of the mill and level one.
                string xslLocation = Utils.GetXSLRootPath() + "Rehab Report\\Report Rehab-All.xsl";
                string heading = "type =\"text/xsl\" href=\"" + xslLocation + "\"";
                View.AeccRehabReportUI.CreateReportFile(heading, report);
            }
        }

        /// <summary>
        /// Attaches RehabDocsMgr's static handlers so that per-drawing palette state follows
        /// document activation, deactivation and destruction. Any exception during attachment is
        /// caught and ignored, so loading goes on without the handlers.
        /// </summary>
        public void Initialize()
        {
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated
                  += new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentActivated);

                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated
                  += new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentToBeDeactivated);
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed
                  += new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentToBeDestroyed);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Detaches with new delegate instances; removal still works because delegates to the same
        /// static method compare equal.
        /// </summary>
        public void Terminate()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated
              -= new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentActivated);

            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated
              -= new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentToBeDeactivated);

            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed
              -= new DocumentCollectionEventHandler(RehabDocsMgr.DocumentManager_DocumentToBeDestroyed);
        }
    }

    /// <summary>
    /// Strongly typed accessor for the Commands resource table, which supplies the localized
    /// command name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Commands
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Commands()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The ResourceManager is created on first access and cached in resourceMan for
                // later lookups.
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Civil.AeccRehabReports.Commands", typeof(Commands).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Null unless set, in which case ResourceManager lookups use the current UI
                // culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Reads the key cmdRehabLocal, the same string given in the AECCREHABMANAGER CommandMethod
        /// attribute.
        /// </summary>
        internal static string cmdRehabLocal
        {
            get
            {
                return ResourceManager.GetString("cmdRehabLocal", resourceCulture);
            }
        }
    }
}
