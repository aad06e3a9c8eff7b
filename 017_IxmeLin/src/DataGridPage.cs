/*
 * Holds a survey traverse as rows of a data grid inside an AutoCAD palette, and handles the
 * toolbar's file, import and palette-state actions. Each row has a side type, angle, distance, arc
 * values, north/east and point name/description. New, Open and Load From share one flow: stop
 * while EditorPick.IsPicking, let checkAndPromptDataSave offer to save, erase the previous
 * graphics as a setting directs, and reset through NewTraverse. Loading then fills rows with
 * setRowData and enableRowCells, calls FixLastSideType and ProcessTraverse(0), and records the
 * file path. Save and Save As check every row first and share strCurrentFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using IxmeLin.Properties;
using IxmeLin;

namespace IxmeLin
{
    public partial class DataGridPage: UserControl
    {
        public ObjectDrawType m_objectDraw;
        /// <summary>
        /// Id of a polyline tied to the traverse; NewTraverse and DumpInfo set it back to
        /// ObjectId.Null.
        /// </summary>
        public ObjectId m_PolylineId = ObjectId.Null;
        public ZoomType m_zoomType;

        /// <summary>
        /// Holds the traverse sides and a TransientDrawer for temporary graphics; both are cleared
        /// when the traverse is reset or the palette hides.
        /// </summary>
        public TraverseSideMgr m_TraverseSideMgr = new TraverseSideMgr();

        /// <summary>
        /// Localized side-type labels; the constructor adds them to the Side combo column in this
        /// order: point, line, chord arc, radial arc, side shot.
        /// </summary>
        string SIDE_POINT = Resources.AECCCGP_STR_SIDE_POINT;
        string SIDE_LINE = Resources.AECCCGP_STR_SIDE_LINE;
        string SIDE_CHORD_ARC = Resources.AECCCGP_STR_SIDE_CHORD_ARC;
        string SIDE_RADIAL_ARC = Resources.AECCCGP_STR_SIDE_RADIAL_ARC;
        string SIDE_SIDE_SHOT = Resources.AECCCGP_STR_SIDE_SIDE_SHOT;

        int MAX_VISIBLE_COL = 11;
        /// <summary>
        /// Path of the loaded or saved file, changed only through setCurrentFile. It is empty after
        /// a reset or a Load From, so Save then falls through to Save As.
        /// </summary>
        string strCurrentFile = string.Empty;
        /// <summary>
        /// Set true while ImportPolylineData runs, so PaletteSetFocus and PaletteReleaseFocus leave
        /// focus alone during the drawing pick.
        /// </summary>
        bool bLockFocus = false;
        bool g_cellChanged = false;
        /// <summary>
        /// When true and the grid has more than one row, hiding the palette asks about unsaved
        /// changes.
        /// </summary>
        bool b_traverseChanged = false;
        string m_lastValue = string.Empty;
        private DataGridViewCell m_lastCell = null;
        public int iLastColumn;
        private bool b_fixingCircular = false;
        /// <summary>
        /// Theme picked by SetPaletteColors from COLORTHEME.
        /// </summary>
        THEME_DARK_OR_LIGHT g_theme = THEME_DARK_OR_LIGHT.THEME_DARK;
        bool b_processing = false;
        /// <summary>
        /// Guards ButtonLoadFrom_Click against running again while a previous run is still
        /// importing.
        /// </summary>
        bool _running = false;

        /// <summary>
        /// Ids of referenced points; NewTraverse passes them to CleanReferencedPointsList before
        /// emptying the collection.
        /// </summary>
        ObjectIdCollection m_ReferencedPoints = new ObjectIdCollection();
        /// <summary>
        /// Point ids keyed by an int, sorted by key; emptied on every reset.
        /// </summary>
        SortedList<int, ObjectId> m_AddedPoints = new SortedList<int, ObjectId>();

        private System.ComponentModel.IContainer components;
        private ToolStripLabel FilePathLabel;
        private ToolStripButton ButtonNew;
        private ToolStripButton ButtonOpen;
        private ToolStripButton ButtonLoadFrom;
        private ToolStripSeparator ttsSeparator1;
        private ToolStripButton ButtonSave;
        private ToolStripButton ButtonSaveAs;
        private ToolStripSeparator ttsSeparator2;
        private ToolStripButton ButtonLoadBalanceTool;
        private ToolStripSeparator ttsSeparator3;
        private ToolStripLabel FileName;
        private ToolStripButton ButtonRefresh;
        private ToolStripSeparator ttsSeparator4;
        private ToolStripDropDownButton ButtonDraw;
        private ToolStripSeparator ttsSeparator5;
        private ToolStripDropDownButton ButtonZoom;
        private ToolStripSeparator ttsSeparator6;
        private ToolStripMenuItem zoomExtentsToolStripMenuItem;
        private ToolStripMenuItem zoomCurrentRowToolStripMenuItem;
        private ToolStripMenuItem noZoomToolStripMenuItem;
        public ToolStrip TraverseToolStrip;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem insertRowBeforeToolStripMenuItem;
        private ToolStripMenuItem insertRowAfterToolStripMenuItem;
        private ToolStripMenuItem deleteRowToolStripMenuItem;
        private ToolStripSeparator cmSeparator1;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripSeparator cmSeparator2;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private ToolStripMenuItem copySelectedToClipboardToolStripMenuItem;
        private Button AnglePickerButton;
        private Button DistancePickerButton;
        private Button LocationPickerButton;
        private Button RadialPickerButton;
        private Button RadiusPickerButton;
        private ToolStripMenuItem renumberPointsToolStripMenuItem;
        private ToolStripSeparator cmSeparator3;
        private ToolStripMenuItem PointsAndLinesMenuItem;
        private ToolStripMenuItem PointsMenuItem;
        private ToolStripMenuItem LinesMenuItem;
        private ToolStripButton toolStripButtonHelp;
        private ToolStripButton toolStripButtonSpeak;
        private ToolStripButton toolStripButtonSettings;
        private Label POBLabel;
        private BelretecDataGridView dataEntryGrid;
        private ToolStripDropDownButton ButtonLinesAndArcs;
        private ToolStripMenuItem linesAndArcsToolStripMenuItem;
        private ToolStripMenuItem linesToolStripMenuItem11;
        private ToolStripSeparator ttsSeparator7;
        private ToolStripSeparator ttsSeparator8;
        private DataGridViewComboBoxColumn Side;
        private DataGridViewTextBoxColumn Location1;
        private DataGridViewTextBoxColumn Angle;
        private DataGridViewTextBoxColumn Distance;
        private DataGridViewTextBoxColumn RadialAngle;
        private DataGridViewTextBoxColumn Radius;
        private DataGridViewTextBoxColumn Delta;
        private DataGridViewTextBoxColumn ArcLength;
        private DataGridViewTextBoxColumn North;
        private DataGridViewTextBoxColumn East;
        private DataGridViewTextBoxColumn COGOPointNumOrName;
        private DataGridViewTextBoxColumn COGOPointDescription;
        private DataGridViewTextBoxColumn COGOPointNumber;
        private DataGridViewTextBoxColumn COGOPointName;

        public DataGridPage()
        {
            InitializeComponent();

            // Headers are set by column index: 0 side, 1 location, 2 angle, 3 distance, 4 radial
            // angle, 5 radius, 6 delta, 7 arc length, 8 north, 9 east, 10 name, 11 description.
            // Other code reads cells by the same indexes, such as 2 and 3 in CheckAllRowsIsValid.
            dataEntryGrid.Columns[0].HeaderText = Resources.AECCCGP_STR_HEADER_SIDE;
            dataEntryGrid.Columns[2].HeaderText = Resources.AECCCGP_STR_HEADER_ANGLE;
            dataEntryGrid.Columns[3].HeaderText = Resources.AECCCGP_STR_HEADER_DISTANCE;
            dataEntryGrid.Columns[1].HeaderText = Resources.AECCCGP_STR_HEADER_LOCATION;
            dataEntryGrid.Columns[4].HeaderText = Resources.AECCCGP_STR_HEADER_RADIAL_ANGLE;
            dataEntryGrid.Columns[5].HeaderText = Resources.AECCCGP_STR_HEADER_RADIUS;
            dataEntryGrid.Columns[6].HeaderText = Resources.AECCCGP_STR_HEADER_DELTA_ANGLE;
            dataEntryGrid.Columns[7].HeaderText = Resources.AECCCGP_STR_HEADER_ARC_LENGTH;
            dataEntryGrid.Columns[8].HeaderText = Resources.AECCCGP_STR_HEADER_NORTH;
            dataEntryGrid.Columns[9].HeaderText = Resources.AECCCGP_STR_HEADER_EAST;
            dataEntryGrid.Columns[10].HeaderText = Resources.AECCCGP_STR_HEADER_NAME;
            dataEntryGrid.Columns[11].HeaderText = Resources.AECCCGP_STR_HEADER_DESCRIPTION;

            this.ButtonNew.ToolTipText = Resources.AECCCGP_STR_TT_NEW;
            this.ButtonOpen.ToolTipText = Resources.AECCCGP_STR_TT_OPEN;
            this.ButtonLoadFrom.ToolTipText = Resources.AECCCGP_STR_TT_LOADFROM;
            this.ButtonSave.ToolTipText = Resources.AECCCGP_STR_TT_SAVE;
            this.ButtonSaveAs.ToolTipText = Resources.AECCCGP_STR_TT_SAVEAS;
            this.ButtonLoadBalanceTool.ToolTipText = Resources.AECCCGP_STR_TT_LOADBALANCETOOL;
            this.ButtonDraw.ToolTipText = Resources.AECCCGP_STR_TT_DRAW;
            this.ButtonZoom.ToolTipText = Resources.AECCCGP_STR_TT_ZOOM;
            this.ButtonLinesAndArcs.ToolTipText = Resources.AECCCGP_STR_TT_LINEANDARC;
            this.toolStripButtonHelp.ToolTipText = Resources.AECCGP_STR_HELP;
            this.toolStripButtonSpeak.ToolTipText = Resources.AECCCGP_STR_TT_SPEAK;
            this.toolStripButtonSettings.ToolTipText = Resources.AECCCGP_STR_TT_SETTINGS;

            this.PointsAndLinesMenuItem.Text = Resources.AECCCGP_STR_BTN_POINTS_AND_LINES;
            this.PointsMenuItem.Text = Resources.AECCCGP_STR_BTN_POINTS;
            this.LinesMenuItem.Text = Resources.AECCCGP_STR_BTN_LINES;
            this.zoomExtentsToolStripMenuItem.Text = Resources.AECCCGP_STR_BTN_ZOOM_EXTENTS;
            this.zoomCurrentRowToolStripMenuItem.Text = Resources.AECCCGP_STR_BTN_ZOOM_CURRENT_ROW;
            this.noZoomToolStripMenuItem.Text = Resources.AECCCGP_STR_BTN_NO_ZOOM;
            this.linesAndArcsToolStripMenuItem.Text = Resources.AECCCGP_STR_BTN_INPUT_LINES_AND_ARCS;
            this.linesToolStripMenuItem11.Text = Resources.AECCCGP_STR_BTN_INPUT_LINES;

            this.insertRowBeforeToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_INSERT_BEFORE;
            this.insertRowAfterToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_INSERT_AFTER;
            this.deleteRowToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_DELETE_ROW;
            this.moveUpToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_MOVE_UP;
            this.moveDownToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_MOVE_DOWN;
            this.renumberPointsToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_RENUMBER;
            this.copyToClipboardToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_COPY_TO_CLIPBOARD;

            this.copySelectedToClipboardToolStripMenuItem.Text = Resources.AECCCGP_STR_CONTEXT_COPY_SELECTED_TO_CLIPBOARD;

            // The combo items must match the strings stored in Side cells, or those cells hold
            // values the combo cannot show.
            DataGridViewComboBoxColumn cbSide;
            cbSide = (DataGridViewComboBoxColumn)dataEntryGrid.Columns[0];
            cbSide.Items.Add(SIDE_POINT);
            cbSide.Items.Add(SIDE_LINE);
            cbSide.Items.Add(SIDE_CHORD_ARC);
            cbSide.Items.Add(SIDE_RADIAL_ARC);
            cbSide.Items.Add(SIDE_SIDE_SHOT);

            // Row 0 is used just below, so the grid must still have a row after this clear, such
            // as its new-row placeholder.
            dataEntryGrid.Rows.Clear();
            this.FileName.Text = "";

            // Precision and stored settings are applied before colors and the first cell
            // selection.
            Utilities.SetPrecision();
            SettingsFromSettings();

            DistancePickerButton.Hide();
            LocationPickerButton.Hide();
            AnglePickerButton.Hide();
            SetPaletteColors();

            // The first row starts with its location cell (column 1) current, not its Side cell.
            dataEntryGrid.CurrentCell = dataEntryGrid.Rows[0].Cells[1];
            this.Focus();

            // Scrolling and resizing both move the grid, so each calls SetPOBCell to put the POB
            // label back beside its cell.
            dataEntryGrid.Scroll += dataEntryGrid_Scroll;
            dataEntryGrid.SizeChanged += dataEntryGrid_SizeChanged;

            // Gives the grid a reference back to this page.
            dataEntryGrid.SetDataGridPage(this);

        }

        /// <summary>
        /// Converts a pixel count given at 96 DPI to the grid's current DPI, using the vertical DPI
        /// unless vertical is false. Example: 20 pixels at 144 DPI gives 20 × 1.5 = 30; the cast
        /// truncates, so 15 pixels at 120 DPI gives 18, not 18.75.
        /// </summary>
        private int PixelFix(int pixels, bool vertical = true)
        {
            var gx = this.dataEntryGrid.CreateGraphics();
            float dpi = vertical ? gx.DpiY : gx.DpiX;
            return (int)(pixels * (dpi / 96f));
        }

        private void dataEntryGrid_SizeChanged(object sender, EventArgs e)
        {
            SetPOBCell();
        }

        private void dataEntryGrid_Scroll(object sender, ScrollEventArgs e)
        {
            SetPOBCell();
        }

        /// <summary>
        /// Responds to the palette set's state changes for the active document. Hide may prompt,
        /// erase and reset; Show and Hide copy the visible state into the document's TraverseInfo;
        /// Focus reapplies the theme.
        /// </summary>
        internal void PaletteSet_StateChanged(Object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
        {
            // May be null when the active document has no TraverseInfo, so each use below checks
            // it first.
            TraverseInfo traverseInfo = TraverseDocsMgr.Instance().GetTraverseInfo(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

            switch (e.NewState)
            {
                case Autodesk.AutoCAD.Windows.StateEventIndex.Hide:
                    // A forced state change skips the prompt, the erase, the reset and the Show
                    // flag update, but it still clears the transient graphics.
                    if (!TraverseDocsMgr.ForceChangePaletteStatus)
                    {
                        // The prompt appears only when there is more than one row and the traverse
                        // has changed; otherwise the hide goes straight to the erase and reset.
                        if (dataEntryGrid.Rows.Count>1 && b_traverseChanged)
                        {
                            // While focus is inside this control, the hide is ignored entirely:
                            // nothing is erased or reset, and TraverseInfo.Show is not updated.
                            if (this.ContainsFocus)
                                return;
                            Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                            string message = Resources.AECCCGP_STR_EXISTING_DATA_LOST + Environment.NewLine + Resources.AECCCGP_STR_DO_YOU_CONTINUE;
                            List<string> additionalButtons = new List<string> { Resources.AECCCGP_STR_UNSAVED_OPTION3, Resources.AECCCGP_STR_UNSAVED_OPTION4, Resources.AECCCGP_STR_UNSAVED_OPTION5};
                            // The task dialog result decides what happens next: 2 cancels, so the
                            // traverse and its graphics are kept; 0 saves first; any other value
                            // discards the changes. A save that fails or is cancelled keeps the
                            // traverse and its graphics.
                            int result = Utilities.ShowTaskDialog(Resources.AECCCGP_STR_TITLE_UNSAVED_CHANGES,Resources.AECCCGP_STR_UNSAVED_MAIN_INSTRUCTION,additionalButtons);
                            if (result == 2) return;
                            else if (result == 0 && !SaveTraverseFile()) return;
                        }
                        // Option_EraseOnClosing chooses whether the drawn traverse entities are
                        // erased. The grid is then reset, so the traverse is gone whether or not
                        // it was saved.
                        erasePreviousTraverseGraphics(Properties.Settings.Default.Option_EraseOnClosing);
                        NewTraverse();
                    }

                    // Runs on every hide that reaches this point, forced or not, so no temporary
                    // graphics remain while the palette is hidden.
                    m_TraverseSideMgr.TransientDrawer.Clear();

                    if (traverseInfo != null && !TraverseDocsMgr.ForceChangePaletteStatus)
                        traverseInfo.Show = false;
                    break;
                case Autodesk.AutoCAD.Windows.StateEventIndex.Show:
                    if (traverseInfo != null && !TraverseDocsMgr.ForceChangePaletteStatus)
                        traverseInfo.Show = true;
                    break;
                case Autodesk.AutoCAD.Windows.StateEventIndex.Dim:
                    break;
                // The theme is read again each time the palette gets focus, so a change of
                // COLORTHEME made meanwhile shows up here.
                case Autodesk.AutoCAD.Windows.StateEventIndex.Focus:
                    SetPaletteColors();
                    break;
                case Autodesk.AutoCAD.Windows.StateEventIndex.Roll:
                    break;
            }
        }

        /// <summary>
        /// COLORTHEME 0 selects the dark look: grey (95,95,95) background, white text and dark
        /// icons. Any other value selects ButtonFace, black text and light icons. Help and Settings
        /// use the same image in both themes.
        /// </summary>
        private void SetPaletteColors()
        {
            if ((short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME") == 0)
            {
                this.TraverseToolStrip.BackColor = Color.FromArgb(95, 95, 95);
                ButtonZoom.ForeColor = System.Drawing.Color.White;
                ButtonDraw.ForeColor = System.Drawing.Color.White;
                ButtonLinesAndArcs.ForeColor = System.Drawing.Color.White;
                ButtonZoom.BackColor = Color.FromArgb(95, 95, 95);
                ButtonDraw.BackColor = Color.FromArgb(95, 95, 95);
                ButtonLinesAndArcs.BackColor = Color.FromArgb(95, 95, 95);

                FileName.ForeColor = System.Drawing.Color.White;

                g_theme = THEME_DARK_OR_LIGHT.THEME_DARK;
                this.ButtonNew.Image = global::IxmeLin.Properties.Resources.dark_new;
                this.ButtonOpen.Image = global::IxmeLin.Properties.Resources.dark_open;
                this.ButtonLoadFrom.Image = global::IxmeLin.Properties.Resources.dark_load_from;
                this.ButtonSave.Image = global::IxmeLin.Properties.Resources.dark_save;
                this.ButtonSaveAs.Image = global::IxmeLin.Properties.Resources.dark_save_as;
                this.ButtonLoadBalanceTool.Image = global::IxmeLin.Properties.Resources.dark_traverse_adjustment;
                this.toolStripButtonHelp.Image = global::IxmeLin.Properties.Resources.CommandHelp;
                this.toolStripButtonSpeak.Image = global::IxmeLin.Properties.Resources.dark_speak;
                this.toolStripButtonSettings.Image = global::IxmeLin.Properties.Resources.CommandSettings;
            }
            else
            {
                this.TraverseToolStrip.BackColor = Color.FromName(KnownColor.ButtonFace.ToString());
                ButtonZoom.ForeColor = System.Drawing.Color.Black;
                ButtonDraw.ForeColor = System.Drawing.Color.Black;
                ButtonLinesAndArcs.ForeColor = System.Drawing.Color.Black;
                ButtonZoom.BackColor = Color.FromName(KnownColor.ButtonFace.ToString());
                ButtonDraw.BackColor = Color.FromName(KnownColor.ButtonFace.ToString());
                ButtonLinesAndArcs.BackColor = Color.FromName(KnownColor.ButtonFace.ToString());

                FileName.ForeColor = System.Drawing.Color.Black;

                g_theme = THEME_DARK_OR_LIGHT.THEME_LIGHT;
                this.ButtonNew.Image = global::IxmeLin.Properties.Resources.light_new;
                this.ButtonOpen.Image = global::IxmeLin.Properties.Resources.light_open;
                this.ButtonLoadFrom.Image = global::IxmeLin.Properties.Resources.light_load_from;
                this.ButtonSave.Image = global::IxmeLin.Properties.Resources.light_save;
                this.ButtonSaveAs.Image = global::IxmeLin.Properties.Resources.light_save_as;
                this.ButtonLoadBalanceTool.Image = global::IxmeLin.Properties.Resources.light_traverse_adjustment;
                this.toolStripButtonHelp.Image = global::IxmeLin.Properties.Resources.CommandHelp;
                this.toolStripButtonSpeak.Image = global::IxmeLin.Properties.Resources.light_speak;
                this.toolStripButtonSettings.Image = global::IxmeLin.Properties.Resources.CommandSettings;
            }

            // Runs last, after g_theme and the base images have been updated.
            SetButtonImagesByTheme();
        }

        private void PaletteSetFocus(object sender, EventArgs e)
        {
            // Focus is only moved while no drawing pick holds the lock.
            if (!bLockFocus)
                this.Focus();
        }

        private void PaletteReleaseFocus(object sender, EventArgs e)
        {
            if (!bLockFocus)
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        /// <summary>
        /// Order matters: if the save prompt returns false, the method returns before anything is
        /// erased or reset. shouldEraseEntities comes from the option that matches the calling
        /// command.
        /// </summary>
        private void ExitAndNewTraverse(bool shouldEraseEntities)
        {
            // No file or traverse action runs while EditorPick reports IsPicking; the toolbar
            // handlers share this guard.
            if (EditorPick.IsPicking) return;

            if (!checkAndPromptDataSave()) return;

            erasePreviousTraverseGraphics(shouldEraseEntities);
            this.NewTraverse();
        }

        private void ButtonNew_Click(object sender, EventArgs e)
        {
            ExitAndNewTraverse(Properties.Settings.Default.Option_EraseOnCreating);
        }

        /// <summary>
        /// Resets the page to an empty traverse. EndEdit commits any open cell edit and CurrentCell
        /// is cleared before the rows go. CleanReferencedPointsList runs while m_ReferencedPoints
        /// still holds its ids, and AllowUserToAddRows is turned back on so the grid again offers
        /// an entry row.
        /// </summary>
        private void NewTraverse()
        {
            dataEntryGrid.EndEdit();
            dataEntryGrid.CurrentCell = null;
            m_TraverseSideMgr.TransientDrawer.Clear();
            m_TraverseSideMgr.Clear();
            dataEntryGrid.Rows.Clear();
            setCurrentFile(string.Empty);
            this.m_PolylineId = ObjectId.Null;
            CleanReferencedPointsList();
            m_ReferencedPoints.Clear();
            m_AddedPoints.Clear();
            this.dataEntryGrid.AllowUserToAddRows = true;
        }

        // This function is only used to cleanup the traverse info
        // when the Traverse has been closed and the info has not been saved
        public void DumpInfo()
        {
            // Unlike NewTraverse, this leaves the transient graphics and the current cell as they
            // are, and empties m_ReferencedPoints without calling CleanReferencedPointsList.
            dataEntryGrid.EndEdit();
            m_TraverseSideMgr.Clear();
            dataEntryGrid.Rows.Clear();
            setCurrentFile(string.Empty);
            this.m_PolylineId = ObjectId.Null;
            m_ReferencedPoints.Clear();
            m_AddedPoints.Clear();
            this.dataEntryGrid.AllowUserToAddRows = true;
        }

        /// <summary>
        /// Resets, then imports by lower-cased extension: a match with FILE_EXT_TRVX uses
        /// TrvXFileImporter, and any other extension uses Trv2FileImporter. Each string array
        /// becomes one row, in file order. The sides are then fixed and processed from row 0 before
        /// the trv2 point repair, which reads the processed sides. The path is recorded last.
        /// </summary>
        public void LoadTraverseFile(string sfileFullPath)
        {
            this.NewTraverse();

            string fileExt = new System.IO.FileInfo(sfileFullPath).Extension.ToString().ToLower();
            List<string[]> rowDataList = new List<string[]>();
            if (fileExt == FILE_EXT_TRVX)
            {
                TrvXFileImporter fileImporter = new TrvXFileImporter();
                rowDataList = fileImporter.Import(sfileFullPath);
            }
            else
            {
                Trv2FileImporter fileImporter = new Trv2FileImporter();
                rowDataList = fileImporter.Import(sfileFullPath);
            }
            foreach (string[] data in rowDataList)
            {
                // When the grid already has rows, such as the entry placeholder, Add creates a row
                // and its returned index is the row filled; otherwise index 0 is written.
                int rowIdx = 0;
                if (dataEntryGrid.Rows.Count > 0)
                {
                    rowIdx = dataEntryGrid.Rows.Add();
                }
                DataGridViewRow row = dataEntryGrid.Rows[rowIdx];
                setRowData(row, data);
                enableRowCells(row);
            }
            this.FixLastSideType();
            this.ProcessTraverse(0);
            if (fileExt == FILE_EXT_TRV2)
                FixOldTrv2PointData();

            setCurrentFile(sfileFullPath);
        }

        // In old version trv2, we did not save the pt no to file. So we have to get the data back when user load a traverse
        private void FixOldTrv2PointData()
        {
            // Starts at row 1, so row 0 is never changed. For each valid point row whose column 3
            // is still null, the value is copied from that row's processed side Distance.
            for (int index = 1; index < dataEntryGrid.Rows.Count; index++)
            {
                DataGridViewRow row = dataEntryGrid.Rows[index];
                if (true == IsValidRow(row))
                {
                    TraverseSide traverseSide = GetTraverseSideByRow(row);
                    if (traverseSide.Side == SideType.ePoint && row.Cells[3].Value == null)
                    {
                        row.Cells[3].Value = traverseSide.Distance;
                    }
                }
            }
        }

        private void ButtonOpen_Click(object sender, EventArgs e)
        {
            // Cancelling the save prompt or the file dialog returns before Option_EraseOnOpening
            // is applied, so the current traverse and its graphics stay in place.
            if (EditorPick.IsPicking) return;

            if (!checkAndPromptDataSave()) return;

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.AddExtension = true;
            openFile.Filter = allTrvFilter;
            if (openFile.ShowDialog() != DialogResult.OK) return;
            
            erasePreviousTraverseGraphics(Properties.Settings.Default.Option_EraseOnOpening);
            LoadTraverseFile(openFile.FileName);
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (EditorPick.IsPicking) return;
            SaveTraverseFile();
        }

        /// <summary>
        /// Returns false when any row is invalid. Example: strCurrentFile "survey.TRV2" ends with
        /// the trv2 extension after ToLower, so it is written in place and the method returns true.
        /// "survey.trvx" or an empty path goes to Save As and returns its result.
        /// </summary>
        private bool SaveTraverseFile()
        {
            if (!CheckAllRowsIsValid())
                return false;
            if (strCurrentFile.ToLower().EndsWith(FILE_EXT_TRV2))
                this.doSaveData(strCurrentFile);
            else
                return SaveAsTraverseFile();

            return true;
        }

        private void ButtonSaveAs_Click(object sender, EventArgs e)
        {
            if (EditorPick.IsPicking) return;
            SaveAsTraverseFile();
        }
        
        /// <summary>
        /// The format puts the pattern both in the visible label, inside parentheses, and after the
        /// bar as the dialog's filter, so Open lists trvx and trv2 files together.
        /// </summary>
        private string allTrvFilter
        {
            get
            {
                return String.Format("{0} ({1})|{1}", Resources.AECCCGP_STR_FILE_DLG_FILTER_OPEN, FILE_FILTER_STAR + FILE_EXT_TRVX + FILE_FILTER_SEMICOLON + FILE_FILTER_STAR + FILE_EXT_TRV2);
            }
        }

        /// <summary>
        /// Save As offers only trv2, so every saved file can later be saved in place by
        /// SaveTraverseFile.
        /// </summary>
        private string trv2Filter
        {
            get
            {
                return String.Format("{0} ({1})|{1}", Resources.AECCCGP_STR_FILE_DLG_FILTER_SAVE, FILE_FILTER_STAR + FILE_EXT_TRV2);
            }
        }

        /// <summary>
        /// Checks the rows before the dialog is shown. After a successful write, setCurrentFile
        /// makes the chosen path current, so a later Save writes there without asking again.
        /// </summary>
        private bool SaveAsTraverseFile()
        { 
            if(!CheckAllRowsIsValid())
                return false;

            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.AddExtension = true;
            saveFile.DefaultExt = FILE_DLG_DEFAULT_EXT;
            saveFile.Filter = trv2Filter;
            saveFile.FilterIndex = 1;
            
            DialogResult dlg_result = saveFile.ShowDialog();

            if (dlg_result == DialogResult.OK)
            {
                string sToFilePath = saveFile.FileName;
                this.doSaveData(sToFilePath);
                setCurrentFile(sToFilePath);
            }

            // This returns false when the dialog is cancelled, so callers do not treat a cancelled
            // Save As as success.
            return dlg_result == DialogResult.OK;
        }

        /// <summary>
        /// Runs ValidateRows and then finds the first row that IsValidRow rejects. The warning
        /// shows a 1-based row number: index 4 is reported as row 5.
        /// </summary>
        private bool CheckAllRowsIsValid()
        {
            int iInvalidRow = -1;
            ValidateRows();
            for (int rowIdx = 0; rowIdx < dataEntryGrid.Rows.Count; rowIdx++)
            {
                DataGridViewRow row = dataEntryGrid.Rows[rowIdx];
                if (!IsValidRow(row))
                {
                    iInvalidRow = rowIdx;
                    break;
                }
            }

            //special case: Line without any data
            if (iInvalidRow == dataEntryGrid.Rows.Count - 1)
            {
                DataGridViewRow row = dataEntryGrid.Rows[dataEntryGrid.Rows.Count - 1];
                // A value that is not a string reads as null through the as casts, so it counts as
                // empty here.
                if ((string)row.Cells[0].Value == ExtensionClass.ToLocalSide("Line"))
                {
                    string sAngle = row.Cells[2].Value as string;
                    string sDistance = row.Cells[3].Value as string;
                    // A trailing Line with neither angle nor distance is accepted. The exception
                    // applies only when every earlier row is valid, because the search stops at
                    // the first invalid row.
                    if (ExtensionClass.isNullOrEmpty(sAngle) && ExtensionClass.isNullOrEmpty(sDistance))
                        iInvalidRow = -1;
                }
            }

            if (iInvalidRow >= 0)
            {
                string sMsg = string.Format(Resources.AECCGP_STR_INVALID_ROW, iInvalidRow + 1);
                MessageBox.Show(sMsg, Resources.AECCCGP_STR_COGO_EDITOR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        #region ImportSketches

        private void ButtonLoadFrom_Click(object sender, EventArgs e)
        {
            // The flag is set before the pick check, so the early return must clear it itself;
            // inside the try block, the finally block clears it.
            if (_running)
                return;

            _running = true;
            if (EditorPick.IsPicking)
            {
                _running = false;
                return;
            }

            try
            {
                if (!checkAndPromptDataSave()) return;

                // Option_EraseOnLoading chooses whether the old graphics are erased before the
                // drawing pick.
                erasePreviousTraverseGraphics(Properties.Settings.Default.Option_EraseOnLoading);

                NewTraverse();
                bLockFocus = true;
                List<string[]> polylineData = ImportGraphics.ImportPolylineData();
                bLockFocus = false;
                
                // The current traverse was already reset above, so a null result leaves an empty
                // grid.
                if (polylineData == null)
                    return;
                m_TraverseSideMgr.Clear();
                dataEntryGrid.Rows.Clear();
                // The rows come from drawing geometry and not from a file, so no path is kept and
                // Save will ask for one.
                setCurrentFile("");

                foreach (string[] data in polylineData)
                {
                    int rowIdx = 0;
                    if (dataEntryGrid.Rows.Count > 0)
                    {
                        rowIdx = dataEntryGrid.Rows.Add();
                    }
                    DataGridViewRow row = dataEntryGrid.Rows[rowIdx];
                    setRowData(row, data);
                    enableRowCells(row);
                }

                // Same filling and processing sequence as LoadTraverseFile, except
                // ProcessTraverse(0) is called a second time after the path is cleared.
                this.FixLastSideType();
                this.ProcessTraverse(0);
                setCurrentFile("");
                this.ProcessTraverse(0);
            }
            catch (System.Exception ex)
            {
                // Any exception is written to the debug log and not shown to the user; the finally
                // block still releases _running.
                Utils.WriteDebugLog(ex);
            }
            finally
            {
                _running = false;
            }
        }
        #endregion ImportSketches

    }
}
