/*
 * Edits a least-squares input file as seven grids of points and observations, with a live preview
 * beside them. Each grid sits inside a one-node tree view that expands and collapses it. Open
 * reads the file through LSI_Parser into m_network and copies points and observations into grid
 * rows as strings. Cell edits are validated per column, mark the file dirty and queue a repaint,
 * and Save or Save Copy turns every grid back into text through writeLSIFile. drawGraphics fits
 * the view to the coordinate grid, or uses extents set by zoom window or pan, and draws
 * observations by looking up their point numbers in m_network. m_bFileOpen must be true while code
 * fills the grids, and setParent must run before Open.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using AeccSurveyX.Properties;

namespace AeccSurveyX
{
    public class Pal_EditLsiFile : Control_Custom
    {
		/// <summary>
		/// Angle unit code from 0 to 4, set from the drawing by setUnits or from an opened file's
		/// network. writeLSIFile reads it to choose the unit text for angles and angle errors in
		/// the footer.
		/// </summary>
		private uint m_iAngleUnit;
		/// <summary>
		/// Distance unit code from 1 to 3. It starts at the field default of 0, and stays there if
		/// the drawing's distance unit matches no case in setUnits, in which case writeLSIFile
		/// writes meters.
		/// </summary>
		private uint m_iDistanceUnit;
		/// <summary>
		/// In-memory model of the file. New and Open replace it, setNetworkPoints rebuilds its
		/// points from the coordinate grid, and the angle and line draw methods look up point
		/// positions in it by number.
		/// </summary>
		private Network m_network;
		/// <summary>
		/// Source of the survey database settings that setUnits reads. It must be assigned before
		/// initializeUI runs.
		/// </summary>
		public Civil3dApi m_c3d;
		/// <summary>
		/// Its title and filter are set again from resources in initializeUI, replacing the literal
		/// filter set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog m_dlgOpenLsiFile;
        private System.Windows.Forms.ImageList m_il;
		private System.Windows.Forms.ToolStrip m_toolStrip;
		private System.Windows.Forms.SplitContainer m_splitContainer;
		private System.Windows.Forms.TreeView m_tvNE;
		private System.Windows.Forms.ToolStripButton m_btnOpen;
		/// <summary>
		/// Path that Save writes to. It is empty until Open picks a file, and New empties it again.
		/// </summary>
		private string m_sLsiFile;
		/// <summary>
		/// Cell text captured by cellEnter. The validators and the duplicate-ID check put it back
		/// when an edit is rejected.
		/// </summary>
		private string m_sTempValue;
		/// <summary>
		/// Bold title node of the coordinates tree. Its text is the only place a row count is
		/// shown, and updateTreeNodeText rewrites the bracketed part.
		/// </summary>
		private System.Windows.Forms.TreeNode m_tnNE;
		/// <summary>
		/// Empty child node of the title node. Its position only reserves the row over which the
		/// grid is placed, and its visibility decides whether the grid is shown.
		/// </summary>
		private System.Windows.Forms.TreeNode m_tnNE_Data;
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
		/// m_bIsDirty is set by valid edits and row removals. It is cleared by a successful save
		/// and by New.
		/// </summary>
		private bool m_bIsDirty;
		/// <summary>
		/// m_bFileOpen is true while New or Open fills the grids, so cell changes made then do not
		/// mark the file dirty.
		/// </summary>
		private bool m_bFileOpen;
		/// <summary>
		/// When true, each paint refits m_rectExtents to the coordinate grid. Zoom extents and Open
		/// set it, and zoom window, pan and their buttons clear it.
		/// </summary>
		private bool m_bDrawExtents;
		/// <summary>
		/// True from a zoom-window press until the release that applies the zoom. While it is set,
		/// drawGraphics converts the drag points and draws the rubber band.
		/// </summary>
		private bool m_bZW;
		/// <summary>
		/// Set by a press in zoom window or pan mode and cleared by any release. Both the move and
		/// release handlers require it.
		/// </summary>
		private bool m_bMouseDown;
		/// <summary>
		/// Set once a drag has produced a second point. A zoom-window release builds a rectangle
		/// only when it is set, so a click without movement does not zoom.
		/// </summary>
		private bool m_bMouseMove;
		/// <summary>
		/// True during a pan drag. It is cleared on release, and a zoom-window press clears it too.
		/// </summary>
		private bool m_bPan;
		/// <summary>
		/// m_rectExtents holds the world window shown in the preview. It is recomputed from the
		/// grid while m_bDrawExtents is true, and set by hand during zoom window and pan.
		/// </summary>
		private RectangleF m_rectExtents;
		/// <summary>
		/// First drag point, or the previous point during a pan. NaN means nothing has been
		/// captured. During zoom window, drawGraphics converts it in place to world coordinates.
		/// </summary>
		private PointF m_pt1;
		/// <summary>
		/// Latest drag point, which MouseMove updates.
		/// </summary>
		private PointF m_pt2;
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
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_btnZE;
		private System.Windows.Forms.ToolStripButton m_btnZW;
		private System.Windows.Forms.ToolStripButton m_btnNew;
		private System.Windows.Forms.ToolStripButton m_btnSave;
        private System.Windows.Forms.ToolStripButton m_btnPan;
		/// <summary>
		/// Preview surface. It holds a reference back to this palette, and every draw method paints
		/// through it.
		/// </summary>
		private DoubleBufferedGraphicsControl m_dbc;
		/// <summary>
		/// m_iPt1 and m_iPt2 are static drag-capture counters. They are 0 until a press is captured
		/// and are reset on every mouse release.
		/// </summary>
		private static int m_iPt1;
		/// <summary>
		/// Set together with m_iPt1 on a pan press. It guards only the capture of m_pt2 and is
		/// reset on release.
		/// </summary>
		private static int m_iPt2;
		private System.Windows.Forms.SaveFileDialog m_dlgSaveLsiFile;
		private System.Windows.Forms.ToolStripButton m_btnSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Single settings dialog kept for the palette's lifetime. It is set up once in
		/// initializeUI and shown by the settings button.
		/// </summary>
		private Form_Settings m_dlgSettings;
		/// <summary>
		/// Default application settings. They supply the glyphs, colors, fonts, sizes and show
		/// flags that the draw methods use.
		/// </summary>
		private Settings m_ps;
		private System.Windows.Forms.ToolStripButton m_btnSaveCopy;
		/// <summary>
		/// Host palette set, whose title Open rewrites with the file path. It is null until
		/// setParent is called.
		/// </summary>
		private PaletteSet m_palSet;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_AZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_AZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colAZ_AZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_AZ;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_VD;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_VD;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colVD_VD;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_VD;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colAt_D;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colTo_D;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colD_D;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_D;
		private System.Windows.Forms.DataGridViewCheckBoxColumn m_colFixed_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colPN_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colN_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colE_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colZ_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_N_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_E_NE;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colSE_Z_NE;

        /// <summary>
        /// Builds the palette with its own API object, for use when no caller supplies one.
        /// </summary>
        public Pal_EditLsiFile()
        {
            // The designer controls must exist before initializeUI sets their properties.
            InitializeComponent();

			// With no API handed in, the palette creates its own.
			m_c3d = new Civil3dApi();
			// This runs after m_c3d is assigned, because setUnits at the end of initializeUI reads
			// m_c3d's settings.
			initializeUI();
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="c3d"></param>
        public Pal_EditLsiFile(ref Civil3dApi c3d) : base()
        {
            InitializeComponent();
			// The caller's API object is shared rather than replaced, so setUnits reads the same
			// survey settings the caller uses.
			m_c3d = c3d;
			initializeUI();
        }
        #region " Initialize App"
		/// <summary>
		/// Initialize form UI
		/// </summary>
		/// <remarks></remarks>
		private void initializeUI()
		{
			// The display settings read by the draw methods come from the application's default
			// settings.
			m_ps = Settings.Default;
			// The drawing control keeps a reference to this palette.
			m_dbc.setForm(this);

			// Zoom window, mouse and pan state start cleared, so the first mouse event finds no
			// drag in progress.
			m_bZW = false;
			m_bMouseDown = false;
			m_bMouseMove = false;
			m_bPan = false;
            // Shared image list from the UI resources.
            m_il = UiResImageList.ImageList;

            #region " Initialize UI elements "

            // Empty until the first paint, which fills it from the grid because m_bDrawExtents is
            // set just below.
            m_rectExtents = new RectangleF();
            // NaN is the same "no point" marker that MouseUp restores.
            m_pt1 = new PointF(float.NaN, float.NaN);
            m_pt2 = new PointF(float.NaN, float.NaN);
            m_bDrawExtents = true;

            // Tooltips come from resources so they follow the UI language.
            this.m_btnCollapseAll.ToolTipText = Resources.STRING_TOOL_TIP_COLLAPSE_ALL;
            this.m_btnExpandAll.ToolTipText = Resources.STRING_TOOL_TIP_EXPAND_ALL;
            this.m_btnNew.ToolTipText = Resources.STRING_TOOL_TIP_NEW;
            this.m_btnOpen.ToolTipText = Resources.STRING_TOOL_TIP_OPEN;
            this.m_btnSave.ToolTipText = Resources.STRING_TOOL_TIP_SAVE;
            this.m_btnSaveCopy.ToolTipText = Resources.STRING_TOOL_TIP_SAVE_COPY_AS;
            this.m_btnZE.ToolTipText = Resources.STRING_TOOL_TIP_ZOOM_EXTENTS;
            this.m_btnZW.ToolTipText = Resources.STRING_TOOL_TIP_ZOOM_WINDOW;
            this.m_btnSettings.ToolTipText = Resources.STRING_SETTINGS;
            this.m_btnPan.ToolTipText = Resources.STRING_PAN;

            // setUnits at the end of initialization replaces this value with the drawing's angle
            // unit.
            m_iAngleUnit = 0;
			// A freshly built palette has nothing to save.
			m_bIsDirty = false;
			m_bFileOpen = false;
			m_sTempValue = "";
			// Empty model until Open fills it or setNetworkPoints copies points into it.
			m_network = new Network();

			// Title
			m_dlgOpenLsiFile.Title = Resources.STRING_SELECT_LEAST_SQUARES_INPUT_FILE;
			// Replaces the filter literal set in InitializeComponent with the localized one.
			m_dlgOpenLsiFile.Filter = Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;
			m_dlgSaveLsiFile.Title = Resources.STRING_SAVE_LEAST_SQUARES_INPUT_FILE;
			m_dlgSaveLsiFile.Filter = Resources.STRING_LEAST_SQUARES_INPUT_FILES_FILTER;

			// Initalize lsi file name
			m_sLsiFile = "";

			#region " Initialize Settings dialog " 
			// Only the four categories enabled here appear when the dialog is shown.
			m_dlgSettings = new Form_Settings();
			m_dlgSettings.pShowKnownPointCategory = true;
			m_dlgSettings.pShowUnknownPointCategory = true;
			m_dlgSettings.pShowNetworkLineCategory = true;
			m_dlgSettings.pShowAngleCategory = true;
			m_dlgSettings.showCategories();
			// Gives the settings dialog a reference to this palette.
			m_dlgSettings.setParent(this); 
			#endregion

			// Initialize data grids
			#region " Set up tree nodes and place the associated datagrids for network points "
			m_tvNE.Controls.Add(m_dgv_NE);
			// Each tree holds a bold title node with one empty child. The grid added to the tree's
			// controls covers that child, so expanding the title reveals the grid and collapsing
			// it hides the grid.
			m_tnNE = new TreeNode();
			m_tnNE.Text = Resources.STRING_COORDINATES_TN;
			m_tnNE_Data = new TreeNode();
			m_tnNE.Nodes.Add(m_tnNE_Data);
			m_tnNE.NodeFont = new Font(m_tvNE.Font, FontStyle.Bold);
			m_tvNE.Nodes.Add(m_tnNE);
			// No node starts highlighted, so the title row shows no selection color.
			m_tvNE.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for azimuths "
			// Initialize Data Grid
			m_tvAZ.Controls.Add(m_dgv_AZ);
			// The azimuth tree follows the same title-plus-placeholder pattern as the coordinates
			// tree.
			m_tnAZ = new TreeNode();
			m_tnAZ.Text = Resources.STRING_AZIMUTHS_TN;
			m_tnAZ_Data = new TreeNode();
			m_tnAZ.Nodes.Add(m_tnAZ_Data);
			m_tnAZ.NodeFont = new Font(m_tvAZ.Font, FontStyle.Bold);
			m_tvAZ.Nodes.Add(m_tnAZ);
			m_tvAZ.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for angles "
			// Initialize Data Grid
			m_tvA.Controls.Add(m_dgv_A);
			// Horizontal angles use the same pattern.
			m_tnA = new TreeNode();
			m_tnA.Text = Resources.STRING_ANGLES_TN;
			m_tnA_Data = new TreeNode();
			m_tnA.Nodes.Add(m_tnA_Data);
			m_tnA.NodeFont = new Font(m_tvA.Font, FontStyle.Bold);
			m_tvA.Nodes.Add(m_tnA);
			m_tvA.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for distances "
			// Initialize Data Grid
			m_tvD.Controls.Add(m_dgv_D);
			// Horizontal distances use the same pattern.
			m_tnD = new TreeNode();
			m_tnD.Text = Resources.STRING_HORIZONTAL_DISTANCES_TN;
			m_tnD_Data = new TreeNode();
			m_tnD.Nodes.Add(m_tnD_Data);
			m_tnD.NodeFont = new Font(m_tvD.Font, FontStyle.Bold);
			m_tvD.Nodes.Add(m_tnD);
			m_tvD.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for slope distances "
			// Initialize Data Grid
			m_tvSD.Controls.Add(m_dgv_SD);
			// Slope distances use the same pattern.
			m_tnSD = new TreeNode();
			m_tnSD.Text = Resources.STRING_SLOPE_DISTANCES_TN;
			m_tnSD_Data = new TreeNode();
			m_tnSD.Nodes.Add(m_tnSD_Data);
			m_tnSD.NodeFont = new Font(m_tvSD.Font, FontStyle.Bold);
			m_tvSD.Nodes.Add(m_tnSD);
			m_tvSD.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for vertical angles "
			// Initialize Data Grid
			m_tvVA.Controls.Add(m_dgv_VA);
			// Vertical angles use the same pattern.
			m_tnVA = new TreeNode();
			m_tnVA.Text = Resources.STRING_VERTICAL_ANGLES_TN;
			m_tnVA_Data = new TreeNode();
			m_tnVA.Nodes.Add(m_tnVA_Data);
			m_tnVA.NodeFont = new Font(m_tvVA.Font, FontStyle.Bold);
			m_tvVA.Nodes.Add(m_tnVA);
			m_tvVA.SelectedNode = null;
			#endregion

			#region " Set up tree nodes and place the associated datagrids for vertical distances "
			// Initialize Data Grid
			m_tvVD.Controls.Add(m_dgv_VD);
			// Vertical distances use the same pattern.
			m_tnVD = new TreeNode();
			m_tnVD.Text = Resources.STRING_VERTICAL_DISTANCES_TN;
			m_tnVD_Data = new TreeNode();
			m_tnVD.Nodes.Add(m_tnVD_Data);
			m_tnVD.NodeFont = new Font(m_tvVD.Font, FontStyle.Bold);
			m_tvVD.Nodes.Add(m_tnVD);
			m_tvVD.SelectedNode = null;
			#endregion
			#region " Localize column headers "
			// Localized headers replace the placeholder header texts set in InitializeComponent,
			// such as "colAtPoint".
			this.m_colFixed_NE.HeaderText = Resources.STRING_FIXED;
			this.m_colPN_NE.HeaderText = Resources.STRING_POINT_ID;
			this.m_colN_NE.HeaderText = Resources.STRING_NORTHING_N;
			this.m_colE_NE.HeaderText = Resources.STRING_EASTING_E;
			this.m_colZ_NE.HeaderText = Resources.STRING_ELEVATION_Z;
			this.m_colSE_N_NE.HeaderText = Resources.STRING_STANDARD_ERROR_N;
			this.m_colSE_E_NE.HeaderText = Resources.STRING_STANDARD_ERROR_E;
			this.m_colSE_Z_NE.HeaderText = Resources.STRING_STANDARD_ERROR_Z;
			this.m_colAt_AZ.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_AZ.HeaderText = Resources.STRING_TO_POINT;
			this.m_colAZ_AZ.HeaderText = Resources.STRING_AZIMUTH;
			this.m_colSE_AZ.HeaderText = Resources.STRING_STANDARD_ERROR;
			this.m_colFrom_A.HeaderText = Resources.STRING_FROM_POINT;
			this.m_colAt_A.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_A.HeaderText = Resources.STRING_TO_POINT;
			this.m_colA_A.HeaderText = Resources.STRING_ANGLE;
			this.m_colSE_A.HeaderText = Resources.STRING_STANDARD_ERROR;
			this.m_colAt_D.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_D.HeaderText = Resources.STRING_TO_POINT;
			this.m_colD_D.HeaderText = Resources.STRING_HORIZONTAL_DISTANCE;
			this.m_colSE_D.HeaderText = Resources.STRING_STANDARD_ERROR;
			this.m_colAt_SD.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_SD.HeaderText = Resources.STRING_TO_POINT;
			this.m_colSD_SD.HeaderText = Resources.STRING_SLOPE_DISTANCE;
			this.m_colSE_SD.HeaderText = Resources.STRING_STANDARD_ERROR;
			this.m_colAt_VA.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_VA.HeaderText = Resources.STRING_TO_POINT;
			this.m_colVA_VA.HeaderText = Resources.STRING_VERTICAL_ANGLE;
			this.m_colSE_VA.HeaderText = Resources.STRING_STANDARD_ERROR;
			this.m_colAt_VD.HeaderText = Resources.STRING_AT_POINT;
			this.m_colTo_VD.HeaderText = Resources.STRING_TO_POINT;
			this.m_colVD_VD.HeaderText = Resources.STRING_VERTICAL_DISTANCE;
			this.m_colSE_VD.HeaderText = Resources.STRING_STANDARD_ERROR;
			#endregion
			#endregion
			// This runs only after every tree has its nodes, because initDataGrid reads the node
			// bounds to size each tree and place its grid. It also writes the first row count into
			// each title.
			initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
			initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
			initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
			initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
			initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
			initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
			initDataGrid(ref m_tvVD, ref m_tnVD, ref m_tnVD_Data, ref m_dgv_VD);
			// Unit codes are taken last, so the angle code set to 0 above is replaced by the
			// drawing's setting when that setting matches a case.
			setUnits();
		}

		/// <summary>
		/// Only the reference is stored. The ref parameter lets nothing flow back to the caller.
		/// </summary>
		public void setParent(ref PaletteSet ps)
		{
			// m_palSet must be set before a file is opened, because Open writes the file path into
			// the palette set's title.
			m_palSet = ps;
		}

		/// <summary>
		/// Maps the drawing's survey angle and distance units to the numeric codes that
		/// writeLSIFile switches on. For example, a drawing set to grads gives angle code 3.
		/// </summary>
		private void setUnits()
		{
			// The angle codes 0 to 4 match the switch in writeLSIFile. An angle unit not listed
			// leaves the previous code in place.
			switch (m_c3d.pSvDbSettings.AngleUnit) {
				case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:
					m_iAngleUnit = 1;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS:
					m_iAngleUnit = 2;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads:
					m_iAngleUnit = 3;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitMils:
					m_iAngleUnit = 4;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians:
					m_iAngleUnit = 0;
					break;
			}

			// Distance codes run from 1 to 3. Any other value stays as it was, and writeLSIFile
			// writes it as meters.
			switch (m_c3d.pSvDbSettings.DistanceUnit) {
				case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitFeet:
					m_iDistanceUnit = 1;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitMeters:
					m_iDistanceUnit = 2;
					break;
				case Autodesk.AECC.Interop.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitSurveyFeet:
					m_iDistanceUnit = 3;
					break;
			}
		}
		#endregion

		/// <summary>
		/// Set up tree nodes and place the associated datagrids
		/// </summary>
		/// <param name="tv">Tree view</param>
		/// <param name="tn">Parent tree node</param>
		/// <param name="tnData">Data tree node</param>
		/// <param name="dgv">Child datagrid</param>
		/// <remarks></remarks>
		private void initDataGrid(ref TreeView tv, ref TreeNode tn, ref TreeNode tnData, ref DataGridView dgv) {
			// The grid spans the tree width less 30 pixels and the node indent. It sits over the
			// placeholder child node, which reserves the row where the grid is drawn.
			dgv.Width = tv.Width - 30 - tn.Bounds.Location.X;
			// The grid is a child of the tree view, so the placeholder node's bounds, in the
			// tree's client coordinates, give its position directly.
			dgv.Location = new Point(tnData.Bounds.Location.X, tnData.Bounds.Location.Y);
			// Clearing the selection keeps the title row from staying highlighted after a resize.
			tv.SelectedNode = null;
			// The grid follows the placeholder node's visibility, so a collapsed node hides its
			// grid.
			if (tnData.IsVisible) {
				dgv.Visible = true;
			} else {
				dgv.Visible = false;
			}
			// With a node height of 18 and a minimum grid height of 70, the expanded height is 70
			// + 18 + 9 = 97, and the collapsed height is 18 + 9 = 27.
			System.Drawing.Size tvSizeExp = new System.Drawing.Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + tn.Bounds.Height / 2);
			// The collapsed size is the title row plus half a row of margin.
			System.Drawing.Size tvSizeColl = new System.Drawing.Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);
			if (tn.IsExpanded) {
				// Setting tv.Size raises Resize and SizeChanged, which call back into this method.
				// The second pass finds the height already reached and only fits the grid to it,
				// so the calls stop.
				if (tv.Size.Height < tvSizeExp.Height) {
					tv.Size = new System.Drawing.Size(tvSizeExp.Width, tvSizeExp.Height);
				} else {
					// The grid takes whatever height the tree has beyond the collapsed height. For
					// example, a tree dragged to 120 pixels with a collapsed height of 27 gives a
					// grid 93 pixels high.
					dgv.Height = tv.Height - tvSizeColl.Height;
				}
			} else {
				// A collapsed tree shrinks to its title row.
				tv.Size = new Size(tvSizeColl.Width, tvSizeColl.Height);
			}
			// Every resize also refreshes the title's row count.
			updateTreeNodeText(ref tv, ref tn, ref dgv);
		}

		/// <summary>
		/// Update tree node count text
		/// </summary>
		/// <param name="tn"></param>
		/// <param name="dgv"></param>
		private void updateTreeNodeText(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv) {
			// The count excludes the grid's trailing new-entry row. Only the text between the
			// first '[' and the first ']' is replaced. For example, "Angles [3]" with 5 rows
			// becomes "Angles [4]". A title without both brackets keeps no count.
			int rows = dgv.Rows.Count - 1;
			int startIndex = tn.Text.IndexOf("[", System.StringComparison.Ordinal);
			int endIndex = tn.Text.IndexOf("]", System.StringComparison.Ordinal);
			if (startIndex >= 0 && endIndex >= 0) {
				// The prefix keeps the '[' and the postfix starts at ']'. For "Angles [3]", the
				// '[' is at index 7, so the prefix is "Angles [" and the postfix is "]".
				string sPrefix = tn.Text.Substring(0, startIndex + 1);
				string sPostfix = tn.Text.Substring(endIndex);
				tn.Text = sPrefix + rows.ToString() + sPostfix;
			}
		}

		/// <summary>
		/// Hides the grid and shrinks the tree to the collapsed height. For example, a node 18 high
		/// gives 18 + 9 = 27.
		/// </summary>
		private void afterCollapse(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv) {
			dgv.Visible = false;
			Size tvSizeColl = new Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);
			// The new size raises Resize and SizeChanged, and initDataGrid sees the collapsed node
			// and sets the same size again, so the calls stop.
			tv.Size = new Size(tvSizeColl.Width, tvSizeColl.Height);
		}

		/// <summary>
		/// Shows the grid and grows the tree by the grid's current height rather than by the
		/// minimum.
		/// </summary>
		private void afterExpand(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv) {
			dgv.Visible = true;
			System.Drawing.Size tvSizeExp = new System.Drawing.Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + tn.Bounds.Height / 2);
			// Only the width of the expanded size is used here. The height comes from the
			// collapsed size plus the grid height.
			System.Drawing.Size tvSizeColl = new System.Drawing.Size(tv.Size.Width, tn.Bounds.Height + tn.Bounds.Height / 2);
			// The current grid height is reused, so a grid height set by an earlier resize is kept
			// when the node is expanded again.
			tv.Size = new System.Drawing.Size(tvSizeExp.Width, dgv.Height + tvSizeColl.Height);
		}

		/// <summary>
		/// Returns whether the changed cell converts to an unsigned 32-bit number. On failure it
		/// writes back the value captured when the cell was entered.
		/// </summary>
		private bool validateUInt32Value(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e)
		{
			bool bValueEntered = false;
			try {
				// Convert returns 0 for a null cell, so a cleared cell passes. Text such as "12.5"
				// or "-1" throws, and the value saved on cell entry is put back.
				Convert.ToUInt32(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				// Reached only when the conversion did not throw, so a value such as "7" returns
				// true.
				bValueEntered = true;
			} catch {
				// Assigning Value here raises CellValueChanged again, and the second pass checks
				// the restored value.
				dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
			}
			return bValueEntered;
		}

		private bool validateDoubleValue(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
			bool bValueEntered = false;
			try {
				// A null cell converts to 0 without throwing, so clearing a number cell counts as
				// a valid edit.
				Convert.ToDouble(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				bValueEntered = true;
			} catch {
				// A non-null entry that fails to parse is cleared to null rather than restored.
				if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
					dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sTempValue;
				} else {
					dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
				}
			}
			return bValueEntered;
		}

		/// <summary>
		/// Column 0 is skipped. In the coordinates grid that is the check box column, whose bool
		/// value the string cast could not take.
		/// </summary>
		private void cellEnter(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
			// Store temporarily value in case user enters bogus value and data grid validation overwritesit
			if (e.ColumnIndex > 0) {
				m_sTempValue = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			}
		}

		#region " Windows Form Designer generated code "

		
		/// <summary>
		/// Designer component container, which Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer layout. Panel1 of the split container holds the seven trees, their splitters
		/// and grids, and Panel2 holds the preview control. This method also wires every grid,
		/// tree, toolbar and mouse event handler used below.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pal_EditLsiFile));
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			this.m_dlgOpenLsiFile = new System.Windows.Forms.OpenFileDialog();
			this.m_toolStrip = new System.Windows.Forms.ToolStrip();
			this.m_btnExpandAll = new System.Windows.Forms.ToolStripButton();
			this.m_btnCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_btnNew = new System.Windows.Forms.ToolStripButton();
			this.m_btnOpen = new System.Windows.Forms.ToolStripButton();
			this.m_btnSave = new System.Windows.Forms.ToolStripButton();
			this.m_btnSaveCopy = new System.Windows.Forms.ToolStripButton();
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
			this.m_dbc = new AeccSurveyX.DoubleBufferedGraphicsControl();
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
            this.m_btnSaveCopy,
            this.toolStripSeparator2,
            this.m_btnSettings,
            this.toolStripSeparator3,
            this.m_btnZE,
            this.m_btnZW,
            this.m_btnPan});
			this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
			this.m_toolStrip.Name = "m_toolStrip";
			this.m_toolStrip.Size = new System.Drawing.Size(1024, 25);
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
			this.m_btnExpandAll.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnCollapseAll.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnNew.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnOpen.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnSave.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
			// 
			// m_btnSaveCopy
			// 
			this.m_btnSaveCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_btnSaveCopy.Image = global::AeccSurveyX.Properties.Resources.SaveAs;
			this.m_btnSaveCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_btnSaveCopy.Name = "m_btnSaveCopy";
			this.m_btnSaveCopy.Size = new System.Drawing.Size(23, 22);
			this.m_btnSaveCopy.Text = "toolStripButton1";
			this.m_btnSaveCopy.Click += new System.EventHandler(this.m_btnSaveCopy_Click);
			this.m_btnSaveCopy.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnSettings.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnZE.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnZW.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_btnPan.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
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
			this.m_splitContainer.Size = new System.Drawing.Size(1024, 745);
			this.m_splitContainer.SplitterDistance = 627;
			this.m_splitContainer.TabIndex = 1;
			// 
			// m_dgv_VD
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_VD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.m_dgv_VD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_VD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_VD,
            this.m_colTo_VD,
            this.m_colVD_VD,
            this.m_colSE_VD});
			// Set once the columns are in: Mono's grid sizes its columns as each one is added, before its new row has their cells.
			this.m_dgv_VD.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_VD.DefaultCellStyle = dataGridViewCellStyle4;
			this.m_dgv_VD.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_VD.Location = new System.Drawing.Point(3, 479);
			this.m_dgv_VD.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_VD.Name = "m_dgv_VD";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_VD.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.m_dgv_VD.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_VD.TabIndex = 20;
			this.m_dgv_VD.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VD_CellEnter);
			this.m_dgv_VD.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VD_CellValueChanged);
			this.m_dgv_VD.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_VD_CurrentCellDirtyStateChanged);
			this.m_dgv_VD.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_VD_RowsAdded);
			this.m_dgv_VD.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_VD_RowsRemoved);
			// 
			// m_colAt_VD
			// 
			this.m_colAt_VD.HeaderText = "colAtPoint";
			this.m_colAt_VD.Name = "m_colAt_VD";
			this.m_colAt_VD.Width = 80;
			// 
			// m_colTo_VD
			// 
			this.m_colTo_VD.HeaderText = "colToPoint";
			this.m_colTo_VD.Name = "m_colTo_VD";
			this.m_colTo_VD.Width = 83;
			// 
			// m_colVD_VD
			// 
			this.m_colVD_VD.HeaderText = "colVerticalDistance";
			this.m_colVD_VD.Name = "m_colVD_VD";
			this.m_colVD_VD.Width = 123;
			// 
			// m_colSE_VD
			// 
			this.m_colSE_VD.HeaderText = "colStandard_Error";
			this.m_colSE_VD.Name = "m_colSE_VD";
			this.m_colSE_VD.Width = 117;
			// 
			// m_dgv_VA
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_VA.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.m_dgv_VA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_VA.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_VA,
            this.m_colTo_VA,
            this.m_colVA_VA,
            this.m_colSE_VA});
			this.m_dgv_VA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_VA.DefaultCellStyle = dataGridViewCellStyle7;
			this.m_dgv_VA.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_VA.Location = new System.Drawing.Point(3, 400);
			this.m_dgv_VA.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_VA.Name = "m_dgv_VA";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_VA.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
			this.m_dgv_VA.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_VA.TabIndex = 19;
			this.m_dgv_VA.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VA_CellEnter);
			this.m_dgv_VA.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_VA_CellValueChanged);
			this.m_dgv_VA.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_VA_CurrentCellDirtyStateChanged);
			this.m_dgv_VA.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_VA_RowsAdded);
			this.m_dgv_VA.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_VA_RowsRemoved);
			// 
			// m_colAt_VA
			// 
			this.m_colAt_VA.HeaderText = "colAtPoint";
			this.m_colAt_VA.Name = "m_colAt_VA";
			this.m_colAt_VA.Width = 80;
			// 
			// m_colTo_VA
			// 
			this.m_colTo_VA.HeaderText = "colToPoint";
			this.m_colTo_VA.Name = "m_colTo_VA";
			this.m_colTo_VA.Width = 83;
			// 
			// m_colVA_VA
			// 
			this.m_colVA_VA.HeaderText = "colVerticalAngle";
			this.m_colVA_VA.Name = "m_colVA_VA";
			this.m_colVA_VA.Width = 108;
			// 
			// m_colSE_VA
			// 
			this.m_colSE_VA.HeaderText = "colStandard_Error";
			this.m_colSE_VA.Name = "m_colSE_VA";
			this.m_colSE_VA.Width = 117;
			// 
			// m_dgv_SD
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_SD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.m_dgv_SD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_SD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_SD,
            this.m_colTo_SD,
            this.m_colSD_SD,
            this.m_colSE_SD});
			this.m_dgv_SD.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_SD.DefaultCellStyle = dataGridViewCellStyle10;
			this.m_dgv_SD.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_SD.Location = new System.Drawing.Point(3, 321);
			this.m_dgv_SD.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_SD.Name = "m_dgv_SD";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_SD.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
			this.m_dgv_SD.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_SD.TabIndex = 18;
			this.m_dgv_SD.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_SD_CellEnter);
			this.m_dgv_SD.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_SD_CellValueChanged);
			this.m_dgv_SD.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_SD_CurrentCellDirtyStateChanged);
			this.m_dgv_SD.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_SD_RowsAdded);
			this.m_dgv_SD.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_SD_RowsRemoved);
			// 
			// m_colAt_SD
			// 
			this.m_colAt_SD.HeaderText = "colAtPoint";
			this.m_colAt_SD.Name = "m_colAt_SD";
			this.m_colAt_SD.Width = 80;
			// 
			// m_colTo_SD
			// 
			this.m_colTo_SD.HeaderText = "colToPoint";
			this.m_colTo_SD.Name = "m_colTo_SD";
			this.m_colTo_SD.Width = 83;
			// 
			// m_colSD_SD
			// 
			this.m_colSD_SD.HeaderText = "colSlopeDistance";
			this.m_colSD_SD.Name = "m_colSD_SD";
			this.m_colSD_SD.Width = 115;
			// 
			// m_colSE_SD
			// 
			this.m_colSE_SD.HeaderText = "colStandard_Error";
			this.m_colSE_SD.Name = "m_colSE_SD";
			this.m_colSE_SD.Width = 117;
			// 
			// splitter7
			// 
			this.splitter7.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter7.Location = new System.Drawing.Point(0, 552);
			this.splitter7.Name = "splitter7";
			this.splitter7.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvVD.Size = new System.Drawing.Size(627, 76);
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
			this.splitter6.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvVA.Size = new System.Drawing.Size(627, 76);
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
			this.splitter5.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvSD.Size = new System.Drawing.Size(627, 76);
			this.m_tvSD.TabIndex = 12;
			this.m_tvSD.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSD_AfterCollapse);
			this.m_tvSD.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSD_AfterExpand);
			this.m_tvSD.SizeChanged += new System.EventHandler(this.m_tvSD_SizeChanged);
			this.m_tvSD.Resize += new System.EventHandler(this.m_tvSD_Resize);
			// 
			// m_dgv_D
			// 
			this.m_dgv_D.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_D.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
			this.m_dgv_D.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_D.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_D,
            this.m_colTo_D,
            this.m_colD_D,
            this.m_colSE_D});
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_D.DefaultCellStyle = dataGridViewCellStyle13;
			this.m_dgv_D.Location = new System.Drawing.Point(3, 242);
			this.m_dgv_D.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_D.Name = "m_dgv_D";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_D.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
			this.m_dgv_D.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_D.TabIndex = 11;
			this.m_dgv_D.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_D_CellEnter);
			this.m_dgv_D.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_D_CellValueChanged);
			this.m_dgv_D.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_D_CurrentCellDirtyStateChanged);
			this.m_dgv_D.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_D_RowsAdded);
			this.m_dgv_D.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_D_RowsRemoved);
			// 
			// m_colAt_D
			// 
			this.m_colAt_D.HeaderText = "colAtPoint";
			this.m_colAt_D.Name = "m_colAt_D";
			this.m_colAt_D.Width = 80;
			// 
			// m_colTo_D
			// 
			this.m_colTo_D.HeaderText = "colToPoint";
			this.m_colTo_D.Name = "m_colTo_D";
			this.m_colTo_D.Width = 83;
			// 
			// m_colD_D
			// 
			this.m_colD_D.HeaderText = "colDistance";
			this.m_colD_D.Name = "m_colD_D";
			this.m_colD_D.Width = 88;
			// 
			// m_colSE_D
			// 
			this.m_colSE_D.HeaderText = "colStandardError";
			this.m_colSE_D.Name = "m_colSE_D";
			this.m_colSE_D.Width = 111;
			// 
			// splitter4
			// 
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter4.Location = new System.Drawing.Point(0, 315);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvD.Size = new System.Drawing.Size(627, 76);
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
			this.splitter3.Size = new System.Drawing.Size(627, 3);
			this.splitter3.TabIndex = 8;
			this.splitter3.TabStop = false;
			// 
			// m_dgv_A
			// 
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_A.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
			this.m_dgv_A.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_A.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colFrom_A,
            this.m_colAt_A,
            this.m_colTo_A,
            this.m_colA_A,
            this.m_colSE_A});
			this.m_dgv_A.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_A.DefaultCellStyle = dataGridViewCellStyle16;
			this.m_dgv_A.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_A.Location = new System.Drawing.Point(3, 163);
			this.m_dgv_A.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_A.Name = "m_dgv_A";
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_A.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
			this.m_dgv_A.Size = new System.Drawing.Size(600, 75);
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
			this.m_colFrom_A.Width = 93;
			// 
			// m_colAt_A
			// 
			this.m_colAt_A.HeaderText = "colAtPoint";
			this.m_colAt_A.Name = "m_colAt_A";
			this.m_colAt_A.Width = 80;
			// 
			// m_colTo_A
			// 
			this.m_colTo_A.HeaderText = "colToPoint";
			this.m_colTo_A.Name = "m_colTo_A";
			this.m_colTo_A.Width = 83;
			// 
			// m_colA_A
			// 
			this.m_colA_A.HeaderText = "colAngle";
			this.m_colA_A.Name = "m_colA_A";
			this.m_colA_A.Width = 73;
			// 
			// m_colSE_A
			// 
			this.m_colSE_A.HeaderText = "colStandard_Error";
			this.m_colSE_A.Name = "m_colSE_A";
			this.m_colSE_A.Width = 117;
			// 
			// m_dgv_AZ
			// 
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_AZ.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
			this.m_dgv_AZ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dgv_AZ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colAt_AZ,
            this.m_colTo_AZ,
            this.m_colAZ_AZ,
            this.m_colSE_AZ});
			this.m_dgv_AZ.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_AZ.DefaultCellStyle = dataGridViewCellStyle19;
			this.m_dgv_AZ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_AZ.Location = new System.Drawing.Point(3, 81);
			this.m_dgv_AZ.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_AZ.Name = "m_dgv_AZ";
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_AZ.RowHeadersDefaultCellStyle = dataGridViewCellStyle20;
			this.m_dgv_AZ.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_AZ.TabIndex = 4;
			this.m_dgv_AZ.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_AZ_CellEnter);
			this.m_dgv_AZ.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_AZ_CellValueChanged);
			this.m_dgv_AZ.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_AZ_CurrentCellDirtyStateChanged);
			this.m_dgv_AZ.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_AZ_RowsAdded);
			this.m_dgv_AZ.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_AZ_RowsRemoved);
			// 
			// m_colAt_AZ
			// 
			this.m_colAt_AZ.HeaderText = "colAtPoint";
			this.m_colAt_AZ.Name = "m_colAt_AZ";
			this.m_colAt_AZ.Width = 80;
			// 
			// m_colTo_AZ
			// 
			this.m_colTo_AZ.HeaderText = "colToPoint";
			this.m_colTo_AZ.Name = "m_colTo_AZ";
			this.m_colTo_AZ.Width = 83;
			// 
			// m_colAZ_AZ
			// 
			this.m_colAZ_AZ.HeaderText = "colAzimuth";
			this.m_colAZ_AZ.Name = "m_colAZ_AZ";
			this.m_colAZ_AZ.Width = 83;
			// 
			// m_colSE_AZ
			// 
			this.m_colSE_AZ.HeaderText = "colStandard_Error";
			this.m_colSE_AZ.Name = "m_colSE_AZ";
			this.m_colSE_AZ.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.m_colSE_AZ.Width = 117;
			// 
			// m_dgv_NE
			// 
			this.m_dgv_NE.AllowUserToOrderColumns = true;
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_NE.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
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
			this.m_dgv_NE.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dgv_NE.DefaultCellStyle = dataGridViewCellStyle22;
			this.m_dgv_NE.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_dgv_NE.Location = new System.Drawing.Point(3, 3);
			this.m_dgv_NE.MinimumSize = new System.Drawing.Size(0, 70);
			this.m_dgv_NE.Name = "m_dgv_NE";
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.m_dgv_NE.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
			this.m_dgv_NE.Size = new System.Drawing.Size(600, 75);
			this.m_dgv_NE.TabIndex = 1;
			this.m_dgv_NE.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_NE_CellEnter);
			this.m_dgv_NE.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_NE_CellValueChanged);
			this.m_dgv_NE.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_dgv_NE_CurrentCellDirtyStateChanged);
			this.m_dgv_NE.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_dgv_NE_RowsAdded);
			this.m_dgv_NE.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_dgv_NE_RowsRemoved);
			// 
			// m_colFixed_NE
			// 
			dataGridViewCellStyle24.NullValue = false;
			this.m_colFixed_NE.DefaultCellStyle = dataGridViewCellStyle24;
			this.m_colFixed_NE.HeaderText = "colFixed";
			this.m_colFixed_NE.Name = "m_colFixed_NE";
			this.m_colFixed_NE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.m_colFixed_NE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.m_colFixed_NE.Width = 71;
			// 
			// m_colPN_NE
			// 
			dataGridViewCellStyle25.Format = "N0";
			dataGridViewCellStyle25.NullValue = null;
			this.m_colPN_NE.DefaultCellStyle = dataGridViewCellStyle25;
			this.m_colPN_NE.HeaderText = "colPoint ID";
			this.m_colPN_NE.Name = "m_colPN_NE";
			this.m_colPN_NE.Width = 84;
			// 
			// m_colN_NE
			// 
			dataGridViewCellStyle26.NullValue = null;
			this.m_colN_NE.DefaultCellStyle = dataGridViewCellStyle26;
			this.m_colN_NE.HeaderText = "colNorthing";
			this.m_colN_NE.Name = "m_colN_NE";
			this.m_colN_NE.Width = 86;
			// 
			// m_colE_NE
			// 
			dataGridViewCellStyle27.NullValue = null;
			this.m_colE_NE.DefaultCellStyle = dataGridViewCellStyle27;
			this.m_colE_NE.HeaderText = "colEasting";
			this.m_colE_NE.Name = "m_colE_NE";
			this.m_colE_NE.Width = 81;
			// 
			// m_colZ_NE
			// 
			dataGridViewCellStyle28.NullValue = null;
			this.m_colZ_NE.DefaultCellStyle = dataGridViewCellStyle28;
			this.m_colZ_NE.HeaderText = "colElevation";
			this.m_colZ_NE.Name = "m_colZ_NE";
			this.m_colZ_NE.Width = 90;
			// 
			// m_colSE_N_NE
			// 
			this.m_colSE_N_NE.HeaderText = "colSE_Northing";
			this.m_colSE_N_NE.Name = "m_colSE_N_NE";
			this.m_colSE_N_NE.Width = 106;
			// 
			// m_colSE_E_NE
			// 
			this.m_colSE_E_NE.HeaderText = "colSE_Easting";
			this.m_colSE_E_NE.Name = "m_colSE_E_NE";
			this.m_colSE_E_NE.Width = 101;
			// 
			// m_colSE_Z_NE
			// 
			this.m_colSE_Z_NE.HeaderText = "colSE_Elevation";
			this.m_colSE_Z_NE.Name = "m_colSE_Z_NE";
			this.m_colSE_Z_NE.Width = 110;
			// 
			// m_tvA
			// 
			this.m_tvA.BackColor = System.Drawing.Color.LightYellow;
			this.m_tvA.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tvA.Location = new System.Drawing.Point(0, 160);
			this.m_tvA.Name = "m_tvA";
			this.m_tvA.Scrollable = false;
			this.m_tvA.Size = new System.Drawing.Size(627, 76);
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
			this.splitter2.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvAZ.Size = new System.Drawing.Size(627, 79);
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
			this.splitter1.Size = new System.Drawing.Size(627, 3);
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
			this.m_tvNE.Size = new System.Drawing.Size(627, 75);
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
			this.m_dbc.Size = new System.Drawing.Size(393, 745);
			this.m_dbc.TabIndex = 1;
			this.m_dbc.Text = "doubleBufferedControl1";
			this.m_dbc.Paint += new System.Windows.Forms.PaintEventHandler(this.m_dbc_Paint);
			this.m_dbc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseDown);
			this.m_dbc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseMove);
			this.m_dbc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dbc_MouseUp);
			// 
			// Pal_EditLsiFile
			// 
			this.Controls.Add(this.m_splitContainer);
			this.Controls.Add(this.m_toolStrip);
			this.Name = "Pal_EditLsiFile";
			this.Size = new System.Drawing.Size(1024, 770);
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

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer
            // pass.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion


		#region " Form Event Handlers "
		/// <summary>
		/// The empty override does not call the base method, so this control raises no Paint event
		/// of its own, and the preview is drawn through drawGraphics instead.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the whole preview: it picks the world window, hands it and a grid spacing to
		/// the drawing control, then draws observations and points from the grids.
		/// </summary>
		public override void drawGraphics()
		{
			float gridSpacing = 0;
			// When this is true the view is refitted to the grid data on every paint. Zoom window
			// and pan clear it so that their hand-set extents survive later repaints, and zoom
			// extents sets it again.
			if (m_bDrawExtents) {
				m_rectExtents = getExtents();
			}
			// One fortieth of the mean extent side sets the grid spacing. For example, extents 400
			// wide and 200 high give (400 + 200) / 2 / 40 = 7.5. With no valid point the extents
			// are empty, the spacing is 0, and every draw call below is skipped.
			gridSpacing = ((m_rectExtents.Width + m_rectExtents.Height) / 2f) / 40;
			// The extents and spacing go to the drawing control before any draw call, so the draw
			// calls that follow map world coordinates with the current window.
			m_dbc.setGraphicsExtents(m_rectExtents, gridSpacing);

			// Angles and lines are drawn before points, so the point glyphs and labels paint on
			// top of them.
			if (m_dgv_A.Rows.Count > 0 && gridSpacing > 0) {
				drawHorizontalAngles();
			}

			if (m_dgv_D.Rows.Count > 0 && gridSpacing > 0) {
				drawHorizontalDistances();
			}

			if (m_dgv_SD.Rows.Count > 0 && gridSpacing > 0) {
				drawSlopeDistances();
			}

			// A Rows.Count above zero holds even for a grid with only its new-entry row. The row
			// checks inside each draw method filter out such empty rows.
			if (m_dgv_NE.Rows.Count > 0 && gridSpacing > 0) {
				drawPoints();
			}

			if (m_bZW) {
				// m_iPt1 ensures that the press point is converted from display to world
				// coordinates only once per drag. The drag end is converted on every paint while
				// the mouse moves. MouseUp resets the counter so the next press starts fresh.
				if (m_iPt1 == 0) {
					m_dbc.transformDisplayToWorld(ref m_pt1);
					m_iPt1 ++;
				}
				if (m_bMouseMove) {
					m_dbc.transformDisplayToWorld(ref m_pt2);
				}
				drawZW();
			}
		}

		/// <summary>
		/// Left empty. The preview is painted through drawGraphics.
		/// </summary>
		private void m_dbc_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Invalidate only queues a repaint, so callers may change state right after this call and
		/// the paint sees the final state.
		/// </summary>
		public void updateGraphics()
		{
			m_dbc.Invalidate();
		}

		/// <summary>
		/// A left press starts a zoom window or a pan, depending on which toolbar button is
		/// checked. Any other button does nothing here.
		/// </summary>
		private void m_dbc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// In zoom-window mode every press sets a new first corner, unlike pan, which guards
			// its capture with the counters.
			if (e.Button == MouseButtons.Left && m_btnZW.Checked == true) {
				m_bPan = false;
				m_bZW = true;
				m_bMouseDown = true;
				m_bDrawExtents = false;
				// The corner is stored in display pixels. drawGraphics converts it to world
				// coordinates on the next paint.
				m_pt1 = e.Location;
			}
			// Both buttons are CheckOnClick and their click handlers uncheck each other, so at
			// most one of these two branches normally runs.
			if (e.Button == MouseButtons.Left && m_btnPan.Checked == true) {
				m_bZW = false;
				m_bPan = true;
				m_bMouseDown = true;
				m_bDrawExtents = false;
                // The counters capture the start point only on the first press of a drag. They are
                // static, so every instance of this palette shares them.
                if (m_iPt1 == 0)
                {
                    m_pt1 = e.Location;
                    m_iPt1 ++;
                }
                if (m_iPt2 == 0)
                {
                    m_pt2 = e.Location;
                    m_iPt2 ++;
                }
			}
		}

		/// <summary>
		/// Updates the second drag point for zoom window, or shifts the extents for pan, then
		/// repaints.
		/// </summary>
		private void m_dbc_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_btnZW.Checked == true && m_bZW && m_bMouseDown) {
				// The second corner stays in display pixels until drawGraphics converts it during
				// the repaint queued below.
				m_pt2 = e.Location;
				m_bMouseMove = true;
			}
			// m_iPt1 > 0 requires that a press was captured in MouseDown. m_pt1 is moved to the
			// latest point after each event, so each move event shifts the extents by the step
			// since the last event, not by the full pixel offset since the press.
			if (e.Button == MouseButtons.Left && m_btnPan.Checked == true && m_bPan && m_bMouseDown && m_iPt1 > 0) {
				// A move marks the drag as moved, which a zoom-window release would otherwise
				// require.
				m_bMouseMove = true;
				m_pt2 = e.Location;
				double pan_X = 0;
				double pan_Y = 0;
				// These are pixel distances applied straight to the world extents, with no
				// scaling. Screen Y grows downward, so dragging down (m_pt1.Y < m_pt2.Y) lowers
				// the extents' Y. For example, a press at (100,100) and a move to (100,130)
				// subtract 30 from Y.
				pan_Y = System.Math.Abs(m_pt2.Y - m_pt1.Y);
				pan_X = System.Math.Abs(m_pt2.X - m_pt1.X);
				// Each branch needs a strict order on one axis and equality or a strict order on
				// the other. A move that returns exactly to the previous point matches no branch and
				// leaves the extents unchanged.
				if (m_pt1.Y < m_pt2.Y && m_pt1.X == m_pt2.X) { //Pan Down
					m_rectExtents.Y = (float)(m_rectExtents.Y - pan_Y);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanSouth;
				}
				if (m_pt1.Y > m_pt2.Y && m_pt1.X == m_pt2.X) { //Pan Up
					m_rectExtents.Y = (float)(m_rectExtents.Y + pan_Y);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanNorth;
				}
				// For example, a move from (100,100) to (90,120) subtracts 20 from Y and 10 from
				// X.
				if (m_pt1.Y < m_pt2.Y && m_pt1.X > m_pt2.X) { //Pan Left, down
					m_rectExtents.Y = (float)(m_rectExtents.Y - pan_Y);
					m_rectExtents.X = (float)(m_rectExtents.X - pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanSW;
				}
				if (m_pt1.X > m_pt2.X && m_pt1.Y == m_pt2.Y) { //Pan Left
					m_rectExtents.X = (float)(m_rectExtents.X - pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanWest;
				}
				if (m_pt1.Y > m_pt2.Y && m_pt1.X > m_pt2.X) { //Pan Left, up
					m_rectExtents.Y = (float)(m_rectExtents.Y + pan_Y);
					m_rectExtents.X = (float)(m_rectExtents.X - pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanNW;
				}
				if (m_pt1.Y > m_pt2.Y && m_pt1.X == m_pt2.X) { //Pan Up (duplicate for completness)
					m_rectExtents.Y = (float)(m_rectExtents.Y + pan_Y);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanNorth;
				}
				// For example, a move from (100,100) to (110,90) adds 10 to Y and 10 to X.
				if (m_pt1.Y > m_pt2.Y && m_pt1.X < m_pt2.X) { //Pan Right, up
					m_rectExtents.Y = (float)(m_rectExtents.Y + pan_Y);
					m_rectExtents.X = (float)(m_rectExtents.X + pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanNE;
				}
				if (m_pt1.X < m_pt2.X && m_pt1.Y == m_pt2.Y) { //Pan Right
					m_rectExtents.X = (float)(m_rectExtents.X + pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanEast;
				}
				if (m_pt1.Y < m_pt2.Y && m_pt1.X < m_pt2.X) { //Pan Right, down
					m_rectExtents.Y = (float)(m_rectExtents.Y - pan_Y);
					m_rectExtents.X = (float)(m_rectExtents.X + pan_X);
					m_dbc.Cursor = System.Windows.Forms.Cursors.PanSE;
				}
				m_pt1 = m_pt2;
			}
			// A repaint is queued on every move, even when no mode is active and no button is
			// held.
			updateGraphics();
		}

		/// <summary>
		/// Applies a zoom window, ends a pan, then clears all drag state for the next press.
		/// </summary>
		private void m_dbc_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			double lWidth = 0;
			double lHeight = 0;
			// Only a drag down-right or up-left builds a new rectangle. A drag in the other two
			// diagonal directions, or along one axis, leaves the extents as they were.
			if (e.Button == MouseButtons.Left && m_btnZW.Checked == true && m_bZW && m_bMouseMove) {
				m_bZW = false;
				PointF tmpPt1 = new PointF(m_pt1.X, m_pt1.Y);
				PointF tmpPt2 = new PointF(m_pt2.X, m_pt2.Y);
				// Only the rectangle's corner goes through graphicsTransformPoint. Its width and
				// height come from the untransformed m_pt1 and m_pt2.
				tmpPt1 = m_dbc.graphicsTransformPoint(tmpPt1);
				tmpPt2 = m_dbc.graphicsTransformPoint(tmpPt2);
				if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X) {
					lHeight = System.Math.Abs(m_pt2.Y - m_pt1.Y);
					lWidth = System.Math.Abs(m_pt2.X - m_pt1.X);
					// For example, m_pt1 (10,20) and m_pt2 (50,80) give a rectangle 40 wide and 60
					// high anchored at the transformed m_pt1.
					m_rectExtents = new RectangleF(tmpPt1.X, tmpPt1.Y, (float)lWidth, (float)lHeight);
				} else if (m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X) {
					lHeight = System.Math.Abs(m_pt2.Y - m_pt1.Y);
					lWidth = System.Math.Abs(m_pt2.X - m_pt1.X);
					// In this direction the rectangle is anchored at m_pt2, which is the
					// upper-left corner of the drag.
					m_rectExtents = new RectangleF(tmpPt2.X, tmpPt2.Y, (float)lWidth, (float)lHeight);
				}
			}
			if (e.Button == MouseButtons.Left && m_btnPan.Checked == true && m_bPan && m_bMouseDown) {
				m_bPan = false;
				// The pan cursor returns to the idle pan shape while the pan button stays checked.
				m_dbc.Cursor = System.Windows.Forms.Cursors.NoMove2D;
			}
			// The pan and zoom state is reset on any button release. NaN marks "no point captured"
			// until the next press.
			m_bMouseDown = false;
			m_bMouseMove = false;
			m_iPt1 = 0;
			m_iPt2 = 0;
            m_pt1 = new PointF(float.NaN, float.NaN);
            m_pt2 = new PointF(float.NaN, float.NaN);
			updateGraphics();
		}

		/// <summary>
		/// Draws the rubber band for the current zoom window on the drawing control's graphics,
		/// using the drag points as drawGraphics left them.
		/// </summary>
		private void drawZW()
		{
			double lHeight = 0;
			double lWidth = 0;
			// These are the same two drag directions that MouseUp accepts, so the rubber band is
			// drawn only when a release would zoom.
			if (m_pt1.Y < m_pt2.Y && m_pt2.X > m_pt1.X) {
				lHeight = System.Math.Abs(m_pt1.Y - m_pt2.Y);
				lWidth = System.Math.Abs(m_pt1.X - m_pt2.X);
				// A GDI+ pen of width 0 always draws one pixel wide, whatever transform is
				// applied.
				m_dbc.pGraphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Cyan, 0), m_pt1.X, m_pt1.Y, (float)lWidth, (float)lHeight);
			} else if (m_pt2.Y < m_pt1.Y && m_pt1.X > m_pt2.X) {
				lHeight = System.Math.Abs(m_pt2.Y - m_pt1.Y);
				lWidth = System.Math.Abs(m_pt2.X - m_pt1.X);
				m_dbc.pGraphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Cyan, 0), m_pt2.X, m_pt2.Y, (float)lWidth, (float)lHeight);
			}
		}

		/// <summary>
		/// Collects the drawable rows of the coordinate grid into SurveyPoint objects, then draws
		/// known and unknown points with their own display settings.
		/// </summary>
		private void drawPoints()
		{
			double easting = 0;
			double northing = 0;
			uint pointNum = 0;
			bool bValueEntered = true;
			// The capacity is only a size hint. Rows that fail the checks are never added.
			System.Collections.ArrayList samplePoints = new System.Collections.ArrayList(m_dgv_NE.Rows.Count);
			for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
				bValueEntered = true;
				try {
					// The grid's new-entry row has null cells. They convert to 0, so the zero test
					// below drops that row.
					pointNum = Convert.ToUInt32(m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value);
					easting = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value);
					northing = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value);
				} catch {
					bValueEntered = false;
				}
				// A point number, easting or northing of exactly 0 is treated as missing, so a
				// point sitting on a zero coordinate is not drawn.
				if (pointNum == 0 || easting == 0 || northing == 0) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					SurveyPoint pt = new SurveyPoint();
					pt.pPointNumber = pointNum;
					pt.pEasting = easting;
					pt.pNorthing = northing;
					// A Fixed cell that was never set draws as an unknown point (type 3).
					if (m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value != null) {
						// 1 = known point, 3 = unknown point
						if ((bool)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == true) {
							pt.pPointType = 1u;
						}
						if ((bool)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == false) {
							pt.pPointType = 3u;
						}
					} else {
						pt.pPointType = 3u;
					}
					samplePoints.Add(pt);
				}
			}

			for (int i = 0; i < samplePoints.Count; i++) {
				SurveyPoint spt = (SurveyPoint)samplePoints[i];
				if (spt.pPointNumber > 0 || spt.pName != "") {
					// Known points use the CP_* settings and all other points use the NCP_*
					// settings, so glyph, color, size, label font, label offset and visibility are
					// set per category.
					if (spt.pPointType == 1u) {
						m_dbc.drawPoint(spt, m_ps.CP_Pt_Glyph, new System.Drawing.Pen(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_Pt_Color), new SolidBrush(m_ps.CP_ID_Color), m_ps.CP_ID_Font, (float)m_ps.CP_Pt_Size, (SizeF)m_ps.CP_ID_Loc, m_ps.CP_Pt_Show, m_ps.CP_ID_Show);
					} else {
						m_dbc.drawPoint(spt, m_ps.NCP_Pt_Glyph, new System.Drawing.Pen(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_Pt_Color), new SolidBrush(m_ps.NCP_ID_Color), m_ps.NCP_ID_Font, (float)m_ps.NCP_Pt_Size, (SizeF)m_ps.NCP_ID_Loc, m_ps.NCP_Pt_Show, m_ps.NCP_ID_Show);
					}
				}
			}
		}

		/// <summary>
		/// Draws each complete horizontal angle row as an angle at its middle point. The whole
		/// method is skipped when the angle display setting is off.
		/// </summary>
		private void drawHorizontalAngles()
		{
			if (!m_ps.Angle_Show)
				return;
			bool bValueEntered = true;
			uint atPoint = 0;
			uint fromPoint = 0;
			uint toPoint = 0;
			double angle = 0;
			Point2d fromPt;
			Point2d atPt;
			Point2d toPt;
			for (int i = 0; i < m_dgv_A.Rows.Count; i++) {
				//Do not draw incomplete measurements
				bValueEntered = true;
				// All five cells, the standard error included, must be filled before a row is
				// drawn.
				if (m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_A.Rows[i].Cells["m_colAt_A"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_A.Rows[i].Cells["m_colTo_A"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_A.Rows[i].Cells["m_colA_A"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_A.Rows[i].Cells["m_colSE_A"].Value == null) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					try {
						fromPoint = Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value);
						atPoint = Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colAt_A"].Value);
						toPoint = Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colTo_A"].Value);
						angle = Convert.ToDouble(m_dgv_A.Rows[i].Cells["m_colA_A"].Value);
					} catch {
						bValueEntered = false;
					}
					//Convert angle to DD
					switch (m_network.pAngleUnit) {
						case 2:
							angle = ConvertAngle.toDecimalDegrees(angle, 2u);
							break;
						case 3:
							angle = ConvertAngle.toDecimalDegrees(angle, 3u);
							break;
						case 4:
							angle = ConvertAngle.toDecimalDegrees(angle, 4u);
							break;
						case 0:
							angle = ConvertAngle.toDecimalDegrees(angle, 0u);
							break;
					}
					// The endpoints are looked up by number in m_network, which setNetworkPoints
					// and the open path keep in step with the coordinate grid.
					fromPt = m_network.getPoint2d(fromPoint);
					atPt = m_network.getPoint2d(atPoint);
					toPt = m_network.getPoint2d(toPoint);
					m_dbc.drawAngle(new Pen(m_ps.Angle_Color), fromPt, atPt, toPt, angle);
				}
			}
		}

		/// <summary>
		/// Draws one line per complete horizontal distance row between its two points. The network
		/// line show flag switches both distance kinds on and off together.
		/// </summary>
		private void drawHorizontalDistances()
		{
			if (!m_ps.NetworkLine_Show)
				return;
			bool bValueEntered = true;
			uint atPoint = 0;
			uint toPoint = 0;
			Point2d atPt;
			Point2d toPt;
			for (int i = 0; i < m_dgv_D.Rows.Count; i++) {
				//Do not draw incomplete measurements
				bValueEntered = true;
				// The distance value and its standard error must be present even though only the
				// two point numbers are used for drawing.
				if (m_dgv_D.Rows[i].Cells["m_colAt_D"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_D.Rows[i].Cells["m_colTo_D"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_D.Rows[i].Cells["m_colD_D"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_D.Rows[i].Cells["m_colSE_D"].Value == null) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					try {
						atPoint = Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colAt_D"].Value);
						toPoint = Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colTo_D"].Value);
					} catch {
						bValueEntered = false;
					}
					// The same lookup by number in m_network supplies the line ends.
					atPt = m_network.getPoint2d(atPoint);
					toPt = m_network.getPoint2d(toPoint);
					m_dbc.drawLine(new Pen(m_ps.NetworkLine_Color), atPt, toPt);
				}
			}
		}

		/// <summary>
		/// Slope distances are drawn with the same pen color as horizontal distances, so the two
		/// look alike in the preview.
		/// </summary>
		private void drawSlopeDistances()
		{
			if (!m_ps.NetworkLine_Show)
				return;
			bool bValueEntered = true;
			uint atPoint = 0;
			uint toPoint = 0;
			Point2d atPt;
			Point2d toPt;
			for (int i = 0; i < m_dgv_SD.Rows.Count; i++) {
				//Do not draw incomplete measurements
				bValueEntered = true;
				if (m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value == null) {
					bValueEntered = false;
				}
				if (m_dgv_SD.Rows[i].Cells["m_colSE_SD"].Value == null) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					try {
						atPoint = Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value);
						toPoint = Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value);
					} catch {
						bValueEntered = false;
					}
					atPt = m_network.getPoint2d(atPoint);
					toPt = m_network.getPoint2d(toPoint);
					m_dbc.drawLine(new Pen(m_ps.NetworkLine_Color), atPt, toPt);
				}
			}
		}

		/// <summary>
		/// Copies point number, northing and easting from the coordinate grid into m_network.
		/// Elevation and standard errors are not copied, since only the plan position is needed for
		/// drawing.
		/// </summary>
		private void setNetworkPoints()
		{
			// The network is rebuilt from scratch on each call. A row that fails to convert is
			// dropped. Blank cells convert to 0 without throwing, so a row of empty cells is added
			// as point 0 at 0,0.
			m_network.getPoints().Clear();
			for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
				SurveyPoint pt = new SurveyPoint();
				try {
					pt.pPointNumber = Convert.ToUInt32(m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value);
					pt.pNorthing = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value);
					pt.pEasting = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value);
					m_network.addPoint(pt);
				} catch {
				}
			}
		}

		/// <summary>
		/// Get the lower left extent of the LSI points
		/// DATA CONTAINED IN THE DATAGRID.  DOES NOT GO TO DB
		/// </summary>
		/// <param name="dgv"></param>
		/// <returns>Easting, Northing</returns>
		/// <remarks></remarks>
		public Point2d getLowerLeftExtent(ref DataGridView dgv)
		{
			// Returns the minimum easting and minimum northing over the coordinate grid. It and
			// the next three methods make the same scan and differ only in the corner they return.
			double minEasting = 0;
			double minNorthing = 0;
			double maxEasting = 0;
			double maxNorthing = 0;
			double easting = 0;
			double northing = 0;
			uint pointNum = 0;
			bool bValueEntered = true;
			int i = 0;
			for (int row = 0; row < dgv.Rows.Count; row++) {
				bValueEntered = true;
				try {
					// A row counts only when all three cells convert and none is 0, the same test
					// drawPoints applies.
					pointNum = Convert.ToUInt32(dgv.Rows[row].Cells["m_colPN_NE"].Value);
					easting = Convert.ToDouble(dgv.Rows[row].Cells["m_colE_NE"].Value);
					northing = Convert.ToDouble(dgv.Rows[row].Cells["m_colN_NE"].Value);
				} catch {
					bValueEntered = false;
				}
				if (pointNum == 0 || easting == 0 || northing == 0) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					// i counts accepted rows. The first accepted row seeds both the minimums and
					// the maximums, so coordinates far from 0 are not compared against the initial
					// zeros. With no accepted row the result is (0,0).
					if (i == 0) {
						minEasting = easting;
						minNorthing = northing;
						maxEasting = easting;
						maxNorthing = northing;
					}
					if (easting < minEasting) {
						minEasting = easting;
					}
					if (northing < minNorthing) {
						minNorthing = northing;
					}
					if (easting > maxEasting) {
						maxEasting = easting;
					}
					if (northing > maxNorthing) {
						maxNorthing = northing;
					}
					i ++;
				}
			}
			return new Point2d(minEasting, minNorthing);
		}

		/// <summary>
		/// Get the upper left extent of the LSI points
		/// DATA CONTAINED IN THE DATAGRID.  DOES NOT GO TO DB
		/// </summary>
		/// <param name="dgv"></param>
		/// <returns>Easting, Northing</returns>
		/// <remarks></remarks>
		public Point2d getUpperLeftExtent(ref DataGridView dgv)
		{
			// Returns the minimum easting with the maximum northing, the corner used as the
			// preview rectangle's location.
			double minEasting = 0;
			double minNorthing = 0;
			double maxEasting = 0;
			double maxNorthing = 0;
			double easting = 0;
			double northing = 0;
			uint pointNum = 0;
			bool bValueEntered = true;
			int i = 0;
			for (int row = 0; row < dgv.Rows.Count; row++) {
				bValueEntered = true;
				try {
					pointNum = Convert.ToUInt32(dgv.Rows[row].Cells["m_colPN_NE"].Value);
					easting = Convert.ToDouble(dgv.Rows[row].Cells["m_colE_NE"].Value);
					northing = Convert.ToDouble(dgv.Rows[row].Cells["m_colN_NE"].Value);
				} catch {
					bValueEntered = false;
				}
				if (pointNum == 0 || easting == 0 || northing == 0) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					if (i == 0) {
						minEasting = easting;
						minNorthing = northing;
						maxEasting = easting;
						maxNorthing = northing;
					}
					if (easting < minEasting) {
						minEasting = easting;
					}
					if (northing < minNorthing) {
						minNorthing = northing;
					}
					if (easting > maxEasting) {
						maxEasting = easting;
					}
					if (northing > maxNorthing) {
						maxNorthing = northing;
					}
					i ++;
				}
			}
			return new Point2d(minEasting, maxNorthing);
		}

		/// <summary>
		/// Get the Upper Right extent of the LSI points
		/// DATA CONTAINED IN THE DATAGRID.  DOES NOT GO TO DB
		/// </summary>
		/// <param name="dgv"></param>
		/// <returns>Easting, Northing</returns>
		/// <remarks></remarks>
		public Point2d getUpperRightExtent(ref DataGridView dgv)
		{
			// Returns the maximum easting and maximum northing.
			double minEasting = 0;
			double minNorthing = 0;
			double maxEasting = 0;
			double maxNorthing = 0;
			double easting = 0;
			double northing = 0;
			uint pointNum = 0;
			bool bValueEntered = true;
			int i = 0;
			for (int row = 0; row < dgv.Rows.Count; row++) {
				bValueEntered = true;
				try {
					pointNum = Convert.ToUInt32(dgv.Rows[row].Cells["m_colPN_NE"].Value);
					easting = Convert.ToDouble(dgv.Rows[row].Cells["m_colE_NE"].Value);
					northing = Convert.ToDouble(dgv.Rows[row].Cells["m_colN_NE"].Value);
				} catch {
					bValueEntered = false;
				}
				if (pointNum == 0 || easting == 0 || northing == 0) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					if (i == 0) {
						minEasting = easting;
						minNorthing = northing;
						maxEasting = easting;
						maxNorthing = northing;
					}
					if (easting < minEasting) {
						minEasting = easting;
					}
					if (northing < minNorthing) {
						minNorthing = northing;
					}
					if (easting > maxEasting) {
						maxEasting = easting;
					}
					if (northing > maxNorthing) {
						maxNorthing = northing;
					}
					i ++;
				}
			}
			return new Point2d(maxEasting, maxNorthing);
		}

		/// <summary>
		/// Get the Lower Right extent of the LSI points
		/// DATA CONTAINED IN THE DATAGRID.  DOES NOT GO TO DB
		/// </summary>
		/// <param name="dgv"></param>
		/// <returns>Easting, Northing</returns>
		/// <remarks></remarks>
		public Point2d getLowerRightExtent(ref DataGridView dgv)
		{
			// Returns the maximum easting with the minimum northing.
			double minEasting = 0;
			double minNorthing = 0;
			double maxEasting = 0;
			double maxNorthing = 0;
			double easting = 0;
			double northing = 0;
			uint pointNum = 0;
			bool bValueEntered = true;
			int i = 0;
			for (int row = 0; row < dgv.Rows.Count; row++) {
				bValueEntered = true;
				try {
					pointNum = Convert.ToUInt32(dgv.Rows[row].Cells["m_colPN_NE"].Value);
					easting = Convert.ToDouble(dgv.Rows[row].Cells["m_colE_NE"].Value);
					northing = Convert.ToDouble(dgv.Rows[row].Cells["m_colN_NE"].Value);
				} catch {
					bValueEntered = false;
				}
				if (pointNum == 0 || easting == 0 || northing == 0) {
					bValueEntered = false;
				}
				if (bValueEntered) {
					if (i == 0) {
						minEasting = easting;
						minNorthing = northing;
						maxEasting = easting;
						maxNorthing = northing;
					}
					if (easting < minEasting) {
						minEasting = easting;
					}
					if (northing < minNorthing) {
						minNorthing = northing;
					}
					if (easting > maxEasting) {
						maxEasting = easting;
					}
					if (northing > maxNorthing) {
						maxNorthing = northing;
					}
					i ++;
				}
			}
			return new Point2d(maxEasting, minNorthing);
		}

		/// <summary>
		/// Builds the world window that fits every drawable point, from the corner scans above.
		/// </summary>
		public System.Drawing.RectangleF getExtents()
		{
			// The location is the upper-left corner (minimum easting, maximum northing), and the
			// size is taken from the lower-left and upper-right corners. For example, points
			// (100,200) and (300,500) give the location (100,500) and the size 200 × 300. The grid
			// is scanned three times.
			Point2d pt = getUpperLeftExtent(ref m_dgv_NE);
			PointF tmpLocation = new PointF(Convert.ToSingle(pt.X), Convert.ToSingle(pt.Y));
			Point2d pLL = getLowerLeftExtent(ref m_dgv_NE);
			// The lower-left and upper-right corners together give both the easting range and the
			// northing range.
			Point2d pUR = getUpperRightExtent(ref m_dgv_NE);
			float extWidth = Convert.ToSingle(pUR.X - pLL.X);
			float extHeight = Convert.ToSingle(pUR.Y - pLL.Y);
			SizeF tmpSize = new SizeF(extWidth, extHeight);
			return new RectangleF(tmpLocation, tmpSize);
		}

		/// <summary>
		/// Writes the grids to the given path in LSI text form and returns true only if every line
		/// was written. Both failure paths show the exception text in a message box.
		/// </summary>
		private bool writeLSIFile(string sFile)
		{
			bool bProceed = false;
			// The writer is closed only on the successful path at the end of the record loop.
			StreamWriter sw = null;
			try {
				// The file is created before anything else is formatted. If creation fails, for
				// example for an empty path, the exception is shown and false is returned with
				// nothing written.
				sw = File.CreateText(sFile);
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				return (bProceed = false);
			}
			// Ten spaces separate every field on every record line.
			string sSpace = "          ";
			// One buffer is reused for every line, headers and footers included.
			string sLine = "";
			string sDistanceUnit = "";
			string sAngleUnit = "";
			string sAngleErrorUnit = "";
			// The codes are those that setUnits produces or the opened file supplies. An unknown
			// angle code falls back to DMS, and an unknown distance code to meters. The error unit
			// always matches the angle unit.
			switch (m_iAngleUnit) {
				case 1:
					sAngleUnit = Resources.STRING_UNIT_DEC_DEGREES;
					sAngleErrorUnit = Resources.STRING_UNIT_DEC_DEGREES;
					break;
				case 2:
					sAngleUnit = Resources.STRING_UNIT_DMS;
					sAngleErrorUnit = Resources.STRING_UNIT_DMS;
					break;
				case 3:
					sAngleUnit = Resources.STRING_UNIT_GRADS;
					sAngleErrorUnit = Resources.STRING_UNIT_GRADS;
					break;
				case 4:
					sAngleUnit = Resources.STRING_UNIT_MILS;
					sAngleErrorUnit = Resources.STRING_UNIT_MILS;
					break;
				case 0:
					sAngleUnit = Resources.STRING_UNIT_RADIANS;
					sAngleErrorUnit = Resources.STRING_UNIT_RADIANS;
					break;
				default:
					sAngleUnit = Resources.STRING_UNIT_DMS;
					sAngleErrorUnit = Resources.STRING_UNIT_DMS;
					break;
			}
			switch (m_iDistanceUnit) {
				case 1:
					sDistanceUnit = Resources.STRING_UNIT_INT_FEET;
					break;
				case 2:
					sDistanceUnit = Resources.STRING_UNIT_METERS;
					break;
				case 3:
					sDistanceUnit = Resources.STRING_UNIT_US_SURVEY_FEET;
					break;
				default:
					sDistanceUnit = Resources.STRING_UNIT_METERS;
					break;
			}
			try {
                // Output order: header 1, all coordinate lines, header 2, then AZ, A, D, SD, VA
                // and VD records, then the unit footer lines.
                sLine = Resources.STRING_LSI_FILE_HEADER_1;
				sw.WriteLine(sLine);
				// The new-entry row is visited too, and the null checks below skip it because both
				// its Fixed cell and its point number are null.
				for (int i = 0; i < m_dgv_NE.Rows.Count; i++) {
					string sNEZ = "";
					string sPointID = "0";
					string sN = "";
					string sE = "";
					string sZ = "";
					string sSEN = "";
					string sSEE = "";
					string sSEZ = "";
					bool bValueEntered = true;
					bool bHasPointID = true;
					bool bHasN = true;
					bool bHasE = true;
					bool bHasZ = true;
					bool bHasSEN = true;
					bool bHasSEE = true;
					bool bHasSEZ = true;
					// A point counts as fixed only when its Fixed cell holds true.
					bool bPointFixed = false;
					// -1e+20 is the missing-value marker, the same one the open path tests for. A
					// fixed-point row with a blank northing or easting writes this marker in that
					// field.
					double dE = -1e+20;
					double dN = -1e+20;
					double dZ = -1e+20;
					double dSEN = -1e+20;
					double dSEE = -1e+20;
					double dSEZ = -1e+20;
					// Cells hold strings, because loading uses ToString and edits come from text
					// box columns. The (string) casts below rely on this. A non-string value
					// throws, and the outer catch reports the exception.
					uint pointNum = 0;
					//Do not process nonsense rows
					if (m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == null && m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value == null)
						bValueEntered = false;
					// Each flag records a blank cell before conversion. This matters because
					// Convert would turn null into 0 and overwrite the -1e+20 marker.
					if (m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value == null)
						bHasPointID = false;
					if (m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value == null)
						bHasN = false;
					if (m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value == null)
						bHasE = false;
					if (m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value == null)
						bHasZ = false;
					if (m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value == null)
						bHasSEN = false;
					if (m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value == null)
						bHasSEE = false;
					if (m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value == null)
						bHasSEZ = false;
					try {
						if (bHasPointID)
							pointNum = Convert.ToUInt32(m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value);
						if (bHasN)
							dN = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value);
						if (bHasE)
							dE = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value);
						if (bHasZ)
							dZ = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value);
						if (bHasSEN)
							dSEN = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value);
						if (bHasSEE)
							dSEE = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value);
						if (bHasSEZ)
							dSEZ = Convert.ToDouble(m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value);
					} catch {
						// One filled cell that fails to convert drops the whole row from the file.
						bValueEntered = false;
					}
					// A row whose Fixed cell and point number both hold no value is skipped; a
					// Fixed cell that was never set writes a point that is not fixed. A row where
					// any filled cell fails to convert is skipped too.
					if (bValueEntered) {
						// The nullable cast turns a null cell into null, so neither comparison
						// matches and the point stays not fixed.
						if ((bool?)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == false) {
							bPointFixed = false;
						}
						if ((bool?)m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value == true) {
							bPointFixed = true;
						}
						if (!bPointFixed) {
							// "?NEZ" marks a point that is not fixed, and " NEZ" marks a fixed
							// one. The leading space keeps both tags four characters wide.
							sNEZ = "?NEZ";
						} else {
							sNEZ = " NEZ";
						}
						// A row with a Fixed value but no point number writes "0" as its ID.
						sPointID = pointNum.ToString();
						// ToString uses the current culture, and a blank northing or easting
						// writes the marker as "-1E+20".
						sN = dN.ToString();
						sE = dE.ToString();
						// Without an elevation the Z field stays empty, leaving two separators
						// side by side.
						if (bHasZ) {
							sZ = dZ.ToString();
						}
						// Standard errors are written only for fixed points, and each one only
						// when its coordinate is also present.
						if (bPointFixed && bHasN && bHasSEN) {
							sSEN = dSEN.ToString();
						}
						if (bPointFixed && bHasE && bHasSEE) {
							sSEE = dSEE.ToString();
						}
						if (bPointFixed && bHasZ && bHasSEZ) {
							sSEZ = dSEZ.ToString();
						}
						//Create lines and write to file
						if (bPointFixed && !bHasSEZ) {
							// A fixed point with no Z error writes seven fields and one with a Z
							// error writes eight. A point that is not fixed writes five.
							sLine = sNEZ + sSpace + sPointID + sSpace + sN + sSpace + sE + sSpace + sZ + sSpace + sSEN + sSpace + sSEE;
						} else if (bPointFixed && bHasSEZ) {
							sLine = sNEZ + sSpace + sPointID + sSpace + sN + sSpace + sE + sSpace + sZ + sSpace + sSEN + sSpace + sSEE + sSpace + sSEZ;
						} else {
							sLine = sNEZ + sSpace + sPointID + sSpace + sN + sSpace + sE + sSpace + sZ;
						}
						sw.WriteLine(sLine);
					}
				}

                // The second header separates coordinate lines from observation records.
                sLine = Resources.STRING_LSI_FILE_HEADER_2;
				sw.WriteLine(sLine);
				// Each azimuth row becomes one "AZ" record.
				for (int i = 0; i < m_dgv_AZ.Rows.Count; i++) {
					string sAt = "0";
					string sTo = "";
					string sAZ = "0.0000";
					string sSDAZ = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value == null)
						bValueEntered = false;
					// The conversions here only test the cells. The record is built from the raw
					// cell text, so a value goes out exactly as typed. Convert returns 0 for null
					// without throwing, so only the At cell's null check excludes a blank row.
					try {
						Convert.ToUInt32(m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value);
						Convert.ToUInt32(m_dgv_AZ.Rows[i].Cells["m_colTo_AZ"].Value);
						Convert.ToDouble(m_dgv_AZ.Rows[i].Cells["m_colAZ_AZ"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						// The fields go out as at, to, azimuth, standard error.
						sAt = (string)m_dgv_AZ.Rows[i].Cells["m_colAt_AZ"].Value;
						sTo = (string)m_dgv_AZ.Rows[i].Cells["m_colTo_AZ"].Value;
						sAZ = (string)m_dgv_AZ.Rows[i].Cells["m_colAZ_AZ"].Value;
						sSDAZ = (string)m_dgv_AZ.Rows[i].Cells["m_colSE_AZ"].Value;
						// A null cell string concatenates as empty text, which leaves two
						// separators side by side.
						sLine = "AZ" + sSpace + sAt + sSpace + sTo + sSpace + sAZ + sSpace + sSDAZ;
						sw.WriteLine(sLine);
					}
				}
				// Each horizontal angle row becomes one "A" record with from, at and to points.
				// Only the From cell's null check excludes a blank row, and the standard error is
				// not converted.
				for (int i = 0; i < m_dgv_A.Rows.Count; i++) {
					string sFrom = "0";
					string sAt = "0";
					string sTo = "";
					string sAngle = "0.0000";
					string sSDA = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value == null)
						bValueEntered = false;
					try {
						Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value);
						Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colAt_A"].Value);
						Convert.ToUInt32(m_dgv_A.Rows[i].Cells["m_colTo_A"].Value);
						Convert.ToDouble(m_dgv_A.Rows[i].Cells["m_colA_A"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						sFrom = (string)m_dgv_A.Rows[i].Cells["m_colFrom_A"].Value;
						sAt = (string)m_dgv_A.Rows[i].Cells["m_colAt_A"].Value;
						sTo = (string)m_dgv_A.Rows[i].Cells["m_colTo_A"].Value;
						sAngle = (string)m_dgv_A.Rows[i].Cells["m_colA_A"].Value;
						sSDA = (string)m_dgv_A.Rows[i].Cells["m_colSE_A"].Value;
						sLine = "A" + sSpace + sFrom + sSpace + sAt + sSpace + sTo + sSpace + sAngle + sSpace + sSDA;
						sw.WriteLine(sLine);
					}
				}
				// Each horizontal distance row becomes one "D" record.
				for (int i = 0; i < m_dgv_D.Rows.Count; i++) {
					string sAt = "0";
					string sTo = "";
					string sDist = "0.0000";
					string sSDD = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_D.Rows[i].Cells["m_colAt_D"].Value == null)
						bValueEntered = false;
					try {
						Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colAt_D"].Value);
						Convert.ToUInt32(m_dgv_D.Rows[i].Cells["m_colTo_D"].Value);
						Convert.ToDouble(m_dgv_D.Rows[i].Cells["m_colD_D"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						sAt = (string)m_dgv_D.Rows[i].Cells["m_colAt_D"].Value;
						sTo = (string)m_dgv_D.Rows[i].Cells["m_colTo_D"].Value;
						sDist = (string)m_dgv_D.Rows[i].Cells["m_colD_D"].Value;
						sSDD = (string)m_dgv_D.Rows[i].Cells["m_colSE_D"].Value;
						sLine = "D" + sSpace + sAt + sSpace + sTo + sSpace + sDist + sSpace + sSDD;
						sw.WriteLine(sLine);
					}
				}
				// Each slope distance row becomes one "SD" record.
				for (int i = 0; i < m_dgv_SD.Rows.Count; i++) {
					string sAt = "0";
					string sTo = "";
					string sDist = "0.0000";
					string sSDd = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value == null)
						bValueEntered = false;
					try {
						Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value);
						Convert.ToUInt32(m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value);
						Convert.ToDouble(m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						sAt = (string)m_dgv_SD.Rows[i].Cells["m_colAt_SD"].Value;
						sTo = (string)m_dgv_SD.Rows[i].Cells["m_colTo_SD"].Value;
						sDist = (string)m_dgv_SD.Rows[i].Cells["m_colSD_SD"].Value;
						sSDd = (string)m_dgv_SD.Rows[i].Cells["m_colSE_SD"].Value;
						sLine = "SD" + sSpace + sAt + sSpace + sTo + sSpace + sDist + sSpace + sSDd;
						sw.WriteLine(sLine);
					}
				}
				// Each vertical angle row becomes one "VA" record.
				for (int i = 0; i < m_dgv_VA.Rows.Count; i++) {
					string sAt = "0";
					string sTo = "";
					string sVA = "0.0000";
					string sSDVA = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value == null)
						bValueEntered = false;
					try {
						Convert.ToUInt32(m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value);
						Convert.ToUInt32(m_dgv_VA.Rows[i].Cells["m_colTo_VA"].Value);
						Convert.ToDouble(m_dgv_VA.Rows[i].Cells["m_colVA_VA"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						sAt = (string)m_dgv_VA.Rows[i].Cells["m_colAt_VA"].Value;
						sTo = (string)m_dgv_VA.Rows[i].Cells["m_colTo_VA"].Value;
						sVA = (string)m_dgv_VA.Rows[i].Cells["m_colVA_VA"].Value;
						sSDVA = (string)m_dgv_VA.Rows[i].Cells["m_colSE_VA"].Value;
						sLine = "VA" + sSpace + sAt + sSpace + sTo + sSpace + sVA + sSpace + sSDVA;
						sw.WriteLine(sLine);
					}
				}
				// Each vertical distance row becomes one "VD" record.
				for (int i = 0; i < m_dgv_VD.Rows.Count; i++) {
					string sAt = "0";
					string sTo = "";
					string sVD = "0.0000";
					string sSDVD = "0.00";
					bool bValueEntered = true;
					//Do not process nonsense rows
					if (m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value == null)
						bValueEntered = false;
					try {
						Convert.ToUInt32(m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value);
						Convert.ToUInt32(m_dgv_VD.Rows[i].Cells["m_colTo_VD"].Value);
						Convert.ToDouble(m_dgv_VD.Rows[i].Cells["m_colVD_VD"].Value);
					} catch {
						bValueEntered = false;
					}
					if (bValueEntered) {
						sAt = (string)m_dgv_VD.Rows[i].Cells["m_colAt_VD"].Value;
						sTo = (string)m_dgv_VD.Rows[i].Cells["m_colTo_VD"].Value;
						sVD = (string)m_dgv_VD.Rows[i].Cells["m_colVD_VD"].Value;
						sSDVD = (string)m_dgv_VD.Rows[i].Cells["m_colSE_VD"].Value;
						sLine = "VD" + sSpace + sAt + sSpace + sTo + sSpace + sVD + sSpace + sSDVD;
						sw.WriteLine(sLine);
					}
				}
                // The footer lists units: coordinates and distances use the distance unit, and
                // azimuths and angles use the angle unit, each followed by its error unit.
                sLine = Resources.STRING_LSI_FILE_FOOTER_1;
				sw.WriteLine(sLine);
                sLine = Resources.STRING_LSI_FILE_FOOTER_2_UNITS;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_3_COORDS + sDistanceUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_4_AZ + sAngleUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_5_AZ_ERROR + sAngleErrorUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_6_A + sAngleUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_7_A_ERROR + sAngleErrorUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_8_D + sDistanceUnit;
				sw.WriteLine(sLine);
				sLine = Resources.STRING_LSI_FILE_FOOTER_9_D_ERROR + sDistanceUnit;
				sw.WriteLine(sLine);
				sw.Close();
				// The assignment inside return leaves bProceed and the returned value equal.
				return (bProceed = true);
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				return (bProceed = false);
			}
		}

		/// <summary>
		/// Clears all grids for a new file after confirming the loss of unsaved changes.
		/// </summary>
		private void m_btnNew_Click(object sender, System.EventArgs e)
		{
			// This is set before the prompt and cleared at the end whatever the answer, so the row
			// clears below never count as edits through CellValueChanged.
			m_bFileOpen = true;
            // Without unsaved changes res stays Yes and the grids are cleared with no prompt.
            // Answering No leaves everything untouched.
            DialogResult res = DialogResult.Yes;
			if (m_bIsDirty) {
                string sCaption = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
                string sMessage = Resources.STRING_WARNING_IS_DIRTY;
				res = MessageBox.Show(this, sMessage, sCaption, System.Windows.Forms.MessageBoxButtons.YesNo);
			}
            if (res == DialogResult.Yes) {
                // This sets the palette's own Text, not the palette set title that Open writes.
                this.Text = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
				m_sLsiFile = "";
				m_dgv_NE.Rows.Clear();
				m_dgv_AZ.Rows.Clear();
				m_dgv_A.Rows.Clear();
				m_dgv_D.Rows.Clear();
				m_dgv_SD.Rows.Clear();
				m_dgv_VA.Rows.Clear();
				m_dgv_VD.Rows.Clear();
				// A new empty model, so drawing no longer finds points from the previous file.
				m_network = new Network();
				// A new file takes its units from the drawing's survey settings again.
				setUnits();
				// The flag is reset after the clears, because each clear raises RowsRemoved, which
				// marks the file dirty.
				m_bIsDirty = false;
			}
			m_bFileOpen = false;
		}

		/// <summary>
		/// Asks about unsaved changes, lets the user pick a file, then reloads every grid and the
		/// network from it.
		/// </summary>
		private void m_btnOpen_Click(object sender, System.EventArgs e)
		{
			m_bFileOpen = true;
            // res carries the answer forward. Yes opens the file dialog, No skips it, and only an
            // OK from the dialog loads a file.
            DialogResult res = DialogResult.Yes;
			// The open dialog starts in the current survey project's folder.
			string proj = C3DCOM.AeccSurveyDoc.CurrentProject.Path;
			// InitialDirectory only sets where the dialog starts. The user may browse elsewhere.
			m_dlgOpenLsiFile.InitialDirectory = proj;
			if (m_bIsDirty) {
                string sCaption = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
                string sMessage = Resources.STRING_WARNING_IS_DIRTY;
				res = MessageBox.Show(this, sMessage, sCaption, System.Windows.Forms.MessageBoxButtons.YesNo);
			}
            if (res == DialogResult.Yes) {
				// The dialog's result replaces the Yes, so Cancel reaches the end with nothing
				// changed.
				res = m_dlgOpenLsiFile.ShowDialog(this);
			}
            if (res == DialogResult.OK)
            {
                // The title becomes the resource caption, then " - ", then the chosen path.
                this.m_palSet.Text = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
				m_sLsiFile = m_dlgOpenLsiFile.FileName;
				this.m_palSet.Text = this.m_palSet.Text + " - " + m_sLsiFile;
				// Zoom and pan modes are dropped and the next paint fits the view to the loaded
				// points.
				m_bDrawExtents = true;
				m_bPan = false;
				m_bZW = false;
				// Each clear raises RowsRemoved, which updates the row count and rebuilds the old
				// network before it is replaced below.
				m_dgv_NE.Rows.Clear();
				m_dgv_AZ.Rows.Clear();
				m_dgv_A.Rows.Clear();
				m_dgv_D.Rows.Clear();
				m_dgv_SD.Rows.Clear();
				m_dgv_VA.Rows.Clear();
				m_dgv_VD.Rows.Clear();
				// The repaint is only queued, and happens after the loading below.
				updateGraphics();
				m_network = new Network();
				m_sLsiFile = m_dlgOpenLsiFile.FileName;
				// The parser fills the model passed by reference, so m_network must be the fresh
				// instance created above.
				LSI_Parser.readFile(m_sLsiFile, ref m_network);
				// An opened file's own units replace the units taken from the drawing, and they
				// are used when the file is saved again.
				m_iAngleUnit = m_network.pAngleUnit;
				m_iDistanceUnit = m_network.pDistanceUnit;

				//Set up grids for editing
				//put network point data into grids
				SurveyPoint[] networkPointArray = m_network.getSurveyPoints();
				// The grid was just cleared, so the row added on each pass is row i.
				for (int i = 0; i < networkPointArray.Length; i++) {
					SurveyPoint networkPoint = networkPointArray[i];
					// Rows.Add raises RowsAdded, which updates the bracketed count in the title.
					m_dgv_NE.Rows.Add();
					// 1 = known point
					if (networkPoint.pPointType == 1u) {
						// Setting cell values raises CellValueChanged, and m_bFileOpen keeps those
						// changes from marking the file dirty.
						m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value = true;
					} else {
						m_dgv_NE.Rows[i].Cells["m_colFixed_NE"].Value = false;
					}
					// Values are stored as strings because writeLSIFile casts observation cells to
					// string and cellEnter casts cells to string.
					m_dgv_NE.Rows[i].Cells["m_colPN_NE"].Value = networkPoint.pPointNumber.ToString();
					// -1e+20 marks a missing value
					if (networkPoint.pNorthing != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colN_NE"].Value = networkPoint.pNorthing.ToString();
					}
					if (networkPoint.pEasting != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colE_NE"].Value = networkPoint.pEasting.ToString();
					}
					if (networkPoint.pElevation != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colZ_NE"].Value = networkPoint.pElevation.ToString();
					}
					if (networkPoint.pNorthingStandardError != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colSE_N_NE"].Value = networkPoint.pNorthingStandardError.ToString();
					}
					if (networkPoint.pEastingStandardError != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colSE_E_NE"].Value = networkPoint.pEastingStandardError.ToString();
					}
					if (networkPoint.pElevationStandardError != -1e+20) {
						m_dgv_NE.Rows[i].Cells["m_colSE_Z_NE"].Value = networkPoint.pElevationStandardError.ToString();
					}
				}

				//put network observation data into grids
				Observation[] observationArray = m_network.getObservations();
				// The angle, distance and vertical type codes are tested separately, so one
				// observation can add rows to several grids. For example, a type-4 angle with a
				// type-0 distance fills both an azimuth row and a slope distance row.
				for (int i = 0; i < observationArray.Length; i++) {
					Observation observation = observationArray[i];
					//Azimuth
					if (observation.pAngleType == 4u) {
						// Azimuth rows hold at, to, azimuth and standard error, in the grid's
						// column order.
						string[] str = { observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pAngle.ToString(), observation.pAngleStandardError.ToString() };
						m_dgv_AZ.Rows.Add(str);
					}
					//Horizontal angle
					if (observation.pAngleType == 0u) {
						string[] str = { observation.pFromNumber.ToString(), observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pAngle.ToString(), observation.pAngleStandardError.ToString() };
						m_dgv_A.Rows.Add(str);
					}
					//Horizontal distance
					if (observation.pDistanceType == 1u) {
						string[] str ={observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pDistance.ToString(), observation.pDistanceStandardError.ToString()};
						m_dgv_D.Rows.Add(str);
					}
					//Slope distance
					if (observation.pDistanceType == 0u) {
						string[] str = { observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pDistance.ToString(), observation.pDistanceStandardError.ToString() };
						m_dgv_SD.Rows.Add(str);
					}
					//Vertical Angle
					if (observation.pVerticalType == 0u) {
						string[] str = { observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pVertical.ToString(), observation.pVerticalStandardError.ToString() };
						m_dgv_VA.Rows.Add(str);
					}
					//Vertical distance
					if (observation.pVerticalType == 2u) {
						string[] str = { observation.pAtNumber.ToString(), observation.pToNumber.ToString(), observation.pVertical.ToString(), observation.pVerticalStandardError.ToString() };
						m_dgv_VD.Rows.Add(str);
					}
				}
				// m_network now holds the file's points, so the queued paint can resolve
				// observation point numbers.
				updateGraphics();
				// RefreshEdit reloads the value of a cell still in edit mode, so an open editor
				// shows the loaded data rather than stale text.
				m_dgv_NE.RefreshEdit();
				m_dgv_AZ.RefreshEdit();
				m_dgv_A.RefreshEdit();
				m_dgv_D.RefreshEdit();
				m_dgv_SD.RefreshEdit();
				m_dgv_VA.RefreshEdit();
				m_dgv_VD.RefreshEdit();
			}
			m_bFileOpen = false;
		}

		/// <summary>
		/// Writes back to the path last opened.
		/// </summary>
		private void m_btnSave_Click(object sender, System.EventArgs e)
		{
			// With no file opened the path is empty, and the write reports the failure and returns
			// false. The dirty flag is cleared only on a successful write.
			bool bWrote = writeLSIFile(m_sLsiFile);
			if (bWrote)
				this.m_bIsDirty = false;
		}

		/// <summary>
		/// Writes the grids to a path chosen in the save dialog. The dialog warns before replacing
		/// an existing file.
		/// </summary>
		private void m_btnSaveCopy_Click(object sender, System.EventArgs e)
		{
            DialogResult res = DialogResult.Yes;
			m_dlgSaveLsiFile.OverwritePrompt = true;
			m_dlgSaveLsiFile.Title = Resources.STRING_DLG_SAVE_COPY_OF_LSI_FILE;
			if (res == DialogResult.Yes) {
				// The dialog always opens, and only an OK writes the copy. A copy never changes
				// m_sLsiFile or the dirty flag.
				res = m_dlgSaveLsiFile.ShowDialog(this);
			}
			if (res == DialogResult.OK) {
				writeLSIFile(m_dlgSaveLsiFile.FileName);
			}
		}
		// Event handler for "Expand/Collapse" 
		private void m_tvNE_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			// Each tree's collapse and expand events route to the shared helpers with that tree's
			// own node and grid.
			afterCollapse(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
		}

		private void m_tvAZ_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
		}

		private void m_tvA_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvA, ref m_tnA, ref m_dgv_A);
		}

		private void m_tvD_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvD, ref m_tnD, ref m_dgv_D);
		}

		private void m_tvSD_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
		}

		private void m_tvVA_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
		}

		private void m_tvVD_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterCollapse(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
		}

		private void m_tvNE_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
		}

		private void m_tvAZ_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
		}

		private void m_tvA_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvA, ref m_tnA, ref m_dgv_A);
		}

		private void m_tvD_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvD, ref m_tnD, ref m_dgv_D);
		}

		private void m_tvSD_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
		}

		private void m_tvVA_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
		}

		private void m_tvVD_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			afterExpand(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
		}

		/// <summary>
		/// Resize and SizeChanged both call initDataGrid, so one size change places the grid twice.
		/// The second call finds the height already set and changes nothing.
		/// </summary>
		private void m_tvNE_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
		}

		private void m_tvAZ_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
		}

		private void m_tvA_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
		}

		private void m_tvD_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
		}

		private void m_tvSD_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
		}

		private void m_tvVD_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
		}

		private void m_tvVA_Resize(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
		}

		/// <summary>
		/// SizeChanged mirrors the Resize handlers.
		/// </summary>
		private void m_tvNE_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvNE, ref m_tnNE, ref m_tnNE_Data, ref m_dgv_NE);
		}

		private void m_tvAZ_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvAZ, ref m_tnAZ, ref m_tnAZ_Data, ref m_dgv_AZ);
		}

		private void m_tvA_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvA, ref m_tnA, ref m_tnA_Data, ref m_dgv_A);
		}

		private void m_tvD_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvD, ref m_tnD, ref m_tnD_Data, ref m_dgv_D);
		}

		private void m_tvSD_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvSD, ref m_tnSD, ref m_tnSD_Data, ref m_dgv_SD);
		}

		private void m_tvVA_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvVA, ref m_tnVA, ref m_tnVA_Data, ref m_dgv_VA);
		}

		private void m_tvVD_SizeChanged(object sender, System.EventArgs e)
		{
			initDataGrid(ref m_tvVD, ref m_tnVD, ref m_tnVD_Data, ref m_dgv_VD);
		}

		/// <summary>
		/// Each grid records its entered cell's value so a rejected edit can be undone.
		/// </summary>
		private void m_dgv_NE_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_NE, sender, e);
		}

		private void m_dgv_AZ_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_AZ, sender, e);
		}

		private void m_dgv_A_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_A, sender, e);
		}

		private void m_dgv_D_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_D, sender, e);
		}

		private void m_dgv_SD_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_SD, sender, e);
		}

		private void m_dgv_VA_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_VA, sender, e);
		}

		private void m_dgv_VD_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			cellEnter(ref m_dgv_VD, sender, e);
		}

		/// <summary>
		/// Validates an edited coordinate cell and, when the edit is accepted outside loading,
		/// marks the file dirty and rebuilds the network. The changed column is found from which
		/// cell in the row is selected, not from e.ColumnIndex, so a value set in code on an
		/// unselected cell validates nothing.
		/// </summary>
		private void m_dgv_NE_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValueEntered = true;
			bool bValidValue = false;
			// Any exception here, such as a non-string value in the duplicate check's cast, is
			// swallowed and leaves bValidValue as it stood.
			try {

				//Check box for m_colFixed_NE changed?
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colFixed_NE"].Selected) {
					// Any change to the Fixed check box is accepted, since a bool needs no
					// parsing.
					bValidValue = true;
				}

				//uint cell
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Selected) {
					// Duplicates are compared as strings, so "5" and "05" count as different IDs.
					// A duplicate restores the value that was saved on cell entry.
					for (int k = 0; k < m_dgv_NE.Rows.Count; k++) {
						string sPointID = (string)m_dgv_NE.Rows[k].Cells["m_colPN_NE"].Value;
						if (k != e.RowIndex && sPointID == (string)m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Value) {
							bValueEntered = false;
							break;
						}
					}
					if (bValueEntered) {
						// Only an ID that no other row uses reaches the number check.
						bValidValue = validateUInt32Value(ref m_dgv_NE, sender, e);
					} else {
						// Writing the saved value raises CellValueChanged again, and that pass
						// runs the duplicate check on the restored text.
						m_dgv_NE.Rows[e.RowIndex].Cells["m_colPN_NE"].Value = m_sTempValue;
					}
				}

				//double cell
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colN_NE"].Selected) {
					// Northing, easting, elevation and their standard errors all go through the
					// same double check.
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colE_NE"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colZ_NE"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_N_NE"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_E_NE"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}
				if (m_dgv_NE.Rows[e.RowIndex].Cells["m_colSE_Z_NE"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_NE, sender, e);
				}

			} catch {
			}
			// m_bFileOpen keeps loading from marking the file dirty. Invalidate only queues a
			// repaint, so the network points are rebuilt before the paint reads them.
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
				setNetworkPoints();
			}
		}

		/// <summary>
		/// Azimuth edits do not change point positions, so unlike the coordinate grid this handler
		/// does not rebuild the network.
		/// </summary>
		private void m_dgv_AZ_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colAt_AZ"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_AZ, sender, e);
				}
				if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colTo_AZ"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_AZ, sender, e);
				}
				if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colAZ_AZ"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_AZ, sender, e);
				}
				if (m_dgv_AZ.Rows[e.RowIndex].Cells["m_colSE_AZ"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_AZ, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// The three point columns take unsigned numbers, and the angle and its error take doubles.
		/// </summary>
		private void m_dgv_A_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_A.Rows[e.RowIndex].Cells["m_colFrom_A"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_A, sender, e);
				}
				if (m_dgv_A.Rows[e.RowIndex].Cells["m_colAt_A"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_A, sender, e);
				}
				if (m_dgv_A.Rows[e.RowIndex].Cells["m_colTo_A"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_A, sender, e);
				}
				if (m_dgv_A.Rows[e.RowIndex].Cells["m_colA_A"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_A, sender, e);
				}
				if (m_dgv_A.Rows[e.RowIndex].Cells["m_colSE_A"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_A, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// Distance rows follow the same split: point columns unsigned, value and error double.
		/// </summary>
		private void m_dgv_D_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_D.Rows[e.RowIndex].Cells["m_colAt_D"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_D, sender, e);
				}
				if (m_dgv_D.Rows[e.RowIndex].Cells["m_colTo_D"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_D, sender, e);
				}
				if (m_dgv_D.Rows[e.RowIndex].Cells["m_colD_D"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_D, sender, e);
				}
				if (m_dgv_D.Rows[e.RowIndex].Cells["m_colSE_D"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_D, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// Slope distance rows use the same checks as horizontal distances.
		/// </summary>
		private void m_dgv_SD_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colAt_SD"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_SD, sender, e);
				}
				if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colTo_SD"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_SD, sender, e);
				}
				if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colSD_SD"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_SD, sender, e);
				}
				if (m_dgv_SD.Rows[e.RowIndex].Cells["m_colSE_SD"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_SD, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// Vertical angle rows use the same checks.
		/// </summary>
		private void m_dgv_VA_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colAt_VA"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_VA, sender, e);
				}
				if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colTo_VA"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_VA, sender, e);
				}
				if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colVA_VA"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_VA, sender, e);
				}
				if (m_dgv_VA.Rows[e.RowIndex].Cells["m_colSE_VA"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_VA, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// Vertical distance rows use the same checks.
		/// </summary>
		private void m_dgv_VD_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool bValidValue = false;
			try {
				if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colAt_VD"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_VD, sender, e);
				}
				if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colTo_VD"].Selected) {
					bValidValue = validateUInt32Value(ref m_dgv_VD, sender, e);
				}
				if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colVD_VD"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_VD, sender, e);
				}
				if (m_dgv_VD.Rows[e.RowIndex].Cells["m_colSE_VD"].Selected) {
					bValidValue = validateDoubleValue(ref m_dgv_VD, sender, e);
				}
			} catch {
			}
			if (bValidValue && !m_bFileOpen) {
				m_bIsDirty = true;
				updateGraphics();
			}
		}

		/// <summary>
		/// Each Expand raises the tree's AfterExpand, which shows the grid and grows the tree.
		/// </summary>
		private void m_btnExpandAll_Click(object sender, System.EventArgs e)
		{
			m_tnNE.Expand();
			m_tnAZ.Expand();
			m_tnA.Expand();
			m_tnD.Expand();
			m_tnSD.Expand();
			m_tnVA.Expand();
			m_tnVD.Expand();
		}

		/// <summary>
		/// Each Collapse raises AfterCollapse, which hides the grid and shrinks the tree.
		/// </summary>
		private void m_btnCollapseAll_Click(object sender, System.EventArgs e)
		{
			m_tnNE.Collapse();
			m_tnAZ.Collapse();
			m_tnA.Collapse();
			m_tnD.Collapse();
			m_tnSD.Collapse();
			m_tnVA.Collapse();
			m_tnVD.Collapse();
		}

		/// <summary>
		/// A removed coordinate row changes the points that can be drawn, so the count, the dirty
		/// flag and the network are all updated.
		/// </summary>
		private void m_dgv_NE_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
			// The network is rebuilt after a removal so that the drawing no longer finds the
			// removed point numbers.
			setNetworkPoints();
		}

		/// <summary>
		/// Removing an observation row marks the file dirty and refreshes the title count. The
		/// network is left as it is.
		/// </summary>
		private void m_dgv_AZ_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
		}

		private void m_dgv_A_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvA, ref m_tnA, ref m_dgv_A);
		}

		private void m_dgv_D_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvD, ref m_tnD, ref m_dgv_D);
		}

		private void m_dgv_SD_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
		}

		private void m_dgv_VA_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
		}

		private void m_dgv_VD_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			updateGraphics();
			m_bIsDirty = true;
			updateTreeNodeText(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
		}

		/// <summary>
		/// Adding a row only refreshes the count. The edit that fills the row is what marks the
		/// file dirty.
		/// </summary>
		private void m_dgv_NE_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvNE, ref m_tnNE, ref m_dgv_NE);
		}

		private void m_dgv_AZ_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvAZ, ref m_tnAZ, ref m_dgv_AZ);
		}

		private void m_dgv_A_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvA, ref m_tnA, ref m_dgv_A);
		}

		private void m_dgv_D_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvD, ref m_tnD, ref m_dgv_D);
		}

		private void m_dgv_SD_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvSD, ref m_tnSD, ref m_dgv_SD);
		}

		private void m_dgv_VA_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvVA, ref m_tnVA, ref m_dgv_VA);
		}

		private void m_dgv_VD_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			updateTreeNodeText(ref m_tvVD, ref m_tnVD, ref m_dgv_VD);
		}

		/// <summary>
		/// The view is refitted to the coordinate grid on the next paint, undoing zoom window and
		/// pan.
		/// </summary>
		private void m_btnZE_Click(object sender, System.EventArgs e)
		{
			m_bDrawExtents = true;
			updateGraphics();
		}

		/// <summary>
		/// Switches the preview cursor to match zoom window's new state, and turns pan off when
		/// zoom window is clicked.
		/// </summary>
		private void m_btnZW_Click(object sender, System.EventArgs e)
		{
			// CheckOnClick has already flipped Checked before Click runs, so Checked holds the new
			// state. Zoom window and pan exclude each other.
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
			// Pan is unchecked whether zoom window was just turned on or off.
			if (m_btnPan.Checked == true) {
				m_btnPan.Checked = false;
				m_bDrawExtents = false;
			}
		}

		/// <summary>
		/// Switches the cursor to match pan's new state, and turns zoom window off when pan is
		/// clicked.
		/// </summary>
		private void m_btnPan_Click(object sender, System.EventArgs e)
		{
			// Checked already holds the toggled state, as for zoom window.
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
		/// Left empty.
		/// </summary>
		private void Form_EditLsiFile_Move(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A repaint is queued only on OK, so the preview is redrawn with the display settings the
		/// draw methods then read from m_ps.
		/// </summary>
		private void m_btnSettings_Click(object sender, System.EventArgs e)
		{
			DialogResult dlgRes = m_dlgSettings.ShowDialog(this);
			if (dlgRes == DialogResult.OK) {
				updateGraphics();
			}
		}

		private void m_dgv_NE_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			// The edit is committed as soon as the cell turns dirty, so CellValueChanged fires
			// without waiting for the cell to lose focus. A check box toggle registers at once
			// this way.
			if (m_dgv_NE.IsCurrentCellDirty)
				m_dgv_NE.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// The azimuth, distance and vertical grids commit edits at once, the same way as the
		/// coordinate grid.
		/// </summary>
		private void m_dgv_AZ_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			if (m_dgv_AZ.IsCurrentCellDirty)
				m_dgv_AZ.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void m_dgv_D_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			if (m_dgv_D.IsCurrentCellDirty)
				m_dgv_D.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void m_dgv_SD_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			if (m_dgv_SD.IsCurrentCellDirty)
				m_dgv_SD.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void m_dgv_VA_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			if (m_dgv_VA.IsCurrentCellDirty)
				m_dgv_VA.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void m_dgv_VD_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			if (m_dgv_VD.IsCurrentCellDirty)
				m_dgv_VD.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		#endregion
		#region "PaletteSet.MouseEnter Event"

		/// <summary>
		/// Every toolbar button is wired to this handler.
		/// </summary>
		private void PaletteSet_MouseEnter(object sender, System.EventArgs e)
		{
			// Focus moves into the palette when the pointer enters a toolbar button.
			Focus();
		}

		#endregion
	}
}
