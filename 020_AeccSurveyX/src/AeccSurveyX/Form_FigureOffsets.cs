/*
 * Shows a figure prefix and figure offsets editor whose two grids sit inside collapsible tree
 * views, next to a preview panel that draws the offsets' extents, a base line arrow and a base
 * point. The constructors hand a Civil3dApi to initializeUI, which fills the prefix grid from the
 * current figure prefix database and sizes both trees. Edits to the prefix grid re-query that
 * database and refresh the header text and the preview. The preview is driven by shared fields:
 * m_rectExtents is the world rectangle in view, and m_pt1, m_pt2 and the mode flags are set by the
 * mouse handlers, read by drawGraphics and cleared on mouse up. The toolbar switches between zoom
 * window and pan, recomputes the extents, expands or collapses the trees, or opens the settings
 * dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AECC.Interop.Survey;
using Autodesk.AutoCAD.Geometry;

namespace AeccSurveyX
{
    public partial class Form_FigureOffsets : Form_Custom
    {
        private uint m_iAngleUnit, m_iDistanceUnit;
        private Network m_network;
        /// <summary>
        /// Source of the survey figure prefix databases that initializeUI and the prefix grid
        /// handler read; it must be set before initializeUI runs.
        /// </summary>
        public Civil3dApi m_c3d;

        private OpenFileDialog m_dlgOpenLsiFile;
        private ImageList m_il;
        private ToolStrip m_toolStrip;
        private SplitContainer m_splitContainer;
        private TreeView m_tvFigPref;
        private string m_sLsiFile, m_sTempValue;
        /// <summary>
        /// Each tree has one bold header node (m_tnFigPref, m_tnOffsets) and one empty child node
        /// (the _Data nodes), whose bounds mark where the hosted grid is placed.
        /// </summary>
        private TreeNode m_tnFigPref, m_tnFigPref_Data, m_tnOffsets, m_tnOffsets_Data;

        /// <summary>
        /// m_bZW, m_bPan, m_bMouseDown and m_bMouseMove together track the current zoom window or
        /// pan drag between MouseDown, MouseMove, drawGraphics and MouseUp.
        /// </summary>
        private bool m_bIsDirty, m_bFileOpen, m_bDrawExtents, m_bZW, m_bMouseDown, m_bMouseMove,  m_bPan;
        /// <summary>
        /// World rectangle currently shown in the preview. It starts empty, which makes the first
        /// drawGraphics call compute it from the offsets grid; zoom window, pan and zoom extents
        /// overwrite it.
        /// </summary>
        private RectangleF m_rectExtents;
        /// <summary>
        /// Drag start and end points, plus the last cursor position used for the tooltip. All three
        /// hold NaN when no drag or cursor position has been recorded.
        /// </summary>
        private PointF m_pt1, m_pt2, m_ptToolTip;
        /// <summary>
        /// Counters that make the first point of a drag get recorded or converted only once. They
        /// are static, so every instance of this form shares them; MouseUp sets both back to 0.
        /// </summary>
        private static int m_iPt1 = 0;
        private static int m_iPt2 = 0;
        private DataGridView m_dgv_FigPref;
        private Splitter splitter1;
        private TreeView m_tvOffsets;
        private DataGridView m_dgv_Offsets;
        private Splitter splitter2;
        private ToolStripButton m_btnExpandAll;
        private ToolStripButton m_btnCollapseAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton m_btnZE;
        private ToolStripButton m_btnZW;
        private ToolStripButton m_btnSave;
        private ToolStripButton m_btnPan;
        private DoubleBufferedControl m_dbc;
        private SaveFileDialog m_dlgSaveLsiFile;
        private ToolStripButton m_btnSettings;
        private ToolStripSeparator toolStripSeparator3;
        private DataGridViewComboBoxCell m_cell_FigPrefDbs;
        private DataGridViewComboBoxCell m_cell_FigPrefs;
        private DataGridViewCheckBoxCell m_cell_IsBreakline;
        private DataGridViewCheckBoxCell m_cell_IsLotLine;
        private Int32 m_iMouseDownState;
        private Form_Settings m_dlgSettings;
        private Properties.Settings m_ps;
        private DataGridViewTextBoxColumn m_colFigPref_Prop;
        private DataGridViewTextBoxColumn m_colFigPref_Val;
        private DataGridViewTextBoxColumn m_colOffsets_Name;
        private DataGridViewTextBoxColumn m_colOffsets_H;
        private DataGridViewTextBoxColumn m_colOffsets_V;
        /// <summary>
        /// Base point drawn at the world origin, labelled with the selected figure prefix name.
        /// </summary>
        private SurveyPoint m_spBP;
        /// <summary>
        /// Corners of the offsets' bounding box, set by getExtents and used by drawBaseLine for the
        /// arrow.
        /// </summary>
        private Point2d m_ptTL, m_ptTR, m_ptBR, m_ptBL;
        private ToolTip m_tt;
        /// <summary>
        /// Height the prefix tree reaches after its first expansion; AfterExpand restores it as the
        /// minimum size and AfterCollapse clears it.
        /// </summary>
        private Size m_szTV;


        /// <summary>
        /// Uses a Civil3dApi of its own. It must exist before initializeUI, which reads its figure
        /// prefix databases.
        /// </summary>
        public Form_FigureOffsets()
        {
            InitializeComponent();
            m_c3d = new Civil3dApi();
            initializeUI();
        }

        /// <summary>
        /// Shares the caller's Civil3dApi object instead of creating one, so both work on the same
        /// survey database data.
        /// </summary>
        public Form_FigureOffsets(ref Civil3dApi c3d)
        {
            InitializeComponent();
            this.m_c3d = c3d;
            initializeUI();
        }

        /// <summary>
        /// Sets up the form after the designer has built its controls. The order matters: mode
        /// flags and points first, then the two trees and their hosted grids, then the prefix rows
        /// filled from m_c3d, then the resize handlers, and only after that the initial sizing.
        /// </summary>
        private void initializeUI()
        {

            m_ps = Properties.Settings.Default;
            m_iMouseDownState = 0;
            m_bZW = false;
            m_bMouseDown = false;
            m_bMouseMove = false;
            m_bPan = false;
            m_il = UiResImageList.ImageList;
            m_rectExtents = new RectangleF();
            // NaN marks "no point yet" for the drag and tooltip points.
            m_pt1 = new PointF(float.NaN, float.NaN);
            m_pt2 = new PointF(float.NaN, float.NaN);
            m_ptToolTip = new PointF(float.NaN, float.NaN);
            // The base point always sits at world coordinates (0, 0); only its name changes with
            // the selected prefix.
            m_spBP = new SurveyPoint();
            m_spBP.pEasting = 0.0;
            m_spBP.pNorthing = 0.0;
            m_ptTL = new Point2d();
            m_ptTR = new Point2d();
            m_ptBR = new Point2d();
            m_ptBL = new Point2d();
            m_bDrawExtents = true;

            #region toolstrip
            this.m_btnCollapseAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_COLLAPSE_ALL;
            this.m_btnExpandAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_EXPAND_ALL;
            this.m_btnSave.ToolTipText = Properties.Resources.STRING_TOOL_TIP_SAVE;
            this.m_btnZE.ToolTipText = Properties.Resources.STRING_TOOL_TIP_ZOOM_EXTENTS;
            this.m_btnZW.ToolTipText = Properties.Resources.STRING_TOOL_TIP_ZOOM_WINDOW;
            this.m_btnSettings.ToolTipText = Properties.Resources.STRING_SETTINGS;
            this.m_btnPan.ToolTipText = Properties.Resources.STRING_PAN;
            #endregion

            #region general variables
            m_iAngleUnit = 0;
            m_bIsDirty = false;
            m_bFileOpen = false;
            m_sTempValue = "";
            m_network = new Network();
            #endregion

            #region OpenFileDialog m_dlgOpenLsiFile
            m_dlgOpenLsiFile.Title = Properties.Resources.STRING_SELECT_LEAST_SQUARES_INPUT_FILE;
            m_dlgOpenLsiFile.Filter = Properties.Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;
            #endregion

            m_dlgSaveLsiFile.Title = Properties.Resources.STRING_SAVE_LEAST_SQUARES_INPUT_FILE;
            m_dlgSaveLsiFile.Filter = Properties.Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;
            m_sLsiFile = "";

            m_dlgSettings = new Form_Settings();
            m_dlgSettings.pShowBackgroundCategory = true;
            m_dlgSettings.pShowUnitsCategory = true;
            m_dlgSettings.pShowUnitsCategory = true;
            m_dlgSettings.pShowUnit_Distance = true;
            m_dlgSettings.pShowPrecisionCategory = true;
            m_dlgSettings.pShowPrecision_Distance = true;
            m_dlgSettings.pShowBasePointCategory = true;
            m_dlgSettings.pShowBaseLineCategory = true;
            m_dlgSettings.showCategories();
            m_dlgSettings.collapseAllCategories();

            #region figure prefix tree view

            // The grid becomes a child control of the tree view, so it moves with the tree;
            // initDataGrid later places it over the empty data node.
            m_tvFigPref.Controls.Add(m_dgv_FigPref);

            m_tnFigPref = new TreeNode();
            m_tnFigPref.Text = Properties.Resources.STRING_FIGURE_PREFIX_DATABASE_AND_FIGURE_PREFIX;
            // Empty child node whose only purpose is to give the header an expand box and a row
            // position for the grid.
            m_tnFigPref_Data = new TreeNode();
            m_tnFigPref.Nodes.Add(m_tnFigPref_Data);
            m_tnFigPref.NodeFont = new Font(m_tvFigPref.Font, FontStyle.Bold);

            m_tvFigPref.Nodes.Add(m_tnFigPref);
            m_tvFigPref.SelectedNode = null;
            m_tnFigPref.Collapse();
            #endregion

            #region figure offsets tree view

            m_tvOffsets.Controls.Add(m_dgv_Offsets);

            m_tnOffsets = new TreeNode();
            m_tnOffsets.Text = Properties.Resources.STRING_FIGURE_OFFSETS;
            m_tnOffsets_Data = new TreeNode();
            m_tnOffsets.Nodes.Add(m_tnOffsets_Data);
            m_tnOffsets.NodeFont = new Font(m_tvOffsets.Font, FontStyle.Bold);

            m_tvOffsets.Nodes.Add(m_tnOffsets);
            m_tvOffsets.SelectedNode = null;
            m_tnOffsets.Collapse();
            #endregion

            #region m_dgvFigPref grid view cells
            m_cell_FigPrefDbs = new DataGridViewComboBoxCell();
            m_cell_FigPrefs = new DataGridViewComboBoxCell();


            m_cell_IsBreakline = new DataGridViewCheckBoxCell();
            m_cell_IsLotLine = new DataGridViewCheckBoxCell();
            #endregion

            #region FigPref grid
            m_colFigPref_Prop.HeaderText = Properties.Resources.STRING_PROPERTY;
            m_colFigPref_Val.HeaderText = Properties.Resources.STRING_VALUE;

            // The grid gets exactly seven rows at fixed indices: 0 database, 1 prefix, 2
            // breakline, 3 lot line, 4 layer, 5 style, 6 site. updateTreeNodeText and the
            // CellValueChanged handler address rows by these indices.
            m_dgv_FigPref.Rows.Add(7);
            // Room for the seven rows plus a header row of the same height, plus 3 pixels; with
            // 22-pixel rows that is 22 * 8 + 3 = 179.
            m_dgv_FigPref.Height = (m_dgv_FigPref.Rows[0].Height * 8) + 3;

            m_dgv_FigPref.Rows[0].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_FIGURE_PREFIX_DATABASE;
            GridCells.Set(m_dgv_FigPref, "m_colFigPref_Val", 0, m_cell_FigPrefDbs);

            m_dgv_FigPref.Rows[1].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_FIGURE_PREFIX;
            GridCells.Set(m_dgv_FigPref, "m_colFigPref_Val", 1, m_cell_FigPrefs);

            m_dgv_FigPref.Rows[2].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_BREAKLINE;
            GridCells.Set(m_dgv_FigPref, "m_colFigPref_Val", 2, m_cell_IsBreakline);

            m_dgv_FigPref.Rows[3].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_LOT_LINE;
            GridCells.Set(m_dgv_FigPref, "m_colFigPref_Val", 3, m_cell_IsLotLine);

            m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_LAYER;

            m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_STYLE;

            m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Prop"].Value = Properties.Resources.STRING_SITE;

            // Splits the grid width in two, leaving 3 pixels for the border: a 567-wide grid gets
            // 280 and 283.
            m_colFigPref_Prop.Width = m_dgv_FigPref.Width / 2 - 3;
            m_colFigPref_Val.Width = m_dgv_FigPref.Width / 2;

            // With no databases the combo cells stay empty, and rows 2 to 6 keep no values.
            if (m_c3d.pSvFigPrefDbs.Count > 0)
            {
                for (Int32 i = 0; i < m_c3d.pSvFigPrefDbs.Count; i++)
                {
                    m_cell_FigPrefDbs.Items.Add(m_c3d.pSvFigPrefDbs[i].Name);
                }

                // Selects the current database by name; its name must be one of the items just
                // added for the combo cell to accept it.
                m_cell_FigPrefDbs.Value = m_c3d.pSvCurrentFigPrefDb.Name;

                if (m_c3d.pSvCurrentFigPrefDb.Count > 0)
                {
                    for (Int32 i = 0; i < m_c3d.pSvCurrentFigPrefDb.Count; i++)
                    {
                        m_cell_FigPrefs.Items.Add(m_c3d.pSvCurrentFigPrefDb[i].Name);
                    }

                    // The first prefix of the current database is shown by default, and its
                    // settings fill rows 2 to 6.
                    m_cell_FigPrefs.Value = m_c3d.pSvCurrentFigPrefDb[0].Name;
                    m_spBP.pName = m_c3d.pSvCurrentFigPrefDb[0].Name;
                    m_cell_IsBreakline.Value = m_c3d.pSvCurrentFigPrefDb[0].IsBreakline;
                    m_cell_IsLotLine.Value = m_c3d.pSvCurrentFigPrefDb[0].IsLotLine;
                    m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Val"].Value = m_c3d.pSvCurrentFigPrefDb[0].Layer;
                    m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Val"].Value = m_c3d.pSvCurrentFigPrefDb[0].Style;
                    m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Val"].Value = m_c3d.pSvCurrentFigPrefDb[0].Site;
                }
            }
            #endregion

            #region m_dgv_Offsets
            m_colOffsets_Name.HeaderText = Properties.Resources.STRING_FIGURE_NAME;
            m_colOffsets_H.HeaderText = Properties.Resources.STRING_HORIZONTAL_OFFSET;
            m_colOffsets_V.HeaderText = Properties.Resources.STRING_VERTICAL_OFFSET;

            // Three equal columns, with any remainder of the division left unused.
            m_colOffsets_Name.Width = m_dgv_Offsets.Width / 3;
            m_colOffsets_H.Width = m_dgv_Offsets.Width / 3;
            m_colOffsets_V.Width = m_dgv_Offsets.Width / 3;
            #endregion

            #region tree view initialization
            // The trees follow their size from here on: Mono scales the form as the designer's
            // layout resumes, before the trees' nodes exist.
            this.m_tvOffsets.Resize += new System.EventHandler(this.m_tvOffsets_Resize);
            this.m_tvOffsets.SizeChanged += new System.EventHandler(this.m_tvOffsets_SizeChanged);
            this.m_tvFigPref.Resize += new System.EventHandler(this.m_tvFigPref_Resize);
            this.m_tvFigPref.SizeChanged += new System.EventHandler(this.m_tvFigPref_SizeChanged);
            // The first sizing pass runs here, after the handlers are attached, so the tree
            // already matches its nodes.
            initDataGrid(ref m_tvFigPref, ref m_tnFigPref, ref m_tnFigPref_Data, ref m_dgv_FigPref);
            m_tnFigPref.Expand();
            // Stores the expanded height reached by the first pass, and then pins it as the tree's
            // minimum height.
            m_szTV = new Size(0, m_tvFigPref.Height);
            m_tvFigPref.MinimumSize = m_szTV;

            initDataGrid(ref m_tvOffsets, ref m_tnOffsets, ref m_tnOffsets_Data, ref m_dgv_Offsets);
            m_tnOffsets.Expand();
            #endregion

            // Background color comes from the saved settings; drawGraphics reads it again on each
            // draw so that dialog changes show.
            m_dbc.BackColor = m_ps.Background_Color;
            m_tvFigPref.SelectedNode = null;
            m_tvOffsets.SelectedNode = null;

            m_tvFigPref.BackColor = Color.FromArgb(255, 255, 235);
            m_tvOffsets.BackColor = Color.FromArgb(255, 255, 235);

            this.Select();
            // Builds the prefix header text from the values that were just filled in.
            updateTreeNodeText();
            
        }

        private void setUnits()
        {
            switch (m_c3d.pSvDbSettings.AngleUnit)
            {
                case AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:
                    m_iAngleUnit = 1;
                    break;
                case AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS:
                    m_iAngleUnit = 2;
                    break;
                case AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads:
                    m_iAngleUnit = 3;
                    break;
                case AeccSurveyAngleUnit.aeccSurveyAngleUnitMils:
                    m_iAngleUnit = 4;
                    break;
                case AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians:
                    m_iAngleUnit = 0;
                    break;
                default:
                    break;
            }

            switch (m_c3d.pSvDbSettings.DistanceUnit)
            {
                case AeccSurveyDistanceUnit.aeccSurveyDistanceUnitFeet:
                    m_iDistanceUnit = 1;
                    break;
                case AeccSurveyDistanceUnit.aeccSurveyDistanceUnitMeters:
                    m_iDistanceUnit = 2;
                    break;
                case AeccSurveyDistanceUnit.aeccSurveyDistanceUnitSurveyFeet:
                    m_iDistanceUnit = 3;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sizes one tree view and positions its hosted grid from the node bounds. It is used by
        /// initializeUI and by the trees' Resize and SizeChanged handlers. The result depends on
        /// whether the header node is expanded.
        /// </summary>
        private void initDataGrid(ref TreeView tv, ref TreeNode tn, ref TreeNode tnData, ref DataGridView dgv)
        {
            // Leaves 30 pixels on the right plus the header's indent: a 618-wide tree with its
            // header at X = 19 gives a 569-wide grid.
            dgv.Width = tv.Width - 30 - tn.Bounds.Location.X;
            // The grid's top-left corner sits on the empty data node, just below the header.
            dgv.Location = new Point(tnData.Bounds.Location.X, tnData.Bounds.Location.Y);
            tv.SelectedNode = null;

            // The data node is visible only while the header is expanded, so the grid shows and
            // hides along with it.
            if (tnData.IsVisible)
            {
                dgv.Visible = true;
            }
            else
            {
                dgv.Visible = false;
            }

            // Expanded needs the grid's minimum height plus one and a half header heights; with a
            // 16-pixel header and 70 minimum that is 70 + 16 + 8 = 94. Collapsed needs only 16 + 8
            // = 24.
            Size szExpTN = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + (tn.Bounds.Height / 2));
            Size szCltTN = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height / 2));

            // A tree shorter than the expanded minimum grows to it. A taller one keeps its height,
            // and the grid fills what is left below the header: 150 - 24 = 126.
            if (tn.IsExpanded)
            {
                if (tv.Size.Height < szExpTN.Height)
                {
                    tv.Size = new Size(szExpTN.Width, szExpTN.Height);
                }
                else
                {
                    dgv.Height = tv.Height - szCltTN.Height;
                }
            }
            else
            {
                // A collapsed tree shrinks to the header strip alone.
                tv.Size = new Size(szCltTN.Width, szCltTN.Height);
            }

            updateTreeNodeText(ref tv, ref tn, ref dgv);
        }

        private void updateTreeNodeText(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv)
        {
        }

        /// <summary>
        /// Writes the selected database and prefix into the prefix tree's header, so they remain
        /// visible while the tree is collapsed. Empty cells show as blank text.
        /// </summary>
        private void updateTreeNodeText()
        {
            if (m_dgv_FigPref.Rows.Count > 0)
            {
                string sVB = Properties.Resources.STRING_VERTICAL_BAR;
                string sColon = Properties.Resources.STRING_COLON;
                string sDB = Properties.Resources.STRING_FIGURE_PREFIX_DATABASE;
                string sName = Properties.Resources.STRING_FIGURE_PREFIX;
                string sPrefix = "";
                string sDbPrefix = "";

                if (m_dgv_FigPref.Rows[1].Cells["m_colFigPref_Val"].Value != null)
                {
                    sPrefix = m_dgv_FigPref.Rows[1].Cells["m_colFigPref_Val"].Value.ToString();
                }

                if (m_dgv_FigPref.Rows[0].Cells["m_colFigPref_Val"].Value != null)
                {
                    sDbPrefix = m_dgv_FigPref.Rows[0].Cells["m_colFigPref_Val"].Value.ToString();
                }

                // The result has the form "<db label>: <database> | <prefix label>: <prefix>", and
                // it is also used as the node's tooltip.
                string sNodeText = sDB + sColon + " " + sDbPrefix + " " + sVB + " " + sName + sColon + " " + sPrefix;
                m_tnFigPref.Text = sNodeText;
                m_tnFigPref.ToolTipText = sNodeText;
            }
        }

        /// <summary>
        /// Hides the grid and shrinks the tree to one and a half header heights.
        /// </summary>
        private void afterCollapse(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv)
        {
            dgv.Visible = false;
            Size szCltTN = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height / 2));
            tv.Size = new Size(szCltTN.Width, szCltTN.Height);
        }

        /// <summary>
        /// Shows the grid and makes the tree tall enough for the grid's current height plus one and
        /// a half header heights. szExpTN only supplies the width.
        /// </summary>
        private void afterExpand(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv)
        {
            dgv.Visible = true;
            Size szExpTN = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + (tn.Bounds.Height / 2));
            Size szCltTN = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height / 2));
            tv.Size = new Size(szExpTN.Width, dgv.Height + szCltTN.Height);
        }

        private bool validateUInt32Value(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e)
        {
            bool bValid = false;

            try
            {
                UInt32 iVal = Convert.ToUInt32(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                bValid = true;
            }
            catch
            {
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
            }

            return bValid;
        }

        private bool validateDoubleValue(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e)
        {
            bool bValid = false;

            try
            {
                Double dVal = Convert.ToDouble(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                bValid = true;
            }
            catch
            {
                if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
                }
                else
                {
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                }
            }

            return bValid;
        }

        private void cellEnter(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                m_sTempValue = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Renders the preview: background, extents, base line, base point and tooltip, then the
        /// zoom window rectangle while that mode is active. RectangleF.IsEmpty is true while width
        /// or height is 0 or less, so the extents are computed from the offsets grid on the first
        /// draw or after the offsets collapse to nothing.
        /// </summary>
        public override void drawGraphics()
        {
            // Any error reading the settings color is swallowed, and the previous background
            // stays.
            try
            {
                m_dbc.BackColor = m_ps.Background_Color;
            }
            catch
            {
            }
            float fZoomFactor = 0f;

            if (m_rectExtents.IsEmpty)
            {
                m_rectExtents = getExtents();
            }

            // The zoom factor is one percent of the average side: for extents of 5 by 5 it is (5 +
            // 5) / 2 / 100 = 0.05.
            fZoomFactor = (float)((m_rectExtents.Width + m_rectExtents.Height) / 2.0f) / 100f;

            m_dbc.setGraphicsExtents(m_rectExtents, fZoomFactor);

            drawBaseLine();

            drawBasePoint();

            getToolTipText();

            // m_pt1 holds display coordinates from MouseDown. It is converted to world coordinates
            // once per drag, guarded by m_iPt1, while m_pt2 is converted again on every move.
            if (m_bZW)
            {
                if (m_iPt1 == 0)
                {
                    m_dbc.transformDisplayToWorld(ref m_pt1);
                    m_iPt1++;
                }

                if (m_bMouseMove)
                {
                    m_dbc.transformDisplayToWorld(ref m_pt2);
                }

                drawZW();
            }
        }

        /// <summary>
        /// Puts the world position under the cursor into the preview's tooltip, as "&lt;H label&gt;
        /// x , &lt;V label&gt; y".
        /// </summary>
        public void getToolTipText()
        {
            Point2d pt = getCursorLocation();
            string sPPHoriz = Properties.Resources.STRING_H_COLON + " " + pt.X.ToString();
            string sPPVert = Properties.Resources.STRING_V_COLON + " " + pt.Y.ToString();

            string sToolTipText = sPPHoriz + " , " + sPPVert;

            m_tt.SetToolTip(m_dbc, sToolTipText);

        }

        /// <summary>
        /// Converts the last recorded cursor position in place, through the display-to-world and
        /// graphics transforms, then rounds each coordinate to the distance precision setting.
        /// </summary>
        public Point2d getCursorLocation()
        {
            m_dbc.transformDisplayToWorld(ref m_ptToolTip);
            m_dbc.graphicsTransformPoint(ref m_ptToolTip);
            // Math.Round rounds half to even, so with precision 2 the value 12.34567 becomes 12.35
            // and 0.125 becomes 0.12.
            double dX = Math.Round((double)m_ptToolTip.X, m_ps.Precision_Distance);
            double dY = Math.Round((double)m_ptToolTip.Y, m_ps.Precision_Distance);
            Point2d pt2dRV = new Point2d(dX, dY);
            return pt2dRV;

        }

        private void m_dbc_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Only invalidates the preview; the redraw happens later, when the control repaints.
        /// </summary>
        private void updateGraphics()
        {
            m_dbc.Invalidate();
        }

        /// <summary>
        /// A left press starts a drag in whichever mode's toolbar button is checked. The other mode
        /// flag is cleared, so m_bZW and m_bPan are never both set by this handler.
        /// </summary>
        private void m_dbc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_btnZW.Checked)
            {
                m_bPan = false;
                m_bZW = true;
                m_bMouseDown = true;
                m_bDrawExtents = false;
                // Zoom window start point, in display pixels; drawGraphics converts it to world
                // coordinates later.
                m_pt1 = (PointF)e.Location;
            }

            if (e.Button == MouseButtons.Left && m_btnPan.Checked)
            {
                m_bZW = false;
                m_bPan = true;
                m_bMouseDown = true;
                m_bDrawExtents = false;

                // For pan, start and end both begin at the press location, but only once per drag,
                // because the counters block later presses until MouseUp resets them.
                if (m_iPt1 == 0)
                {
                    m_pt1 = (PointF)e.Location;
                    m_iPt1++;
                }

                if (m_iPt2 == 0)
                {
                    m_pt2 = (PointF)e.Location;
                    m_iPt2++;
                }
            }
        }

        /// <summary>
        /// Updates the drag for the active mode, moves the tooltip point when no button is held,
        /// and always requests a redraw.
        /// </summary>
        private void m_dbc_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_btnZW.Checked && m_bZW && m_bMouseDown)
            {
                m_pt2 = (PointF)e.Location;
                m_bMouseMove = true;
            }

            // Pan requires a recorded start point (m_iPt1 > 0). A drag from (100,100) to (110,95)
            // takes the NE branch and adds 10 to X and 5 to Y of the extents. The eight branches
            // need exact equality for the pure directions, so a move with any change on both axes
            // always uses a diagonal branch.
            if (e.Button == MouseButtons.Left && m_btnPan.Checked && m_bPan && m_bMouseDown && m_iPt1 > 0)
            {
                m_bMouseMove = true;

                m_pt2 = (PointF)e.Location;
                double dX = 0;
                double dY = 0;

                // Each branch shifts the extents by the absolute pixel distance from the previous
                // mouse position. A drag toward larger display Y lowers the rectangle's Y, and X follows
                // the drag direction.
                dY = Math.Abs(m_pt2.Y - m_pt1.Y);
                dX = Math.Abs(m_pt2.X - m_pt1.X);

                //pan south
                if (m_pt1.Y < m_pt2.Y && m_pt1.X == m_pt2.X)
                {
                    m_rectExtents.Y -= Convert.ToSingle(dY);
                    m_dbc.Cursor = Cursors.PanSouth;
                }

                //pan north
                if (m_pt1.Y > m_pt2.Y && m_pt1.X == m_pt2.X)
                {
                    m_rectExtents.Y += Convert.ToSingle(dY);
                    m_dbc.Cursor = Cursors.PanNorth;
                }

                //pan SW
                if (m_pt1.Y < m_pt2.Y && m_pt1.X > m_pt2.X)
                {
                    m_rectExtents.Y -= Convert.ToSingle(dY);
                    m_rectExtents.X -= Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanSW;
                }

                //pan west
                if (m_pt1.X > m_pt2.X && m_pt1.Y == m_pt2.Y)
                {
                    m_rectExtents.X -= Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanWest;
                }

                //pan NW
                if (m_pt1.Y > m_pt2.Y && m_pt1.X > m_pt2.X)
                {
                    m_rectExtents.Y += Convert.ToSingle(dY);
                    m_rectExtents.X -= Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanNW;
                }

                //pan NE
                if (m_pt1.Y > m_pt2.Y && m_pt1.X < m_pt2.X)
                {
                    m_rectExtents.Y += Convert.ToSingle(dY);
                    m_rectExtents.X += Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanNE;
                }

                //pan east
                if (m_pt1.X < m_pt2.X && m_pt1.Y == m_pt2.Y)
                {
                    m_rectExtents.X += Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanEast;
                }

                //pan SE
                if (m_pt1.Y < m_pt2.Y && m_pt1.X < m_pt2.X)
                {
                    m_rectExtents.Y -= Convert.ToSingle(dY);
                    m_rectExtents.X += Convert.ToSingle(dX);
                    m_dbc.Cursor = Cursors.PanSE;
                }

                // The next move measures from this position, so each event shifts the view only by
                // the increment since the previous one.
                m_pt1 = m_pt2;
            }

            // Because MouseDown never leaves both mode flags set, this condition holds whenever no
            // button is pressed, and the tooltip then follows the cursor with no delay.
            if (e.Button == MouseButtons.None && (!m_bZW || !m_bPan))
            {
                m_ptToolTip = (PointF)e.Location;
                m_tt.Active = true;
                m_tt.InitialDelay = 0;
            }
            else
            {                
                m_tt.Active = false;
            }

            updateGraphics();
        }

        /// <summary>
        /// Ends any drag. A zoom window that saw at least one move replaces the extents, a pan
        /// restores the pan cursor, and every drag field is reset before the redraw.
        /// </summary>
        private void m_dbc_MouseUp(object sender, MouseEventArgs e)
        {        
            double dY = 0;
            double dX = 0;

            // Without a move m_pt2 is still NaN from the last reset, so a click with no drag
            // leaves the extents unchanged.
            if (e.Button == MouseButtons.Left && m_btnZW.Checked && m_bZW && m_bMouseMove)
            {
                m_bZW = false;

                PointF ptZW1 = new PointF(m_pt1.X, m_pt1.Y);
                PointF ptZW2 = new PointF(m_pt2.X, m_pt2.Y);
                // Only the corner point goes through the graphics transform. Width and height come
                // from the differences between m_pt1 and m_pt2 as they stand.
                ptZW1 = m_dbc.graphicsTransformPoint(ptZW1);
                ptZW2 = m_dbc.graphicsTransformPoint(ptZW2);

                // Only two drag directions set new extents: down-right, with m_pt1 as corner, and
                // up-left, with m_pt2 as corner. Down-left and up-right drags leave m_rectExtents
                // as it was.
                if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X)
                {
                    dY = Math.Abs(m_pt2.Y - m_pt1.Y);
                    dX = Math.Abs(m_pt2.X - m_pt1.X);
                    m_rectExtents = new RectangleF(ptZW1.X, ptZW1.Y, Convert.ToSingle(dX), Convert.ToSingle(dY));
                }
                else if (m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X)
                {
                    dY = Math.Abs(m_pt2.Y - m_pt1.Y);
                    dX = Math.Abs(m_pt2.X - m_pt1.X);
                    m_rectExtents = new RectangleF(ptZW2.X, ptZW2.Y, Convert.ToSingle(dX), Convert.ToSingle(dY));
                }
            }
            // Pan ends here; the extents were already shifted move by move in MouseMove.
            if (e.Button == MouseButtons.Left && m_btnPan.Checked && m_bPan && m_bMouseDown)
            {
                m_bPan = false;

                m_dbc.Cursor = Cursors.NoMove2D;
            }

            // NaN points and zero counters return the form to the "no drag" state that MouseDown
            // expects.
            m_bMouseDown = false;
            m_bMouseMove = false;
            m_iPt1 = 0;
            m_iPt2 = 0;
            m_pt1 = new PointF(float.NaN, float.NaN);
            m_pt2 = new PointF(float.NaN, float.NaN);
            updateGraphics();
        }

        /// <summary>
        /// Outlines the zoom window on the preview graphics during the drag, for the same two drag
        /// directions that MouseUp accepts.
        /// </summary>
        private void drawZW()
        {
           
            double dY = 0;
            double dX = 0;

            if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X)
            {
                dY = Math.Abs(m_pt1.Y - m_pt2.Y);
                dX = Math.Abs(m_pt1.X - m_pt2.X);
                // A pen width of 0 draws a one-pixel line at any zoom.
                m_dbc.pGraphics.DrawRectangle(new Pen(Color.Cyan, 0), m_pt1.X, m_pt1.Y, Convert.ToSingle(dX), Convert.ToSingle(dY));
            }
            else if (m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X)
            {
                dY = Math.Abs(m_pt2.Y - m_pt1.Y);
                dX = Math.Abs(m_pt2.X - m_pt1.X);
                m_dbc.pGraphics.DrawRectangle(new Pen(Color.Cyan, 0), m_pt2.X, m_pt2.Y, Convert.ToSingle(dX), Convert.ToSingle(dY));
            }
        }

        /// <summary>
        /// Draws an arrow from the midpoint of the extents' bottom edge to the midpoint of the top
        /// edge, with a two-stroke head at the top. Any drawing error is swallowed.
        /// </summary>
        private void drawBaseLine()
        {
            try
            {

                Point2d ptM1 = m_dbc.getMidPoint(m_ptBL, m_ptBR);
                Point2d ptM2 = m_dbc.getMidPoint(m_ptTL, m_ptTR);

                // The head size is a twentieth of the arrow length: for extents 10 units tall, dA
                // = 0.5.
                double dA = ptM1.GetDistanceTo(ptM2) / 20;


                // The head's ends sit dA below the tip and dA/2 to either side; with the tip at
                // (0,5) and dA = 0.5 they are (-0.25,4.5) and (0.25,4.5).
                Point2d pt2Left = new Point2d(ptM2.X - dA / 2, ptM2.Y - dA);
                Point2d pt2Right = new Point2d(ptM2.X + dA / 2, ptM2.Y - dA);

                m_dbc.drawLine(new Pen(m_ps.BaseLine_Color, m_ps.BaseLine_LineWidth), ptM1, ptM2);
                m_dbc.drawLine(new Pen(m_ps.BaseLine_Color, m_ps.BaseLine_LineWidth), pt2Left, ptM2);
                m_dbc.drawLine(new Pen(m_ps.BaseLine_Color, m_ps.BaseLine_LineWidth), pt2Right, ptM2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the base point and its label with the base point settings. Any drawing error is
        /// swallowed, and the point is then simply missing.
        /// </summary>
        private void drawBasePoint()
        {
            try
            {
                // The stored font size is divided by 100 before use, so a setting of 800 draws at
                // 8 points.
                Font fbpid = new Font(m_ps.BasePt_ID_Font.Name, m_ps.BasePt_ID_Font.Size / 100, GraphicsUnit.Point);
                // The glyph size is divided by the extents' height, so a setting of 5 with extents
                // 10 units tall gives 0.5.
                m_dbc.drawPoint(m_spBP, m_ps.BasePt_Pt_Glyph, new Pen(m_ps.BasePt_Pt_Color, m_ps.BasePt_Pt_LineWidth), new SolidBrush(m_ps.BasePt_Pt_Color), new SolidBrush(m_ps.BasePt_ID_Color), fbpid, (float)(m_ps.BasePt_Pt_Size) / m_rectExtents.Height, new SizeF(m_ps.BasePt_ID_Loc, m_ps.BasePt_ID_Loc), m_ps.BasePt_Pt_Show, m_ps.BasePt_ID_Show);
            }
            catch
            {
            }
        }

        private void drawPoints()
        {
            double dE = 0;
            double dN = 0;
            UInt32 iPN = 0;
            Boolean bValidPnt = true;
            ArrayList alSPs = new ArrayList(m_dgv_FigPref.Rows.Count);


            for (Int32 i = 0; i < m_dgv_FigPref.Rows.Count; i++)
            {
                try
                {
                    iPN = Convert.ToUInt32(m_dgv_FigPref.Rows[i].Cells["m_colPN_NE"].Value);
                    dE = Convert.ToDouble(m_dgv_FigPref.Rows[i].Cells["m_colE_NE"].Value);
                    dN = Convert.ToDouble(m_dgv_FigPref.Rows[i].Cells["m_colN_NE"].Value);
                }
                catch
                {
                    bValidPnt = false;
                }

                if (iPN == 0 || dE == 0 || dN == 0)
                {
                    bValidPnt = false;
                }

                if (bValidPnt)
                {
                    SurveyPoint sp = new SurveyPoint();
                    sp.pPointNumber = iPN;
                    sp.pEasting = dE;
                    sp.pNorthing = dN;

                    if (m_dgv_FigPref.Rows[i].Cells["m_colFixed_NE"].Value != null)
                    {
                        if ((Boolean)m_dgv_FigPref.Rows[i].Cells["m_colFixed_NE"].Value)
                        {
                            sp.pPointType = 1;
                        }

                        if (!(Boolean)m_dgv_FigPref.Rows[i].Cells["m_colFixed_NE"].Value)
                        {
                            sp.pPointType = 3;
                        }
                    }
                    else
                    {
                        sp.pPointType = 3;
                    }

                    alSPs.Add(sp);
                }
            }


            for (Int32 i = 0; i < alSPs.Count; i++)
            {
                SurveyPoint sp = (SurveyPoint)alSPs[i];
                if (sp.pPointNumber > 0 || sp.pName != "")
                {
                    if (sp.pPointType == 1)
                    {
                        m_dbc.drawPoint(sp, m_ps.CP_Pt_Glyph, new Pen(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_ID_Color), m_ps.CP_ID_Font, (float)m_ps.CP_Pt_Size, new SizeF(m_ps.CP_ID_Loc), m_ps.CP_Pt_Show, m_ps.CP_ID_Show);
                    }
                    else
                    {
                        m_dbc.drawPoint(sp, m_ps.NCP_Pt_Glyph, new Pen(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_ID_Color), m_ps.NCP_ID_Font, (float)m_ps.NCP_Pt_Size, new SizeF(m_ps.NCP_ID_Loc), m_ps.NCP_Pt_Show, m_ps.NCP_ID_Show);
                    }
                }

            }
        }

        private void setNetworkPoints()
        {        
            m_network.getPoints().Clear();
            for (Int32 i = 0; i < m_dgv_FigPref.Rows.Count; i++)
            {
                SurveyPoint sp = new SurveyPoint();
                try
                {
                    sp.pPointNumber = Convert.ToUInt32(m_dgv_FigPref.Rows[i].Cells["m_colPN_NE"].Value);
                    sp.pNorthing = Convert.ToDouble(m_dgv_FigPref.Rows[i].Cells["m_colN_NE"].Value);
                    sp.pEasting = Convert.ToDouble(m_dgv_FigPref.Rows[i].Cells["m_colE_NE"].Value);
                    m_network.addPoint(sp);
                }
                catch
                {
                }
            }
        }

        public Point2d getLowerLeftExtent(ref DataGridView dgv)
        {
            double dX1 = 0.0;
            double dY1 = 0.0;
            double dX2 = 0.0;
            double dY2 = 0.0;
            double dX = 0.0;
            double dY = 0.0;
            bool bValid = true;
            Int32 i = 0;
            for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
            {
                try
                {
                    // A value that does not convert marks only this row invalid; the flag is reset
                    // at the end of the loop.
                    dX = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_H"].Value);
                    dY = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_V"].Value);
                }
                catch
                {
                    bValid = false;
                }
                if (bValid)
                {
                    // The first valid row seeds both minimum and maximum, so negative offsets are
                    // handled correctly. With no valid rows the corner stays (0,0).
                    if (i == 0)
                    {
                        dX1 = dX;
                        dY1 = dY;
                        dX2 = dX;
                        dY2 = dY;
                    }

                    if (dX < dX1)
                    {
                        dX1 = dX;
                    }

                    if (dY < dY1)
                    {
                        dY1 = dY;
                    }

                    if (dX > dX2)
                    {
                        dX2 = dX;
                    }

                    if (dY > dY2)
                    {
                        dY2 = dY;
                    }

                    i++;
                }
                bValid = true;
            }
            // For rows (-2,-1) and (3,4) this returns (-2,-1).
            return new Point2d(dX1, dY1);
        }

        /// <summary>
        /// Same scan; returns min H and max V: (-2,4) for rows (-2,-1) and (3,4).
        /// </summary>
        public Point2d getUpperLeftExtent(ref DataGridView dgv)
        {
            double dX1 = 0.0;
            double dY1 = 0.0;
            double dX2 = 0.0;
            double dY2 = 0.0;
            double dX = 0.0;
            double dY = 0.0;
            bool bValid = true;
            Int32 i = 0;
            for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
            {
                try
                {
                    dX = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_H"].Value);
                    dY = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_V"].Value);
                }
                catch
                {
                    bValid = false;
                }
                if (bValid)
                {
                    if (i == 0)
                    {
                        dX1 = dX;
                        dY1 = dY;
                        dX2 = dX;
                        dY2 = dY;
                    }

                    if (dX < dX1)
                    {
                        dX1 = dX;
                    }

                    if (dY < dY1)
                    {
                        dY1 = dY;
                    }

                    if (dX > dX2)
                    {
                        dX2 = dX;
                    }

                    if (dY > dY2)
                    {
                        dY2 = dY;
                    }

                    i++;
                }
                bValid = true;
            }
            return new Point2d(dX1, dY2);
        }

        /// <summary>
        /// Same scan; returns max H and max V: (3,4) for rows (-2,-1) and (3,4).
        /// </summary>
        public Point2d getUpperRightExtent(ref DataGridView dgv)
        {
            double dX1 = 0.0;
            double dY1 = 0.0;
            double dX2 = 0.0;
            double dY2 = 0.0;
            double dX = 0.0;
            double dY = 0.0;
            bool bValid = true;
            Int32 i = 0;
            for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
            {
                try
                {
                    dX = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_H"].Value);
                    dY = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_V"].Value);
                }
                catch
                {
                    bValid = false;
                }
                if (bValid)
                {
                    if (i == 0)
                    {
                        dX1 = dX;
                        dY1 = dY;
                        dX2 = dX;
                        dY2 = dY;
                    }

                    if (dX < dX1)
                    {
                        dX1 = dX;
                    }

                    if (dY < dY1)
                    {
                        dY1 = dY;
                    }

                    if (dX > dX2)
                    {
                        dX2 = dX;
                    }

                    if (dY > dY2)
                    {
                        dY2 = dY;
                    }

                    i++;
                }
                bValid = true;
            }
            return new Point2d(dX2, dY2);
        }

        /// <summary>
        /// Same scan; returns max H and min V: (3,-1) for rows (-2,-1) and (3,4).
        /// </summary>
        public Point2d getLowerRightExtent(ref DataGridView dgv)
        {
            double dX1 = 0.0;
            double dY1 = 0.0;
            double dX2 = 0.0;
            double dY2 = 0.0;
            double dX = 0.0;
            double dY = 0.0;
            bool bValid = true;
            Int32 i = 0;
            for (int iRow = 0; iRow < dgv.Rows.Count; iRow++)
            {
                try
                {
                    dX = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_H"].Value);
                    dY = Convert.ToDouble(dgv.Rows[iRow].Cells["m_colOffsets_V"].Value);
                }
                catch
                {
                    bValid = false;
                }
                if (bValid)
                {
                    if (i == 0)
                    {
                        dX1 = dX;
                        dY1 = dY;
                        dX2 = dX;
                        dY2 = dY;
                    }

                    if (dX < dX1)
                    {
                        dX1 = dX;
                    }

                    if (dY < dY1)
                    {
                        dY1 = dY;
                    }

                    if (dX > dX2)
                    {
                        dX2 = dX;
                    }

                    if (dY > dY2)
                    {
                        dY2 = dY;
                    }

                    i++;
                }
                bValid = true;
            }
            return new Point2d(dX2, dY1);
        }

        /// <summary>
        /// Computes the world rectangle to show from the offsets grid and stores the four corners
        /// for drawBaseLine. The rectangle is padded out to 2 units on a side that would otherwise
        /// be too thin.
        /// </summary>
        public RectangleF getExtents()
        {
            m_ptTL = getUpperLeftExtent(ref m_dgv_Offsets);
            m_ptBL = getLowerLeftExtent(ref m_dgv_Offsets);
            m_ptTR = getUpperRightExtent(ref m_dgv_Offsets);
            m_ptBR = getLowerRightExtent(ref m_dgv_Offsets);

            // All offsets at one point, or no valid rows: the box becomes the square from -1 to 1
            // around the origin.
            if (m_ptTL.GetDistanceTo(m_ptTR) == 0 && m_ptTL.GetDistanceTo(m_ptBL) == 0)
            {//same point        
                m_ptTL = new Point2d(-1, 1);
                m_ptTR = new Point2d(1, 1);
                m_ptBR = new Point2d(1, -1);
                m_ptBL = new Point2d(-1, -1);
            }
            else if (m_ptTL.GetDistanceTo(m_ptTR) < 2 && m_ptTL.GetDistanceTo(m_ptBL) >= 2)
            {//points are in same Y column        
                // Offsets in a narrow vertical strip: rows (0,0) and (1,4) give TL (0,4) and TR
                // (1,4), 1 apart, with TL to BL 4 apart, so X is set to -1 and 1.
                m_ptTL = new Point2d(-1, m_ptTL.Y);
                m_ptBL = new Point2d(-1, m_ptBL.Y);
                m_ptTR = new Point2d(1, m_ptTR.Y);
                m_ptBR = new Point2d(1, m_ptBR.Y);
            }
            else if (m_ptTL.GetDistanceTo(m_ptTR) >= 2 && m_ptTL.GetDistanceTo(m_ptBL) < 1)
            {//points are in same X row
                // Offsets in a flat horizontal strip, less than 1 unit tall: Y is set to -1 and 1
                // and X is kept.
                m_ptTL = new Point2d(m_ptTL.X, 1);
                m_ptBL = new Point2d(m_ptBL.X, -1);
                m_ptTR = new Point2d(m_ptTR.X, 1);
                m_ptBR = new Point2d(m_ptBR.X, -1);
            }

            // The rectangle's location is the top-left corner (min X, max Y), and its height runs
            // from there downward: rows (-2,-1) and (3,4) give X = -2, Y = 4, width 5, height 5.
            PointF ptL = new PointF(Convert.ToSingle(m_ptTL.X), Convert.ToSingle(m_ptTL.Y));
            float fW = Convert.ToSingle(m_ptTR.X - m_ptBL.X);
            float fH = Convert.ToSingle(m_ptTR.Y - m_ptBL.Y);
            SizeF sz = new SizeF(fW, fH);
            RectangleF r = new RectangleF(ptL, sz);
            return r;
        }

        /// <summary>
        /// Drops the minimum height first, so the tree can shrink to the header strip.
        /// </summary>
        private void m_tvFigPref_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            m_tvFigPref.MinimumSize = new Size(0, 0);
            afterCollapse(ref m_tvFigPref, ref m_tnFigPref, ref m_dgv_FigPref);
        }

        /// <summary>
        /// Restores the stored expanded height as the minimum before sizing the tree for its grid.
        /// </summary>
        private void m_tvFigPref_AfterExpand(object sender, TreeViewEventArgs e)
        {
            m_tvFigPref.MinimumSize = m_szTV;
            afterExpand(ref m_tvFigPref, ref m_tnFigPref, ref m_dgv_FigPref);
        }

        /// <summary>
        /// Resize and SizeChanged both re-run the sizing; the prefix grid then gets its column
        /// split and its fixed 8-row height back, whatever initDataGrid gave it.
        /// </summary>
        private void m_tvFigPref_Resize(object sender, EventArgs e)
        {
            initDataGrid(ref m_tvFigPref, ref m_tnFigPref, ref m_tnFigPref_Data, ref m_dgv_FigPref);
            m_colFigPref_Prop.Width = m_dgv_FigPref.Width / 2 - 3;
            m_colFigPref_Val.Width = m_dgv_FigPref.Width / 2;
            m_dgv_FigPref.Height = (m_dgv_FigPref.Rows[0].Height * 8) + 3;
        }

        private void m_tvFigPref_SizeChanged(object sender, EventArgs e)
        {
            initDataGrid(ref m_tvFigPref, ref m_tnFigPref, ref m_tnFigPref_Data, ref m_dgv_FigPref);
            m_colFigPref_Prop.Width = m_dgv_FigPref.Width / 2 - 3;
            m_colFigPref_Val.Width = m_dgv_FigPref.Width / 2;
            m_dgv_FigPref.Height = (m_dgv_FigPref.Rows[0].Height * 8) + 3;
        }

        /// <summary>
        /// Reacts to a new database (row 0) or a new prefix (row 1) in the value column by
        /// reloading the dependent rows from Civil 3D. Errors are swallowed, and the header text
        /// and preview are refreshed in every case.
        /// </summary>
        private void m_dgv_FigPref_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                IAeccSurveyFigurePrefixDatabase db = null;
                IAeccSurveyFigurePrefix fp = null;

                // Only column 1 (values) of row 0 is handled, and only when at least one database
                // exists.
                if (e.RowIndex == 0 && e.ColumnIndex == 1 && m_c3d.pSvFigPrefDbs.Count > 0)//figpref db
                {
                    // Looks up the database by the name shown in the combo cell, then rebuilds the
                    // prefix list from it.
                    db = m_c3d.pSvFigPrefDbs.FindItem(m_cell_FigPrefDbs.Value);
                    m_cell_FigPrefs.Items.Clear();

                    if (db.Count > 0)
                    {
                        for (Int32 i = 0; i < db.Count; i++)
                        {
                            m_cell_FigPrefs.Items.Add(db[i].Name);
                        }

                        // As at start-up, the first prefix of the chosen database is selected, and
                        // its settings fill rows 2 to 6.
                        m_cell_FigPrefs.Value = db[0].Name;
                        m_spBP.pName = db[0].Name;
                        m_cell_IsBreakline.Value = db[0].IsBreakline;
                        m_cell_IsLotLine.Value = db[0].IsLotLine;
                        m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Val"].Value = db[0].Layer;
                        m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Val"].Value = db[0].Style;
                        m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Val"].Value = db[0].Site;
                    }
                    else
                    {
                        // A database without prefixes clears the prefix, the flags and rows 4 to
                        // 6, and the base point label becomes empty.
                        m_cell_FigPrefs.Value = "";
                        m_spBP.pName = "";
                        m_cell_IsBreakline.Value = false;
                        m_cell_IsLotLine.Value = false;
                        m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Val"].Value = "";
                        m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Val"].Value = "";
                        m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Val"].Value = "";
                    }

                    db = null;
                }
                // A prefix change reads that prefix's settings from the database named in row 0.
                if (e.RowIndex == 1 && e.ColumnIndex == 1)//figpref
                {
                    db = m_c3d.pSvFigPrefDbs.FindItem(m_cell_FigPrefDbs.Value);
                    // When no prefix matches the name, fp stays null, and the dependent rows are
                    // cleared as for an empty database.
                    fp = db.GetMatchedFigurePrefix((string)m_cell_FigPrefs.Value);
                    if (fp != null)
                    {
                        m_spBP.pName = fp.Name;
                        m_cell_IsBreakline.Value = fp.IsBreakline;
                        m_cell_IsLotLine.Value = fp.IsLotLine;
                        m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Val"].Value = fp.Layer;
                        m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Val"].Value = fp.Style;
                        m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Val"].Value = fp.Site;
                    }
                    else
                    {
                        m_spBP.pName = "";
                        m_cell_IsBreakline.Value = false;
                        m_cell_IsLotLine.Value = false;                    
                        m_dgv_FigPref.Rows[4].Cells["m_colFigPref_Val"].Value = "";
                        m_dgv_FigPref.Rows[5].Cells["m_colFigPref_Val"].Value = "";
                        m_dgv_FigPref.Rows[6].Cells["m_colFigPref_Val"].Value = "";
                    }
                }

                db = null;
                fp = null;
            }
            catch
            {
            }

            // Runs after the try block, so the header and the base point label are refreshed even
            // after a failed lookup.
            updateTreeNodeText();
            updateGraphics();

        }

        /// <summary>
        /// Shares the collapse sizing with the prefix tree, but keeps its minimum size, since only
        /// the prefix tree stores one.
        /// </summary>
        private void m_tvOffsets_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            afterCollapse(ref m_tvOffsets, ref m_tnOffsets, ref m_dgv_Offsets);
        }

        private void m_tvOffsets_AfterExpand(object sender, TreeViewEventArgs e)
        {
            afterExpand(ref m_tvOffsets, ref m_tnOffsets, ref m_dgv_Offsets);
        }

        /// <summary>
        /// Resize and SizeChanged both re-run the sizing, so the grid follows the tree whichever
        /// event fires.
        /// </summary>
        private void m_tvOffsets_Resize(object sender, EventArgs e)
        {
            initDataGrid(ref m_tvOffsets, ref m_tnOffsets, ref m_tnOffsets_Data, ref m_dgv_Offsets);
        }

        private void m_tvOffsets_SizeChanged(object sender, EventArgs e)
        {
            initDataGrid(ref m_tvOffsets, ref m_tnOffsets, ref m_tnOffsets_Data, ref m_dgv_Offsets);
        }

        private void m_dgv_FigPref_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            updateGraphics();
            m_bIsDirty = true;
            updateTreeNodeText(ref m_tvFigPref, ref m_tnFigPref, ref m_dgv_FigPref);
        }

        private void m_dgv_FigPref_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            updateTreeNodeText(ref m_tvFigPref, ref m_tnFigPref, ref m_dgv_FigPref);
        }

        private void m_dgv_Offsets_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            cellEnter(ref m_dgv_Offsets, sender, e);
        }

        private void m_dgv_Offsets_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            updateGraphics();
            m_bIsDirty = true;
            updateTreeNodeText(ref m_tvOffsets, ref m_tnOffsets, ref m_dgv_Offsets);
        }

        private void m_dgv_Offsets_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            updateTreeNodeText(ref m_tvOffsets, ref m_tnOffsets, ref m_dgv_Offsets);
        }

        /// <summary>
        /// Expanding raises AfterExpand on each tree, and those handlers resize the trees and show
        /// the grids.
        /// </summary>
        private void m_btnExpandAll_Click(object sender, EventArgs e)
        {
            m_tnFigPref.Expand();
            m_tnOffsets.Expand();
        }

        /// <summary>
        /// Collapsing raises AfterCollapse on each tree, which hides the grids and shrinks the
        /// trees.
        /// </summary>
        private void m_btnCollapseAll_Click(object sender, EventArgs e)
        {
            m_tnFigPref.Collapse();
            m_tnOffsets.Collapse();
        }

        /// <summary>
        /// Recomputes the extents from the current offsets, discarding any zoom or pan.
        /// </summary>
        private void m_btnZE_Click(object sender, EventArgs e)
        {
            m_rectExtents = getExtents();
            updateGraphics();        
        }

        /// <summary>
        /// CheckOnClick has already toggled the button when this runs, so Checked is the new state.
        /// Turning zoom window on shows a cross cursor and unchecks pan, keeping the two modes
        /// exclusive.
        /// </summary>
        private void m_btnZW_Click(object sender, EventArgs e)
        {
            if (!m_btnZW.Checked)
            {
                m_btnZW.Checked = false;
                m_bDrawExtents = false;
                m_dbc.Cursor = Cursors.Default;
            }

            if (m_btnZW.Checked)
            {
                m_btnZW.Checked = true;
                m_bDrawExtents = false;
                m_dbc.Cursor = Cursors.Cross;
            }

            if (m_btnPan.Checked)
            {
                m_btnPan.Checked = false;
                m_bDrawExtents = false;
            }
        }

        /// <summary>
        /// Mirrors the zoom window handler: turning pan on shows the pan cursor and unchecks zoom
        /// window.
        /// </summary>
        private void m_btnPan_Click(object sender, EventArgs e)
        {
            if (!m_btnPan.Checked)
            {
                m_btnPan.Checked = false;
                m_bDrawExtents = false;
                m_dbc.Cursor = Cursors.Default;
            }

            if (m_btnPan.Checked)
            {
                m_btnPan.Checked = true;
                m_bDrawExtents = false;
                m_dbc.Cursor = Cursors.NoMove2D;
            }

            if (m_btnZW.Checked)
            {
                m_btnZW.Checked = false;
                m_bDrawExtents = false;
            }
        }

        /// <summary>
        /// Opens the settings dialog modally; on OK the redraw picks up the new colors, sizes and
        /// fonts, because drawGraphics reads the settings on every draw.
        /// </summary>
        private void m_btnSettings_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == m_dlgSettings.ShowDialog(this))
            {
                updateGraphics();
            }
        }
    }
}
