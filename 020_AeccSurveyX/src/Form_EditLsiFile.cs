/*
 * Edits a least squares input file through seven grids, one per record kind, next to a plan
 * drawing of the network. Opening runs LSI_Parser into a Network and copies its points and
 * observations into the grids; saving walks the grids and writes a header, point lines,
 * observation lines and a units footer. Each grid lives inside a tree view whose single header
 * node collapses it and shows its row count. Accepted cell edits mark the form dirty, rebuild the
 * network points from the coordinate grid and repaint. drawGraphics fits the view to the valid
 * points unless a zoom window or pan has fixed it.
 */
using Autodesk.AutoCAD.Geometry;

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Editor form; drawGraphics is declared by the base Form_Custom and overridden here to paint the
/// network into the drawing control.
/// </summary>
public class Form_EditLsiFile : Form_Custom {

    /// <summary>
    /// Angle unit code shared by setUnits, writeLSIFile and the parsed Network: 0 radians, 1
    /// decimal degrees, 2 DMS, 3 grads, 4 mils. It chooses the unit names written in the file
    /// footer.
    /// </summary>
    private uint m_iAngleUnit;
    /// <summary>
    /// Distance unit code: 1 international feet, 2 meters, 3 US survey feet, matching the cases in
    /// setUnits and writeLSIFile; any other value is written as meters.
    /// </summary>
    private uint m_iDistanceUnit;
    /// <summary>
    /// Network used to look up point coordinates by number when drawing angles and lines. It is
    /// replaced on New and Open, and setNetworkPoints refills its points from the coordinate grid
    /// after edits.
    /// </summary>
    private Network m_network;
    /// <summary>
    /// Civil 3D access object; setUnits reads the survey database unit settings through it.
    /// </summary>
    public Civil3dApi m_c3d;
    private System.Windows.Forms.OpenFileDialog m_dlgOpenLsiFile;
    private System.Windows.Forms.ImageList m_il;
    private System.Windows.Forms.ToolStrip m_toolStrip;
    private System.Windows.Forms.SplitContainer m_splitContainer;
    private System.Windows.Forms.TreeView m_tvNE;
    private System.Windows.Forms.ToolStripButton m_btnOpen;
    /// <summary>
    /// Path of the file being edited; empty until a file is opened or saved, and m_btnSave_Click
    /// treats empty as a request for Save As.
    /// </summary>
    private string m_sLsiFile;
    /// <summary>
    /// Cell text captured by cellEnter when a cell gets focus, so the validators can put it back
    /// when a new entry is rejected.
    /// </summary>
    private string m_sTempValue;
    /// <summary>
    /// Bold header node of the coordinates section; its text carries the row count in brackets.
    /// </summary>
    private System.Windows.Forms.TreeNode m_tnNE;
    /// <summary>
    /// Empty child of the coordinates header. Its bounds give the position where initDataGrid
    /// places the grid, and its visibility decides whether the grid shows.
    /// </summary>
    private System.Windows.Forms.TreeNode m_tnNE_Data;
    /// <summary>
    /// The same header and placeholder pairs follow for azimuths, angles, horizontal and slope
    /// distances, vertical angles and vertical distances.
    /// </summary>
    private System.Windows.Forms.TreeNode m_tnAZ;
    private System.Windows.Forms.TreeNode m_tnAZ_Data;
    private System.Windows.Forms.TreeNode m_tnA;
    private System.Windows.Forms.TreeNode m_tnA_Data;
    private System.Windows.Forms.TreeNode m_tnD;
    private System.Windows.Forms.TreeNode m_tnD_Data;
    private System.Windows.Forms.TreeNode m_tnSD;
    private System.Windows.Forms.TreeNode m_tnSD_Data;
    private System.Windows.Forms.TreeNode m_tnVA;
    private System.Windows.Forms.TreeNode m_tnVA_Data;
    private System.Windows.Forms.TreeNode m_tnVD;
    private System.Windows.Forms.TreeNode m_tnVD_Data;
    /// <summary>
    /// Set by accepted cell edits and by row removals, cleared by New; New and Open ask before
    /// discarding data while it is set.
    /// </summary>
    private bool m_bIsDirty;
    /// <summary>
    /// True while New or Open rebuilds the grids, so the CellValueChanged handlers neither mark the
    /// form dirty nor repaint for cells filled from code.
    /// </summary>
    private bool m_bFileOpen;
    /// <summary>
    /// When true, drawGraphics recomputes m_rectExtents from the coordinate grid on each draw. Zoom
    /// window and pan clear it so the view they set is kept; Zoom Extents and Open set it again.
    /// </summary>
    private bool m_bDrawExtents;
    /// <summary>
    /// Set by a left press in zoom window mode; cleared when a moved drag is released, by a pan
    /// press and by Open. drawGraphics converts the corners and draws the outline while it is set.
    /// </summary>
    private bool m_bZW;
    /// <summary>
    /// Left button held in zoom window or pan mode; MouseMove acts on the drag only while it is
    /// set.
    /// </summary>
    private bool m_bMouseDown;
    /// <summary>
    /// The drag has moved since the press. The zoom is applied on release only when it is set, and
    /// drawGraphics converts the moving corner only then.
    /// </summary>
    private bool m_bMouseMove;
    /// <summary>
    /// Set by a pan press and cleared on release or by a zoom window press; it gates the extents
    /// shifts in MouseMove.
    /// </summary>
    private bool m_bPan;
    /// <summary>
    /// View extents in world units (easting, northing) handed to the drawing control; getExtents
    /// puts the origin at the upper-left corner.
    /// </summary>
    private System.Drawing.RectangleF m_rectExtents;
    /// <summary>
    /// First drag point, taken from the mouse location on press. In zoom window mode drawGraphics
    /// converts it in place to world once per drag, tracked by m_iPt1. It holds NaN between drags.
    /// </summary>
    private System.Drawing.PointF m_pt1;
    /// <summary>
    /// Moving drag point, overwritten from the mouse location in MouseMove and converted to world
    /// by drawGraphics while a zoom drag is moving.
    /// </summary>
    private System.Drawing.PointF m_pt2;
    private System.Windows.Forms.DataGridView m_dgv_NE;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.TreeView m_tvAZ;
    private System.Windows.Forms.DataGridView m_dgv_AZ;
    private System.Windows.Forms.TreeView m_tvA;
    private System.Windows.Forms.Splitter splitter2;
    private System.Windows.Forms.DataGridView m_dgv_A;
    private System.Windows.Forms.Splitter splitter3;
    private System.Windows.Forms.Splitter splitter4;
    private System.Windows.Forms.TreeView m_tvD;
    private System.Windows.Forms.DataGridView m_dgv_D;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colFrom_A;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_A;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_A;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colA_A;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_A;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_AZ;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_AZ;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAZ_AZ;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_AZ;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_D;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_D;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colD_D;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_D;
    private System.Windows.Forms.ToolStripButton m_btnExpandAll;
    private System.Windows.Forms.ToolStripButton m_btnCollapseAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Splitter splitter5;
    private System.Windows.Forms.TreeView m_tvSD;
    private System.Windows.Forms.TreeView m_tvVA;
    private System.Windows.Forms.TreeView m_tvVD;
    private System.Windows.Forms.Splitter splitter6;
    private System.Windows.Forms.Splitter splitter7;
    private System.Windows.Forms.DataGridView m_dgv_SD;
    private System.Windows.Forms.DataGridView m_dgv_VA;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_SD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_SD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSD_SD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_SD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_VA;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_VA;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colVA_VA;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_VA;
    private System.Windows.Forms.DataGridView m_dgv_VD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_VD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_VD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colVD_VD;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_VD;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton m_btnZE;
    private System.Windows.Forms.ToolStripButton m_btnZW;
    private System.Windows.Forms.ToolStripButton m_btnNew;
    private System.Windows.Forms.ToolStripButton m_btnSave;
    private System.Windows.Forms.ToolStripButton m_btnPan;
    /// <summary>
    /// Double-buffered control on the right panel that holds the world to display transform and
    /// draws glyphs, lines, angles and the zoom outline.
    /// </summary>
    private DoubleBufferedControl m_dbc;
    /// <summary>
    /// Static, so shared by every instance of the form. 0 means m_pt1 still needs its one-time
    /// setup for this drag: world conversion for zoom window, first sample for pan. MouseUp resets
    /// it to 0.
    /// </summary>
    private static int m_iPt1;
    /// <summary>
    /// Like m_iPt1 but for the pan start value of m_pt2; MouseDown sets it once per drag.
    /// </summary>
    private static int m_iPt2;
    private System.Windows.Forms.SaveFileDialog m_dlgSaveLsiFile;
    private System.Windows.Forms.DataGridViewCheckBoxColumn m_colFixed_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colPN_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colN_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colE_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colZ_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_N_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_E_NE;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_Z_NE;
    private System.Windows.Forms.ToolStripButton m_btnSettings;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    /// <summary>
    /// Settings dialog opened from the toolbar; initializeUI enables four of its categories before
    /// first use.
    /// </summary>
    private Form_Settings m_dlgSettings;
    /// <summary>
    /// Application settings read at each draw for point glyphs, colors, fonts, label offsets and
    /// the show flags for angles and network lines.
    /// </summary>
    private AeccSurveyX.Properties.Settings m_ps;
    private System.Windows.Forms.ToolStripButton m_btnSaveAs;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Creates its own Civil3dApi. InitializeComponent must run first because initializeUI sets
    /// properties on the designer-created controls.
    /// </summary>
    public Form_EditLsiFile() {
        InitializeComponent();
        m_c3d = new Civil3dApi();
        initializeUI();
    }

    /// <summary>
    /// Keeps the caller's Civil3dApi instead of creating one, so setUnits reads units through the
    /// caller's object.
    /// </summary>
    public Form_EditLsiFile(ref Civil3dApi c3d) {
        InitializeComponent();
        m_c3d = c3d;
        initializeUI();
    }

    /// <summary>
    /// Finishes setup after InitializeComponent: localized tool tips, dialog titles and column
    /// headers, the seven tree view hosts, then unit codes. initDataGrid runs after the node text
    /// is set because it writes the row count into that text, and setUnits runs last so it
    /// overrides the angle unit default set here.
    /// </summary>
    private void initializeUI() {
        m_ps = AeccSurveyX.Properties.Settings.Default;

        m_bZW = false;
        m_bMouseDown = false;
        m_bMouseMove = false;
        m_bPan = false;

        m_il = UiResImageList.ImageList;

        m_rectExtents = new System.Drawing.RectangleF();
        // NaN marks a drag point as unset until MouseDown records it.
        m_pt1 = new System.Drawing.PointF(Single.NaN, Single.NaN);
        m_pt2 = new System.Drawing.PointF(Single.NaN, Single.NaN);

        // The first draw fits the view to whatever points exist.
        m_bDrawExtents = true;

        // 
        // m_btnCollapseAll
        // 
        m_btnCollapseAll.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_COLLAPSE_ALL;

        // 
        // m_btnExpandAll
        // 
        m_btnExpandAll.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_EXPAND_ALL;

        // 
        // m_btnNew
        // 
        m_btnNew.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_NEW;

        // 
        // m_btnOpen
        // 
        m_btnOpen.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_OPEN;

        // 
        // m_btnSave
        // 
        m_btnSave.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_SAVE;

        // 
        // m_btnSaveAs
        // 
        m_btnSaveAs.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_SAVE_AS;

        // 
        // m_btnZoomExtents
        // 
        m_btnZE.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_ZOOM_EXTENTS;

        // 
        // m_btnZoomWindow
        // 
        m_btnZW.ToolTipText = AeccSurveyX.Properties.Resources.STRING_TOOL_TIP_ZOOM_WINDOW;

        // 
        // m_btnSettings
        // 
        m_btnSettings.ToolTipText = AeccSurveyX.Properties.Resources.STRING_SETTINGS;

        // 
        // m_btnPan
        // 
        m_btnPan.ToolTipText = AeccSurveyX.Properties.Resources.STRING_PAN;

        //
        // initialization of local variables
        //

        m_iAngleUnit = 0;
        m_bIsDirty = false;
        m_bFileOpen = false;

        m_sTempValue = "";

        // Empty network until a file is opened or coordinates are edited.
        m_network = new Network();

        // 
        // m_dlgOpenLsiFile
        // 
        m_dlgOpenLsiFile.Title = AeccSurveyX.Properties.Resources.STRING_SELECT_LEAST_SQUARES_INPUT_FILE;
        // Replaces the filter string set in InitializeComponent with the localized one; the
        // default extension stays lsi.
        m_dlgOpenLsiFile.Filter = AeccSurveyX.Properties.Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;

        // 
        // m_dlgSaveLsiFile
        // 
        m_dlgSaveLsiFile.Title = AeccSurveyX.Properties.Resources.STRING_SAVE_LEAST_SQUARES_INPUT_FILE;
        m_dlgSaveLsiFile.Filter = AeccSurveyX.Properties.Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;

        m_sLsiFile = "";

        // 
        // m_Dialog Settings
        //

        m_dlgSettings = new Form_Settings();
        // These four categories are made visible before the dialog is first shown.
        m_dlgSettings.pShowKnownPointCategory = true;
        m_dlgSettings.pShowUnknownPointCategory = true;
        m_dlgSettings.pShowNetworkLineCategory = true;
        m_dlgSettings.pShowAngleCategory = true;
        m_dlgSettings.showCategories();

        // 
        // m_tvNE
        // 
        m_tvNE.Controls.Add(this.m_dgv_NE);
        m_tnNE = new TreeNode();
        m_tnNE.Text = AeccSurveyX.Properties.Resources.STRING_COORDINATES_TN;
        // Placeholder child that reserves the space under the header; initDataGrid places the grid
        // at its bounds.
        m_tnNE_Data = new TreeNode();
        m_tnNE.Nodes.Add(m_tnNE_Data);
        // Bold font for the header; updateTreeNodeText later fills any bracketed count in the
        // resource text.
        m_tnNE.NodeFont = new System.Drawing.Font(m_tvNE.Font, System.Drawing.FontStyle.Bold);
        m_tvNE.Nodes.Add(m_tnNE);
        // No node starts selected, so the header shows without selection highlight.
        m_tvNE.SelectedNode = null;

        // 
        // m_tvAZ
        // 
        m_tvAZ.Controls.Add(this.m_dgv_AZ);
        m_tnAZ = new TreeNode();
        m_tnAZ.Text = AeccSurveyX.Properties.Resources.STRING_AZIMUTHS_TN;
        m_tnAZ_Data = new TreeNode();
        m_tnAZ.Nodes.Add(m_tnAZ_Data);
        m_tnAZ.NodeFont = new System.Drawing.Font(m_tvAZ.Font, System.Drawing.FontStyle.Bold);
        m_tvAZ.Nodes.Add(m_tnAZ);
        m_tvAZ.SelectedNode = null;

        // 
        // m_tvA
        // 
        m_tvA.Controls.Add(this.m_dgv_A);
        m_tnA = new TreeNode();
        m_tnA.Text = AeccSurveyX.Properties.Resources.STRING_ANGLES_TN;
        m_tnA_Data = new TreeNode();
        m_tnA.Nodes.Add(m_tnA_Data);
        m_tnA.NodeFont = new System.Drawing.Font(m_tvA.Font, System.Drawing.FontStyle.Bold);
        m_tvA.Nodes.Add(m_tnA);
        m_tvA.SelectedNode = null;

        // 
        // m_tvD
        // 
        m_tvD.Controls.Add(this.m_dgv_D);
        m_tnD = new TreeNode();
        m_tnD.Text = AeccSurveyX.Properties.Resources.STRING_HORIZONTAL_DISTANCES_TN;
        m_tnD_Data = new TreeNode();
        m_tnD.Nodes.Add(m_tnD_Data);
        m_tnD.NodeFont = new System.Drawing.Font(m_tvD.Font, System.Drawing.FontStyle.Bold);
        m_tvD.Nodes.Add(m_tnD);
        m_tvD.SelectedNode = null;

        // 
        // m_tvSD
        // 
        m_tvSD.Controls.Add(this.m_dgv_SD);
        m_tnSD = new TreeNode();
        m_tnSD.Text = AeccSurveyX.Properties.Resources.STRING_SLOPE_DISTANCES_TN;
        m_tnSD_Data = new TreeNode();
        m_tnSD.Nodes.Add(m_tnSD_Data);
        m_tnSD.NodeFont = new System.Drawing.Font(m_tvSD.Font, System.Drawing.FontStyle.Bold);
        m_tvSD.Nodes.Add(m_tnSD);
        m_tvSD.SelectedNode = null;

        // 
        // m_tvVA
        // 
        m_tvVA.Controls.Add(this.m_dgv_VA);
        m_tnVA = new TreeNode();
        m_tnVA.Text = AeccSurveyX.Properties.Resources.STRING_VERTICAL_ANGLES_TN;
        m_tnVA_Data = new TreeNode();
        m_tnVA.Nodes.Add(m_tnVA_Data);
        m_tnVA.NodeFont = new System.Drawing.Font(m_tvVA.Font, System.Drawing.FontStyle.Bold);
        m_tvVA.Nodes.Add(m_tnVA);
        m_tvVA.SelectedNode = null;

        // 
        // m_tvVD
        // 
        m_tvVD.Controls.Add(this.m_dgv_VD);
        m_tnVD = new TreeNode();
        m_tnVD.Text = AeccSurveyX.Properties.Resources.STRING_VERTICAL_DISTANCES_TN;
        m_tnVD_Data = new TreeNode();
        m_tnVD.Nodes.Add(m_tnVD_Data);
        m_tnVD.NodeFont = new System.Drawing.Font(m_tvVD.Font, System.Drawing.FontStyle.Bold);
        m_tvVD.Nodes.Add(m_tnVD);
        m_tvVD.SelectedNode = null;

        // Localized header texts replace the designer texts; the columns keep the designer names
        // that the code uses to index cells.
        m_colFixed_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_FIXED;
        m_colPN_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_POINT_ID;
        m_colN_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_NORTHING_N;
        m_colE_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_EASTING_E;
        m_colZ_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_ELEVATION_Z;
        m_colSE_N_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR_N;
        m_colSE_E_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR_E;
        m_colSE_Z_NE.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR_Z;

        m_colAt_AZ.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_AZ.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colAZ_AZ.HeaderText = AeccSurveyX.Properties.Resources.STRING_AZIMUTH;
        m_colSE_AZ.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        m_colFrom_A.HeaderText = AeccSurveyX.Properties.Resources.STRING_FROM_POINT;
        m_colAt_A.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_A.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colA_A.HeaderText = AeccSurveyX.Properties.Resources.STRING_ANGLE;
        m_colSE_A.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        m_colAt_D.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_D.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colD_D.HeaderText = AeccSurveyX.Properties.Resources.STRING_HORIZONTAL_DISTANCE;
        m_colSE_D.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        m_colAt_SD.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_SD.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colSD_SD.HeaderText = AeccSurveyX.Properties.Resources.STRING_SLOPE_DISTANCE;
        m_colSE_SD.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        m_colAt_VA.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_VA.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colVA_VA.HeaderText = AeccSurveyX.Properties.Resources.STRING_VERTICAL_ANGLE;
        m_colSE_VA.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        m_colAt_VD.HeaderText = AeccSurveyX.Properties.Resources.STRING_AT_POINT;
        m_colTo_VD.HeaderText = AeccSurveyX.Properties.Resources.STRING_TO_POINT;
        m_colVD_VD.HeaderText = AeccSurveyX.Properties.Resources.STRING_VERTICAL_DISTANCE;
        m_colSE_VD.HeaderText = AeccSurveyX.Properties.Resources.STRING_STANDARD_ERROR;

        // Sizes each tree view and its grid once and writes the initial row counts; the same
        // method runs again on every resize.
        initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
        initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
        initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
        initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
        initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
        initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
        initDataGrid(ref m_tvVD, ref m_tnVD, ref m_tnVD_Data, ref m_dgv_VD);

        // Reads the survey database units last so they overwrite the defaults above.
        setUnits();
    }

    /// <summary>
    /// Translates the Civil 3D survey angle and distance units into the numeric codes used by
    /// writeLSIFile. An enum value not listed leaves the current code unchanged, so after
    /// initializeUI the angle code stays 0 and the distance code keeps its field default 0, which
    /// writeLSIFile writes as meters.
    /// </summary>
    private void setUnits() {
      switch (m_c3d.pSvDbSettings.AngleUnit) {
      case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:  m_iAngleUnit = 1;  break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS: m_iAngleUnit = 2; break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads: m_iAngleUnit = 3; break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitMils: m_iAngleUnit = 4; break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians: m_iAngleUnit = 0; break;
      }

      switch (m_c3d.pSvDbSettings.DistanceUnit) {
      case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitFeet:  m_iDistanceUnit = 1;  break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitMeters: m_iDistanceUnit = 2; break;
      case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitSurveyFeet: m_iDistanceUnit = 3; break;
      }
    }

    /// <summary>
    /// Lays out one section: grid width, grid position under the placeholder node, grid visibility
    /// and tree view height. Example with a 16-pixel header: collapsed height is 16 + 8 = 24 and
    /// the expanded minimum is 70 + 24 = 94. An expanded tree 80 high grows to 94; one 200 high
    /// keeps its size and the grid gets 200 − 24 = 176.
    /// </summary>
    private void initDataGrid(ref System.Windows.Forms.TreeView tv, ref TreeNode tn, ref TreeNode tnData, ref System.Windows.Forms.DataGridView dgv) {

      // Leaves 30 pixels plus the header indent on the right; a 618-wide tree with the header at x
      // = 19 gives a 569-wide grid.
      dgv.Width = tv.Width - 30 - tn.Bounds.Location.X;
      dgv.Location = new Point(tnData.Bounds.Location.X, tnData.Bounds.Location.Y);
      // Clears selection so the header never shows as selected after layout.
      tv.SelectedNode = null;

      // The placeholder is visible only while its header is expanded, so the grid follows the
      // collapse state.
      if (tnData.IsVisible) {
        dgv.Visible = true;
      }
      else {
        dgv.Visible = false;
      }

      // When collapsed, the treeview is 1.5 times as high as the first tree node
      // When expanded, the treeview is 1.5 times as high as the first tree node plus minimum data grid height
      Size sizeBaseExpanded = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + tn.Bounds.Height / 2);
      Size sizeBaseCollapsed = new Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);

      // Setting tv.Size raises Resize and SizeChanged, which call this method again; on that pass
      // the height equals the minimum, so the else branch sizes the grid, e.g. 94 − 24 = 70.
      if (tn.IsExpanded) {
        if (tv.Size.Height < sizeBaseExpanded.Height) {
          tv.Size = new Size(sizeBaseExpanded.Width, sizeBaseExpanded.Height);
        }
        else {
          dgv.Height = tv.Height - sizeBaseCollapsed.Height;
        }
      }
      else {
        // A collapsed section shrinks to 1.5 header heights, leaving no room for the grid.
        tv.Size = new Size(sizeBaseCollapsed.Width, sizeBaseCollapsed.Height);
      }

      // Refreshes the bracketed row count in the header after each layout.
      updateTreeNodeText(ref tv, ref tn, ref dgv);
    }

    /// <summary>
    /// Rewrites the count between the first '[' and the first ']' of the header text. Rows.Count
    /// minus one leaves out the grid's new-row line, which stays at the end while users may add
    /// rows. Example: 'Angles [0]' with 4 rows becomes 'Angles [3]'. Text without both brackets is
    /// left alone.
    /// </summary>
    private void updateTreeNodeText(ref System.Windows.Forms.TreeView tv, ref TreeNode tn, ref System.Windows.Forms.DataGridView dgv) {
      int nets = dgv.Rows.Count - 1;

      int iStart = tn.Text.IndexOf("[", StringComparison.Ordinal);
      int iEnd = tn.Text.IndexOf("]", StringComparison.Ordinal);

      if (iStart >= 0 && iEnd >= 0) {
        string s1 = tn.Text.Substring(0, iStart + 1);
        string s2 = tn.Text.Substring(iEnd);
        tn.Text = s1 + nets.ToString() + s2;
      }
    }

    /// <summary>
    /// Hides the grid and shrinks the tree view to 1.5 header heights; the resize then reruns
    /// initDataGrid.
    /// </summary>
    private void afterCollapse(ref System.Windows.Forms.TreeView tv, ref TreeNode tn, ref System.Windows.Forms.DataGridView dgv) {
      dgv.Visible = false;
      Size sizeBase = new Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);
      tv.Size = new Size(sizeBase.Width, sizeBase.Height);
    }

    /// <summary>
    /// Shows the grid and sets the tree view height to the grid's current height plus 1.5 header
    /// heights, so a grid the user had enlarged keeps its size. Example: grid 120 high, header 16
    /// gives 120 + 24 = 144.
    /// </summary>
    private void afterExpand(ref System.Windows.Forms.TreeView tv, ref TreeNode tn, ref System.Windows.Forms.DataGridView dgv) {
      dgv.Visible = true;
      Size sizeBaseCollapsed = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + tn.Bounds.Height / 2);
      Size sizeBase = new Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);
      tv.Size = new Size(sizeBaseCollapsed.Width, dgv.Height + sizeBase.Height);
    }

    /// <summary>
    /// Returns true when the edited cell converts to UInt32. Otherwise, e.g. 'x' or '-1', it writes
    /// back the text saved on cell entry, and that write raises CellValueChanged again for the
    /// restored value. Convert.ToUInt32 turns a null cell into 0, so clearing a cell counts as
    /// valid.
    /// </summary>
    private bool validateUInt32Value(ref System.Windows.Forms.DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
        bool bChange = false;
        try {
            UInt32 value = Convert.ToUInt32(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            bChange = true;
        }
        catch {
            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
        }
        return bChange;
    }

    private bool validateDoubleValue(ref System.Windows.Forms.DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
        bool bChange = false;
        try {
            double value = Convert.ToDouble(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            bChange = true;
        } catch {
            if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
            } else {
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
        }
        return bChange;
    }

    /// <summary>
    /// Saves the cell's text before editing so the validators can restore it. Column 0 is not
    /// captured; in the coordinates grid that column is the Fixed check box, whose bool value would
    /// fail the string cast.
    /// </summary>
    private void cellEnter(ref System.Windows.Forms.DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
        if (e.ColumnIndex > 0) {
            m_sTempValue = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }
    }

    /// <summary>
    /// Designer-built layout: a toolbar over a split container whose left panel stacks seven
    /// top-docked tree views separated by 3-pixel splitters, each with a grid of minimum height 70,
    /// and whose right panel is filled by the drawing control. All toolbar, tree view, grid and
    /// mouse handlers are wired here.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_EditLsiFile));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
        this.m_dlgOpenLsiFile = new System.Windows.Forms.OpenFileDialog();
        this.m_toolStrip = new System.Windows.Forms.ToolStrip();
        this.m_btnExpandAll = new System.Windows.Forms.ToolStripButton();
        this.m_btnCollapseAll = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.m_btnNew = new System.Windows.Forms.ToolStripButton();
        this.m_btnOpen = new System.Windows.Forms.ToolStripButton();
        this.m_btnSave = new System.Windows.Forms.ToolStripButton();
        this.m_btnSaveAs = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.m_btnSettings = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.m_btnZE = new System.Windows.Forms.ToolStripButton();
        this.m_btnZW = new System.Windows.Forms.ToolStripButton();
        this.m_btnPan = new System.Windows.Forms.ToolStripButton();
        this.m_splitContainer = new System.Windows.Forms.SplitContainer();
        this.m_dgv_VD = new System.Windows.Forms.DataGridView();
        this.m_colAt_VD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_VD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colVD_VD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_VD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_dgv_VA = new System.Windows.Forms.DataGridView();
        this.m_colAt_VA = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_VA = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colVA_VA = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_VA = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_dgv_SD = new System.Windows.Forms.DataGridView();
        this.m_colAt_SD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_SD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSD_SD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_SD = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.splitter7 = new System.Windows.Forms.Splitter();
        this.m_tvVD = new System.Windows.Forms.TreeView();
        this.splitter6 = new System.Windows.Forms.Splitter();
        this.m_tvVA = new System.Windows.Forms.TreeView();
        this.splitter5 = new System.Windows.Forms.Splitter();
        this.m_tvSD = new System.Windows.Forms.TreeView();
        this.m_dgv_D = new System.Windows.Forms.DataGridView();
        this.m_colAt_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colD_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.splitter4 = new System.Windows.Forms.Splitter();
        this.m_tvD = new System.Windows.Forms.TreeView();
        this.splitter3 = new System.Windows.Forms.Splitter();
        this.m_dgv_A = new System.Windows.Forms.DataGridView();
        this.m_colFrom_A = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colAt_A = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_A = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colA_A = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_A = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_dgv_AZ = new System.Windows.Forms.DataGridView();
        this.m_colAt_AZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colTo_AZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colAZ_AZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_AZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_dgv_NE = new System.Windows.Forms.DataGridView();
        this.m_colFixed_NE = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.m_colPN_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colN_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colE_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colZ_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_N_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_E_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSE_Z_NE = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_tvA = new System.Windows.Forms.TreeView();
        this.splitter2 = new System.Windows.Forms.Splitter();
        this.m_tvAZ = new System.Windows.Forms.TreeView();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.m_tvNE = new System.Windows.Forms.TreeView();
        this.m_dbc = new DoubleBufferedControl();
        this.m_dlgSaveLsiFile = new System.Windows.Forms.SaveFileDialog();
        this.m_toolStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
        this.m_splitContainer.Panel1.SuspendLayout();
        this.m_splitContainer.Panel2.SuspendLayout();
        this.m_splitContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_VD)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_VA)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_SD)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_D)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_A)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_AZ)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_NE)).BeginInit();
        this.SuspendLayout();
        // 
        // m_dlgOpenLsiFile
        // 
        this.m_dlgOpenLsiFile.DefaultExt = "lsi";
        this.m_dlgOpenLsiFile.Filter = "Least Squares Input files|*.lsi|All files|*.*";
        // 
        // m_toolStrip
        // 
        this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnExpandAll,
            this.m_btnCollapseAll,
            this.toolStripSeparator1,
            this.m_btnNew,
            this.m_btnOpen,
            this.m_btnSave,
            this.m_btnSaveAs,
            this.toolStripSeparator2,
            this.m_btnSettings,
            this.toolStripSeparator3,
            this.m_btnZE,
            this.m_btnZW,
            this.m_btnPan});
        this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
        this.m_toolStrip.Name = "m_toolStrip";
        this.m_toolStrip.Size = new System.Drawing.Size(1008, 25);
        this.m_toolStrip.TabIndex = 0;
        this.m_toolStrip.Text = "toolStrip1";
        // 
        // m_btnExpandAll
        // 
        this.m_btnExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnExpandAll.Image = global::AeccSurveyX.Properties.Resources.ExpandAll;
        this.m_btnExpandAll.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnExpandAll.Name = "m_btnExpandAll";
        this.m_btnExpandAll.Size = new System.Drawing.Size(23, 22);
        this.m_btnExpandAll.Text = "toolStripButton1";
        this.m_btnExpandAll.Click += new System.EventHandler(this.m_btnExpandAll_Click);
        // 
        // m_btnCollapseAll
        // 
        this.m_btnCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnCollapseAll.Image = global::AeccSurveyX.Properties.Resources.CollapseAll;
        this.m_btnCollapseAll.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnCollapseAll.Name = "m_btnCollapseAll";
        this.m_btnCollapseAll.Size = new System.Drawing.Size(23, 22);
        this.m_btnCollapseAll.Text = "toolStripButton2";
        this.m_btnCollapseAll.Click += new System.EventHandler(this.m_btnCollapseAll_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // m_btnNew
        // 
        this.m_btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnNew.Image = global::AeccSurveyX.Properties.Resources.New;
        this.m_btnNew.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnNew.Name = "m_btnNew";
        this.m_btnNew.Size = new System.Drawing.Size(23, 22);
        this.m_btnNew.Text = "toolStripButton1";
        this.m_btnNew.Click += new System.EventHandler(this.m_btnNew_Click);
        // 
        // m_btnOpen
        // 
        this.m_btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnOpen.Image = global::AeccSurveyX.Properties.Resources.Open_File;
        this.m_btnOpen.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnOpen.Name = "m_btnOpen";
        this.m_btnOpen.Size = new System.Drawing.Size(23, 22);
        this.m_btnOpen.Text = "toolStripButton1";
        this.m_btnOpen.Click += new System.EventHandler(this.m_btnOpen_Click);
        // 
        // m_btnSave
        // 
        this.m_btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnSave.Image = global::AeccSurveyX.Properties.Resources.Save;
        this.m_btnSave.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnSave.Name = "m_btnSave";
        this.m_btnSave.Size = new System.Drawing.Size(23, 22);
        this.m_btnSave.Text = "toolStripButton1";
        this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
        // 
        // m_btnSaveAs
        // 
        this.m_btnSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnSaveAs.Image = global::AeccSurveyX.Properties.Resources.SaveAs;
        this.m_btnSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnSaveAs.Name = "m_btnSaveAs";
        this.m_btnSaveAs.Size = new System.Drawing.Size(23, 22);
        this.m_btnSaveAs.Text = "toolStripButton1";
        this.m_btnSaveAs.Click += new System.EventHandler(this.m_btnSaveAs_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // m_btnSettings
        // 
        this.m_btnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSettings.Image")));
        this.m_btnSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnSettings.Name = "m_btnSettings";
        this.m_btnSettings.Size = new System.Drawing.Size(23, 22);
        this.m_btnSettings.Text = "toolStripButton1";
        this.m_btnSettings.Click += new System.EventHandler(this.m_btnSettings_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
        // 
        // m_btnZE
        // 
        this.m_btnZE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnZE.Image = global::AeccSurveyX.Properties.Resources.ZoomExtents;
        this.m_btnZE.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnZE.Name = "m_btnZE";
        this.m_btnZE.Size = new System.Drawing.Size(23, 22);
        this.m_btnZE.Text = "toolStripButton1";
        this.m_btnZE.Click += new System.EventHandler(this.m_btnZE_Click);
        // 
        // m_btnZW
        // 
        this.m_btnZW.CheckOnClick = true;
        this.m_btnZW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnZW.Image = global::AeccSurveyX.Properties.Resources.ZoomWindow;
        this.m_btnZW.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.m_btnZW.Name = "m_btnZW";
        this.m_btnZW.Size = new System.Drawing.Size(23, 22);
        this.m_btnZW.Text = "toolStripButton1";
        this.m_btnZW.Click += new System.EventHandler(this.m_btnZW_Click);
        // 
        // m_btnPan
        // 
        this.m_btnPan.CheckOnClick = true;
        this.m_btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnPan.Image = global::AeccSurveyX.Properties.Resources.Pan;
        this.m_btnPan.ImageTransparentColor = System.Drawing.Color.White;
        this.m_btnPan.Name = "m_btnPan";
        this.m_btnPan.Size = new System.Drawing.Size(23, 22);
        this.m_btnPan.Text = "toolStripButton1";
        this.m_btnPan.Click += new System.EventHandler(this.m_btnPan_Click);
        // 
        // m_splitContainer
        // 
        this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_splitContainer.Location = new System.Drawing.Point(0, 25);
        this.m_splitContainer.Name = "m_splitContainer";
        // 
        // m_splitContainer.Panel1
        // 
        this.m_splitContainer.Panel1.AutoScroll = true;
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_VD);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_VA);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_SD);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter7);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvVD);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter6);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvVA);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter5);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvSD);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_D);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter4);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvD);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter3);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_A);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_AZ);
        this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_NE);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvA);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter2);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvAZ);
        this.m_splitContainer.Panel1.Controls.Add(this.splitter1);
        this.m_splitContainer.Panel1.Controls.Add(this.m_tvNE);
        // 
        // m_splitContainer.Panel2
        // 
        this.m_splitContainer.Panel2.Controls.Add(this.m_dbc);
        this.m_splitContainer.Size = new System.Drawing.Size(1008, 707);
        this.m_splitContainer.SplitterDistance = 618;
        this.m_splitContainer.TabIndex = 1;
        // 
        // m_dgv_VD
        // 
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_VD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.m_dgv_VD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_VD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_VD,
            this.m_colTo_VD,
            this.m_colVD_VD,
            this.m_colSE_VD});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_VD.DefaultCellStyle = dataGridViewCellStyle2;
        this.m_dgv_VD.Location = new System.Drawing.Point(3, 479);
        this.m_dgv_VD.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_VD.Name = "m_dgv_VD";
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_VD.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.m_dgv_VD.Size = new System.Drawing.Size(567, 70);
        this.m_dgv_VD.TabIndex = 20;
        this.m_dgv_VD.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VD_CellEnter);
        this.m_dgv_VD.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VD_CellValueChanged);
        this.m_dgv_VD.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_VD_RowsAdded);
        this.m_dgv_VD.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_VD_RowsRemoved);
        // 
        // m_colAt_VD
        // 
        this.m_colAt_VD.HeaderText = "colAtPoint";
        this.m_colAt_VD.Name = "m_colAt_VD";
        this.m_colAt_VD.Width = 128;
        // 
        // m_colTo_VD
        // 
        this.m_colTo_VD.HeaderText = "colToPoint";
        this.m_colTo_VD.Name = "m_colTo_VD";
        this.m_colTo_VD.Width = 128;
        // 
        // m_colVD_VD
        // 
        this.m_colVD_VD.HeaderText = "colVerticalDistance";
        this.m_colVD_VD.Name = "m_colVD_VD";
        this.m_colVD_VD.Width = 128;
        // 
        // m_colSE_VD
        // 
        this.m_colSE_VD.HeaderText = "colStandard_Error";
        this.m_colSE_VD.Name = "m_colSE_VD";
        this.m_colSE_VD.Width = 128;
        // 
        // m_dgv_VA
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_VA.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
        this.m_dgv_VA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_VA.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_VA,
            this.m_colTo_VA,
            this.m_colVA_VA,
            this.m_colSE_VA});
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_VA.DefaultCellStyle = dataGridViewCellStyle5;
        this.m_dgv_VA.Location = new System.Drawing.Point(3, 400);
        this.m_dgv_VA.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_VA.Name = "m_dgv_VA";
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_VA.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        this.m_dgv_VA.Size = new System.Drawing.Size(567, 70);
        this.m_dgv_VA.TabIndex = 19;
        this.m_dgv_VA.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VA_CellEnter);
        this.m_dgv_VA.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VA_CellValueChanged);
        this.m_dgv_VA.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_VA_RowsAdded);
        this.m_dgv_VA.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_VA_RowsRemoved);
        // 
        // m_colAt_VA
        // 
        this.m_colAt_VA.HeaderText = "colAtPoint";
        this.m_colAt_VA.Name = "m_colAt_VA";
        this.m_colAt_VA.Width = 128;
        // 
        // m_colTo_VA
        // 
        this.m_colTo_VA.HeaderText = "colToPoint";
        this.m_colTo_VA.Name = "m_colTo_VA";
        this.m_colTo_VA.Width = 128;
        // 
        // m_colVA_VA
        // 
        this.m_colVA_VA.HeaderText = "colVerticalAngle";
        this.m_colVA_VA.Name = "m_colVA_VA";
        this.m_colVA_VA.Width = 128;
        // 
        // m_colSE_VA
        // 
        this.m_colSE_VA.HeaderText = "colStandard_Error";
        this.m_colSE_VA.Name = "m_colSE_VA";
        this.m_colSE_VA.Width = 128;
        // 
        // m_dgv_SD
        // 
        dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_SD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
        this.m_dgv_SD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_SD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_SD,
            this.m_colTo_SD,
            this.m_colSD_SD,
            this.m_colSE_SD});
        dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_SD.DefaultCellStyle = dataGridViewCellStyle8;
        this.m_dgv_SD.Location = new System.Drawing.Point(3, 321);
        this.m_dgv_SD.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_SD.Name = "m_dgv_SD";
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_SD.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
        this.m_dgv_SD.Size = new System.Drawing.Size(567, 70);
        this.m_dgv_SD.TabIndex = 18;
        this.m_dgv_SD.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_SD_CellEnter);
        this.m_dgv_SD.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_SD_CellValueChanged);
        this.m_dgv_SD.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_SD_RowsAdded);
        this.m_dgv_SD.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_SD_RowsRemoved);
        // 
        // m_colAt_SD
        // 
        this.m_colAt_SD.HeaderText = "colAtPoint";
        this.m_colAt_SD.Name = "m_colAt_SD";
        this.m_colAt_SD.Width = 128;
        // 
        // m_colTo_SD
        // 
        this.m_colTo_SD.HeaderText = "colToPoint";
        this.m_colTo_SD.Name = "m_colTo_SD";
        this.m_colTo_SD.Width = 127;
        // 
        // m_colSD_SD
        // 
        this.m_colSD_SD.HeaderText = "colSlopeDistance";
        this.m_colSD_SD.Name = "m_colSD_SD";
        this.m_colSD_SD.Width = 128;
        // 
        // m_colSE_SD
        // 
        this.m_colSE_SD.HeaderText = "colStandard_Error";
        this.m_colSE_SD.Name = "m_colSE_SD";
        this.m_colSE_SD.Width = 127;
        // 
        // splitter7
        // 
        this.splitter7.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter7.Location = new System.Drawing.Point(0, 552);
        this.splitter7.Name = "splitter7";
        this.splitter7.Size = new System.Drawing.Size(618, 3);
        this.splitter7.TabIndex = 17;
        this.splitter7.TabStop = false;
        // 
        // m_tvVD
        // 
        this.m_tvVD.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvVD.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvVD.Location = new System.Drawing.Point(0, 476);
        this.m_tvVD.Name = "m_tvVD";
        this.m_tvVD.Scrollable = false;
        this.m_tvVD.Size = new System.Drawing.Size(618, 76);
        this.m_tvVD.TabIndex = 16;
        this.m_tvVD.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvVD_AfterCollapse);
        this.m_tvVD.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvVD_AfterExpand);
        this.m_tvVD.SizeChanged += new System.EventHandler(this.m_tvVD_SizeChanged);
        this.m_tvVD.Resize += new System.EventHandler(this.m_tvVD_Resize);
        // 
        // splitter6
        // 
        this.splitter6.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter6.Location = new System.Drawing.Point(0, 473);
        this.splitter6.Name = "splitter6";
        this.splitter6.Size = new System.Drawing.Size(618, 3);
        this.splitter6.TabIndex = 15;
        this.splitter6.TabStop = false;
        // 
        // m_tvVA
        // 
        this.m_tvVA.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvVA.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvVA.Location = new System.Drawing.Point(0, 397);
        this.m_tvVA.Name = "m_tvVA";
        this.m_tvVA.Scrollable = false;
        this.m_tvVA.Size = new System.Drawing.Size(618, 76);
        this.m_tvVA.TabIndex = 14;
        this.m_tvVA.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvVA_AfterCollapse);
        this.m_tvVA.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvVA_AfterExpand);
        this.m_tvVA.SizeChanged += new System.EventHandler(this.m_tvVA_SizeChanged);
        this.m_tvVA.Resize += new System.EventHandler(this.m_tvVA_Resize);
        // 
        // splitter5
        // 
        this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter5.Location = new System.Drawing.Point(0, 394);
        this.splitter5.Name = "splitter5";
        this.splitter5.Size = new System.Drawing.Size(618, 3);
        this.splitter5.TabIndex = 13;
        this.splitter5.TabStop = false;
        // 
        // m_tvSD
        // 
        this.m_tvSD.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvSD.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvSD.Location = new System.Drawing.Point(0, 318);
        this.m_tvSD.Name = "m_tvSD";
        this.m_tvSD.Scrollable = false;
        this.m_tvSD.Size = new System.Drawing.Size(618, 76);
        this.m_tvSD.TabIndex = 12;
        this.m_tvSD.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSD_AfterCollapse);
        this.m_tvSD.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSD_AfterExpand);
        this.m_tvSD.SizeChanged += new System.EventHandler(this.m_tvSD_SizeChanged);
        this.m_tvSD.Resize += new System.EventHandler(this.m_tvSD_Resize);
        // 
        // m_dgv_D
        // 
        dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_D.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
        this.m_dgv_D.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_D.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_D,
            this.m_colTo_D,
            this.m_colD_D,
            this.m_colSE_D});
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_D.DefaultCellStyle = dataGridViewCellStyle11;
        this.m_dgv_D.Location = new System.Drawing.Point(3, 242);
        this.m_dgv_D.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_D.Name = "m_dgv_D";
        dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_D.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
        this.m_dgv_D.Size = new System.Drawing.Size(567, 70);
        this.m_dgv_D.TabIndex = 11;
        this.m_dgv_D.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_D_CellEnter);
        this.m_dgv_D.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_D_CellValueChanged);
        this.m_dgv_D.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_D_RowsAdded);
        this.m_dgv_D.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_D_RowsRemoved);
        // 
        // m_colAt_D
        // 
        this.m_colAt_D.HeaderText = "colAtPoint";
        this.m_colAt_D.Name = "m_colAt_D";
        this.m_colAt_D.Width = 128;
        // 
        // m_colTo_D
        // 
        this.m_colTo_D.HeaderText = "colToPoint";
        this.m_colTo_D.Name = "m_colTo_D";
        this.m_colTo_D.Width = 127;
        // 
        // m_colD_D
        // 
        this.m_colD_D.HeaderText = "colDistance";
        this.m_colD_D.Name = "m_colD_D";
        this.m_colD_D.Width = 128;
        // 
        // m_colSE_D
        // 
        this.m_colSE_D.HeaderText = "colStandardError";
        this.m_colSE_D.Name = "m_colSE_D";
        this.m_colSE_D.Width = 127;
        // 
        // splitter4
        // 
        this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter4.Location = new System.Drawing.Point(0, 315);
        this.splitter4.Name = "splitter4";
        this.splitter4.Size = new System.Drawing.Size(618, 3);
        this.splitter4.TabIndex = 10;
        this.splitter4.TabStop = false;
        // 
        // m_tvD
        // 
        this.m_tvD.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvD.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvD.Location = new System.Drawing.Point(0, 239);
        this.m_tvD.Name = "m_tvD";
        this.m_tvD.Scrollable = false;
        this.m_tvD.Size = new System.Drawing.Size(618, 76);
        this.m_tvD.TabIndex = 9;
        this.m_tvD.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvD_AfterCollapse);
        this.m_tvD.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvD_AfterExpand);
        this.m_tvD.SizeChanged += new System.EventHandler(this.m_tvD_SizeChanged);
        this.m_tvD.Resize += new System.EventHandler(this.m_tvD_Resize);
        // 
        // splitter3
        // 
        this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter3.Location = new System.Drawing.Point(0, 236);
        this.splitter3.Name = "splitter3";
        this.splitter3.Size = new System.Drawing.Size(618, 3);
        this.splitter3.TabIndex = 8;
        this.splitter3.TabStop = false;
        // 
        // m_dgv_A
        // 
        dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_A.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
        this.m_dgv_A.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_A.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colFrom_A,
            this.m_colAt_A,
            this.m_colTo_A,
            this.m_colA_A,
            this.m_colSE_A});
        dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_A.DefaultCellStyle = dataGridViewCellStyle14;
        this.m_dgv_A.Location = new System.Drawing.Point(3, 163);
        this.m_dgv_A.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_A.Name = "m_dgv_A";
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_A.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
        this.m_dgv_A.Size = new System.Drawing.Size(567, 70);
        this.m_dgv_A.TabIndex = 7;
        this.m_dgv_A.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_A_CellEnter);
        this.m_dgv_A.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_A_CellValueChanged);
        this.m_dgv_A.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_A_RowsAdded);
        this.m_dgv_A.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_A_RowsRemoved);
        // 
        // m_colFrom_A
        // 
        this.m_colFrom_A.HeaderText = "colFromPoint";
        this.m_colFrom_A.Name = "m_colFrom_A";
        this.m_colFrom_A.Width = 102;
        // 
        // m_colAt_A
        // 
        this.m_colAt_A.HeaderText = "colAtPoint";
        this.m_colAt_A.Name = "m_colAt_A";
        this.m_colAt_A.Width = 102;
        // 
        // m_colTo_A
        // 
        this.m_colTo_A.HeaderText = "colToPoint";
        this.m_colTo_A.Name = "m_colTo_A";
        this.m_colTo_A.Width = 102;
        // 
        // m_colA_A
        // 
        this.m_colA_A.HeaderText = "colAngle";
        this.m_colA_A.Name = "m_colA_A";
        this.m_colA_A.Width = 102;
        // 
        // m_colSE_A
        // 
        this.m_colSE_A.HeaderText = "colStandard_Error";
        this.m_colSE_A.Name = "m_colSE_A";
        this.m_colSE_A.Width = 102;
        // 
        // m_dgv_AZ
        // 
        dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_AZ.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
        this.m_dgv_AZ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_AZ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_AZ,
            this.m_colTo_AZ,
            this.m_colAZ_AZ,
            this.m_colSE_AZ});
        dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_AZ.DefaultCellStyle = dataGridViewCellStyle17;
        this.m_dgv_AZ.Location = new System.Drawing.Point(3, 81);
        this.m_dgv_AZ.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_AZ.Name = "m_dgv_AZ";
        dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_AZ.RowHeadersDefaultCellStyle = dataGridViewCellStyle18;
        this.m_dgv_AZ.Size = new System.Drawing.Size(567, 73);
        this.m_dgv_AZ.TabIndex = 4;
        this.m_dgv_AZ.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_AZ_CellEnter);
        this.m_dgv_AZ.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_AZ_CellValueChanged);
        this.m_dgv_AZ.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_AZ_RowsAdded);
        this.m_dgv_AZ.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_AZ_RowsRemoved);
        // 
        // m_colAt_AZ
        // 
        this.m_colAt_AZ.HeaderText = "colAtPoint";
        this.m_colAt_AZ.Name = "m_colAt_AZ";
        this.m_colAt_AZ.Width = 128;
        // 
        // m_colTo_AZ
        // 
        this.m_colTo_AZ.HeaderText = "colToPoint";
        this.m_colTo_AZ.Name = "m_colTo_AZ";
        this.m_colTo_AZ.Width = 127;
        // 
        // m_colAZ_AZ
        // 
        this.m_colAZ_AZ.HeaderText = "colAzimuth";
        this.m_colAZ_AZ.Name = "m_colAZ_AZ";
        this.m_colAZ_AZ.Width = 128;
        // 
        // m_colSE_AZ
        // 
        this.m_colSE_AZ.HeaderText = "colStandard_Error";
        this.m_colSE_AZ.Name = "m_colSE_AZ";
        this.m_colSE_AZ.Width = 127;
        // 
        // m_dgv_NE
        // 
        this.m_dgv_NE.AllowUserToOrderColumns = true;
        dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_NE.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
        this.m_dgv_NE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dgv_NE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colFixed_NE,
            this.m_colPN_NE,
            this.m_colN_NE,
            this.m_colE_NE,
            this.m_colZ_NE,
            this.m_colSE_N_NE,
            this.m_colSE_E_NE,
            this.m_colSE_Z_NE});
        dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dgv_NE.DefaultCellStyle = dataGridViewCellStyle20;
        this.m_dgv_NE.Location = new System.Drawing.Point(3, 3);
        this.m_dgv_NE.MinimumSize = new System.Drawing.Size(0, 70);
        this.m_dgv_NE.Name = "m_dgv_NE";
        dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dgv_NE.RowHeadersDefaultCellStyle = dataGridViewCellStyle21;
        this.m_dgv_NE.Size = new System.Drawing.Size(567, 72);
        this.m_dgv_NE.TabIndex = 1;
        this.m_dgv_NE.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_NE_CellEnter);
        this.m_dgv_NE.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_NE_CellValueChanged);
        this.m_dgv_NE.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_NE_RowsAdded);
        this.m_dgv_NE.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_NE_RowsRemoved);
        // 
        // m_colFixed_NE
        // 
        dataGridViewCellStyle22.NullValue = false;
        this.m_colFixed_NE.DefaultCellStyle = dataGridViewCellStyle22;
        this.m_colFixed_NE.HeaderText = "colFixed";
        this.m_colFixed_NE.Name = "m_colFixed_NE";
        this.m_colFixed_NE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.m_colFixed_NE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        // 
        // m_colPN_NE
        // 
        dataGridViewCellStyle23.Format = "N0";
        dataGridViewCellStyle23.NullValue = null;
        this.m_colPN_NE.DefaultCellStyle = dataGridViewCellStyle23;
        this.m_colPN_NE.HeaderText = "colPoint ID";
        this.m_colPN_NE.Name = "m_colPN_NE";
        // 
        // m_colN_NE
        // 
        dataGridViewCellStyle24.NullValue = null;
        this.m_colN_NE.DefaultCellStyle = dataGridViewCellStyle24;
        this.m_colN_NE.HeaderText = "colNorthing";
        this.m_colN_NE.Name = "m_colN_NE";
        // 
        // m_colE_NE
        // 
        dataGridViewCellStyle25.NullValue = null;
        this.m_colE_NE.DefaultCellStyle = dataGridViewCellStyle25;
        this.m_colE_NE.HeaderText = "colEasting";
        this.m_colE_NE.Name = "m_colE_NE";
        // 
        // m_colZ_NE
        // 
        dataGridViewCellStyle26.NullValue = null;
        this.m_colZ_NE.DefaultCellStyle = dataGridViewCellStyle26;
        this.m_colZ_NE.HeaderText = "colElevation";
        this.m_colZ_NE.Name = "m_colZ_NE";
        // 
        // m_colSE_N_NE
        // 
        this.m_colSE_N_NE.HeaderText = "colSE_Northing";
        this.m_colSE_N_NE.Name = "m_colSE_N_NE";
        // 
        // m_colSE_E_NE
        // 
        this.m_colSE_E_NE.HeaderText = "colSE_Easting";
        this.m_colSE_E_NE.Name = "m_colSE_E_NE";
        // 
        // m_colSE_Z_NE
        // 
        this.m_colSE_Z_NE.HeaderText = "colSE_Elevation";
        this.m_colSE_Z_NE.Name = "m_colSE_Z_NE";
        // 
        // m_tvA
        // 
        this.m_tvA.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvA.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvA.Location = new System.Drawing.Point(0, 160);
        this.m_tvA.Name = "m_tvA";
        this.m_tvA.Scrollable = false;
        this.m_tvA.Size = new System.Drawing.Size(618, 76);
        this.m_tvA.TabIndex = 5;
        this.m_tvA.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvA_AfterCollapse);
        this.m_tvA.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvA_AfterExpand);
        this.m_tvA.SizeChanged += new System.EventHandler(this.m_tvA_SizeChanged);
        this.m_tvA.Resize += new System.EventHandler(this.m_tvA_Resize);
        // 
        // splitter2
        // 
        this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter2.Location = new System.Drawing.Point(0, 157);
        this.splitter2.Name = "splitter2";
        this.splitter2.Size = new System.Drawing.Size(618, 3);
        this.splitter2.TabIndex = 6;
        this.splitter2.TabStop = false;
        // 
        // m_tvAZ
        // 
        this.m_tvAZ.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvAZ.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvAZ.Location = new System.Drawing.Point(0, 78);
        this.m_tvAZ.Name = "m_tvAZ";
        this.m_tvAZ.Scrollable = false;
        this.m_tvAZ.Size = new System.Drawing.Size(618, 79);
        this.m_tvAZ.TabIndex = 2;
        this.m_tvAZ.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvAZ_AfterCollapse);
        this.m_tvAZ.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvAZ_AfterExpand);
        this.m_tvAZ.SizeChanged += new System.EventHandler(this.m_tvAZ_SizeChanged);
        this.m_tvAZ.Resize += new System.EventHandler(this.m_tvAZ_Resize);
        // 
        // splitter1
        // 
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter1.Location = new System.Drawing.Point(0, 75);
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new System.Drawing.Size(618, 3);
        this.splitter1.TabIndex = 3;
        this.splitter1.TabStop = false;
        // 
        // m_tvNE
        // 
        this.m_tvNE.BackColor = System.Drawing.Color.LightYellow;
        this.m_tvNE.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_tvNE.Location = new System.Drawing.Point(0, 0);
        this.m_tvNE.Name = "m_tvNE";
        this.m_tvNE.Scrollable = false;
        this.m_tvNE.Size = new System.Drawing.Size(618, 75);
        this.m_tvNE.TabIndex = 0;
        this.m_tvNE.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvNE_AfterCollapse);
        this.m_tvNE.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvNE_AfterExpand);
        this.m_tvNE.SizeChanged += new System.EventHandler(this.m_tvNE_SizeChanged);
        this.m_tvNE.Resize += new System.EventHandler(this.m_tvNE_Resize);
        // 
        // m_dbc
        // 
        this.m_dbc.BackColor = System.Drawing.Color.DimGray;
        this.m_dbc.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_dbc.ForeColor = System.Drawing.Color.Black;
        this.m_dbc.Location = new System.Drawing.Point(0, 0);
        this.m_dbc.Name = "m_dbc";
        this.m_dbc.Size = new System.Drawing.Size(386, 707);
        this.m_dbc.TabIndex = 1;
        this.m_dbc.Text = "doubleBufferedControl1";
        this.m_dbc.Paint += new System.Windows.Forms.PaintEventHandler(this.m_dbc_Paint);
        this.m_dbc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseDown);
        this.m_dbc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseMove);
        this.m_dbc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseUp);
        // 
        // Form_EditLsiFile
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(1008, 732);
        this.Controls.Add(this.m_splitContainer);
        this.Controls.Add(this.m_toolStrip);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimizeBox = false;
        this.Name = "Form_EditLsiFile";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Form_EditLsiFile";
        this.Move += new System.EventHandler(this.Form_EditLsiFile_Move);
        this.m_toolStrip.ResumeLayout(false);
        this.m_toolStrip.PerformLayout();
        this.m_splitContainer.Panel1.ResumeLayout(false);
        this.m_splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
        this.m_splitContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_VD)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_VA)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_SD)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_D)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_A)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_AZ)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dgv_NE)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

  /// <summary>
  /// Standard designer disposal of the component container before the base form.
  /// </summary>
  protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  /// <summary>
  /// Empty override: the base OnPaint, which raises the form's Paint event, is never called, so the
  /// form paints nothing itself; all drawing goes through the drawing control.
  /// </summary>
  protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
    }

    /// <summary>
    /// Draws the network into m_dbc. Extents come from getExtents only while m_bDrawExtents is set;
    /// otherwise the zoomed or panned rectangle is reused. Glyph size is the mean of width and
    /// height over 40, e.g. 400 by 200 gives 300 / 40 = 7.5. With no valid points the extents are
    /// empty, the size is 0 and only the zoom outline can be drawn.
    /// </summary>
    public override void drawGraphics() {
        float iLargerExtent = 0;

        if (m_bDrawExtents) {
            m_rectExtents = getExtents();
        }

        iLargerExtent = (m_rectExtents.Width + m_rectExtents.Height) / 2;

        float iGlyphSize = iLargerExtent / 40;

        // The control needs the extents and glyph size before any draw call, since its transform
        // maps world to display.
        m_dbc.setGraphicsExtents(m_rectExtents, iGlyphSize);

        // Grids always hold at least their new-row line, so the count test passes even when empty;
        // each draw method skips rows that are incomplete or do not parse.
        if (m_dgv_A.Rows.Count > 0 && iGlyphSize>0) {
            drawHorizontalAngles();
        }

        if (m_dgv_D.Rows.Count > 0 && iGlyphSize > 0)
        {
            drawHorizontalDistances();
        }

        if (m_dgv_SD.Rows.Count > 0 && iGlyphSize > 0)
        {
            drawSlopeDistances();
        }

        // Points are drawn after angles and lines so their glyphs and labels lie on top.
        if (m_dgv_NE.Rows.Count > 0 && iGlyphSize > 0) {
            drawPoints();
        }

        // During a zoom drag the first corner is converted to world once per drag, and the counter
        // keeps later draws from converting it again. The moving corner is converted on each draw
        // after a move, since MouseMove keeps overwriting it with the mouse location.
        if (m_bZW) {
            if (m_iPt1 == 0) {
                m_dbc.transformDisplayToWorld(ref m_pt1);
                m_iPt1++;
            }
            if (m_bMouseMove) {
                m_dbc.transformDisplayToWorld(ref m_pt2);
            }
            drawZW();
        }
    }

    /// <summary>
    /// Left empty; this Paint handler adds nothing to the control's own painting.
    /// </summary>
    private void m_dbc_Paint(object sender, PaintEventArgs e) {
    }

    /// <summary>
    /// Only invalidates the drawing control, so several calls before the next repaint cost one
    /// redraw.
    /// </summary>
    private void updateGraphics() {
        m_dbc.Invalidate();
    }

    /// <summary>
    /// Starts a drag with the left button according to the checked tool. Zoom window stores the
    /// corner on every press; pan stores both points once per drag, guarded by the static counters
    /// that MouseUp resets. Both clear m_bDrawExtents so the fitted view is not restored on the
    /// next draw.
    /// </summary>
    private void m_dbc_MouseDown(object sender, MouseEventArgs e) {
        if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            if (m_btnZW.Checked) {
                m_bPan = false;
                m_bZW = true;
                m_bMouseDown = true;
                m_bDrawExtents = false;
                m_pt1 = e.Location;
            }

            if (m_btnPan.Checked) {
                m_bZW = false;
                m_bPan = true;
                m_bMouseDown = true;
                m_bDrawExtents = false;
                if (m_iPt1 == 0) {
                    m_pt1 = e.Location;
                    m_iPt1++;
                }
                if (m_iPt2 == 0) {
                    m_pt2 = e.Location;
                    m_iPt2++;
                }
            }
        }
    }

    /// <summary>
    /// In zoom window mode the moving corner just follows the mouse. While panning, the extents
    /// move by the pixel distance since the previous mouse point. Screen Y grows downward, so dragging down
    /// lowers Y and dragging right raises X, and the cursor shows the drag direction.
    /// </summary>
    private void m_dbc_MouseMove(object sender, MouseEventArgs e) {
        if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // Zoom window only tracks the second corner here; drawGraphics converts it and drawZW
            // draws the outline.
            if (m_btnZW.Checked && m_bZW && m_bMouseDown) {
                m_pt2 = e.Location;
                m_bMouseMove = true;
            }

            if (m_btnPan.Checked && m_bPan && m_bMouseDown) {
                // Pan shifts the view only after MouseDown has recorded its start point.
                if(m_iPt1 > 0) {
                  m_bMouseMove = true;
                  m_pt2 = e.Location;
                  double dx = 0;
                  double dy = 0;
                  // Absolute deltas; the branches below give them signs from the drag direction.
                  dy = Math.Abs(m_pt2.Y - m_pt1.Y);
                  dx = Math.Abs(m_pt2.X - m_pt1.X);

                  if (m_pt1.Y < m_pt2.Y && m_pt1.X == m_pt2.X) {
                    m_rectExtents.Y -= (float)dy;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanSouth;
                  }
                  if (m_pt1.Y > m_pt2.Y && m_pt1.X == m_pt2.X) {
                    m_rectExtents.Y += (float)dy;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanNorth;
                  }
                  // Example: from (100,100) to (90,105) the drag goes down and left, so Y drops by
                  // 5 and X by 10 and the cursor shows south-west.
                  if (m_pt1.Y < m_pt2.Y && m_pt1.X > m_pt2.X) {
                    m_rectExtents.Y -= (float)dy;
                    m_rectExtents.X -= (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanSW;
                  }
                  if (m_pt1.X > m_pt2.X && m_pt1.Y == m_pt2.Y) {
                    m_rectExtents.X -= (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanWest;
                  }
                  if (m_pt1.Y > m_pt2.Y && m_pt1.X > m_pt2.X) {
                    m_rectExtents.Y += (float)dy;
                    m_rectExtents.X -= (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanNW;
                  }
                  if (m_pt1.Y > m_pt2.Y && m_pt1.X == m_pt2.X) {
                    m_rectExtents.Y += (float)dy;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanNorth;
                  }
                  if (m_pt1.Y > m_pt2.Y && m_pt1.X < m_pt2.X) {
                    m_rectExtents.Y += (float)dy;
                    m_rectExtents.X += (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanNE;
                  }
                  if (m_pt1.X < m_pt2.X && m_pt1.Y == m_pt2.Y) {
                    m_rectExtents.X += (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanEast;
                  }
                  if (m_pt1.Y < m_pt2.Y && m_pt1.X < m_pt2.X) {
                    m_rectExtents.Y -= (float)dy;
                    m_rectExtents.X += (float)dx;
                    m_dbc.Cursor = System.Windows.Forms.Cursors.PanSE;
                  }
                  // The current point becomes the reference, so each move shifts by the step since
                  // the previous event rather than since the press.
                  m_pt1 = m_pt2;
                }
            }
        }
        // Repaints after every mouse move, even when no drag is in progress.
        updateGraphics();
    }

    /// <summary>
    /// Ends a drag. A zoom window that moved becomes the new extents; a pan only resets the cursor,
    /// since MouseMove already shifted the extents. All drag state and the static counters are then
    /// cleared and the view repaints.
    /// </summary>
    private void m_dbc_MouseUp(object sender, MouseEventArgs e) {
        double dx = 0;
        double dy = 0;
        if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            if (m_btnZW.Checked && m_bZW && m_bMouseMove) {
                m_bZW = false;
                System.Drawing.PointF pt1 = new System.Drawing.PointF(m_pt1.X, m_pt1.Y);
                System.Drawing.PointF pt2 = new System.Drawing.PointF(m_pt2.X, m_pt2.Y);

                // Maps both corners through graphicsTransformPoint; the rectangle origin uses the
                // mapped corner, while width and height use the differences of the stored corners.
                pt1 = m_dbc.graphicsTransformPoint(pt1);
                pt2 = m_dbc.graphicsTransformPoint(pt2);


                // Only a drag down and right (first corner at top-left) or up and left (second
                // corner at top-left) sets new extents; other directions keep the old view.
                // Example: corners (10,20) and (110,70) give a 100 by 50 rectangle at the first
                // corner's mapped position.
                if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X) {
                    dy = Math.Abs(m_pt2.Y - m_pt1.Y);
                    dx = Math.Abs(m_pt2.X - m_pt1.X);
                    m_rectExtents = new System.Drawing.RectangleF(pt1.X, pt1.Y, (float)dx, (float)dy);
                } else if (m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X) {
                    dy = Math.Abs(m_pt2.Y - m_pt1.Y);
                    dx = Math.Abs(m_pt2.X - m_pt1.X);
                    m_rectExtents = new System.Drawing.RectangleF(pt2.X, pt2.Y, (float)dx, (float)dy);
                }

            }
            // Pan end restores the cursor that m_btnPan_Click sets for pan mode.
            if (m_btnPan.Checked && m_bPan && m_bMouseDown) {
                m_bPan = false;
                m_dbc.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            }
        }

        m_bMouseDown = false;
        m_bMouseMove = false;
        // Resets the static counters so the next press starts a fresh drag.
        m_iPt1 = 0;
        m_iPt2 = 0;
        m_pt1 = new System.Drawing.PointF(Single.NaN, Single.NaN);
        m_pt2 = new System.Drawing.PointF(Single.NaN, Single.NaN);

        updateGraphics();
    }

    /// <summary>
    /// Draws the zoom outline with a zero-width cyan pen, which GDI+ renders one pixel wide at any
    /// scale. It handles the same two drag directions as MouseUp, so other directions show no
    /// outline.
    /// </summary>
    private void drawZW() {
        double dx = 0;
        double dy = 0;
        var dbGraph = m_dbc.pGraphics;

        if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X) {
            dy = Math.Abs(m_pt1.Y - m_pt2.Y);
            dx = Math.Abs(m_pt1.X - m_pt2.X);
            dbGraph.DrawRectangle(new System.Drawing.Pen(Color.Cyan, 0), m_pt1.X, m_pt1.Y, (float)dx, (float)dy);
        }
        else if(m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X) {
            dy = Math.Abs(m_pt2.Y - m_pt1.Y);
            dx = Math.Abs(m_pt2.X - m_pt1.X);
            dbGraph.DrawRectangle(new System.Drawing.Pen(Color.Cyan, 0), m_pt2.X, m_pt2.Y, (float)dx, (float)dy);
        }
    }

    /// <summary>
    /// Draws each valid coordinate row with the CP or the NCP style from the settings. A row is
    /// skipped when its number, easting or northing is missing or does not parse, which covers the
    /// new-row line. A checked Fixed cell gives type 1; unchecked or empty gives type 3.
    /// </summary>
    private void drawPoints()
    {
        double E = 0;
        double N = 0;
        uint iPN = 0;
        bool bValid = true;

        ArrayList pts = new ArrayList(m_dgv_NE.Rows.Count);

        for (int i = 0; i < m_dgv_NE.Rows.Count; i++)
        {
            bValid = true;

            try
            {
                iPN = UInt32.Parse((m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value).ToString());
                E = double.Parse((m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value).ToString());
                N = double.Parse((m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value).ToString());
            }
            catch
            {
                bValid = false;
            }

            // Zero counts as unset, so a point at number 0, easting 0 or northing 0 is not drawn.
            if (iPN == 0 || E == 0 || N == 0)
            {
                bValid = false;
            }

            if (bValid)
            {
                SurveyPoint pt = new SurveyPoint();
                pt.pPointNumber = iPN; pt.pEasting = E; pt.pNorthing = N;

                if (m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value != null)
                {
                    if ((bool)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == true)
                    {
                        pt.pPointType = 1;
                    }
                    if ((bool)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == false)
                    {
                        pt.pPointType = 3;
                    }
                }
                else
                {
                    pt.pPointType = 3;
                }

                pts.Add(pt);
            }
        }

        for (int i = 0; i < pts.Count; i++)
        {
            SurveyPoint wTemp = (SurveyPoint)pts[i];

            // Type 1 rows use the CP settings and all others the NCP settings: glyph, colors,
            // label font, size, label offset and show flags.
            if (wTemp.pPointNumber > 0 || wTemp.pName != "")
            {
                if (wTemp.pPointType == 1)
                {
                    m_dbc.drawPoint(wTemp, m_ps.CP_Pt_Glyph, new System.Drawing.Pen(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_ID_Color), m_ps.CP_ID_Font, (float)m_ps.CP_Pt_Size, (System.Drawing.SizeF)m_ps.CP_ID_Loc, m_ps.CP_Pt_Show, m_ps.CP_ID_Show);
                }
                else
                {
                    m_dbc.drawPoint(wTemp, m_ps.NCP_Pt_Glyph, new System.Drawing.Pen(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_ID_Color), m_ps.NCP_ID_Font, (float)m_ps.NCP_Pt_Size, (System.Drawing.SizeF)m_ps.NCP_ID_Loc, m_ps.NCP_Pt_Show, m_ps.NCP_ID_Show);
                }
            }
        }
    }

    /// <summary>
    /// Draws each complete angle row as an angle mark at its At point between the From and To
    /// points, with coordinates looked up in m_network by point number. A row needs all five cells
    /// filled, and nothing is drawn while Angle_Show is off.
    /// </summary>
    private void drawHorizontalAngles()
    {
      if (!m_ps.Angle_Show) {
        return;
      }
        bool bValid = true;
        uint iFrom = 0;
        uint iAt = 0;
        uint iTo = 0;
        double A = 0;

        Point2d ptFrom= new Point2d();
        Point2d ptAt = new Point2d();
        Point2d ptTo = new Point2d();

        for (int i = 0; i < m_dgv_A.Rows.Count; i++)
        {
            bValid = true;

            if (m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value == null) {  bValid = false; }
            if (m_dgv_A.Rows[i].Cells["m_colAt_A"].Value == null) { bValid = false; }
            if (m_dgv_A.Rows[i].Cells["m_colTo_A"].Value == null) { bValid = false; }
            if (m_dgv_A.Rows[i].Cells["m_colA_A"].Value == null) { bValid = false; }
            if (m_dgv_A.Rows[i].Cells["m_colSE_A"].Value == null) {  bValid = false; }

            if (bValid)
            {
                try
                {
                    iFrom = UInt32.Parse((m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value).ToString());
                    iAt = UInt32.Parse((m_dgv_A.Rows[i].Cells["m_colAt_A"].Value).ToString());
                    iTo = UInt32.Parse((m_dgv_A.Rows[i].Cells["m_colTo_A"].Value).ToString());
                    A = double.Parse((m_dgv_A.Rows[i].Cells["m_colA_A"].Value).ToString());
                }
                catch
                {
                    bValid = false;
                }

                // Uses the unit read from the file into the network, not m_iAngleUnit; every code
                // except 1, which is already decimal degrees, is converted to decimal degrees.
                switch (m_network.pAngleUnit)
                {
                    case 2: A = ConvertAngle.toDecimalDegrees(A, 2); break;
                    case 3: A = ConvertAngle.toDecimalDegrees(A, 3); break;
                    case 4: A = ConvertAngle.toDecimalDegrees(A, 4); break;
                    case 0: A = ConvertAngle.toDecimalDegrees(A, 0); break;
                }

                // Coordinates come from m_network, so a point typed into the grid shows up here
                // only after setNetworkPoints or Open has filled the network.
                ptFrom = m_network.getPoint2d(iFrom);
                ptAt=m_network.getPoint2d(iAt);
                ptTo=m_network.getPoint2d(iTo);

                m_dbc.drawAngle(new System.Drawing.Pen(m_ps.Angle_Color), ptFrom, ptAt, ptTo, A);
            }
        }
    }

    /// <summary>
    /// Draws a network line between the At and To points of each horizontal distance row whose four
    /// cells are filled; the distance value itself is not used for drawing. NetworkLine_Show
    /// governs these lines and the slope distance lines alike.
    /// </summary>
    private void drawHorizontalDistances()
    {
        if (!m_ps.NetworkLine_Show)
        {
            return;
        }

        bool bValid = true; uint iAt = 0; uint iTo = 0;
        Point2d pAt = new Point2d();
        Point2d pTo = new Point2d();


        for (int i = 0; i < m_dgv_D.Rows.Count; i++)
        {
            bValid = true;

            if (m_dgv_D.Rows[i].Cells["m_colAt_D"].Value == null) {  bValid = false; }
            if (m_dgv_D.Rows[i].Cells["m_colTo_D"].Value == null) { bValid = false; }
            if (m_dgv_D.Rows[i].Cells["m_colD_D"].Value == null) { bValid = false; }
            if (m_dgv_D.Rows[i].Cells["m_colSE_D"].Value == null) { bValid = false; }

            if (bValid)
            {
                try
                {
                    iAt = UInt32.Parse((m_dgv_D.Rows[i].Cells["m_colAt_D"].Value).ToString());
                    iTo = UInt32.Parse((m_dgv_D.Rows[i].Cells["m_colTo_D"].Value).ToString());
                }
                catch
                {
                    bValid = false;
                }

                pAt = m_network.getPoint2d(iAt);
                pTo = m_network.getPoint2d(iTo);

                m_dbc.drawLine(new System.Drawing.Pen(m_ps.NetworkLine_Color), pAt, pTo);
            }
        }
    }

    /// <summary>
    /// Same as drawHorizontalDistances for the slope distance grid, with the same color and show
    /// flag, so both kinds of line look alike.
    /// </summary>
    private void drawSlopeDistances() {
      if (!m_ps.NetworkLine_Show) {
        return;
      }

      bool bValid = true; uint iAt = 0; uint iTo = 0;
      Point2d pAt = new Point2d();
      Point2d pTo = new Point2d();

      for (int i = 0; i < m_dgv_SD.Rows.Count; i++) {
        bValid = true;

        if (m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value == null) { bValid = false; }
        if (m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value == null) { bValid = false; }
        if (m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value == null) { bValid = false; }
        if (m_dgv_SD.Rows[i].Cells["m_colSE_SD"].Value == null) { bValid = false; }

        if (bValid) {
          try {
            iAt = UInt32.Parse((m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value).ToString());
            iTo = UInt32.Parse((m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value).ToString());
          }
          catch {
            bValid = false;
          }

          pAt = m_network.getPoint2d(iAt);
          pTo = m_network.getPoint2d(iTo);

          m_dbc.drawLine(new System.Drawing.Pen(m_ps.NetworkLine_Color), pAt, pTo);
        }
      }
    }

    /// <summary>
    /// Rebuilds the network's point list from the coordinate grid with number, northing and
    /// easting. Convert turns an empty cell into 0 instead of failing, so a row with empty cells,
    /// including the new-row line, is added with zeros; only text that does not convert skips the
    /// row.
    /// </summary>
    private void setNetworkPoints() {
        m_network.getPoints().Clear();

        for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
            SurveyPoint pTemp = new SurveyPoint();
            try {
                pTemp.pPointNumber = Convert.ToUInt32(m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value);
                pTemp.pNorthing = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value);
                pTemp.pEasting = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value);

                m_network.addPoint(pTemp);
            } catch {

            }
        }
    }

    /// <summary>
    /// Scans the valid coordinate rows, by the same rules as drawPoints, for minimum and maximum
    /// easting and northing and returns (min E, min N). The first valid row seeds all four bounds;
    /// with no valid row the result is (0,0). Example: (100,200), (150,180), (120,260) give
    /// (100,180).
    /// </summary>
    public Point2d getLowerLeftExtent(ref System.Windows.Forms.DataGridView dgv) {
        double minE = 0;
        double minN = 0;

        double maxE = 0;
        double maxN = 0;

        double E = 0;
        double N = 0;

        uint iPN = 0;

        bool bValid = true;
        int iCount = 0;

        for (int i = 0; i < dgv.Rows.Count; i++) {
            bValid = true;

            try {
                iPN = UInt32.Parse((dgv.Rows[i].Cells["m_colPN_NE"].Value).ToString());
                E = double.Parse((dgv.Rows[i].Cells["m_colE_NE"].Value).ToString());
                N = double.Parse((dgv.Rows[i].Cells["m_colN_NE"].Value).ToString());
            } catch {
                bValid = false;
            }

            if (iPN == 0 || E == 0 || N == 0) {
                bValid = false;
            }

            if (bValid) {
                if (iCount == 0) {
                    minE = E;
                    minN = N;
                    maxN = N;
                    maxE = E;
                }
                if (E < minE) {
                    minE = E;
                }
                if (N < minN) {
                    minN = N;
                }
                if (E > maxE) {
                    maxE = E;
                }
                if (N > maxN) {
                    maxN = N;
                }
                iCount++;
            }
        }

        return new Point2d(minE, minN);
    }

    /// <summary>
    /// Same scan, returning (min E, max N); the example points give (100,260).
    /// </summary>
    public Point2d getUpperLeftExtent(ref System.Windows.Forms.DataGridView dgv) {
        double minE = 0;
        double minN = 0;

        double maxE = 0;
        double maxN = 0;

        double E = 0;
        double N = 0;

        uint iPN = 0;

        bool bValid = true;
        int iCount = 0;

        for (int i = 0; i < dgv.Rows.Count; i++) {
            bValid = true;

            try {
                iPN = UInt32.Parse((dgv.Rows[i].Cells["m_colPN_NE"].Value).ToString());
                E = double.Parse((dgv.Rows[i].Cells["m_colE_NE"].Value).ToString());
                N = double.Parse((dgv.Rows[i].Cells["m_colN_NE"].Value).ToString());
            } catch {
                bValid = false;
            }

            if (iPN == 0 || E == 0 || N == 0) {
                bValid = false;
            }

            if (bValid) {
                if (iCount == 0) {
                    minE = E;
                    minN = N;
                    maxN = N;
                    maxE = E;
                }
                if (E < minE) {
                    minE = E;
                }
                if (N < minN) {
                    minN = N;
                }
                if (E > maxE) {
                    maxE = E;
                }
                if (N > maxN) {
                    maxN = N;
                }
                iCount++;
            }
        }

        return new Point2d(minE, maxN);
    }

    /// <summary>
    /// Same scan, returning (max E, max N); the example points give (150,260).
    /// </summary>
    public Point2d getUpperRightExtent(ref System.Windows.Forms.DataGridView dgv) {
        double minE = 0;
        double minN = 0;

        double maxE = 0;
        double maxN = 0;

        double E = 0;
        double N = 0;

        uint iPN = 0;

        bool bValid = true;
        int iCount = 0;

        for (int i = 0; i < dgv.Rows.Count; i++) {
            bValid = true;

            try {
                iPN = UInt32.Parse((dgv.Rows[i].Cells["m_colPN_NE"].Value).ToString());
                E = double.Parse((dgv.Rows[i].Cells["m_colE_NE"].Value).ToString());
                N = double.Parse((dgv.Rows[i].Cells["m_colN_NE"].Value).ToString());
            } catch {
                bValid = false;
            }

            if (iPN == 0 || E == 0 || N == 0) {
                bValid = false;
            }

            if (bValid) {
                if (iCount == 0) {
                    minE = E;
                    minN = N;
                    maxN = N;
                    maxE = E;
                }
                if (E < minE) {
                    minE = E;
                }
                if (N < minN) {
                    minN = N;
                }
                if (E > maxE) {
                    maxE = E;
                }
                if (N > maxN) {
                    maxN = N;
                }
                iCount++;
            }
        }

        return new Point2d(maxE, maxN);
    }

    /// <summary>
    /// Same scan, returning (max E, min N); the example points give (150,180).
    /// </summary>
    public Point2d getLowerRightExtent(ref System.Windows.Forms.DataGridView dgv) {
        double minE = 0;
        double minN = 0;

        double maxE = 0;
        double maxN = 0;

        double E = 0;
        double N = 0;

        uint iPN = 0;

        bool bValid = true;
        int iCount = 0;

        for (int i = 0; i < dgv.Rows.Count; i++) {
            bValid = true;

            try {
                iPN = UInt32.Parse((dgv.Rows[i].Cells["m_colPN_NE"].Value).ToString());
                E = double.Parse((dgv.Rows[i].Cells["m_colE_NE"].Value).ToString());
                N = double.Parse((dgv.Rows[i].Cells["m_colN_NE"].Value).ToString());
            } catch {
                bValid = false;
            }

            if (iPN == 0 || E == 0 || N == 0) {
                bValid = false;
            }

            if (bValid) {
                if (iCount == 0) {
                    minE = E;
                    minN = N;
                    maxN = N;
                    maxE = E;
                }
                if (E < minE) {
                    minE = E;
                }
                if (N < minN) {
                    minN = N;
                }
                if (E > maxE) {
                    maxE = E;
                }
                if (N > maxN) {
                    maxN = N;
                }
                iCount++;
            }
        }

        return new Point2d(maxE, minN);
    }

    /// <summary>
    /// Builds the view rectangle with its origin at minimum easting and maximum northing and its
    /// size from the lower-left and upper-right corners. With the example points: origin (100,260),
    /// width 50, height 80. A single valid point gives size 0, and so glyph size 0 in drawGraphics.
    /// </summary>
    public System.Drawing.RectangleF getExtents() {
        Point2d ptUpperLeft = getUpperLeftExtent(ref m_dgv_NE);
        // Each corner call scans the grid again, so this makes three passes over the rows.
        System.Drawing.PointF extentsOrigin = new System.Drawing.PointF(Convert.ToSingle(ptUpperLeft.X), Convert.ToSingle(ptUpperLeft.Y));

        Point2d minPt = getLowerLeftExtent(ref m_dgv_NE);
        Point2d maxPt = getUpperRightExtent(ref m_dgv_NE);
        float width = Convert.ToSingle(maxPt.X - minPt.X);
        float height = Convert.ToSingle(maxPt.Y - minPt.Y);

        System.Drawing.SizeF extentsSize = new System.Drawing.SizeF(width, height);

        return new System.Drawing.RectangleF(extentsOrigin, extentsSize);
    }

    /// <summary>
    /// Writes the grids to sFile in this order: header, one line per usable coordinate row, a
    /// second header, then AZ, A, D, SD, VA and VD lines, and a unit footer. File.CreateText
    /// replaces an existing file; if the file cannot be created the error is shown and nothing is
    /// written. Fields are joined by ten spaces.
    /// </summary>
    private void writeLSIFile(string sFile)
    {
      StreamWriter sw = null;

      try {
        sw = File.CreateText(sFile);
      }
      catch (Exception err) {
        MessageBox.Show(err.ToString());
        return;
      }

      string sS = "          ";
      string sLT = "";
      string sDU = "";
      string sAU = "";
      string sAEU = "";

      // Angle and angle-error units always get the same name; an unknown code is written as DMS.
      switch (m_iAngleUnit) {
        case 1:  sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_DEC_DEGREES;  sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_DEC_DEGREES; break;
        case 2:  sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_DMS; sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_DMS; break;
        case 3:  sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_GRADS; sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_GRADS; break;
        case 4:  sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_MILS; sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_MILS; break;
        case 0:  sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_RADIANS; sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_RADIANS; break;
        default: sAU = AeccSurveyX.Properties.Resources.STRING_UNIT_DMS; sAEU = AeccSurveyX.Properties.Resources.STRING_UNIT_DMS; break;
      }

      // An unknown distance code, such as 0 when setUnits found no match, is written as meters.
      switch (m_iDistanceUnit) {
        case 1: sDU = AeccSurveyX.Properties.Resources.STRING_UNIT_INT_FEET; break;
        case 2: sDU = AeccSurveyX.Properties.Resources.STRING_UNIT_METERS; break;
        case 3: sDU = AeccSurveyX.Properties.Resources.STRING_UNIT_US_SURVEY_FEET; break;
        default: sDU = AeccSurveyX.Properties.Resources.STRING_UNIT_METERS; break;
      }

      try {
        // Write file header
        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_HEADER_1;
        sw.WriteLine(sLT);

        // Each value starts at -1E+20, the same no-value marker that Open checks, and is replaced
        // only by a cell that holds a value.
        for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
          string sT = "";
          string sPN = "0";
          string sN = "";
          string sE = "";
          string sZ = "";
          string sSEN = "";
          string sSEE = "";
          string sSEZ = "";

          bool bValid = true;

          bool bFixed = true;
          bool bPN = true;
          bool bN = true;
          bool bE = true;
          bool bZ = true;

          bool bSEN = true;
          bool bSEE = true;
          bool bSEZ = true;

          bool bIsFixed = false;

          double N = Convert.ToDouble(-1E+20);
          double E = Convert.ToDouble(-1E+20);
          double Z = Convert.ToDouble(-1E+20);

          double SEN = Convert.ToDouble(-1E+20);
          double SEE = Convert.ToDouble(-1E+20);
          double SEZ = Convert.ToDouble(-1E+20);

          uint PN = Convert.ToUInt32(0);

          // Flags record which cells are filled; only filled cells are parsed below, and any parse
          // error drops the whole row.
          if (m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == null) { bFixed = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value == null) { bPN = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value == null) { bN = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value == null) { bE = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value == null) { bZ = false; }

          if (m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value == null) { bSEN = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value == null) { bSEE = false; }
          if (m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value == null) { bSEZ = false; }


          try {
            if (bPN) {
              PN = UInt32.Parse((m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value).ToString());
            }
            if (bN) {
              N = double.Parse((m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value).ToString());
            }
            if (bE) {
              E = double.Parse((m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value).ToString());
            }
            if (bZ) {
              Z = double.Parse((m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value).ToString());
            }

            if (bSEN) {
              SEN = double.Parse((m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value).ToString());
            }
            if (bSEE) {
              SEE = double.Parse((m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value).ToString());
            }
            if (bSEZ) {
              SEZ = double.Parse((m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value).ToString());
            }
          }
          catch {
            bValid = false;
          }

          // A point row is written only when every filled cell parses and the Fixed cell or the
          // point number holds a value. A check box that was never set keeps a null value,
          // because the column's NullValue only affects display, so that row is not fixed.
          if (bValid && (bFixed || bPN)) {
            // The nullable cast reads a true, false or empty check box without throwing; an empty
            // one leaves bIsFixed false.
            if ((bool?)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == false) {
              bIsFixed = false;
            }
            if ((bool?)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == true) {
              bIsFixed = true;
            }

            // Fixed rows start with ' NEZ', all others with '?NEZ'.
            if (bIsFixed == false) {
              sT = "?NEZ"; // mssing standard error
            }
            else {
              sT = " NEZ";
            }

            sPN = PN.ToString();
            // An empty northing or easting is still written, as the text of the -1E+20 marker.
            sN = N.ToString();
            sE = E.ToString();

            if (bZ) {
              sZ = Z.ToString();
            }

            // Standard errors are written only for fixed rows, and only when both the coordinate
            // and its error are filled.
            if (bIsFixed && bN && bSEN) {
              sSEN = SEN.ToString();
            }
            if (bIsFixed && bE && bSEE) {
              sSEE = SEE.ToString();
            }
            if (bIsFixed && bZ && bSEZ) {
              sSEZ = SEZ.ToString();
            }
            // Example for fixed point 5 at N 1000, E 2000, Z 50 with errors 0.01 and 0.01 and no Z
            // error: ' NEZ', '5', '1000', '2000', '50', '0.01', '0.01' joined by ten spaces. A row
            // that is not fixed stops after Z, which is left empty when its cell is empty.
            if (bIsFixed == true && bSEZ == false) {
              sLT = sT + sS + sPN + sS + sN + sS + sE + sS + sZ + sS + sSEN + sS + sSEE;
            }
            else if (bIsFixed == true && bSEZ == true) {
              sLT = sT + sS + sPN + sS + sN + sS + sE + sS + sZ + sS + sSEN + sS + sSEE + sS + sSEZ;
            } else {
              sLT = sT + sS + sPN + sS + sN + sS + sE + sS + sZ;
            }

            sw.WriteLine(sLT);
          }
        }

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_HEADER_2;
        sw.WriteLine(sLT);

        // Azimuth rows need an At point and numbers that convert in At, To and azimuth; Convert
        // treats an empty To or azimuth as 0, so such rows pass. The cells' own text is written,
        // and an empty cell adds nothing between the separators.
        for (int i = 0; i < m_dgv_AZ.Rows.Count; i++) {
          string sAt = "0";
          string sTo = "";
          string sA = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value);
            Convert.ToUInt32(m_dgv_AZ.Rows[i].Cells["m_colTo_AZ"].Value);
            Convert.ToDouble(m_dgv_AZ.Rows[i].Cells["m_colAZ_AZ"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sAt = (string)m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value;
            sTo = (string)m_dgv_AZ.Rows[i].Cells["m_colTo_AZ"].Value;
            sA = (string)m_dgv_AZ.Rows[i].Cells["m_colAZ_AZ"].Value;
            sSE = (string)m_dgv_AZ.Rows[i].Cells["m_colSE_AZ"].Value;

            sLT = "AZ" + sS + sAt + sS + sTo + sS + sA + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Angle rows follow the same rule, with the From point as the required cell.
        for (int i = 0; i < m_dgv_A.Rows.Count; i++) {
          string sFrom = "0";
          string sAt = "0";
          string sTo = "";
          string sA = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value);
            Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colAt_A"].Value);
            Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colTo_A"].Value);
            Convert.ToDouble(m_dgv_A.Rows[i].Cells["m_colA_A"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sFrom = (string)m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value;
            sAt = (string)m_dgv_A.Rows[i].Cells["m_colAt_A"].Value;
            sTo = (string)m_dgv_A.Rows[i].Cells["m_colTo_A"].Value;
            sA = (string)m_dgv_A.Rows[i].Cells["m_colA_A"].Value;
            sSE = (string)m_dgv_A.Rows[i].Cells["m_colSE_A"].Value;

            sLT = "A" + sS + sFrom + sS + sAt + sS + sTo + sS + sA + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Horizontal distance rows, written with the D code.
        for (int i = 0; i < m_dgv_D.Rows.Count; i++) {
          string sAt = "0";
          string sTo = "";
          string sD = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_D.Rows[i].Cells["m_colAt_D"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colAt_D"].Value);
            Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colTo_D"].Value);
            Convert.ToDouble(m_dgv_D.Rows[i].Cells["m_colD_D"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sAt = (string)m_dgv_D.Rows[i].Cells["m_colAt_D"].Value;
            sTo = (string)m_dgv_D.Rows[i].Cells["m_colTo_D"].Value;
            sD = (string)m_dgv_D.Rows[i].Cells["m_colD_D"].Value;
            sSE = (string)m_dgv_D.Rows[i].Cells["m_colSE_D"].Value;

            sLT = "D" + sS + sAt + sS + sTo + sS + sD + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Slope distance rows, written with the SD code.
        for (int i = 0; i < m_dgv_SD.Rows.Count; i++) {
          string sAt = "0";
          string sTo = "";
          string sD = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value);
            Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value);
            Convert.ToDouble(m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sAt = (string)m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value;
            sTo = (string)m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value;
            sD = (string)m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value;
            sSE = (string)m_dgv_SD.Rows[i].Cells["m_colSE_SD"].Value;

            sLT = "SD" + sS + sAt + sS + sTo + sS + sD + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Vertical angle rows, written with the VA code.
        for (int i = 0; i < m_dgv_VA.Rows.Count; i++) {
          string sAt = "0";
          string sTo = "";
          string sVA = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value);
            Convert.ToUInt32(m_dgv_VA.Rows[i].Cells["m_colTo_VA"].Value);
            Convert.ToDouble(m_dgv_VA.Rows[i].Cells["m_colVA_VA"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sAt = (string)m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value;
            sTo = (string)m_dgv_VA.Rows[i].Cells["m_colTo_VA"].Value;
            sVA = (string)m_dgv_VA.Rows[i].Cells["m_colVA_VA"].Value;
            sSE = (string)m_dgv_VA.Rows[i].Cells["m_colSE_VA"].Value;

            sLT = "VA" + sS + sAt + sS + sTo + sS + sVA + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Vertical distance rows, written with the VD code.
        for (int i = 0; i < m_dgv_VD.Rows.Count; i++) {
          string sAt = "0";
          string sTo = "";
          string sVD = "0.0000";
          string sSE = "0.00";
          bool bValid = true;

          if (m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value == null) {
            bValid = false;
          }

          try {
            Convert.ToUInt32(m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value);
            Convert.ToUInt32(m_dgv_VD.Rows[i].Cells["m_colTo_VD"].Value);
            Convert.ToDouble(m_dgv_VD.Rows[i].Cells["m_colVD_VD"].Value);
          }
          catch {
            bValid = false;
          }

          if (bValid) {
            sAt = (string)m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value;
            sTo = (string)m_dgv_VD.Rows[i].Cells["m_colTo_VD"].Value;
            sVD = (string)m_dgv_VD.Rows[i].Cells["m_colVD_VD"].Value;
            sSE = (string)m_dgv_VD.Rows[i].Cells["m_colSE_VD"].Value;

            sLT = "VD" + sS + sAt + sS + sTo + sS + sVD + sS + sSE;
            sw.WriteLine(sLT);
          }
        }

        // Write file footer
        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_1;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_2_UNITS;
        sw.WriteLine(sLT);

        // Coordinates, distances and distance errors use the distance unit name; azimuths and
        // angles use the angle unit and their errors the angle error unit.
        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_3_COORDS + sDU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_4_AZ + sAU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_5_AZ_ERROR + sAEU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_6_A + sAU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_7_A_ERROR + sAEU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_8_D + sDU;
        sw.WriteLine(sLT);

        sLT = AeccSurveyX.Properties.Resources.STRING_LSI_FILE_FOOTER_9_D_ERROR + sDU;
        sw.WriteLine(sLT);

        // Closing flushes the text to disk; it is reached only when every write above succeeded.
        sw.Close();
      }
      catch (Exception err) {
        // Any write error is shown in a message box with the full exception text.
        MessageBox.Show(err.ToString());
      }
    }

    /// <summary>
    /// Clears all grids and starts a new network after asking to discard unsaved edits. m_bFileOpen
    /// is held true so the CellValueChanged handlers ignore the clearing.
    /// </summary>
    private void m_btnNew_Click(object sender, EventArgs e) {
        m_bFileOpen = true;
        DialogResult result = DialogResult.Yes;

        if (m_bIsDirty) {
            string sT = AeccSurveyX.Properties.Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
            string sM = AeccSurveyX.Properties.Resources.STRING_WARNING_IS_DIRTY;

            // Answering No keeps the current data; result stays Yes when nothing is dirty.
            result = MessageBox.Show(this, sM, sT, MessageBoxButtons.YesNo);
        }

        if (result == DialogResult.Yes) {
            this.Text = AeccSurveyX.Properties.Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
            m_sLsiFile = "";

            m_dgv_NE.Rows.Clear();
            m_dgv_AZ.Rows.Clear();
            m_dgv_A.Rows.Clear();
            m_dgv_D.Rows.Clear();
            m_dgv_SD.Rows.Clear();
            m_dgv_VA.Rows.Clear();
            m_dgv_VD.Rows.Clear();

            m_network = new Network();

            // Units come again from the survey database settings, replacing any units read from an
            // earlier file.
            setUnits();

            // Cleared after the grids, because each RowsRemoved handler raised by Rows.Clear sets
            // the dirty flag.
            m_bIsDirty = false;
        }
        m_bFileOpen = false;
    }

    /// <summary>
    /// Loads a file chosen in the open dialog after asking to discard unsaved edits. The file is
    /// parsed into a fresh Network whose points and observations are copied into the grids as text;
    /// values equal to the -1E+20 marker leave their cell empty.
    /// </summary>
    private void m_btnOpen_Click(object sender, EventArgs e) {
        m_bFileOpen = true;
        DialogResult result = DialogResult.Yes;

        if (m_bIsDirty) {
            string sT = AeccSurveyX.Properties.Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
            string sM = AeccSurveyX.Properties.Resources.STRING_WARNING_IS_DIRTY;

            result = MessageBox.Show(this, sM, sT, MessageBoxButtons.YesNo);
        }

        if (result == DialogResult.Yes) {
            // The dialog result replaces the Yes, so only OK below loads; No to the warning or
            // Cancel in the dialog changes nothing.
            result = m_dlgOpenLsiFile.ShowDialog(this);
        }

        if (result == DialogResult.OK) {
            this.Text = AeccSurveyX.Properties.Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
            m_sLsiFile = m_dlgOpenLsiFile.FileName;
            this.Text += " - " + m_sLsiFile;

            // A newly opened file is fitted to the view and any zoom or pan drag state is cleared.
            m_bDrawExtents = true;
            m_bPan = false;
            m_bZW = false;

            m_dgv_NE.Rows.Clear();
            m_dgv_AZ.Rows.Clear();
            m_dgv_A.Rows.Clear();
            m_dgv_D.Rows.Clear();
            m_dgv_SD.Rows.Clear();
            m_dgv_VA.Rows.Clear();
            m_dgv_VD.Rows.Clear();

            // Requests a repaint of the emptied view before parsing.
            updateGraphics();

            m_network = new Network();
            m_sLsiFile = m_dlgOpenLsiFile.FileName;
            LSI_Parser.readFile(m_sLsiFile, ref m_network);

            // Units follow the file, so saving writes the same unit names back.
            m_iAngleUnit = m_network.pAngleUnit;
            m_iDistanceUnit = m_network.pDistanceUnit;

            SurveyPoint[] sps = m_network.getSurveyPoints();

            for (int i = 0; i < sps.Length; i++) {
                // Rows.Add inserts before the new-row line, so the added row takes index i.
                m_dgv_NE.Rows.Add();
                SurveyPoint sp = (SurveyPoint)sps[i];
                // Type 1 is the fixed type, the same code drawPoints gives a checked Fixed cell.
                if (sp.pPointType == 1) {
                    m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value = true;
                }
                else {
                    m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value = false;
                }
                m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value = sp.pPointNumber.ToString();
                if (sp.pNorthing != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value = sp.pNorthing.ToString();
                }
                if (sp.pEasting != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value = sp.pEasting.ToString();
                }
                if (sp.pElevation != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value = sp.pElevation.ToString();
                }
                if (sp.pNorthingStandardError != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value = sp.pNorthingStandardError.ToString();
                }
                if (sp.pEastingStandardError != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value = sp.pEastingStandardError.ToString();
                }
                if (sp.pElevationStandardError != -1E+20) {
                    m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value = sp.pElevationStandardError.ToString();
                }
            }

            Observation[] obs = m_network.getObservations();
            int iAZ = 0;
            int iA = 0;
            int iD = 0;
            int iSD = 0;
            int iVA = 0;
            int iVD = 0;

            // One observation can fill several grids, since angle, distance and vertical types are
            // tested separately; e.g. angle type 0 with distance type 1 adds a row to the angle
            // grid and one to the horizontal distance grid. Each grid keeps its own row index.
            for (int i = 0; i < obs.Length; i++) {
                Observation ob = (Observation)obs[i];
                // Angle type 4 goes to azimuths and 0 to horizontal angles; distance type 1 to
                // horizontal and 0 to slope distances; vertical type 0 to vertical angles and 2 to
                // vertical distances.
                if (ob.pAngleType == 4) {
                    m_dgv_AZ.Rows.Add();
                    m_dgv_AZ.Rows[iAZ].Cells["m_colAt_AZ"].Value = ob.pAtNumber.ToString();
                    m_dgv_AZ.Rows[iAZ].Cells["m_colTo_AZ"].Value = ob.pToNumber.ToString();
                    if (ob.pAngle != -1E+20) {
                        m_dgv_AZ.Rows[iAZ].Cells["m_colAZ_AZ"].Value = ob.pAngle.ToString();
                    }
                    if (ob.pAngleStandardError != -1E+20) {
                        m_dgv_AZ.Rows[iAZ].Cells["m_colSE_AZ"].Value = ob.pAngleStandardError.ToString();
                    }
                    iAZ++;
                }
                if (ob.pAngleType == 0) {
                    m_dgv_A.Rows.Add();
                    m_dgv_A.Rows[iA].Cells["m_colFrom_A"].Value = ob.pFromNumber.ToString();
                    m_dgv_A.Rows[iA].Cells["m_colAt_A"].Value = ob.pAtNumber.ToString();
                    m_dgv_A.Rows[iA].Cells["m_colTo_A"].Value = ob.pToNumber.ToString();
                    if (ob.pAngle != -1E+20) {
                        m_dgv_A.Rows[iA].Cells["m_colA_A"].Value = ob.pAngle.ToString();
                    }
                    if (ob.pAngleStandardError != -1E+20) {
                        m_dgv_A.Rows[iA].Cells["m_colSE_A"].Value = ob.pAngleStandardError.ToString();
                    }
                    iA++;
                }
                if (ob.pDistanceType == 1) {
                    m_dgv_D.Rows.Add();
                    m_dgv_D.Rows[iD].Cells["m_colAt_D"].Value = ob.pAtNumber.ToString();
                    m_dgv_D.Rows[iD].Cells["m_colTo_D"].Value = ob.pToNumber.ToString();
                    if (ob.pDistance != -1E+20) {
                        m_dgv_D.Rows[iD].Cells["m_colD_D"].Value = ob.pDistance.ToString();
                    }
                    if (ob.pDistanceStandardError != -1E+20) {
                        m_dgv_D.Rows[iD].Cells["m_colSE_D"].Value = ob.pDistanceStandardError.ToString();
                    }
                    iD++;
                }
                if (ob.pDistanceType == 0)
                {
                    m_dgv_SD.Rows.Add();
                    m_dgv_SD.Rows[iSD].Cells["m_colAt_SD"].Value = ob.pAtNumber.ToString();
                    m_dgv_SD.Rows[iSD].Cells["m_colTo_SD"].Value = ob.pToNumber.ToString();
                    if (ob.pDistance != -1E+20)
                    {
                        m_dgv_SD.Rows[iSD].Cells["m_colSD_SD"].Value = ob.pDistance.ToString();
                    }
                    if (ob.pDistanceStandardError != -1E+20)
                    {
                        m_dgv_SD.Rows[iSD].Cells["m_colSE_SD"].Value = ob.pDistanceStandardError.ToString();
                    }
                    iSD++;
                }
                if (ob.pVerticalType == 0) {
                    m_dgv_VA.Rows.Add();
                    m_dgv_VA.Rows[iVA].Cells["m_colAt_VA"].Value = ob.pAtNumber.ToString();
                    m_dgv_VA.Rows[iVA].Cells["m_colTo_VA"].Value = ob.pToNumber.ToString();
                    if (ob.pVertical != -1E+20) {
                        m_dgv_VA.Rows[iVA].Cells["m_colVA_VA"].Value = ob.pVertical.ToString();
                    }
                    if (ob.pVerticalStandardError != -1E+20) {
                        m_dgv_VA.Rows[iVA].Cells["m_colSE_VA"].Value = ob.pVerticalStandardError.ToString();
                    }
                    iVA++;
                }

                if (ob.pVerticalType == 2) {
                    m_dgv_VD.Rows.Add();
                    m_dgv_VD.Rows[iVD].Cells["m_colAt_VD"].Value = ob.pAtNumber.ToString();
                    m_dgv_VD.Rows[iVD].Cells["m_colTo_VD"].Value = ob.pToNumber.ToString();
                    if (ob.pVertical != -1E+20) {
                        m_dgv_VD.Rows[iVD].Cells["m_colVD_VD"].Value = ob.pVertical.ToString();
                    }
                    if (ob.pVerticalStandardError != -1E+20) {
                        m_dgv_VD.Rows[iVD].Cells["m_colSE_VD"].Value = ob.pVerticalStandardError.ToString();
                    }
                    iVD++;
                }
            }

            // Repaint with the loaded points; m_bDrawExtents is set, so the view fits them.
            updateGraphics();
        }
        m_bFileOpen = false;
    }

    /// <summary>
    /// With no remembered path, Save acts as Save As.
    /// </summary>
    private void m_btnSave_Click(object sender, EventArgs e) {
        if (m_sLsiFile == "") {
            m_btnSaveAs_Click(sender, e);
            return;
        }
        writeLSIFile(m_sLsiFile);
    }

  /// <summary>
  /// Always shows the save dialog, with a prompt before replacing an existing file. On OK it writes
  /// the file, then makes that path the remembered one and shows it in the title after writeLSIFile
  /// returns.
  /// </summary>
  private void m_btnSaveAs_Click(object sender, EventArgs e) {
    DialogResult result = DialogResult.Yes;
    m_dlgSaveLsiFile.OverwritePrompt = true;

    if (result == DialogResult.Yes) {
      result = m_dlgSaveLsiFile.ShowDialog(this);
    }

    if (result == DialogResult.OK) {
      writeLSIFile(m_dlgSaveLsiFile.FileName);
      this.Text = AeccSurveyX.Properties.Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
      m_sLsiFile = m_dlgSaveLsiFile.FileName;
      this.Text += " - " + m_sLsiFile;
    }
  }

  /// <summary>
  /// Collapse and expand handlers pass each section's tree view, header node and grid to the shared
  /// layout helpers.
  /// </summary>
  private void m_tvNE_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
    }

    private void m_tvAZ_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
    }

    private void m_tvA_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvA, ref m_tnA, ref m_dgv_A);
    }

    private void m_tvD_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvD, ref m_tnD, ref m_dgv_D);
    }

    private void m_tvSD_AfterCollapse(object sender, TreeViewEventArgs e)
    {
        afterCollapse(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
    }

    private void m_tvVA_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
    }

    private void m_tvVD_AfterCollapse(object sender, TreeViewEventArgs e) {
        afterCollapse(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
    }

    private void m_tvNE_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
    }

    private void m_tvAZ_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
    }

    private void m_tvA_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvA, ref m_tnA, ref m_dgv_A);
    }

    private void m_tvD_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvD, ref m_tnD, ref m_dgv_D);
    }

    private void m_tvSD_AfterExpand(object sender, TreeViewEventArgs e)
    {
        afterExpand(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
    }

    private void m_tvVA_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
    }

    private void m_tvVD_AfterExpand(object sender, TreeViewEventArgs e) {
        afterExpand(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
    }

    /// <summary>
    /// Resize and SizeChanged both rerun initDataGrid, so layout is recomputed twice per size
    /// change, and resizing a section with its splitter grows or shrinks its grid with it.
    /// </summary>
    private void m_tvNE_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
    }

    private void m_tvAZ_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
    }

    private void m_tvA_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
    }

    private void m_tvD_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
    }

    private void m_tvSD_Resize(object sender, EventArgs e)
    {
        initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
    }

    private void m_tvVD_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvVD, ref m_tnVD, ref m_tnVD_Data, ref m_dgv_VD);
    }

    private void m_tvVA_Resize(object sender, EventArgs e) {
        initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
    }

    /// <summary>
    /// SizeChanged handlers repeat the Resize layout for each section.
    /// </summary>
    private void m_tvNE_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
    }

    private void m_tvAZ_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
    }

    private void m_tvA_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
    }

    private void m_tvD_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
    }

    private void m_tvSD_SizeChanged(object sender, EventArgs e)
    {
        initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
    }

    private void m_tvVA_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
    }
    private void m_tvVD_SizeChanged(object sender, EventArgs e) {
        initDataGrid(ref m_tvVD, ref m_tnVD, ref m_tnVD_Data, ref m_dgv_VD);
    }

    /// <summary>
    /// Cell enter handlers save the entered cell's text for their grid through cellEnter.
    /// </summary>
    private void m_dgv_NE_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_NE, sender, e);
    }

    private void m_dgv_AZ_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_AZ, sender, e);
    }

    private void m_dgv_A_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_A, sender, e);
    }

    private void m_dgv_D_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_D, sender, e);
    }

    private void m_dgv_SD_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        cellEnter(ref m_dgv_SD, sender, e);
    }

    private void m_dgv_VA_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_VA, sender, e);
    }

    private void m_dgv_VD_CellEnter(object sender, DataGridViewCellEventArgs e) {
        cellEnter(ref m_dgv_VD, sender, e);
    }

    /// <summary>
    /// Validates an edit in the coordinates grid. The changed column is found by which cell is
    /// selected, not by e.ColumnIndex. A point number must convert to UInt32 and must not equal
    /// another row's number; a duplicate gets the saved text back, e.g. rows '1' and '2', typing
    /// '2' in the first row restores '1'. Coordinates and errors must convert to double.
    /// </summary>
    private void m_dgv_NE_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bChange = true;
        bool bRedraw = false;

        try {
            // Toggling Fixed needs no check but still counts as a change that redraws.
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colFixed_NE"].Selected) {
                bRedraw = true;
            }

            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Selected) {
                for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
                    // Compares the raw strings, so '7' and '07' are not treated as duplicates.
                    string sCheck = (string)m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value;
                    if (i != e.RowIndex && sCheck == (string)m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Value) {
                        bChange = false;
                        break;
                    }
                }
                if (bChange) {
                    bRedraw = validateUInt32Value(ref m_dgv_NE, sender, e);
                } else {
                    m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Value = m_sTempValue;
                }
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colN_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colE_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colZ_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_N_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_E_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
            if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_Z_NE"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_NE, sender, e);
            }
        }
        catch {

        }

        // Only an accepted change outside New or Open marks the file dirty, repaints and rebuilds
        // the network points that the angle and line drawing look up.
        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
            setNetworkPoints();
        }
    }

    /// <summary>
    /// Observation grids check point numbers as UInt32 and values as double in the same way, but do
    /// not rebuild the network, since they hold no coordinates.
    /// </summary>
    private void m_dgv_AZ_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bRedraw = false;

        try {
            if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colAt_AZ"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_AZ, sender, e);
            }
            if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colTo_AZ"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_AZ, sender, e);
            }
            if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colAZ_AZ"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_AZ, sender, e);
            }
            if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colSE_AZ"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_AZ, sender, e);
            }
        }
        catch {

        }

        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Same checks for the angle grid, with three point columns.
    /// </summary>
    private void m_dgv_A_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bRedraw = false;

        try {
            if (m_dgv_A.Rows[e.RowIndex].Cells["m_colFrom_A"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_A, sender, e);
            }
            if (m_dgv_A.Rows[e.RowIndex].Cells["m_colAt_A"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_A, sender, e);
            }
            if (m_dgv_A.Rows[e.RowIndex].Cells["m_colTo_A"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_A, sender, e);
            }
            if (m_dgv_A.Rows[e.RowIndex].Cells["m_colA_A"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_A, sender, e);
            }
            if (m_dgv_A.Rows[e.RowIndex].Cells["m_colSE_A"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_A, sender, e);
            }
        }
        catch {

        }

        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Same checks for the horizontal distance grid.
    /// </summary>
    private void m_dgv_D_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bRedraw = false;

        try {
            if (m_dgv_D.Rows[e.RowIndex].Cells["m_colAt_D"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_D, sender, e);
            }
            if (m_dgv_D.Rows[e.RowIndex].Cells["m_colTo_D"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_D, sender, e);
            }
            if (m_dgv_D.Rows[e.RowIndex].Cells["m_colD_D"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_D, sender, e);
            }
            if (m_dgv_D.Rows[e.RowIndex].Cells["m_colSE_D"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_D, sender, e);
            }
        }
        catch {

        }

        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Same checks for the slope distance grid.
    /// </summary>
    private void m_dgv_SD_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        bool bRedraw = false;

        try
        {
            if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colAt_SD"].Selected)
            {
                bRedraw = validateUInt32Value(ref m_dgv_SD, sender, e);
            }
            if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colTo_SD"].Selected)
            {
                bRedraw = validateUInt32Value(ref m_dgv_SD, sender, e);
            }
            if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colSD_SD"].Selected)
            {
                bRedraw = validateDoubleValue(ref m_dgv_SD, sender, e);
            }
            if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colSE_SD"].Selected)
            {
                bRedraw = validateDoubleValue(ref m_dgv_SD, sender, e);
            }
        }
        catch
        {

        }

        if (bRedraw && !m_bFileOpen)
        {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Same checks for the vertical angle grid.
    /// </summary>
    private void m_dgv_VA_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bRedraw = false;

        try {
            if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colAt_VA"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_VA, sender, e);
            }
            if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colTo_VA"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_VA, sender, e);
            }
            if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colVA_VA"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_VA, sender, e);
            }
            if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colSE_VA"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_VA, sender, e);
            }
        }
        catch {

        }

        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Same checks for the vertical distance grid.
    /// </summary>
    private void m_dgv_VD_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        bool bRedraw = false;

        try {
            if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colAt_VD"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_VD, sender, e);
            }
            if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colTo_VD"].Selected) {
                bRedraw = validateUInt32Value(ref m_dgv_VD, sender, e);
            }
            if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colVD_VD"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_VD, sender, e);
            }
            if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colSE_VD"].Selected) {
                bRedraw = validateDoubleValue(ref m_dgv_VD, sender, e);
            }
        }
        catch {

        }

        if (bRedraw && !m_bFileOpen) {
            m_bIsDirty = true;
            updateGraphics();
        }
    }

    /// <summary>
    /// Expanding each header raises its AfterExpand handler, which shows and sizes that grid.
    /// </summary>
    private void m_btnExpandAll_Click(object sender, EventArgs e) {
        m_tnNE.Expand();
        m_tnAZ.Expand();
        m_tnA.Expand();
        m_tnD.Expand();
        m_tnSD.Expand();
        m_tnVA.Expand();
        m_tnVD.Expand();
    }

    /// <summary>
    /// Collapsing raises AfterCollapse for each section, which hides its grid.
    /// </summary>
    private void m_btnCollapseAll_Click(object sender, EventArgs e) {
        m_tnNE.Collapse();
        m_tnAZ.Collapse();
        m_tnA.Collapse();
        m_tnD.Collapse();
        m_tnSD.Collapse();
        m_tnVA.Collapse();
        m_tnVD.Collapse();
    }

    /// <summary>
    /// Removing coordinate rows also rebuilds the network points, so removed points leave the angle
    /// and line drawing. Rows.Clear in New and Open raises this too.
    /// </summary>
    private void m_dgv_NE_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
        setNetworkPoints();
    }

    /// <summary>
    /// Observation row removals mark the file dirty, repaint and refresh the count.
    /// </summary>
    private void m_dgv_AZ_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
    }

    private void m_dgv_A_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvA, ref m_tnA, ref m_dgv_A);
    }

    private void m_dgv_D_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvD, ref m_tnD, ref m_dgv_D);
    }

    private void m_dgv_SD_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
    }

    private void m_dgv_VA_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
    }

    private void m_dgv_VD_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
        updateGraphics();
        m_bIsDirty = true;
        updateTreeNodeText(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
    }

    /// <summary>
    /// Adding rows only refreshes the count; a new empty row is not an edit, so the dirty flag
    /// stays as it was.
    /// </summary>
    private void m_dgv_NE_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
    }

    private void m_dgv_AZ_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
    }

    private void m_dgv_A_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvA, ref m_tnA, ref m_dgv_A);
    }

    private void m_dgv_D_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvD, ref m_tnD, ref m_dgv_D);
    }

    private void m_dgv_SD_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        updateTreeNodeText(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
    }

    private void m_dgv_VA_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
    }

    private void m_dgv_VD_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
        updateTreeNodeText(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
    }

  /// <summary>
  /// Sets the flag so the next draw fits the view to the points again.
  /// </summary>
  private void m_btnZE_Click(object sender, EventArgs e) {
        m_bDrawExtents = true;
        updateGraphics();
    }

    /// <summary>
    /// CheckOnClick has already toggled the button when this runs. Turning zoom window on shows a
    /// cross cursor and turns pan off; turning it off restores the default cursor. Either way the
    /// current view is kept.
    /// </summary>
    private void m_btnZW_Click(object sender, EventArgs e) {
        if (m_btnZW.Checked == false) {
            m_btnZW.Checked = false;
            m_bDrawExtents = false;
            m_dbc.Cursor = System.Windows.Forms.Cursors.Default;
        }
        if (m_btnZW.Checked == true) {
            m_btnZW.Checked = true;
            m_bDrawExtents = false;
            m_dbc.Cursor = System.Windows.Forms.Cursors.Cross;
        }
        if (m_btnPan.Checked == true) {
            m_btnPan.Checked = false;
            m_bDrawExtents = false;
        }
    }

    /// <summary>
    /// Mirror of the zoom window handler: turning pan on sets the NoMove2D cursor and turns zoom
    /// window off.
    /// </summary>
    private void m_btnPan_Click(object sender, EventArgs e) {
        if (m_btnPan.Checked == false) {
            m_btnPan.Checked = false;
            m_bDrawExtents = false;
            m_dbc.Cursor = System.Windows.Forms.Cursors.Default;
        }
        if (m_btnPan.Checked == true) {
            m_btnPan.Checked = true;
            m_bDrawExtents = false;
            m_dbc.Cursor = System.Windows.Forms.Cursors.NoMove2D;
        }
        if (m_btnZW.Checked == true) {
            m_btnZW.Checked = false;
            m_bDrawExtents = false;
        }
    }

    /// <summary>
    /// Empty handler for the form's Move event.
    /// </summary>
    private void Form_EditLsiFile_Move(object sender, EventArgs e) {
    }

    /// <summary>
    /// Repaints after OK; the drawing methods read their styles from m_ps on each draw.
    /// </summary>
    private void m_btnSettings_Click(object sender, EventArgs e) {
        if (DialogResult.OK == m_dlgSettings.ShowDialog(this)) {
            updateGraphics();
        }
    }
  }
