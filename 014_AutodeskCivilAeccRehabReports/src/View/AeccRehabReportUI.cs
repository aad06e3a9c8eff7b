/*
 * A WinForms control that shows two rehab reports for the current corridor region, a cross-slope
 * correction grid and a milling-and-leveling grid, and keeps them in step with the Corridor
 * Section Editor. Most state lives in two singletons: RehabManager.Instance holds the rehab
 * database, corridor, baseline and current region, and CorridorSectionEditorData holds the current
 * station, the station list and the editor flags. UIReload and InitRehabDBData fill the header and
 * region list, and UIReloadAfterChangeRegion rebinds both grids and the station range lists. Event
 * handlers send region, station, lane, offset and settings changes through those methods.
 * Selection syncs both ways: picking a grid row moves the editor's station, and editor navigation
 * selects and scrolls the matching rows, with a station-equality check on each side stopping the
 * loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.Rehab;
using Autodesk.Civil.AeccRehabReports.ViewModel;

namespace Autodesk.Civil.AeccRehabReports.View
{
    /// <summary>
    /// Palette content for the rehab reports. Construct it only while RehabManager has a current
    /// rehab region; otherwise InitRehabDBData shows an alert and the controls stay unfilled.
    /// </summary>
    public class AeccRehabReportUI : UserControl
    {
        /// <summary>
        /// True only while UIReloadAfterChangeRegion rebuilds the station lists. The station
        /// SelectedIndexChanged handlers read it to skip the invalid-range alert, because the lists
        /// are then filled one after the other and can briefly hold start &gt;= end.
        /// </summary>
        private bool isRegionSwitch;
        /// <summary>
        /// Full stylesheet path written into the cross-slope XML export as the href. It is resolved
        /// from settings in UIReload and again after the settings dialog closes with OK.
        /// </summary>
        private string xslPathForCrossSlope = "";
        /// <summary>
        /// Stylesheet path for the milling-and-leveling export, resolved at the same points as
        /// xslPathForCrossSlope.
        /// </summary>
        private string xslPathForMillAndLevel = "";
        /// <summary>
        /// Region captured by the last successful InitRehabDBData. ebOffset_KeyDown reads its
        /// maximum lane width, and the corridor-erased message shows its name.
        /// </summary>
        private RehabReportRegion _currentRegionHasRehab;
        /// <summary>
        /// Document that was current when the control was built. OnSectionViewDataChange ignores
        /// editor events while another document is current.
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.Document _currentDocument;
        /// <summary>
        /// Designer component container; Dispose disposes it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first because UIReload and SetTooltips use the designer
        /// controls. The grid selection and mouse handlers are attached only after the initial
        /// load, so row selection changes made while the grids are first populated never reach
        /// them.
        /// </summary>
        public AeccRehabReportUI()
        {
            _currentDocument = AeccApi.CurDoc;
            InitializeComponent();
            UIReload();
            SetTooltips();

            // Corridor Modified and Erased are hooked only when a corridor exists at construction
            // time. A corridor chosen later is not hooked by this control.
            if (RehabManager.Instance.CurrentCorridor != null)
            {
                RehabManager.Instance.CurrentCorridor.Modified += _currentRegionHasRehab_CorridorModified;
                RehabManager.Instance.CurrentCorridor.Erased += _currentRegionHasRehab_CorridorErased;
            }
            // CorridorSectionEditorData is a singleton, so this subscription keeps the control
            // reachable until Dispose removes it.
            Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().DataChanged += OnSectionViewDataChange;
            correctSlopeTable.SelectionChanged += CorrectSlopeTable_SelectionChanged;
            correctSlopeTable.CellMouseDown += CorrectSlopeTable_CellMouseDown;
            millLevelReportTable.SelectionChanged += MillLevelReportTable_SelectionChanged;
            millLevelReportTable.CellMouseDown += MillLevelReportTable_CellMouseDown;
        }

        /// <summary>
        /// Moves the section editor to the station of the single selected cross-slope row. It acts
        /// only when the editor is running for corridor rehab, and never during a RehabManager
        /// refresh.
        /// </summary>
        private void CorrectSlopeTable_SelectionChanged(object sender, EventArgs e)
        {
            // During refresh_Click the grids are rebound, and the selection changes that causes
            // must not move the editor.
            if (RehabManager.Instance.IsRefreshing)
            {
                return;
            }
            var isForRehab = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCSVForCorridorRehab;
            var isEditorActive = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCorridorSectionEditorCommandActive;
            // Multi-row or empty selections are ignored; only one selected row names a single
            // station.
            if (isForRehab && isEditorActive && correctSlopeTable.SelectedRows.Count == 1)
            {
                var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.CrossSlopeCorrection);
                if (report != null)
                {
                    // The grid row index is used directly as an index into ReportRows, so the grid
                    // rows and the report rows must be in the same order.
                    var row = report.ReportRows[correctSlopeTable.SelectedRows[0].Index];
                    if (row != null)
                    {
                        double stationOnRibbon = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation;
                        // The first cell of a cross-slope report row holds the station as a boxed
                        // double.
                        double stationInRow = (double)row.Cells[0].Value;
                        // If the editor already shows this station, nothing is done. This ends the
                        // loop where CrossSlopeCorrection_OnSVDataChange selects a row and that
                        // selection fires this handler again.
                        if (stationOnRibbon.EqualTo(stationInRow))
                        {
                            return;
                        }
                        foreach (var station in Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().StationList)
                        {
                            if (station.m_dRawStation == row.Cells[0].Value)
                            {
                                Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation = station;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Right-clicking a cross-slope cell opens the copy menu.
        /// </summary>
        private void CorrectSlopeTable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            CopyByRightClickMenu(sender, e);
        }

        /// <summary>
        /// Builds a two-item context menu at the mouse position for copying one row or all rows as
        /// tab-separated text. It runs only for a right-click and only when Utils.GetQAFlags()
        /// returns true. The clicked cell becomes the current cell first, so the menu refers to the
        /// row the user clicked.
        /// </summary>
        private void CopyByRightClickMenu(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if(!Utils.GetQAFlags())
                {
                    return;
                }
                DataGridView dataGridViewControl = sender as DataGridView;
                dataGridViewControl.CurrentCell = dataGridViewControl.Rows[e.RowIndex].Cells[e.ColumnIndex];
                var rows = dataGridViewControl.Rows;
                ContextMenuStrip docMenu = new ContextMenuStrip();
                docMenu.Size = new System.Drawing.Size(153, 44);
                ToolStripMenuItem copyOneRow = new ToolStripMenuItem();
                // The text is built now and stored in Tag, so the clipboard gets the row as it was
                // at the right-click, even if the grid changes before the item is clicked.
                copyOneRow.Tag = getStringFromRowCells(dataGridViewControl.Rows[e.RowIndex].Cells);
                copyOneRow.Size = new System.Drawing.Size(152, 22);
                copyOneRow.Text = "Copy Current Row";
                copyOneRow.Click += (sender2,  e2) =>
                    {
                        var copyItem = sender2 as ToolStripMenuItem;
                        // Clipboard.Clear followed by SetData replaces all earlier clipboard
                        // formats with this text alone.
                        Clipboard.Clear();
                        Clipboard.SetData(DataFormats.Text, copyItem.Tag);
                    };
                docMenu.Items.Add(copyOneRow);
                ToolStripMenuItem copyAllRows = new ToolStripMenuItem();
                // Every row of the collection is joined here, including rows a range filter may
                // have hidden.
                copyAllRows.Tag = getStringFromRows(rows);
                copyAllRows.Size = new System.Drawing.Size(152, 22);
                copyAllRows.Text = "Copy All Rows";
                copyAllRows.Click += (sender3, e3) =>
                    {
                        var copyItem = sender3 as ToolStripMenuItem;
                        Clipboard.Clear();
                        Clipboard.SetData(DataFormats.Text, copyItem.Tag);
                    };
                docMenu.Items.Add(copyAllRows);
                docMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Joins the cell values with a tab before each value, so the result starts with a tab. A
        /// null cell or null value becomes "NA". Example: values 12.5, null and "x" give
        /// "\t12.5\tNA\tx".
        /// </summary>
        private string getStringFromRowCells(DataGridViewCellCollection cells)
        {
            string res = "";
            foreach (DataGridViewCell cell in cells)
            {
                if (cell == null || cell.Value == null)
                {
                    res += "\tNA";
                }
                else
                {
                    string val = cell.Value.ToString();
                    res = res + "\t" + val;
                }
            }
            return res;
        }

        /// <summary>
        /// Puts one line per row, each built by getStringFromRowCells and ended with "\n". An empty
        /// collection gives an empty string.
        /// </summary>
        private string getStringFromRows(DataGridViewRowCollection rows)
        {
            string res = "";
            foreach (DataGridViewRow row in rows)
            {
                res = res + getStringFromRowCells(row.Cells) + "\n";
            }
            return res;
        }

        /// <summary>
        /// Mill-and-level counterpart of CorrectSlopeTable_SelectionChanged. It reads the station
        /// from the typed Rows of RegionReportMillandLevel instead of a cell value.
        /// </summary>
        private void MillLevelReportTable_SelectionChanged(object sender, EventArgs e)
        {
            if (RehabManager.Instance.IsRefreshing)
            {
                return;
            }
            var isForRehab = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCSVForCorridorRehab;
            var isEditorActive = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCorridorSectionEditorCommandActive;
            if (isForRehab && isEditorActive && millLevelReportTable.SelectedRows.Count == 1)
            {
                // The as-cast gives null when the report is not a RegionReportMillandLevel, and
                // the handler then does nothing.
                var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
                if (report != null)
                {
                    var row = report.Rows[millLevelReportTable.SelectedRows[0].Index];
                    if (row != null)
                    {
                        double stationOnRibbon = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation;
                        double stationInRow = row.Station;
                        // EqualTo is used for the "already there" test, but the StationList search
                        // below uses exact ==. A row station that differs from every list entry in
                        // the last bits moves nothing.
                        if (stationOnRibbon.EqualTo(stationInRow))
                        {
                            return;
                        }
                        foreach (var station in Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().StationList)
                        {
                            if (station.m_dRawStation == row.Station)
                            {
                                Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation = station;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Right-clicking a mill-and-level cell opens the same copy menu as the cross-slope grid.
        /// </summary>
        private void MillLevelReportTable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            CopyByRightClickMenu(sender, e);
        }

        /// <summary>
        /// Creates one ToolTip per toolbar button, with localized title and text. Only the refresh
        /// tooltip has ShowAlways, so it also shows when the control is not active.
        /// </summary>
        private void SetTooltips()
        {
            refreshTooltip = new ToolTip();
            refreshTooltip.ShowAlways = true;
            refreshTooltip.ToolTipTitle = Properties.Resources.refreshToolTitle;
            refreshTooltip.SetToolTip(this.refresh, Properties.Resources.refreshTooltip);

            settingsTooltip = new ToolTip();
            settingsTooltip.ToolTipTitle = Properties.Resources.settingsTooltipTitle;
            settingsTooltip.SetToolTip(this.showSettings, Properties.Resources.settingsTooltip);

            exportTooltip = new ToolTip();
            exportTooltip.ToolTipTitle = Properties.Resources.exportTooltipTitle;
            exportTooltip.SetToolTip(this.exportReport, Properties.Resources.exportTooltip);

            resetTooltip = new ToolTip();
            resetTooltip.ToolTipTitle = Properties.Resources.resetTooltipTitle;
            resetTooltip.SetToolTip(this.reset, Properties.Resources.resetTooltip);
        }

        /// <summary>
        /// Re-reads the stylesheet paths and reloads all rehab data. The paths are resolved even
        /// when InitRehabDBData fails, so an export still uses the current settings. Grid layout
        /// flags are applied only after a successful load.
        /// </summary>
        public void UIReload()
        {
            Autodesk.Civil.AeccRehabReports.Properties.Settings settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
            xslPathForCrossSlope = Utils.GetXSLFileFullPath(settings.PathCrossSlopeReportStyleSheetFile, XSLFileType.CrossSlope);
            xslPathForMillAndLevel = Utils.GetXSLFileFullPath(settings.PathMillAndLevelReportStyleSheetFile, XSLFileType.MillAndLevel);
            if (!this.InitRehabDBData())
            {
                return;
            }
            this.correctSlopeTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // With AutoGenerateColumns off, the columns come only from the grids' own
            // SetDataSource, not from the bound object's properties.
            this.correctSlopeTable.AutoGenerateColumns = false;
            this.correctSlopeTable.ScrollBars = ScrollBars.Both;
            this.millLevelReportTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.millLevelReportTable.AutoGenerateColumns = false;
            this.millLevelReportTable.ScrollBars = ScrollBars.Both;
            UpdateHeadersVisible();
            StationColumnFrozen();
        }

        /// <summary>
        /// Freezes the first column of each grid so it stays in view when the grid scrolls
        /// horizontally. The ColumnCount guard covers a grid that has no columns yet.
        /// </summary>
        private void StationColumnFrozen()
        {
            if (this.correctSlopeTable.ColumnCount > 0)
            {
                this.correctSlopeTable.Columns[0].Frozen = true;
            }
            if (this.millLevelReportTable.ColumnCount > 0)
            {
                this.millLevelReportTable.Columns[0].Frozen = true;
            }
        }

        /// <summary>
        /// Validates the RehabManager state, fills the corridor and baseline labels and the region
        /// list, and rebinds the reports. It returns false after an alert when any current object
        /// is missing or the target surface is invalid or erased. In both of those cases the
        /// refresh button is enabled, so the user can reload.
        /// </summary>
        public bool InitRehabDBData()
        {
            if (RehabManager.Instance.CurrentRehabDB == null
                || RehabManager.Instance.CurrentCorridor == null
                || RehabManager.Instance.CurrentBaseline == null
                || RehabManager.Instance.CurrentRegionHasRehab == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgNoCurrentRehab, Properties.Resources.CpAlert);
                this.SetRefreshStatus(true);
                return false;
            }
            if (RehabManager.Instance.CurrentRegionHasRehab.getTargetSurfaceId().InvalidOrErased())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgErrorNoTargetSurface, Properties.Resources.CpAlert);
                this.SetRefreshStatus(true);
                return false;
            }
            // A corridor changed or erased since the last load does not stop the reload, but the
            // refresh warning is shown.
            if (RehabManager.Instance.CurrentCorridor.IsCorridorModified || RehabManager.Instance.CurrentCorridor.IsCorridorErased)
            {
                this.SetRefreshStatus(true);
            }
            this._currentRegionHasRehab = RehabManager.Instance.CurrentRegionHasRehab;
            this.corridorName.Text = RehabManager.Instance.CurrentCorridor.Name;
            this.baselineName.Text = RehabManager.Instance.CurrentBaseline.Name;
            var regions = RehabManager.Instance.CurrentBaseline.RehabBaselineRegions;
            int count = 0;
            // Clearing the items resets SelectedIndex to -1. It stays -1 if no region name matches
            // the current region.
            this.regionList.Items.Clear();
            foreach (var region in regions)
            {
                this.regionList.Items.Add(region.Name);
                if (region.Name == RehabManager.Instance.CurrentRegionHasRehab.Name)
                {
                    // This assignment fires regionList_SelectedIndexChanged, but that handler sees
                    // the current region's name already selected and does nothing. The reload
                    // happens once, through UIReloadAfterChangeRegion below.
                    this.regionList.SelectedIndex = count;
                }
                ++count;
            }
            // The checks run in order, and each later one overrides the earlier ones. With 3
            // regions and index 0, prev ends disabled and next enabled. With index 2, it is the
            // reverse. The last check leaves both disabled whenever there are 0 or 1 regions.
            if (this.regionList.SelectedIndex == 0 && this.regionList.SelectedIndex == this.regionList.Items.Count - 1)
            {
                this.prevRegion.Enabled = false;
                this.nextRegion.Enabled = false;
            }
            if (this.regionList.SelectedIndex == 0)
            {
                this.prevRegion.Enabled = false;
                this.nextRegion.Enabled = true;
            }
            if (this.regionList.SelectedIndex == this.regionList.Items.Count - 1)
            {
                this.nextRegion.Enabled = false;
                this.prevRegion.Enabled = true;
            }
            if (this.regionList.Items.Count <= 1)
            {
                this.nextRegion.Enabled = false;
                this.prevRegion.Enabled = false;
            }

            // The tooltip object is created once and reused. regionList_MouseHover shows the full
            // region name through it.
            if (regionListTooltip == null)
            {
                regionListTooltip = new ToolTip();
            }
            regionListTooltip.SetToolTip(this.regionList, "");

            var curRegionHasRehab = RehabManager.Instance.CurrentRegionHasRehab;
            if (curRegionHasRehab != null)
            {
                UIReloadAfterChangeRegion();
            }
            else
            {
                this.SetCorrectionSlopeReportDataSource(null);
                this.SetMillLevelReportDataSource(null);
                this.ebOffset.Text = "";
            }
            return true;
        }

        //Full refresh is needed if the database or corridor has erased or modified 
        public void SetRefreshStatus(bool needRefresh)
        {
            refresh.Enabled = needRefresh;
            pictureBox1.Visible = needRefresh;

            warningTooltip = new ToolTip();
            warningTooltip.ToolTipTitle = Properties.Resources.warningTooltipTitle;
            warningTooltip.SetToolTip(pictureBox1, Properties.Resources.warningTooltip);
        }

        /// <summary>
        /// Any change to the current corridor only flags that a refresh is needed. Nothing is
        /// reloaded until the user clicks refresh.
        /// </summary>
        private void _currentRegionHasRehab_CorridorModified(object sender, EventArgs e)
        {
            SetRefreshStatus(true);
        }

        /// <summary>
        /// The rehab document info is looked up from the active document's database. The alert is
        /// shown only when that document's palette set is visible, and it names the region captured
        /// in _currentRegionHasRehab.
        /// </summary>
        private void _currentRegionHasRehab_CorridorErased(object sender, ObjectErasedEventArgs e)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var rehabDocInfo = RehabDocsMgr.Instance().GetRehabDocInfo(doc.Database);
            if (rehabDocInfo == null)
            {
                return;
            }
            if (rehabDocInfo.PaletteSet.Visible)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.MsgCorridorErased, this._currentRegionHasRehab.Name), Properties.Resources.CpAlert);
            }
        }

        /// <summary>
        /// Fills both station lists with the same formatted stations of the region's baseline
        /// region and selects the entries matching the region's start and end. When no station
        /// matches, index 0 is used. Setting SelectedIndex fires the station handlers, so callers
        /// set isRegionSwitch around this call.
        /// </summary>
        private void InitiateStationLists()
        {
            this.startStationList.Items.Clear();
            this.endStationList.Items.Clear();
            var cellFormatter = new AeccReportStationCellFormatter();
            int startIndex = 0;
            int endIndex = 0;
            // SortedStations() is called again on each pass and again inside the loop, so it must
            // return the same order each time.
            for (int i = 0; i < RehabManager.Instance.CurrentRegionHasRehab.BaselineRegion.SortedStations().Length; i++)
            {
                double station = RehabManager.Instance.CurrentRegionHasRehab.BaselineRegion.SortedStations()[i];
                var stationStr = cellFormatter.AsString(station);
                this.startStationList.Items.Add(stationStr);
                this.endStationList.Items.Add(stationStr);
                // StationEqualTo compares with the station tolerance, so a region start that
                // differs by rounding from a sampled station still selects it.
                if (station.StationEqualTo(RehabManager.Instance.CurrentRegionHasRehab.StartStation))
                {
                    startIndex = i;
                }
                if (station.StationEqualTo(RehabManager.Instance.CurrentRegionHasRehab.EndStation))
                {
                    endIndex = i;
                }
            }
            this.startStationList.SelectedIndex = startIndex;
            this.endStationList.SelectedIndex = endIndex;
        }

        /// <summary>
        /// Binds the cross-slope grid and matches the 10 left and 10 right lane checkboxes to the
        /// lane counts in the header. Example: with LeftLanes 3, ll1 to ll3 are shown and checked
        /// and ll4 to ll10 are hidden. Counts above 10 show all ten. Setting Checked to true on a
        /// box that was unchecked fires toggleLane, which shows that lane's columns again.
        /// </summary>
        public void SetCorrectionSlopeReportDataSource(RegionReportCrossSlopeCorrection dataModel)
        {
            correctSlopeTable.SetDataSource(dataModel);
            // The header must be an AeccReportCSCorrectionHeaders; the lane counts below are read
            // from it.
            var headers = this.correctSlopeTable.TableHeader as AeccReportCSCorrectionHeaders;
            CheckBox[] leftLaneControls = { ll1, ll2, ll3, ll4, ll5, ll6, ll7, ll8, ll9, ll10 };
            CheckBox[] rightLaneControls = { rl1, rl2, rl3, rl4, rl5, rl6, rl7, rl8, rl9, rl10 };
            for (int i = headers.LeftLanes; i < leftLaneControls.Length; i++)
            {
                leftLaneControls[i].Visible = false;
            }
            for (int i = headers.RightLanes; i < rightLaneControls.Length; i++)
            {
                rightLaneControls[i].Visible = false;
            }
            for (int i = 0; i < headers.LeftLanes && i < leftLaneControls.Length; i++)
            {
                leftLaneControls[i].Visible = true;
                leftLaneControls[i].Checked = true;
            }
            for (int i = (headers.RightLanes < rightLaneControls.Length ? headers.RightLanes : rightLaneControls.Length) - 1; i >= 0; i--)
            {
                rightLaneControls[i].Visible = true;
                rightLaneControls[i].Checked = true;
            }
            correctSlopeTable.Refresh();
        }

        /// <summary>
        /// Binding new data also reapplies the station-range row visibility to both grids.
        /// </summary>
        public void SetMillLevelReportDataSource(RegionReportMillandLevel dataModel)
        {
            millLevelReportTable.SetDataSource(dataModel);
            SetRowsVisiability();
        }

        /// <summary>
        /// Reloads the reports of RehabManager's current region into the control: offset text, both
        /// grids and both station lists. Both reports are read before either grid is bound.
        /// SetRowsVisiability runs again at the end, after the station lists have been rebuilt.
        /// </summary>
        public void UIReloadAfterChangeRegion()
        {
            var offsetIntervalFormatter = new AeccReportDistanceCellFormatter("");
            var regionReport = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
            regionReport.ReadData();
            // The offset box shows the stored sampling interval as formatted text.
            this.ebOffset.Text = offsetIntervalFormatter.AsString(regionReport.SamplingInterval);
            var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
            report.ReadData();
            SetCorrectionSlopeReportDataSource(report);
            SetMillLevelReportDataSource(regionReport);

            // The flag stops the station handlers from treating the half-filled lists as a user
            // choice and showing an alert.
            this.isRegionSwitch = true;
            InitiateStationLists();
            this.isRegionSwitch = false;

            SetRowsVisiability();
        }

        /// <summary>
        /// Opens the settings dialog, filled with the mill-and-level report's maximum cut and fill.
        /// Both thresholds are read before the dialog so a change can be detected afterwards. A
        /// full region reload happens only when the relative-gradient or lane-break threshold
        /// changed; header visibility, stylesheet paths and mill-and-level rows are refreshed after
        /// every OK.
        /// </summary>
        private void showCorrectionSlopeSettings(object sender, EventArgs e)
        {
            double tempMaxRelDiff = Utils.MaxRelGradientValue;
            double tempMaxLaneBeakDiff = Utils.MaxLaneBreakSlopeValue;
            var regionReport = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
            AeccRehabSlopCorrectionSettings settings = new AeccRehabSlopCorrectionSettings();
            if (regionReport != null)
            {
                double elevationMaxCut = 0;
                double elevationMaxFill = 0;
                // The dialog gets each value as it reads once formatted and parsed back, not the
                // raw double.
                AeccRehabUtils.ParseElevation(AeccRehabUtils.FormatElevation(regionReport.MaxCut), ref elevationMaxCut);
                AeccRehabUtils.ParseElevation(AeccRehabUtils.FormatElevation(regionReport.MaxFill), ref elevationMaxFill);
                settings.SetMaxCutFill(elevationMaxCut, elevationMaxFill);
            }
            if (settings.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!tempMaxRelDiff.EqualTo(Utils.MaxRelGradientValue) ||
                   !tempMaxLaneBeakDiff.EqualTo(Utils.MaxLaneBreakSlopeValue))
                {
                    // The threshold-dependent columns are recomputed before the reload so the
                    // rebound rows use the new limits.
                    correctSlopeTable.UpdateRelGradientAndLaneBreakSlopeColumns();
                    this.UIReloadAfterChangeRegion();
                }
                //Headers visible/invisible and exact checkbox status need to be updated here in case the table scrolls horizontally.
                UpdateHeadersVisible();
                Autodesk.Civil.AeccRehabReports.Properties.Settings settings1 = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
                if (settings1 != null)
                {
                    this.xslPathForCrossSlope = Utils.GetXSLFileFullPath(settings1.PathCrossSlopeReportStyleSheetFile, XSLFileType.CrossSlope);
                    this.xslPathForMillAndLevel = Utils.GetXSLFileFullPath(settings1.PathMillAndLevelReportStyleSheetFile, XSLFileType.MillAndLevel);
                }
                // Mill-and-level rows are rebuilt after every OK, even when no threshold changed.
                millLevelReportTable.PopulateDataRows();
            }
        }

        private void btnHelpClick(object sender, EventArgs e)
        {
            // Opens product help for the given topic id. The null first argument passes no help
            // file of its own.
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "IDH_AECC_CORRIDOR_REHAB_REPORTS_DLG");
        }

        /// <summary>
        /// Copies the column visibility flags from the saved settings onto the cross-slope grid,
        /// then invalidates it so it repaints with them.
        /// </summary>
        private void UpdateHeadersVisible()
        {
            Autodesk.Civil.AeccRehabReports.Properties.Settings settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
            if (settings != null)
            {
                this.correctSlopeTable.ShowExSlope = settings.ShowExSlope;
                this.correctSlopeTable.ShowIdealSlope = settings.ShowIdealSlope;
                this.correctSlopeTable.ShowSlopeTolerance = settings.ShowSlopeTolerance;
                this.correctSlopeTable.ShowDifference = settings.ShowDifference;
                this.correctSlopeTable.ShowCorrectedSlope = settings.ShowCorrectedSlope;
                this.correctSlopeTable.ShowAcceptedSlope = settings.ShowAcceptedSlope;
                this.correctSlopeTable.ShowRelGradient = settings.ShowRelGradient;
                this.correctSlopeTable.ShowAcceptedRelGradient = settings.ShowAcceptedRelGradient;
                this.correctSlopeTable.SingleCrossSlope = settings.SingleLaneSlope;
                this.correctSlopeTable.ShowLaneBreak = settings.ShowLaneBreakSlope;
                this.correctSlopeTable.Invalidate();
            }
        }

        /// <summary>
        /// Lowering SelectedIndex fires regionList_SelectedIndexChanged, which switches the region
        /// and reloads it. The call after it sets the same region again. At index 0 the button is
        /// disabled, which keeps the index from going below 0.
        /// </summary>
        private void prevRegion_Click(object sender, EventArgs e)
        {
            this.regionList.SelectedIndex--;
            RehabManager.Instance.SetCurrentRegionByName(this.regionList.Text);
        }

        /// <summary>
        /// Same as prevRegion_Click, one region further. The button is disabled on the last region.
        /// </summary>
        private void nextRegion_Click(object sender, EventArgs e)
        {
            this.regionList.SelectedIndex++;
            RehabManager.Instance.SetCurrentRegionByName(this.regionList.Text);
        }

        /// <summary>
        /// After confirmation, reloads RehabManager and the whole control. IsRefreshing stays true
        /// until the finally block, even if the reload throws, so the grid selection handlers
        /// ignore the churn. After the reload, the grids are re-synced to the editor's current
        /// station when a region is still current.
        /// </summary>
        private void refresh_Click(object sender, EventArgs e)
        {
            DialogResult dr = System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgReloadCorridorDB, Properties.Resources.CpAlert, MessageBoxButtons.OKCancel);
            if(dr == DialogResult.OK)
            {
                RehabManager.Instance.IsRefreshing = true;
                try
                {
                    RehabManager.Instance.Refresh();
                    SetRefreshStatus(false);
                    this.UIReload();
                    if (RehabManager.Instance.CurrentRegionHasRehab != null)
                    {
                        TryToDoSelectionByCSEData();
                    }
                }
                finally
                {
                    RehabManager.Instance.IsRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Clears the accepted-slope overrides of the current cross-slope report, forces a re-read
        /// and repopulates the grid. Without a current region or a report of the expected type it
        /// does nothing.
        /// </summary>
        private void reset_Click(object sender, EventArgs e)
        {
            var currentRegion = RehabManager.Instance.CurrentRegionHasRehab;
            if (currentRegion != null)
            {
                var currentReport = currentRegion.GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
                if (currentReport != null)
                {
                    currentReport.ClearOverrideAcceptedSlopeAtStation();
                    currentReport.ForceReadData();
                    correctSlopeTable.PopulateDataRows();
                }
            }
        }

        /// <summary>
        /// Asks for a file name and writes report.ToXml(strStyle) there. The chosen path is kept in
        /// settings.PathXMLReport, and the next dialog opens in its folder. Example: a stored
        /// "C:\Reports\a.xml" gives the initial directory "C:\Reports\", cut after the last
        /// backslash. Cancelling writes nothing and leaves the setting as it was.
        /// </summary>
        internal static void CreateReportFile(string strStyle, RegionReportBase report)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            Autodesk.Civil.AeccRehabReports.Properties.Settings settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
            dlg.Filter = Properties.Resources.strXMLReportFile + "(*.xml)|*.xml|" + Properties.Resources.strAllFiles + "(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = Properties.Resources.CreateReportDlgTitle;
            if (!string.IsNullOrEmpty(settings.PathXMLReport))
            {
                dlg.InitialDirectory = settings.PathXMLReport.Substring(0, settings.PathXMLReport.LastIndexOf("\\") + 1);
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string strReportFileName = dlg.FileName.ToString();
                Utils.WriteToFile(strReportFileName, report.ToXml(strStyle), true);
                settings.PathXMLReport = strReportFileName;
            }
        }

        /// <summary>
        /// Exports the report of the selected tab: index 0 is cross-slope, index 1 is
        /// mill-and-level, and any other index does nothing. The row count goes to the command line
        /// first. The stylesheet string has the form type ="text/xsl" href="path" and is passed to
        /// ToXml for the XML file.
        /// </summary>
        private void exportReport_Click(object sender, EventArgs e)
        {
            var region = RehabManager.Instance.CurrentRegionHasRehab;
            if (region != null)
            {
                switch (this.tabControl1.SelectedIndex)
                {
                    case 0:
                    {
                        Internal.AdpWaypoint RehabExportCrossSlopeReport = new Internal.AdpWaypoint("CIV3D.RehabExportCrossSlopeReport");
                        RehabExportCrossSlopeReport.reached();
                        RegionReportCrossSlopeCorrection csReport = region.GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
                        string reportRowCount = Properties.Resources.MsgReportRowsCount + csReport.ReportRows.Count + Environment.NewLine;
                        AeccApi.CurEditor.WriteMessage(reportRowCount);
                        string xslStr = "type =\"text/xsl\" href=\"" +  xslPathForCrossSlope + "\"";
                        CreateReportFile(xslStr, csReport);
                    }
                        break;
                    case 1:
                    {
                        var p = new Internal.AdpWaypoint("CIV3D.RehabExportMillAndLevelReport");
                        p.reached();
                        RegionReportMillandLevel mlReport = region.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
                        string reportRowCount = Properties.Resources.MsgReportRowsCount + mlReport.Rows.Count + Environment.NewLine;
                        AeccApi.CurEditor.WriteMessage(reportRowCount);
                        string xslStr = "type =\"text/xsl\" href=\"" + xslPathForMillAndLevel + "\"";
                        CreateReportFile(xslStr, mlReport);
                    }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles a new start station. If both lists have text and start &gt;= end outside a
        /// region switch, it alerts and selects the region's stored start again. That selection
        /// fires this handler again, and the restored text then matches the stored start, so
        /// nothing more happens. Any other new text becomes the new report range.
        /// </summary>
        private void startStationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var stationFormatter = new AeccReportStationCellFormatter();
            if (this.endStationList.Text != "" && this.startStationList.Text != "")
            {
                double startStation = (double)stationFormatter.FromString(this.startStationList.Text);
                double endStation = (double)stationFormatter.FromString(this.endStationList.Text);
                if (startStation.StationGreaterEqualThan(endStation) && !this.isRegionSwitch)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgInvalidStationSelection, Properties.Resources.CpAlert);
                    this.startStationList.SelectedIndex = this.GetStationIndexFromString(stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.StartStation));
                    return;
                }
            }
            // Text equal to the stored start or end needs no update. During a region switch,
            // InitiateStationLists selects exactly those values, so the range is not reset there.
            if (this.startStationList.Text != stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.StartStation) &&
                this.startStationList.Text != stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.EndStation))
            {
                // Example: a stored range of 100 to 500 with 200 picked as start calls
                // SetReportsRange(200, 500), then hides rows outside that range.
                RehabManager.Instance.CurrentRegionHasRehab.SetReportsRange((double)stationFormatter.FromString(this.startStationList.Text), (double)stationFormatter.FromString(this.endStationList.Text));
                this.SetRowsVisiability();
            }
        }

        /// <summary>
        /// Mirror of startStationList_SelectedIndexChanged for the end station. It reverts to the
        /// stored end when the pick makes start &gt;= end.
        /// </summary>
        private void endStationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var stationFormatter = new AeccReportStationCellFormatter();
            if (this.endStationList.Text != "" && this.startStationList.Text != "")
            {
                double startStation = (double)stationFormatter.FromString(this.startStationList.Text);
                double endStation = (double)stationFormatter.FromString(this.endStationList.Text);
                if (startStation.StationGreaterEqualThan(endStation) && !this.isRegionSwitch)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgInvalidStationSelection, Properties.Resources.CpAlert);
                    this.endStationList.SelectedIndex = this.GetStationIndexFromString(stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.EndStation));
                    return;
                }
            }
            if (this.endStationList.Text != stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.EndStation) &&
                this.endStationList.Text != stationFormatter.AsString(RehabManager.Instance.CurrentRegionHasRehab.StartStation))
            {
                RehabManager.Instance.CurrentRegionHasRehab.SetReportsRange((double)stationFormatter.FromString(this.startStationList.Text), (double)stationFormatter.FromString(this.endStationList.Text));
                this.SetRowsVisiability();
            }
        }

        /// <summary>
        /// Reapplies the current region's report ranges to both grids, then freezes the station
        /// column again.
        /// </summary>
        private void SetRowsVisiability()
        {
            var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
            correctSlopeTable.SetRowsVisiability(report);

            var millLevelReport = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
            millLevelReportTable.SetRowsVisiability(millLevelReport);

            StationColumnFrozen();
        }

        /// <summary>
        /// Passes an accepted-slope change at one station on to the mill-and-level grid.
        /// </summary>
        internal void AcceptedSlopeChangedAtStation(double station)
        {
            millLevelReportTable.AcceptedSlopeChangedAtStation(station);
        }

        /// <summary>
        /// Searches startStationList for the text. Both station lists hold the same items, so the
        /// index also fits endStationList. The loop compares every item except the last, so text
        /// matching no earlier item gives Count - 1, the last index. Example: 5 items with no match
        /// return 4.
        /// </summary>
        private int GetStationIndexFromString(string sStation)
        {
            int index = 0;
            for (int i = 0; i < this.startStationList.Items.Count - 1; i++)
            {

                if (sStation == this.startStationList.Items[i].ToString())
                {
                    break;
                }
                index++;
            }
            return index;
        }

        /// <summary>
        /// Switches to the region named by the new selection and reloads it, then enables prev/next
        /// by position. The name check skips the reload when the selection already names the
        /// current region, as after InitRehabDBData's own selection.
        /// </summary>
        private void regionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RehabManager.Instance.CurrentRegionHasRehab.Name != this.regionList.Text)
            {
                RehabManager.Instance.SetCurrentRegionByName(this.regionList.Text);
                UIReloadAfterChangeRegion();
                if (this.regionList.SelectedIndex == 0)
                {
                    this.prevRegion.Enabled = false;
                    this.nextRegion.Enabled = true;
                }
                else if (this.regionList.SelectedIndex == this.regionList.Items.Count - 1)
                {
                    this.nextRegion.Enabled = false;
                    this.prevRegion.Enabled = true;
                }
                else
                {
                    this.prevRegion.Enabled = true;
                    this.nextRegion.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Shows or hides one lane's columns in the cross-slope grid, using the checkbox name. The
        /// index runs from the outermost left lane (0) to the outermost right lane. Example: with
        /// LeftLanes 4, "ll3" maps to 4 - 3 = 1 and "rl2" maps to 4 + 2 - 1 = 5. The waypoint is
        /// reached only when a lane is unchecked.
        /// </summary>
        private void toggleLane(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb == null)
            {
                return;
            }
            if (!cb.Checked)
            {
                var p = new Internal.AdpWaypoint("CIV3D.RehabMillAndLevelReportOnCloseLane");
                p.reached();
            }

            var headers = this.correctSlopeTable.TableHeader as AeccReportCSCorrectionHeaders;
            if (headers == null)
            {
                return;
            }
            // \d{1,2} takes two digits when there are two, so "ll10" reads as lane 10.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(cb.Name, @"(?<side>rl|ll)(?<number>\d{1,2})");
            if (m.Success)
            {
                int laneIndex = 0;
                switch (m.Groups["side"].Value)
                {
                    case "ll":
                        laneIndex = headers.LeftLanes - int.Parse(m.Groups["number"].Value);
                        break;
                    case "rl":
                        laneIndex = headers.LeftLanes + int.Parse(m.Groups["number"].Value) - 1;
                        break;
                    default:
                        break;
                }
                this.correctSlopeTable.ShowLane(laneIndex, cb.Checked);
            }
        }

        /// <summary>
        /// Applies a new sampling interval when Enter is pressed. Unparsable text, an unchanged
        /// value, or a value outside the range (0.1, maximum lane width] restores the stored
        /// interval.
        /// </summary>
        private void ebOffset_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var p = new Internal.AdpWaypoint("CIV3D.RehabMillAndLevelReportOnSetOffset");
                p.reached();
                AeccReportDistanceCellFormatter formatter = new AeccReportDistanceCellFormatter("");
                var regionReport = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
                double? offsetInterval = formatter.FromString(this.ebOffset.Text);
                // FromString returns null when the text does not parse; the stored interval is
                // then restored in the box.
                if (!offsetInterval.HasValue)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgInvalidInputForDouble, Properties.Resources.CpAlert);
                    this.ebOffset.Text = formatter.AsString(regionReport.SamplingInterval);
                    return;
                }
                // Within EqualTo's tolerance, pressing Enter on the same value triggers no
                // re-read.
                if (((double)offsetInterval).EqualTo(regionReport.SamplingInterval))
                {
                    return;
                }
                // Example: with a maximum lane width of 3.6, an input of 3.6 is accepted and 3.7
                // is rejected.
                double maxLaneWidth = this._currentRegionHasRehab.GetMaxLaneWidth();
                // The non-short-circuit | evaluates both comparisons. Both bounds are checked: 0.1
                // itself is rejected, while a value equal to the maximum lane width is accepted.
                if ((((double)offsetInterval).LessEqualThan(0.1)) | (((double)offsetInterval).GreaterThan(maxLaneWidth)))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.MsgInvalidInputLargeOffsetInterval, maxLaneWidth), Properties.Resources.CpAlert);
                    this.ebOffset.Text = formatter.AsString(regionReport.SamplingInterval);
                    return;
                }
                if (regionReport != null)
                {
                    regionReport.SamplingInterval = (double)offsetInterval;
                    // The box is rewritten with the formatted stored value, so it shows the same
                    // text format as after a load.
                    this.ebOffset.Text = formatter.AsString(regionReport.SamplingInterval);
                    // ForceReadData recomputes the report at the new interval before the grid is
                    // rebound.
                    regionReport.ForceReadData();
                    this.SetMillLevelReportDataSource(regionReport);
                }
            }
        }

        /// <summary>
        /// On leaving the box, text that does not parse or is below 0.1 gets an alert and the
        /// stored interval back. The value 0.1 and values above the lane width pass here; the
        /// lane-width range is checked only when Enter is pressed.
        /// </summary>
        private void ebOffset_Validate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var formatter = new AeccReportDistanceCellFormatter();
            double? offsetInterval = formatter.FromString(this.ebOffset.Text);
            var regionReport = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
            if (offsetInterval == null || offsetInterval < 0.1)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgInvalidInputForDouble, Properties.Resources.CpAlert);
                this.ebOffset.Text = formatter.AsString(regionReport.SamplingInterval);
                return;
            }
        }

        //Automatic displayed the region name with tooltip. When the region name font is too large, part of the name text will not be visible.
        //This lets the user read the full name.
        private void regionList_MouseHover(object sender, EventArgs e)
        {
            if (regionListTooltip == null || regionList.SelectedIndex < 0)
            {
                return;
            }
            // Shows the selected name next to the list, at offset (100, 12) relative to the combo
            // box. Nothing is shown while no region is selected.
            regionListTooltip.Show(regionList.Items[regionList.SelectedIndex].ToString(), regionList, 100, 12);
        }

        private void regionList_MouseLeave(object sender, EventArgs e)
        {
            if (regionListTooltip == null)
            {
                return;
            }
            regionListTooltip.Hide(regionList);
        }

        /// <summary>
        /// Reacts to Corridor Section Editor changes. Events are ignored unless they come for this
        /// document, for a rehab session with the editor active, for the same database and with the
        /// palette visible. When the editor shows another corridor or baseline, the palette is
        /// hidden. Only navigation events go on: when the station falls outside the current region,
        /// the region containing it is selected, and the grids are then synced.
        /// </summary>
        public void OnSectionViewDataChange(object sender, Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorDataEventArgs args)
        {
            if (this._currentDocument != AeccApi.CurDoc)
            {
                return;
            }
            var sectionViewData = sender as Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData;
            if (sectionViewData == null)
            {
                return;
            }
            if (!sectionViewData.IsCSVForCorridorRehab || !sectionViewData.IsCorridorSectionEditorCommandActive)
            {
                return;
            }
            if (RehabManager.Instance.CurrentCorridor == null || RehabManager.Instance.CurrentCorridor.CorridorId.Database != sectionViewData.OidCorridor.Database)
            {
                return;
            }
            PaletteSet Pset = RehabDocsMgr.Instance().GetPaletteSet(AeccApi.CurDatabase);
            if (Pset == null || !Pset.Visible)
            {
                return;
            }
            Autodesk.Civil.AeccUiMgd.Roadway.CorridorBaseline curBaseline = sectionViewData.CurrentBaseline;
            int idx = (int)curBaseline.m_nBaseline;
            ObjectId currentId = sectionViewData.OidCorridor;
            // Hiding is not a return; navigation events still go on to the steps below.
            if (currentId != RehabManager.Instance.CurrentCorridor.CorridorId || idx != RehabManager.Instance.CurrentBaselineIndex)
            {
                RehabDocsMgr.Instance().GetRehabDocInfo(AeccApi.CurDatabase).Show = false;
                Pset.Visible = false;
            }
            if (args.EventType != Autodesk.Civil.AeccUiMgd.Roadway.DataEventType.SectionNavigateDataChange)
            {
                return;
            }
            if (RehabManager.Instance.CurrentRegionHasRehab == null)
            {
                return;
            }
            double curStationOnRibbon = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation;
            // Bounds are inclusive: a station equal to the region's start or end stays in the
            // current region.
            if (RehabManager.Instance.CurrentRegionHasRehab.StartStation.GreaterThan(curStationOnRibbon) ||
                RehabManager.Instance.CurrentRegionHasRehab.EndStation.LessThan(curStationOnRibbon))
            {
                var regions = RehabManager.Instance.CurrentBaseline.RehabBaselineRegions;
                int index = -1;
                try
                {
                    // The first region whose inclusive range holds the station wins. Example:
                    // regions 0 to 100 and 100 to 200, with a current region of 200 to 300 and
                    // station 100, select index 0. An exception leaves index at -1, so no region
                    // changes.
                    index = regions.FindIndex(p => p.StartStation.LessEqualThan(curStationOnRibbon) && p.EndStation.GreaterEqualThan(curStationOnRibbon));
                }
                catch (Exception)
                {
                }
                if (index != -1)
                {
                    // Setting SelectedIndex fires regionList_SelectedIndexChanged, which switches
                    // and reloads the region before the name is set again here.
                    this.regionList.SelectedIndex = index;
                    RehabManager.Instance.SetCurrentRegionByName(this.regionList.Text);
                }
            }

            this.TryToDoSelectionByCSEData();
        }

        /// <summary>
        /// Selects the rows for the editor's current station in both grids, but only while the
        /// editor is running for rehab and the station lies inside the current region, bounds
        /// included.
        /// </summary>
        public void TryToDoSelectionByCSEData()
        {
            var isForRehab = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCSVForCorridorRehab;
            var isEditorActive = Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().IsCorridorSectionEditorCommandActive;
            if (isForRehab && isEditorActive)
            {
                if (RehabManager.Instance.CurrentRegionHasRehab.StartStation.LessEqualThan(Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation)
                    && RehabManager.Instance.CurrentRegionHasRehab.EndStation.GreaterEqualThan(Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation))
                {
                    CrossSlopeCorrection_OnSVDataChange();
                    MillLevelReport_OnSVDataChanged();
                }
            }
        }

        /// <summary>
        /// Selects the cross-slope row whose station equals the editor's station, within EqualTo
        /// tolerance, and scrolls it into view. The new selection fires
        /// CorrectSlopeTable_SelectionChanged, which finds the editor already at that station and
        /// stops.
        /// </summary>
        private void CrossSlopeCorrection_OnSVDataChange()
        {
            var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.CrossSlopeCorrection);
            var correctionReportRowIndex = report.ReportRows.FindIndex(p => Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation.EqualTo((double)p.Cells[0].Value));
            if (correctionReportRowIndex >= 0 &&
                correctSlopeTable.Rows.Count > correctionReportRowIndex)
            {
                if (correctSlopeTable.SelectedRows.Count == 1 &&
                    correctSlopeTable.SelectedRows[0].Index == correctionReportRowIndex
                    )
                {
                    //no need to change row selection
                    return;
                }
                correctSlopeTable.ClearSelection();
                correctSlopeTable.Rows[correctionReportRowIndex].Selected = true;
                int displayedRowCount = correctSlopeTable.DisplayedRowCount(false);
                // With no rows displayed, for example while the grid is hidden or has zero height,
                // the scroll position is left alone.
                if (displayedRowCount == 0 || correctSlopeTable.FirstDisplayedScrollingRowIndex == -1)
                {
                    return;
                }
                // Scrolling up puts the row second from the top, or at the top for row 0. Example:
                // first displayed 20 and target 5 gives first displayed 4.
                if (correctionReportRowIndex < correctSlopeTable.FirstDisplayedScrollingRowIndex)
                {
                    correctSlopeTable.FirstDisplayedScrollingRowIndex
                        = (correctionReportRowIndex == 0) ? (correctionReportRowIndex) : (correctionReportRowIndex - 1);
                    return;
                }
                // Scrolling down also puts the row second from the top. Example: 10 rows shown
                // from 20 and target 35 gives first displayed 34. A target from 20 to 29 is
                // already visible and does not scroll.
                if (correctionReportRowIndex >= correctSlopeTable.FirstDisplayedScrollingRowIndex + displayedRowCount)
                {
                    correctSlopeTable.FirstDisplayedScrollingRowIndex = correctionReportRowIndex - 1;
                }
            }
        }

        /// <summary>
        /// Mill-and-level counterpart of CrossSlopeCorrection_OnSVDataChange, matching on each
        /// row's Station with the same selection and scroll rules.
        /// </summary>
        private void MillLevelReport_OnSVDataChanged()
        {
            var report = RehabManager.Instance.CurrentRegionHasRehab.GetRegionReport(ReportType.MillingAndLeveling) as RegionReportMillandLevel;
            if (report == null)
            {
                return;
            }
            // As with the cross-slope grid, the report row index is used as the grid row index.
            var millLevelReportRowIndex = report.Rows.FindIndex(p => Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().CurrentStation.m_dRawStation.EqualTo(p.Station));
            if (millLevelReportRowIndex >= 0 &&
                millLevelReportTable.Rows.Count > millLevelReportRowIndex)
            {
                if (millLevelReportTable.SelectedRows.Count == 1 &&
                    millLevelReportTable.SelectedRows[0].Index == millLevelReportRowIndex
                    )
                {
                    //no need to change row selection
                    return;
                }
                millLevelReportTable.ClearSelection();
                millLevelReportTable.Rows[millLevelReportRowIndex].Selected = true;
                int displayedRowCount = millLevelReportTable.DisplayedRowCount(false);
                if (displayedRowCount == 0 || millLevelReportTable.FirstDisplayedScrollingRowIndex == -1)
                {
                    return;
                }
                if (millLevelReportRowIndex < millLevelReportTable.FirstDisplayedScrollingRowIndex)
                {
                    millLevelReportTable.FirstDisplayedScrollingRowIndex = 
                        (millLevelReportRowIndex == 0) ? (millLevelReportRowIndex) : (millLevelReportRowIndex - 1);
                    return;
                }
                if (millLevelReportRowIndex >= millLevelReportTable.FirstDisplayedScrollingRowIndex + displayedRowCount)
                {
                    millLevelReportTable.FirstDisplayedScrollingRowIndex = millLevelReportRowIndex - 1;
                }
            }
        }

        /// <summary>
        /// The DataChanged handler is removed last. Without it, the editor singleton would keep
        /// calling this control after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            Autodesk.Civil.AeccUiMgd.Roadway.CorridorSectionEditorData.Instance().DataChanged -= OnSectionViewDataChange;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AeccRehabReportUI));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.rl10 = new System.Windows.Forms.CheckBox();
            this.rl9 = new System.Windows.Forms.CheckBox();
            this.rl8 = new System.Windows.Forms.CheckBox();
            this.rl7 = new System.Windows.Forms.CheckBox();
            this.rl6 = new System.Windows.Forms.CheckBox();
            this.rl5 = new System.Windows.Forms.CheckBox();
            this.rl4 = new System.Windows.Forms.CheckBox();
            this.rl3 = new System.Windows.Forms.CheckBox();
            this.rl2 = new System.Windows.Forms.CheckBox();
            this.rl1 = new System.Windows.Forms.CheckBox();
            this.ll1 = new System.Windows.Forms.CheckBox();
            this.ll2 = new System.Windows.Forms.CheckBox();
            this.ll3 = new System.Windows.Forms.CheckBox();
            this.ll4 = new System.Windows.Forms.CheckBox();
            this.ll5 = new System.Windows.Forms.CheckBox();
            this.ll6 = new System.Windows.Forms.CheckBox();
            this.ll7 = new System.Windows.Forms.CheckBox();
            this.ll8 = new System.Windows.Forms.CheckBox();
            this.ll9 = new System.Windows.Forms.CheckBox();
            this.ll10 = new System.Windows.Forms.CheckBox();
            this.correctSlopeTable = new Autodesk.Civil.AeccRehabReports.View.AeccReportCSCorrectionGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.millLevelReportTable = new Autodesk.Civil.AeccRehabReports.View.AeccReportMillLevelGrid();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ebOffset = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.refresh = new System.Windows.Forms.Button();
            this.reset = new System.Windows.Forms.Button();
            this.exportReport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.showSettings = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.corridorName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.baselineName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.prevRegion = new System.Windows.Forms.Button();
            this.regionList = new System.Windows.Forms.ComboBox();
            this.nextRegion = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.startStationList = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.endStationList = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.correctSlopeTable)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.millLevelReportTable)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.correctSlopeTable, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.rl10);
            this.flowLayoutPanel3.Controls.Add(this.rl9);
            this.flowLayoutPanel3.Controls.Add(this.rl8);
            this.flowLayoutPanel3.Controls.Add(this.rl7);
            this.flowLayoutPanel3.Controls.Add(this.rl6);
            this.flowLayoutPanel3.Controls.Add(this.rl5);
            this.flowLayoutPanel3.Controls.Add(this.rl4);
            this.flowLayoutPanel3.Controls.Add(this.rl3);
            this.flowLayoutPanel3.Controls.Add(this.rl2);
            this.flowLayoutPanel3.Controls.Add(this.rl1);
            this.flowLayoutPanel3.Controls.Add(this.ll1);
            this.flowLayoutPanel3.Controls.Add(this.ll2);
            this.flowLayoutPanel3.Controls.Add(this.ll3);
            this.flowLayoutPanel3.Controls.Add(this.ll4);
            this.flowLayoutPanel3.Controls.Add(this.ll5);
            this.flowLayoutPanel3.Controls.Add(this.ll6);
            this.flowLayoutPanel3.Controls.Add(this.ll7);
            this.flowLayoutPanel3.Controls.Add(this.ll8);
            this.flowLayoutPanel3.Controls.Add(this.ll9);
            this.flowLayoutPanel3.Controls.Add(this.ll10);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // rl10
            // 
            resources.ApplyResources(this.rl10, "rl10");
            this.rl10.BackColor = System.Drawing.SystemColors.Control;
            this.rl10.Checked = true;
            this.rl10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl10.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl10.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl10.Name = "rl10";
            this.rl10.UseVisualStyleBackColor = false;
            this.rl10.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl9
            // 
            resources.ApplyResources(this.rl9, "rl9");
            this.rl9.BackColor = System.Drawing.SystemColors.Control;
            this.rl9.Checked = true;
            this.rl9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl9.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl9.Name = "rl9";
            this.rl9.UseVisualStyleBackColor = false;
            this.rl9.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl8
            // 
            resources.ApplyResources(this.rl8, "rl8");
            this.rl8.BackColor = System.Drawing.SystemColors.Control;
            this.rl8.Checked = true;
            this.rl8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl8.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl8.Name = "rl8";
            this.rl8.UseVisualStyleBackColor = false;
            this.rl8.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl7
            // 
            resources.ApplyResources(this.rl7, "rl7");
            this.rl7.BackColor = System.Drawing.SystemColors.Control;
            this.rl7.Checked = true;
            this.rl7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl7.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl7.Name = "rl7";
            this.rl7.UseVisualStyleBackColor = false;
            this.rl7.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl6
            // 
            resources.ApplyResources(this.rl6, "rl6");
            this.rl6.BackColor = System.Drawing.SystemColors.Control;
            this.rl6.Checked = true;
            this.rl6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl6.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl6.Name = "rl6";
            this.rl6.UseVisualStyleBackColor = false;
            this.rl6.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl5
            // 
            resources.ApplyResources(this.rl5, "rl5");
            this.rl5.BackColor = System.Drawing.SystemColors.Control;
            this.rl5.Checked = true;
            this.rl5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl5.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl5.Name = "rl5";
            this.rl5.UseVisualStyleBackColor = false;
            this.rl5.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl4
            // 
            resources.ApplyResources(this.rl4, "rl4");
            this.rl4.BackColor = System.Drawing.SystemColors.Control;
            this.rl4.Checked = true;
            this.rl4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl4.Name = "rl4";
            this.rl4.UseVisualStyleBackColor = false;
            this.rl4.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl3
            // 
            resources.ApplyResources(this.rl3, "rl3");
            this.rl3.BackColor = System.Drawing.SystemColors.Control;
            this.rl3.Checked = true;
            this.rl3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl3.Name = "rl3";
            this.rl3.UseVisualStyleBackColor = false;
            this.rl3.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl2
            // 
            resources.ApplyResources(this.rl2, "rl2");
            this.rl2.BackColor = System.Drawing.SystemColors.Control;
            this.rl2.Checked = true;
            this.rl2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl2.Name = "rl2";
            this.rl2.UseVisualStyleBackColor = false;
            this.rl2.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // rl1
            // 
            resources.ApplyResources(this.rl1, "rl1");
            this.rl1.BackColor = System.Drawing.SystemColors.Control;
            this.rl1.Checked = true;
            this.rl1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rl1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.rl1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.rl1.Name = "rl1";
            this.rl1.UseVisualStyleBackColor = false;
            this.rl1.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll1
            // 
            resources.ApplyResources(this.ll1, "ll1");
            this.ll1.BackColor = System.Drawing.SystemColors.Control;
            this.ll1.Checked = true;
            this.ll1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll1.Name = "ll1";
            this.ll1.UseVisualStyleBackColor = false;
            this.ll1.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll2
            // 
            resources.ApplyResources(this.ll2, "ll2");
            this.ll2.BackColor = System.Drawing.SystemColors.Control;
            this.ll2.Checked = true;
            this.ll2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll2.Name = "ll2";
            this.ll2.UseVisualStyleBackColor = false;
            this.ll2.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll3
            // 
            resources.ApplyResources(this.ll3, "ll3");
            this.ll3.BackColor = System.Drawing.SystemColors.Control;
            this.ll3.Checked = true;
            this.ll3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll3.Name = "ll3";
            this.ll3.UseVisualStyleBackColor = false;
            this.ll3.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll4
            // 
            resources.ApplyResources(this.ll4, "ll4");
            this.ll4.BackColor = System.Drawing.SystemColors.Control;
            this.ll4.Checked = true;
            this.ll4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll4.Name = "ll4";
            this.ll4.UseVisualStyleBackColor = false;
            this.ll4.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll5
            // 
            resources.ApplyResources(this.ll5, "ll5");
            this.ll5.BackColor = System.Drawing.SystemColors.Control;
            this.ll5.Checked = true;
            this.ll5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll5.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll5.Name = "ll5";
            this.ll5.UseVisualStyleBackColor = false;
            this.ll5.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll6
            // 
            resources.ApplyResources(this.ll6, "ll6");
            this.ll6.BackColor = System.Drawing.SystemColors.Control;
            this.ll6.Checked = true;
            this.ll6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll6.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll6.Name = "ll6";
            this.ll6.UseVisualStyleBackColor = false;
            this.ll6.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll7
            // 
            resources.ApplyResources(this.ll7, "ll7");
            this.ll7.BackColor = System.Drawing.SystemColors.Control;
            this.ll7.Checked = true;
            this.ll7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll7.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll7.Name = "ll7";
            this.ll7.UseVisualStyleBackColor = false;
            this.ll7.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll8
            // 
            resources.ApplyResources(this.ll8, "ll8");
            this.ll8.BackColor = System.Drawing.SystemColors.Control;
            this.ll8.Checked = true;
            this.ll8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll8.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll8.Name = "ll8";
            this.ll8.UseVisualStyleBackColor = false;
            this.ll8.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll9
            // 
            resources.ApplyResources(this.ll9, "ll9");
            this.ll9.BackColor = System.Drawing.SystemColors.Control;
            this.ll9.Checked = true;
            this.ll9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll9.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll9.Name = "ll9";
            this.ll9.UseVisualStyleBackColor = false;
            this.ll9.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // ll10
            // 
            resources.ApplyResources(this.ll10, "ll10");
            this.ll10.BackColor = System.Drawing.SystemColors.Control;
            this.ll10.Checked = true;
            this.ll10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ll10.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ll10.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ll10.Name = "ll10";
            this.ll10.UseVisualStyleBackColor = false;
            this.ll10.CheckedChanged += new System.EventHandler(this.toggleLane);
            // 
            // correctSlopeTable
            // 
            this.correctSlopeTable.AllowUserToAddRows = false;
            this.correctSlopeTable.AllowUserToDeleteRows = false;
            this.correctSlopeTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.correctSlopeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correctSlopeTable.Location = new System.Drawing.Point(0, 28);
            this.correctSlopeTable.Margin = new System.Windows.Forms.Padding(0);
            this.correctSlopeTable.Name = "correctSlopeTable";
            this.correctSlopeTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.correctSlopeTable.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.millLevelReportTable, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel4, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // millLevelReportTable
            // 
            this.millLevelReportTable.AllowUserToAddRows = false;
            this.millLevelReportTable.AllowUserToDeleteRows = false;
            this.millLevelReportTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.millLevelReportTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.millLevelReportTable.Location = new System.Drawing.Point(0, 28);
            this.millLevelReportTable.Margin = new System.Windows.Forms.Padding(0);
            this.millLevelReportTable.Name = "millLevelReportTable";
            this.millLevelReportTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.millLevelReportTable.TabIndex = 0;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.label1);
            this.flowLayoutPanel4.Controls.Add(this.ebOffset);
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ebOffset
            // 
            resources.ApplyResources(this.ebOffset, "ebOffset");
            this.ebOffset.Name = "ebOffset";
            this.ebOffset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ebOffset_KeyDown);
            this.ebOffset.Validating += new System.ComponentModel.CancelEventHandler(this.ebOffset_Validate);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.refresh);
            this.flowLayoutPanel2.Controls.Add(this.reset);
            this.flowLayoutPanel2.Controls.Add(this.exportReport);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.showSettings);
            this.flowLayoutPanel2.Controls.Add(this.btnHelp);
            this.flowLayoutPanel2.Controls.Add(this.label7);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // refresh
            // 
            resources.ApplyResources(this.refresh, "refresh");
            this.refresh.Name = "refresh";
            this.refresh.UseVisualStyleBackColor = true;
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // reset
            // 
            resources.ApplyResources(this.reset, "reset");
            this.reset.Name = "reset";
            this.reset.UseVisualStyleBackColor = true;
            this.reset.Click += new System.EventHandler(this.reset_Click);
            // 
            // exportReport
            // 
            resources.ApplyResources(this.exportReport, "exportReport");
            this.exportReport.Name = "exportReport";
            this.exportReport.UseVisualStyleBackColor = true;
            this.exportReport.Click += new System.EventHandler(this.exportReport_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Name = "label3";
            // 
            // showSettings
            // 
            resources.ApplyResources(this.showSettings, "showSettings");
            this.showSettings.FlatAppearance.BorderSize = 0;
            this.showSettings.Name = "showSettings";
            this.showSettings.UseVisualStyleBackColor = true;
            this.showSettings.Click += new System.EventHandler(this.showCorrectionSlopeSettings);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelpClick);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Name = "label7";
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.corridorName);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.baselineName);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.prevRegion);
            this.flowLayoutPanel1.Controls.Add(this.regionList);
            this.flowLayoutPanel1.Controls.Add(this.nextRegion);
            this.flowLayoutPanel1.Controls.Add(this.label9);
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Controls.Add(this.startStationList);
            this.flowLayoutPanel1.Controls.Add(this.label6);
            this.flowLayoutPanel1.Controls.Add(this.endStationList);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // corridorName
            // 
            resources.ApplyResources(this.corridorName, "corridorName");
            this.corridorName.Name = "corridorName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // baselineName
            // 
            resources.ApplyResources(this.baselineName, "baselineName");
            this.baselineName.Name = "baselineName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // prevRegion
            // 
            resources.ApplyResources(this.prevRegion, "prevRegion");
            this.prevRegion.Name = "prevRegion";
            this.prevRegion.UseVisualStyleBackColor = true;
            this.prevRegion.Click += new System.EventHandler(this.prevRegion_Click);
            // 
            // regionList
            // 
            this.regionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regionList.FormattingEnabled = true;
            resources.ApplyResources(this.regionList, "regionList");
            this.regionList.Name = "regionList";
            this.regionList.SelectedIndexChanged += new System.EventHandler(this.regionList_SelectedIndexChanged);
            this.regionList.MouseLeave += new System.EventHandler(this.regionList_MouseLeave);
            this.regionList.MouseHover += new System.EventHandler(this.regionList_MouseHover);
            // 
            // nextRegion
            // 
            resources.ApplyResources(this.nextRegion, "nextRegion");
            this.nextRegion.Name = "nextRegion";
            this.nextRegion.UseVisualStyleBackColor = true;
            this.nextRegion.Click += new System.EventHandler(this.nextRegion_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // startStationList
            // 
            this.startStationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startStationList.FormattingEnabled = true;
            resources.ApplyResources(this.startStationList, "startStationList");
            this.startStationList.Name = "startStationList";
            this.startStationList.SelectedIndexChanged += new System.EventHandler(this.startStationList_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // endStationList
            // 
            this.endStationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.endStationList.FormattingEnabled = true;
            resources.ApplyResources(this.endStationList, "endStationList");
            this.endStationList.Name = "endStationList";
            this.endStationList.SelectedIndexChanged += new System.EventHandler(this.endStationList_SelectedIndexChanged);
            // 
            // AeccRehabReportUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AeccRehabReportUI";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.correctSlopeTable)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.millLevelReportTable)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Cross-slope grid. Its rows follow ReportRows order, and its column 0 holds the station
        /// used for editor sync.
        /// </summary>
        private Autodesk.Civil.AeccRehabReports.View.AeccReportCSCorrectionGrid correctSlopeTable;
        /// <summary>
        /// Mill-and-level grid. Its rows follow RegionReportMillandLevel.Rows order.
        /// </summary>
        private Autodesk.Civil.AeccRehabReports.View.AeccReportMillLevelGrid millLevelReportTable;
        /// <summary>
        /// Right lane toggles rl1 to rl10. toggleLane reads the side and number from the control
        /// name, so renaming them changes which lane they switch.
        /// </summary>
        private System.Windows.Forms.CheckBox rl10;
        private System.Windows.Forms.CheckBox rl9;
        private System.Windows.Forms.CheckBox rl8;
        private System.Windows.Forms.CheckBox rl7;
        private System.Windows.Forms.CheckBox rl6;
        private System.Windows.Forms.CheckBox rl5;
        private System.Windows.Forms.CheckBox rl4;
        private System.Windows.Forms.CheckBox rl3;
        private System.Windows.Forms.CheckBox rl2;
        private System.Windows.Forms.CheckBox rl1;
        /// <summary>
        /// Left lane toggles ll1 to ll10, counted outward from the centre: ll1 maps to lane index
        /// LeftLanes - 1.
        /// </summary>
        private System.Windows.Forms.CheckBox ll1;
        private System.Windows.Forms.CheckBox ll2;
        private System.Windows.Forms.CheckBox ll3;
        private System.Windows.Forms.CheckBox ll4;
        private System.Windows.Forms.CheckBox ll5;
        private System.Windows.Forms.CheckBox ll6;
        private System.Windows.Forms.CheckBox ll7;
        private System.Windows.Forms.CheckBox ll8;
        private System.Windows.Forms.CheckBox ll9;
        private System.Windows.Forms.CheckBox ll10;
        /// <summary>
        /// Sampling interval box. Enter applies the value and Validating reverts unusable input.
        /// </summary>
        private System.Windows.Forms.TextBox ebOffset;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip refreshTooltip;
        private System.Windows.Forms.ToolTip settingsTooltip;
        private System.Windows.Forms.ToolTip exportTooltip;
        private System.Windows.Forms.ToolTip resetTooltip;
        /// <summary>
        /// Created lazily in InitRehabDBData, so the hover and leave handlers check it for null.
        /// </summary>
        private System.Windows.Forms.ToolTip regionListTooltip;
        /// <summary>
        /// Replaced by a new instance on each SetRefreshStatus call.
        /// </summary>
        private System.Windows.Forms.ToolTip warningTooltip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        /// <summary>
        /// Enabled only while SetRefreshStatus(true) is in effect.
        /// </summary>
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.Button reset;
        private System.Windows.Forms.Button exportReport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button showSettings;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Warning icon shown together with the enabled refresh button when the rehab data needs
        /// reloading.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label corridorName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label baselineName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button prevRegion;
        /// <summary>
        /// Drop-down list of the baseline's region names in baseline order; its index is also used
        /// as an index into RehabBaselineRegions.
        /// </summary>
        private System.Windows.Forms.ComboBox regionList;
        private System.Windows.Forms.Button nextRegion;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Start station choice. It holds the same formatted stations as endStationList, so an
        /// index found in one fits the other.
        /// </summary>
        private System.Windows.Forms.ComboBox startStationList;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox endStationList;
        private System.Windows.Forms.Button btnHelp;
    }
}
