/*
 * Hosts a Civil 3D panel that checks survey breakline figures for problems and lists each finding
 * in a grid with a zoom link. Each section pairs a TreeView with a DataGridView. The tree has one
 * bold header node and an empty child node, and the grid is laid over that child. Expanding,
 * collapsing or resizing the tree moves, shows or hides, and resizes the grid. The settings grid
 * holds a check box and a threshold for each test. The Run button clears every result grid and
 * runs the checked tests, building a temporary lightweight polyline from each figure to intersect
 * or explode. It then expands the sections that got rows and writes the counts into their headers;
 * a zoom cell centers the drawing view on that row's coordinates.
 */
using System;
using Autodesk.AECC.Interop.Land;
using Autodesk.AECC.Interop.Survey;
using Autodesk.AECC.Interop.UiLand;
using Autodesk.AECC.Interop.Roadway;
using Autodesk.AECC.Interop.UiRoadway;

using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using System.IO;
using System.Windows.Forms ;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace AeccSurveyX
{
	public class Pal_DtmQaCheck : UserControl
	{
		/// <summary>
		/// Gives access to the AutoCAD application, drawing database and survey database; shared
		/// with the caller when one is passed to the constructor, otherwise created here.
		/// </summary>
		private Civil3dApi m_c3d ;
		/// <summary>
		/// Threshold for the segment-length test; set only when the settings cell in row 1 parses
		/// as a double, and compared against lengths rounded to the survey distance precision.
		/// </summary>
		private double m_dMaxSegmentLength ;
		/// <summary>
		/// Threshold parsed from settings row 2; it stays 0 until that cell holds a parsable
		/// number.
		/// </summary>
		private double m_dMaxZ ;
		/// <summary>
		/// Threshold parsed from settings row 3; it stays 0 until that cell holds a parsable
		/// number.
		/// </summary>
		private double m_dMinZ ;
		private uint m_iAngleUnit ;
		private uint m_iDistanceUnit ;
		private Network m_network ;
		private OpenFileDialog m_dlgOpenFile ;
		private ImageList m_il ;
		private ToolStrip m_toolStrip ;
		private ToolStripButton m_btnOpen ;
		/// <summary>
		/// Path of the current check file; empty means none, which makes Save show its dialog. New
		/// and Run clear it.
		/// </summary>
		private string m_sDtmQaCheckFile ;
		/// <summary>
		/// Text a settings value cell held before editing; the validators write it back into the
		/// cell when the new text fails to parse.
		/// </summary>
		private string m_sCurrentValue ;
		/// <summary>
		/// Each section has a header node (the one users expand) and an empty "_Data" child whose
		/// bounds give the position where the section's grid is laid.
		/// </summary>
		private TreeNode m_tnSettings ;
		private TreeNode m_tnSettings_Data ;
		private TreeNode m_tnXBL ;
		private TreeNode m_tnXBL_Data ;
		private TreeNode m_tnZPlus ;
		private TreeNode m_tnZPlus_Data ;
		private TreeNode m_tnZLess ;
		private TreeNode m_tnZLess_Data ;
		private TreeNode m_tnSL ;
		private TreeNode m_tnSL_Data ;
		/// <summary>
		/// Read only by the New button to decide whether to ask before discarding; Open, Run and
		/// the settings handlers use isDirty() instead.
		/// </summary>
		private bool m_bIsDirty ;
		/// <summary>
		/// Set by New and Open; Open resets it to false once its dialog closes.
		/// </summary>
		private bool m_bFileOpen ;
		private ToolStripButton m_btnExpandAll ;
		private ToolStripButton m_btnCollapseAll ;
		private ToolStripSeparator toolStripSeparator1 ;
		private ToolStripSeparator toolStripSeparator2 ;
		private ToolStripButton m_btnNew ;
		private ToolStripButton m_btnSave ;
		private SaveFileDialog m_dlgSaveFile ;
		private TreeView m_tvSettings ;
		private TreeView m_tvXBL ;
		private TreeView m_tvSL ;
		private Splitter splitter1 ;
		private Splitter splitter2 ;
		private DataGridView m_dgv_Settings ;
		private DataGridView m_dgv_XBL ;
		private DataGridView m_dgv_ZPlus ;
		private Splitter splitter3 ;
		private Panel m_panel ;
		private DataGridView m_dgv_ZLess ;
		private Splitter splitter4 ;
		private TreeView m_tvZPlus ;
		private TreeView m_tvZLess ;
		private Splitter splitter5 ;
		private DataGridView m_dgv_SL ;
		private DataGridViewTextBoxColumn m_colOID_ZLess ;
		private DataGridViewTextBoxColumn m_colX_ZLess ;
		private DataGridViewTextBoxColumn m_colY_ZLess ;
		private DataGridViewTextBoxColumn m_colZ_ZLess ;
		private DataGridViewLinkColumn m_colView_ZLess ;
		private ToolStripButton m_btnRun ;
		private DataGridViewCheckBoxColumn m_colCheck_Settings ;
		private DataGridViewTextBoxColumn m_colOption_Settings ;
		private DataGridViewTextBoxColumn m_colValue_Settings ;
		private DataGridViewTextBoxColumn m_colOID_ZPlus ;
		private DataGridViewTextBoxColumn m_colX_ZPlus ;
		private DataGridViewTextBoxColumn m_colY_ZPlus ;
		private DataGridViewTextBoxColumn m_colZ_ZPlus ;
		private DataGridViewLinkColumn m_colView_ZPlus ;
		private DataGridViewTextBoxColumn m_colFigure_SL ;
		private DataGridViewTextBoxColumn m_colLength_SL ;
		private DataGridViewTextBoxColumn m_colMidpointX_SL ;
		private DataGridViewTextBoxColumn m_colMidpointY_SL ;
		private DataGridViewLinkColumn m_colView_SL ;
		private DataGridViewTextBoxColumn m_colFigure_XBL ;
		private DataGridViewTextBoxColumn m_colFigureX_XBL ;
		private DataGridViewTextBoxColumn m_colX_XBL ;
		private DataGridViewTextBoxColumn m_colY_XBL ;
		private DataGridViewLinkColumn m_colView_XBL ;
		private System.ComponentModel.IContainer components ;

		/// <summary>
		/// InitializeComponent must run first because initializeUI reads and changes the controls
		/// it creates.
		/// </summary>
		public Pal_DtmQaCheck( ) {
			InitializeComponent( ) ;
			m_c3d = new Civil3dApi( ) ;
			initializeUI( ) ;
		}

		/// <summary>
		/// A null c3d falls back to a new Civil3dApi, so m_c3d is never null once construction
		/// ends.
		/// </summary>
		public Pal_DtmQaCheck( ref Civil3dApi c3d ) {
			InitializeComponent( ) ;
			if ( c3d != null ) {
				m_c3d = c3d ;
			} else {
				m_c3d = new Civil3dApi( ) ;
			}
			initializeUI( ) ;
		}

		/// <summary>
		/// Builds the five sections, fills the four fixed settings rows and sets localized texts;
		/// the last step places each grid once the nodes have bounds.
		/// </summary>
		private void initializeUI( ) {
			//Populate the UI
			m_il = UiResImageList.ImageList ;

			//Globals
			m_dMaxSegmentLength = 0 ;
			// Zero thresholds mean nothing was entered yet.
			m_dMaxZ = 0 ;
			m_dMinZ = 0 ;

			m_btnCollapseAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_COLLAPSE_ALL ;
			m_btnExpandAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_EXPAND_ALL ;
			m_btnNew.ToolTipText = Properties.Resources.STRING_TOOL_TIP_NEW_DTM_CHECK ;
			m_btnOpen.ToolTipText = Properties.Resources.STRING_TOOL_TIP_OPEN_DTM_CHECK ;
			m_btnSave.ToolTipText = Properties.Resources.STRING_TOOL_TIP_SAVE_DTM_CHECK ;
			m_btnRun.Text = Properties.Resources.STRING_CHECK_COMPLIANCE ;
			m_btnRun.ToolTipText = Properties.Resources.STRING_TOOL_TIP_CHECK_COMPLIANCE ;

			m_iAngleUnit = 0 ;
			m_bIsDirty = false ;
			m_bFileOpen = false ;
			m_sCurrentValue = "" ;
			// Tooltips and button text come from localized resources and replace the placeholder
			// texts set by the designer.
			m_network = new Network() ;

			//Set Dialog Properties
			m_dlgOpenFile.Title = Properties.Resources.STRING_SELECT_DTM_QA_CHECK_FILE ;
			// The same filter is used for both the open and save dialogs.
			m_dlgOpenFile.Filter = Properties.Resources.STRING_DTM_QA_CHECK_FILES_FILTER ; 
			m_dlgSaveFile.Title = Properties.Resources.STRING_SAVE_DTM_QA_CHECK_FILE ;
			m_dlgSaveFile.Filter = Properties.Resources.STRING_DTM_QA_CHECK_FILES_FILTER ; 

			//Point File Name
			m_sDtmQaCheckFile = "" ;

			//Create the settings node
			m_tvSettings.Controls.Add(m_dgv_Settings);
			// Making the grid a child control of the tree lets initDataGrid position it in the
			// tree's client coordinates, over the data node.
			m_tnSettings = new TreeNode();
			m_tnSettings.Text = Properties.Resources.STRING_SETTINGS_COLON ;
			m_tnSettings_Data = new TreeNode();
			m_tnSettings.Nodes.Add(m_tnSettings_Data) ;

			// A bold font is given only to the header node; the empty data node keeps the tree's
			// font.
			m_tnSettings.NodeFont = new System.Drawing.Font(m_tvSettings.Font, FontStyle.Bold );
			m_tvSettings.Nodes.Add(m_tnSettings) ;
			m_tvSettings.SelectedNode = null ;

			// Only the settings section starts expanded, so its grid shows at start-up and the
			// result sections start collapsed.
			m_tnSettings.Expand( ) ;


			//Create the crossing breaklines node
			m_tvXBL.Controls.Add( m_dgv_XBL ) ;
			// Same pattern as the settings section: the grid goes into the tree and sits over an
			// empty child node.
			m_tnXBL = new TreeNode();
			m_tnXBL.Text = Properties.Resources.STRING_CROSSING_BREAKLINES ;
			m_tnXBL_Data = new TreeNode();
			m_tnXBL.Nodes.Add(m_tnXBL_Data) ;

			m_tnXBL.NodeFont = new System.Drawing.Font(m_tvXBL.Font, FontStyle.Bold );
			m_tvXBL.Nodes.Add(m_tnXBL) ;
			m_tvXBL.SelectedNode = null ;

			//Create Surface Lines Count Node
			m_tvSL.Controls.Add( m_dgv_SL ) ;
			m_tnSL = new TreeNode();
			m_tnSL.Text = Properties.Resources.STRING_LENGTHS_GREATER_THAN ;
			m_tnSL_Data = new TreeNode();
			m_tnSL.Nodes.Add(m_tnSL_Data) ;

			m_tnSL.NodeFont = new System.Drawing.Font(m_tvSL.Font, FontStyle.Bold );
			m_tvSL.Nodes.Add(m_tnSL) ;
			m_tvSL.SelectedNode = null ;

			//Create Z+ Node
			m_tvZPlus.Controls.Add( m_dgv_ZPlus ) ;
			m_tnZPlus = new TreeNode();
			m_tnZPlus.Text = Properties.Resources.STRING_ELEVS_GREATER_THAN ;
			m_tnZPlus_Data = new TreeNode();
			m_tnZPlus.Nodes.Add(m_tnZPlus_Data) ;

			m_tnZPlus.NodeFont = new System.Drawing.Font(m_tvZPlus.Font, FontStyle.Bold );
			m_tvZPlus.Nodes.Add(m_tnZPlus) ;
			m_tvZPlus.SelectedNode = null ;

			//Create Z- Node
			m_tvZLess.Controls.Add( m_dgv_ZLess ) ;
			m_tnZLess = new TreeNode();
			m_tnZLess.Text = Properties.Resources.STRING_ELEVS_LESS_THAN ;
			m_tnZLess_Data = new TreeNode();
			m_tnZLess.Nodes.Add(m_tnZLess_Data) ;

			m_tnZLess.NodeFont = new System.Drawing.Font(m_tvZLess.Font, FontStyle.Bold );
			m_tvZLess.Nodes.Add(m_tnZLess) ;
			m_tvZLess.SelectedNode = null ;


			//INITIALIZE TEXT

			//Print out the header for each table for each node.
			//Settings
			m_colCheck_Settings.HeaderText = "" ;
			// The settings grid is addressed elsewhere by index: column 0 is the check box, column
			// 1 the option label, column 2 the value, and rows 0 to 3 are the four tests in the
			// order added below.
			m_colOption_Settings.HeaderText = Properties.Resources.STRING_SETTING ;
			m_colValue_Settings.HeaderText = Properties.Resources.STRING_VALUE ;
			// Rows are added in code because the designer sets AllowUserToAddRows to false.
			m_dgv_Settings.Rows.Add(4);
			// Row 0 has no threshold, so its value cell is read-only and shows Yes or No to mirror
			// the check box.
			m_dgv_Settings.Rows[0].Cells["m_colCheck_Settings"].Value = true ;
			m_dgv_Settings.Rows[0].Cells["m_colOption_Settings"].Value = Properties.Resources.STRING_CHECK_FOR_CROSSING_BREAKLINES ;
			m_dgv_Settings.Rows[0].Cells["m_colOption_Settings"].ReadOnly = true ;
			m_dgv_Settings.Rows[0].Cells["m_colValue_Settings"].ReadOnly = true ;
			m_dgv_Settings.Rows[0].Cells["m_colValue_Settings"].Value = Properties.Resources.STRING_YES ;

			// Rows 1 to 3 start checked with an empty, editable value; Run skips a test whose
			// value is still empty.
			m_dgv_Settings.Rows[1].Cells["m_colCheck_Settings"].Value = true ;
			m_dgv_Settings.Rows[1].Cells["m_colOption_Settings"].Value = Properties.Resources.STRING_CHECK_FOR_SEGMENTS_GREATER_THAN ;
			m_dgv_Settings.Rows[1].Cells["m_colOption_Settings"].ReadOnly = true ;
			m_dgv_Settings.Rows[1].Cells["m_colValue_Settings"].ReadOnly = false ;
			m_dgv_Settings.Rows[1].Cells["m_colValue_Settings"].Value = "" ;

			m_dgv_Settings.Rows[2].Cells["m_colCheck_Settings"].Value = true ;
			m_dgv_Settings.Rows[2].Cells["m_colOption_Settings"].Value = Properties.Resources.STRING_CHECK_FOR_ELEVS_GREATER_THAN ;
			m_dgv_Settings.Rows[2].Cells["m_colOption_Settings"].ReadOnly = true ;
			m_dgv_Settings.Rows[2].Cells["m_colValue_Settings"].ReadOnly = false ;
			m_dgv_Settings.Rows[2].Cells["m_colValue_Settings"].Value = "" ;

			m_dgv_Settings.Rows[3].Cells["m_colCheck_Settings"].Value = true ;
			m_dgv_Settings.Rows[3].Cells["m_colOption_Settings"].Value = Properties.Resources.STRING_CHECK_FOR_ELEV_LESS_THAN ;
			m_dgv_Settings.Rows[3].Cells["m_colOption_Settings"].ReadOnly = true ;
			m_dgv_Settings.Rows[3].Cells["m_colValue_Settings"].ReadOnly = false ;
			m_dgv_Settings.Rows[3].Cells["m_colValue_Settings"].Value = "" ;

			//Surface Figures
			m_colFigure_XBL.HeaderText = Properties.Resources.STRING_FIGURE ;
			// Header texts are cell labels only; result rows are filled by column Name
			// ("m_colX_XBL" and so on), not by header.
			m_colFigureX_XBL.HeaderText = Properties.Resources.STRING_CROSSES_WITH_FIGURE ;
			m_colX_XBL.HeaderText = Properties.Resources.STRING_EASTING ;
			m_colY_XBL.HeaderText = Properties.Resources.STRING_NORTHING  ;
			m_colView_XBL.HeaderText = Properties.Resources.STRING_ZOOM_TO ;

			//Surface Lines
			m_colFigure_SL.HeaderText = Properties.Resources.STRING_FIGURE ;
			m_colLength_SL.HeaderText = Properties.Resources.STRING_LENGTH ;
			m_colMidpointX_SL.HeaderText = Properties.Resources.STRING_MIDPOINT_EASTING ;
			m_colMidpointY_SL.HeaderText = Properties.Resources.STRING_MIDPOINT_NORTHING  ;
			m_colView_SL.HeaderText = Properties.Resources.STRING_ZOOM_TO ;

			//Z+
			m_colOID_ZPlus.HeaderText = Properties.Resources.STRING_OBJECT_ID ;
			m_colX_ZPlus.HeaderText = Properties.Resources.STRING_EASTING ;
			m_colY_ZPlus.HeaderText = Properties.Resources.STRING_NORTHING  ;
			m_colZ_ZPlus.HeaderText = Properties.Resources.STRING_ELEVATION ;
			m_colView_ZPlus.HeaderText = Properties.Resources.STRING_ZOOM_TO ;

			//Z-
			m_colOID_ZLess.HeaderText = Properties.Resources.STRING_OBJECT_ID ;
			m_colX_ZLess.HeaderText = Properties.Resources.STRING_EASTING ;
			m_colY_ZLess.HeaderText = Properties.Resources.STRING_NORTHING  ;
			m_colZ_ZLess.HeaderText = Properties.Resources.STRING_ELEVATION ;
			m_colView_ZLess.HeaderText = Properties.Resources.STRING_ZOOM_TO ;

			// Sizing runs here for each section because the nodes now have bounds; later the
			// trees' Resize and SizeChanged handlers call it again.
			initDataGrid(ref m_tvSettings, ref m_tnSettings, ref m_tnSettings_Data, ref m_dgv_Settings);
			initDataGrid(ref m_tvXBL, ref m_tnXBL, ref m_tnXBL_Data, ref m_dgv_XBL);
			initDataGrid(ref m_tvSL, ref m_tnSL, ref m_tnSL_Data, ref m_dgv_SL);
			initDataGrid(ref m_tvZPlus, ref m_tnZPlus, ref m_tnZPlus_Data, ref m_dgv_ZPlus);
			initDataGrid(ref m_tvZLess, ref m_tnZLess, ref m_tnZLess_Data, ref m_dgv_ZLess);
		}

		//call this method every time one of the TreeView UI elements is resized
		private void initDataGrid(ref TreeView tv, ref TreeNode tn, ref TreeNode tnData, ref DataGridView dgv) {
			// Any null argument makes the call do nothing.
			if(tv != null && tn != null && tnData != null && dgv != null) {				
				//Set size of the data grid view
				dgv.Width = tv.Width - 30 - tn.Bounds.Location.X;           

				//Set the location of the DGV
				dgv.Location = new Point(tnData.Bounds.Location.X, tnData.Bounds.Location.Y) ;

				//Make sure the control has no node selected
				tv.SelectedNode = null ;

				//Set visibility of the DGV
				if(tnData.IsVisible)
					dgv.Visible = true ;
				else
					dgv.Visible = false ;

				//Check the expanded state of the node and resize accordingly
				Size sExpandedSize = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + ((tn.Bounds.Height/2)));
				// The collapsed height is one and a half node heights with integer division: 16
				// gives 16 + 8 = 24 px and 17 gives 17 + 8 = 25 px.
				Size sCollapsedSize = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height/2));
				// When expanded, a tree that is too short is grown first. Setting tv.Size raises
				// Resize and SizeChanged, which call this method again. That nested call takes the
				// else branch and fits the grid to the height left under the header.
				if(tn.IsExpanded) {
					if(tv.Size.Height < sExpandedSize.Height)
						tv.Size = new Size(sExpandedSize.Width, sExpandedSize.Height) ;
					else
						dgv.Height = tv.Height - sCollapsedSize.Height ;
				} else {
					// A collapsed section shrinks to its header row; the grid was already hidden
					// above because the data node is not visible.
					tv.Size = new Size(sCollapsedSize.Width, sCollapsedSize.Height) ;
				}
			}          
		}

		/// <summary>
		/// Runs from the AfterCollapse handlers, so it also follows Collapse() calls made in code
		/// by Run, Collapse All and deleteContents.
		/// </summary>
		private void afterCollapse(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv) {
			//Hide the grid that was being shown
			dgv.Visible = false ;

			//Shrink the tree
			Size sCollapsedSize = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height/2));
			//Resize
			tv.Size = new Size(sCollapsedSize.Width, sCollapsedSize.Height) ;
		}

		/// <summary>
		/// Runs from the AfterExpand handlers. The tree becomes the grid's current height plus the
		/// collapsed header height, so a grid stretched by an earlier initDataGrid keeps its size.
		/// sExpandedSize supplies only the width.
		/// </summary>
		private void afterExpand(ref TreeView tv, ref TreeNode tn, ref DataGridView dgv) {
			//Make it visible
			dgv.Visible = true ;
			Size sExpandedSize = new Size(tv.Width, dgv.MinimumSize.Height + tn.Bounds.Height + ((tn.Bounds.Height/2)));
			Size sCollapsedSize = new Size(tv.Size.Width, tn.Bounds.Height + (tn.Bounds.Height/2));

			//Resize
			tv.Size = new Size(sExpandedSize.Width, dgv.Height + sCollapsedSize.Height) ;
		}

		//validators 
		private bool validateUInt32Value( ref DataGridView dgv, object sender, DataGridViewCellEventArgs e ) {
			bool bOK = false ;

			try {
				UInt32 x ;
				// The parsed number is discarded; the call only tests whether the cell text
				// converts, and any conversion error (non-numeric, negative, too large) restores
				// m_sCurrentValue.
				x = Convert.ToUInt32(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ;
				bOK = true ;

			} catch {
				//Reset to previious value
				dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sCurrentValue ;
			}

			return bOK ;
		}

		private bool validateDoubleValue( ref DataGridView dgv, object sender, DataGridViewCellEventArgs e ) {

			bool bOK = false ;

			try {
				double x ;
				x = Convert.ToDouble(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ;
				bOK = true ;

			} catch {
				//Reset to previious value
				dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_sCurrentValue ;
			}

			return bOK ;
		}

		/// <summary>
		/// The empty override does not call base.OnPaint, so the control's own Paint event is not
		/// raised; child controls still paint themselves.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {

		}

		/// <summary>
		/// Asks before discarding only when m_bIsDirty is set; when it isn't, the results are
		/// cleared without a prompt.
		/// </summary>
		private void m_btnNew_Click(object sender, EventArgs e) {
			m_bFileOpen = true ;

			DialogResult dr = System.Windows.Forms.DialogResult.Yes;

			if (m_bIsDirty) {
				String sCaption = Properties.Resources.STRING_NEW_DTM_QA_CHECK ;
				String sMessage = Properties.Resources.STRING_WARNING_DTM_QA_CHECK_DISCARD ;

				dr = MessageBox.Show( this, sMessage, sCaption, MessageBoxButtons.YesNo) ;
			}


			// Yes is also the default when no prompt was shown. Clearing the file name makes the
			// next Save ask for a path.
			if (dr == System.Windows.Forms.DialogResult.Yes) {		
				m_sDtmQaCheckFile = "" ;

				//Call delete Contents
				deleteContents( ) ;
			}
		}

		/// <summary>
		/// Unlike New, the prompt here depends on isDirty(), that is, on whether any result grid
		/// has rows.
		/// </summary>
		private void m_btnOpen_Click(object sender, EventArgs e) {
			m_bFileOpen = true ;

			DialogResult dr = System.Windows.Forms.DialogResult.Yes;

			//Check for unsaved changes
			if (isDirty()) {
				String sCaption = Properties.Resources.STRING_OPEN_DTM_QA_CHECK_FILE ;
				String sMessage = Properties.Resources.STRING_WARNING_DTM_QA_CHECK_DISCARD ;
				dr = MessageBox.Show( this, sMessage, sCaption, MessageBoxButtons.YesNo) ;
			}


			// The file dialog opens only after the user agrees to discard results, or when there
			// was nothing to discard.
			if (dr == System.Windows.Forms.DialogResult.Yes) {
				dr = m_dlgOpenFile.ShowDialog(this) ;
			}

			// The flag is reset whatever the dialog returned.
			m_bFileOpen = false ;
		}

		/// <summary>
		/// dr starts as Yes, so the first test depends only on whether a file name is held.
		/// </summary>
		private void m_btnSave_Click(object sender, EventArgs e) {
			DialogResult dr = System.Windows.Forms.DialogResult.Yes;	
			m_dlgSaveFile.OverwritePrompt = true ;

			if(dr == System.Windows.Forms.DialogResult.Yes && m_sDtmQaCheckFile == "")
				dr = m_dlgSaveFile.ShowDialog(this) ;

			// writeFile receives the path chosen in the dialog, and only when the dialog returned
			// OK.
			if(dr == System.Windows.Forms.DialogResult.OK)
				writeFile(m_dlgSaveFile.FileName);

		}

		/// <summary>
		/// The five AfterCollapse and five AfterExpand handlers differ only in which tree, header
		/// node and grid they pass.
		/// </summary>
		private void m_tvSettings_AfterCollapse(object sender, TreeViewEventArgs e) {
			afterCollapse(ref m_tvSettings, ref m_tnSettings, ref m_dgv_Settings);
		}

		private void m_tvXBL_AfterCollapse(object sender, TreeViewEventArgs e) {
			afterCollapse(ref m_tvXBL, ref m_tnXBL, ref m_dgv_XBL);
		}

		private void m_tvSL_AfterCollapse(object sender, TreeViewEventArgs e) {
			afterCollapse(ref m_tvSL, ref m_tnSL, ref m_dgv_SL);
		}

		private void m_tvZPlus_AfterCollapse(object sender, TreeViewEventArgs e) {
			afterCollapse(ref m_tvZPlus, ref m_tnZPlus, ref m_dgv_ZPlus);
		}

		private void m_tvZLess_AfterCollapse(object sender, TreeViewEventArgs e) {
			afterCollapse(ref m_tvZLess, ref m_tnZLess, ref m_dgv_ZLess);
		}

		private void m_tvSettings_AfterExpand(object sender, TreeViewEventArgs e) {
			afterExpand(ref m_tvSettings, ref m_tnSettings, ref m_dgv_Settings);
		}

		private void m_tvXBL_AfterExpand(object sender, TreeViewEventArgs e) {
			afterExpand(ref m_tvXBL, ref m_tnXBL, ref m_dgv_XBL);
		}

		private void m_tvSL_AfterExpand(object sender, TreeViewEventArgs e) {
			afterExpand(ref m_tvSL, ref m_tnSL, ref m_dgv_SL);
		}

		private void m_tvZPlus_AfterExpand(object sender, TreeViewEventArgs e) {
			afterExpand(ref m_tvZPlus, ref m_tnZPlus, ref m_dgv_ZPlus);
		}

		private void m_tvZLess_AfterExpand(object sender, TreeViewEventArgs e) {
			afterExpand(ref m_tvZLess, ref m_tnZLess, ref m_dgv_ZLess);
		}

		/// <summary>
		/// Both Resize and SizeChanged are wired to the same re-layout, so one size change runs
		/// initDataGrid twice. The settings grid's own SizeChanged is also wired to
		/// m_tvSettings_SizeChanged.
		/// </summary>
		private void m_tvSettings_Resize(object sender, EventArgs e) {
			initDataGrid(ref m_tvSettings, ref m_tnSettings, ref m_tnSettings_Data, ref m_dgv_Settings);
		}

		private void m_tvXBL_Resize(object sender, EventArgs e) {
			initDataGrid(ref m_tvXBL, ref m_tnXBL, ref m_tnXBL_Data, ref m_dgv_XBL);
		}

		private void m_tvSL_Resize(object sender, EventArgs e) {
			initDataGrid(ref m_tvSL, ref m_tnSL, ref m_tnSL_Data, ref m_dgv_SL);
		}

		private void m_tvZPlus_Resize(object sender, EventArgs e) {
			initDataGrid(ref m_tvZPlus, ref m_tnZPlus, ref m_tnZPlus_Data, ref m_dgv_ZPlus);
		}

		private void m_tvZLess_Resize(object sender, EventArgs e) {
			initDataGrid(ref m_tvZLess, ref m_tnZLess, ref m_tnZLess_Data, ref m_dgv_ZLess);
		}

		private void m_tvSettings_SizeChanged(object sender, EventArgs e) {
			initDataGrid(ref m_tvSettings, ref m_tnSettings, ref m_tnSettings_Data, ref m_dgv_Settings);
		}

		private void m_m_tvXBL_SizeChanged(object sender, EventArgs e) {
			initDataGrid(ref m_tvXBL, ref m_tnXBL, ref m_tnXBL_Data, ref m_dgv_XBL);
		}

		private void m_tvSL_SizeChanged(object sender, EventArgs e) {
			initDataGrid(ref m_tvSL, ref m_tnSL, ref m_tnSL_Data, ref m_dgv_SL);
		}

		private void m_tvZPlus_SizeChanged(object sender, EventArgs e) {
			initDataGrid(ref m_tvZPlus, ref m_tnZPlus, ref m_tnZPlus_Data, ref m_dgv_ZPlus);
		}

		private void m_tvZLess_SizeChanged(object sender, EventArgs e) {
			initDataGrid(ref m_tvZLess, ref m_tnZLess, ref m_tnZLess_Data, ref m_dgv_ZLess);
		}

		/// <summary>
		/// Each Expand() or Collapse() call fires that tree's AfterExpand or AfterCollapse handler,
		/// which resizes the section.
		/// </summary>
		private void m_btnExpandAll_Click(object sender, EventArgs e) {
			m_tnSettings.Expand();
			m_tnXBL.Expand();
			m_tnSL.Expand();
			m_tnZPlus.Expand();
			m_tnZLess.Expand();
		}

		private void m_btnCollapseAll_Click(object sender, EventArgs e) {
			m_tnSettings.Collapse();
			m_tnXBL.Collapse();
			m_tnSL.Collapse();
			m_tnZPlus.Collapse();
			m_tnZLess.Collapse();
		}

		/// <summary>
		/// Only clicks on the zoom-link column of a data row do anything; header clicks come with
		/// RowIndex -1.
		/// </summary>
		private void m_dgv_XBL_CellClick( object sender, DataGridViewCellEventArgs e ) {
			if(m_dgv_XBL.Rows.Count > 0 && e.RowIndex >= 0) {
				if( e.ColumnIndex == m_dgv_XBL.Rows[e.RowIndex].Cells["m_colView_XBL"].ColumnIndex ) {
					try {
						// The cells hold rounded coordinates stored as text. A missing or
						// unparsable value throws, the catch below swallows it, and no zoom
						// happens.
						double x = Convert.ToDouble(m_dgv_XBL["m_colX_XBL", e.RowIndex].Value) ;	
						double y = Convert.ToDouble(m_dgv_XBL["m_colY_XBL", e.RowIndex].Value) ;

						zoomTo(x, y) ;
					}
					catch 
					{
					}
				}
			}
		}

		/// <summary>
		/// Surface-line rows zoom to the stored midpoint of the long segment rather than to a
		/// vertex.
		/// </summary>
		private void m_dgv_SL_CellClick( object sender, DataGridViewCellEventArgs e ) {		
			if( e.RowIndex >= 0 && e.ColumnIndex == m_dgv_SL.Rows[e.RowIndex].Cells["m_colView_SL"].ColumnIndex ){
				try {
					double x = Convert.ToDouble(m_dgv_SL["m_colMidpointX_SL", e.RowIndex].Value) ;		
					double y = Convert.ToDouble(m_dgv_SL["m_colMidpointY_SL", e.RowIndex].Value) ;
					zoomTo(x, y) ;
				}
				catch 
				{
				}
			}
		}

		/// <summary>
		/// Same zoom behaviour as the other result grids, reading the easting and northing columns.
		/// </summary>
		private void m_dgv_ZPlus_CellClick( object sender, DataGridViewCellEventArgs e ) {
			if( m_dgv_ZPlus.Rows.Count > 0 && e.RowIndex >= 0 && e.ColumnIndex == m_dgv_ZPlus.Rows[e.RowIndex].Cells["m_colView_ZPlus"].ColumnIndex ) {
				try {
					double x = Convert.ToDouble(m_dgv_ZPlus["m_colX_ZPlus", e.RowIndex].Value) ;		
					double y = Convert.ToDouble(m_dgv_ZPlus["m_colY_ZPlus", e.RowIndex].Value) ;
					zoomTo(x, y) ;
				}
				catch 
				{
				}
			}
		}

		private void m_dgv_ZLess_CellClick( object sender, DataGridViewCellEventArgs e ) {
			if(m_dgv_ZLess.Rows.Count > 0 && e.RowIndex >= 0 && e.ColumnIndex == m_dgv_ZLess.Rows[e.RowIndex].Cells["m_colView_ZLess"].ColumnIndex){
				try {
					double x = Convert.ToDouble(m_dgv_ZLess["m_colX_ZLess", e.RowIndex].Value) ;		
					double y = Convert.ToDouble(m_dgv_ZLess["m_colY_ZLess", e.RowIndex].Value) ;
					zoomTo(x, y) ;
				}
				catch 
				{
				}
			}
		}

		/// <summary>
		/// Runs the checked tests. Any results already listed are discarded, after a prompt when
		/// there are some.
		/// </summary>
		private void m_btnRun_Click(object sender, EventArgs e) {
			DialogResult dr = System.Windows.Forms.DialogResult.Yes;

			if (isDirty()) {
				String sCaption = Properties.Resources.STRING_NEW_DTM_QA_CHECK ;
				String sMessage = Properties.Resources.STRING_WARNING_DTM_QA_CHECK_DISCARD ;

				dr = MessageBox.Show( this, sMessage, sCaption, MessageBoxButtons.YesNo) ;
			}


			if (dr == System.Windows.Forms.DialogResult.Yes) {
				//Run DTM QA Check
				//Clean up settings
				for(int i = 1; i < m_dgv_Settings.Rows.Count; i++) {
					m_dgv_Settings.UpdateCellValue(2, i);
					m_dgv_Settings[2, i].Selected = false ;
				}
				m_sDtmQaCheckFile = "" ;

				//Delete all items in the DataGridViews
				deleteContents( ) ;

				//Crossing Breaklines
				if((bool)m_dgv_Settings[0, 0].Value) {
					checkCrossingBreaklines() ;
					removeDuplicates_XBL() ;
				}

				//Segments greater than
				if(((bool)m_dgv_Settings[0, 1].Value) && ((string)m_dgv_Settings[2, 1].Value != "")) {
					checkSegmentsGreaterThan() ;
				}

				//Elev greater than
				if(((bool)m_dgv_Settings[0, 2].Value) && ((string)m_dgv_Settings[2, 2].Value != "")) {
					checkElevationsGreaterThan() ;
				}	

				//Elev less than
				if(((bool)m_dgv_Settings[0, 3].Value) && ((string)m_dgv_Settings[2, 3].Value != "")) {
					checkElevationsLessThan() ;
				}           

				//Expands all TreeNodes with items in DataGridViews        
				if(m_dgv_SL.Rows.Count > 0) {
					m_tnSL.Expand() ;
				}
				else {
					m_tnSL.Collapse() ;
				}

				if(m_dgv_XBL.Rows.Count > 0) {
					m_tnXBL.Expand() ;
				}
				else {
					m_tnXBL.Collapse() ;
				}

				if(m_dgv_ZLess.Rows.Count > 0) {
					m_tnZLess.Expand() ;
				}
				else {
					m_tnZLess.Collapse() ;
				}

				if(m_dgv_ZPlus.Rows.Count > 0) {
					m_tnZPlus.Expand() ;
				}
				else {
					m_tnZPlus.Collapse() ;
				}

				//Update the tree node text to the selected values
				updateTreeNodeText( ) ;
			}
		}

		private void m_dgv_Settings_CellContentClick( object sender, DataGridViewCellEventArgs e ) {

			//Crossing Breaklines check box was clicked
			if(e.RowIndex == 0 && e.ColumnIndex == 0) {
				// The check box value is toggled in code here. Row 0 also swaps its read-only
				// value text between Yes and No to match.
				if((bool)m_dgv_Settings.Rows[0].Cells[0].Value) {
					m_dgv_Settings.Rows[0].Cells[0].Value = false ;
					m_dgv_Settings.Rows[0].Cells[2].Value = Properties.Resources.STRING_NO ;
				}
				else {
					m_dgv_Settings.Rows[0].Cells[0].Value = true ;
					m_dgv_Settings.Rows[0].Cells[2].Value = Properties.Resources.STRING_YES ;
				}

				// UpdateCellValue makes the grid repaint the changed cells straight away.
				m_dgv_Settings.UpdateCellValue(0, 0);
				m_dgv_Settings.UpdateCellValue(2, 0);

			}

			//Segments greater than check box was clicked
			if(e.ColumnIndex == 0 && e.RowIndex == 1) {
				// Rows 1 to 3 flip only the check box. Their value cell is refreshed, but its text
				// stays as the user typed it.
				if((bool)m_dgv_Settings[0, 1].Value)
					m_dgv_Settings[0, 1].Value = false;
				else
					m_dgv_Settings[0, 1].Value = true;

				m_dgv_Settings.UpdateCellValue(0, 1);
				m_dgv_Settings.UpdateCellValue(2, 1);
			}

			//Elevations greater than check box was clicked
			if(e.ColumnIndex == 0 && e.RowIndex == 2) {
				if((bool)m_dgv_Settings[0, 2].Value)
					m_dgv_Settings[0, 2].Value = false;
				else
					m_dgv_Settings[0, 2].Value = true;

				m_dgv_Settings.UpdateCellValue(0, 2);
				m_dgv_Settings.UpdateCellValue(2, 2);
			}

			//Elevations less than check box was clicked
			if(e.ColumnIndex == 0 && e.RowIndex == 3) {
				if((bool)m_dgv_Settings[0, 3].Value)
					m_dgv_Settings[0, 3].Value = false;
				else
					m_dgv_Settings[0, 3].Value = true;

				m_dgv_Settings.UpdateCellValue(0, 3);
				m_dgv_Settings.UpdateCellValue(2, 3);
			}
		}

		/// <summary>
		/// Entering a cell offers to clear existing results, because a changed setting makes them
		/// stale.
		/// </summary>
		private void m_dgv_Settings_CellEnter(object sender, DataGridViewCellEventArgs e) {
			// The test is false only for column 1, row 2; entering any other cell, check boxes
			// included, runs the body.
			if((e.ColumnIndex != 0 && e.RowIndex != 2) || e.ColumnIndex != 1) {
				DialogResult dr = System.Windows.Forms.DialogResult.Yes;

				if (isDirty()) {
					String sCaption = Properties.Resources.STRING_NEW_DTM_QA_CHECK ;
					String sMessage = Properties.Resources.STRING_WARNING_DTM_QA_CHECK_DISCARD ;

					dr = MessageBox.Show( this, sMessage, sCaption, MessageBoxButtons.YesNo) ;
				}

				// When the user answers No, the results stay and the threshold fields are not
				// touched.
				if (dr == System.Windows.Forms.DialogResult.Yes) {
					//Delete all items in the DataGridViews
					deleteContents( ) ;

					// Value cells of rows 1 to 3 first record their current text for rollback and
					// then, if it parses, copy it into the matching threshold field.
					if(e.ColumnIndex == 2 && e.RowIndex == 1)
					{
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMaxSegmentLength = Convert.ToDouble(m_dgv_Settings[2, 1].Value.ToString()) ;
					}

					if(e.ColumnIndex == 2 && e.RowIndex == 2) {
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMaxZ = Convert.ToDouble(m_dgv_Settings[2, 2].Value.ToString()) ;
					}

					if(e.ColumnIndex == 2 && e.RowIndex == 3) {
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMinZ = Convert.ToDouble(m_dgv_Settings[2, 3].Value.ToString()) ;					
					}

					// The grid repaints the entered cell so a rolled-back value shows at once.
					m_dgv_Settings.UpdateCellValue(e.ColumnIndex, e.RowIndex);
				}
			}
		}

		/// <summary>
		/// Fires on every committed cell change, including the changes that the other handlers and
		/// the validators make in code.
		/// </summary>
		private void m_dgv_Settings_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			// Limits handling to value cells (column 2) of threshold rows 1 to 3; row 0 and the
			// check box and label columns are skipped.
			if(e.RowIndex > 0 && e.ColumnIndex > 1) {
				//Ignore if in selected state and value = ""
				if(m_dgv_Settings[e.ColumnIndex, e.RowIndex].Selected && (string)m_dgv_Settings[e.ColumnIndex, e.RowIndex].Value == "") {
					return ;
				}
				try {
					// Each of these three calls validates the changed cell named by e, whichever
					// value cell is selected.
					if(m_dgv_Settings[2, 1].Selected){
						validateDoubleValue(ref m_dgv_Settings, sender, e) ;
					}

					if(m_dgv_Settings[2, 2].Selected) {
						validateDoubleValue(ref m_dgv_Settings, sender, e) ;
					}

					if(m_dgv_Settings[2, 3].Selected) {
						validateDoubleValue(ref m_dgv_Settings, sender, e) ;
					}

					// With "25.5" entered in row 1, m_dMaxSegmentLength becomes 25.5. With text
					// that does not parse, the field keeps its old value.
					if(e.ColumnIndex == 2 && e.RowIndex == 1)
					{
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMaxSegmentLength = Convert.ToDouble(m_dgv_Settings[2, 1].Value.ToString()) ;
					}

					if(e.ColumnIndex == 2 && e.RowIndex == 2) {
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMaxZ = Convert.ToDouble(m_dgv_Settings[2, 2].Value.ToString()) ;
					}

					if(e.ColumnIndex == 2 && e.RowIndex == 3) {
						cellEnter(ref m_dgv_Settings, sender, e) ;
						if(validateDoubleValue(ref m_dgv_Settings, sender, e))
							m_dMinZ = Convert.ToDouble(m_dgv_Settings[2, 3].Value.ToString()) ;					
					}

					m_dgv_Settings.UpdateCellValue(e.ColumnIndex, e.RowIndex);
				}

				catch
				{
				}  
			}
		}

		/// <summary>
		/// The existing notes also cover the control's own MouseEnter handler below, which does the
		/// same.
		/// </summary>
		private void m_toolStrip_Enter(object sender, EventArgs e) {
			//Focus on the tool strip and not the dtm qa check window, which makes this control look weird
			//doing this to maintain tool strip hover highlighting ( ew!! )  
			m_toolStrip.Focus( ); 
		}

		private void m_toolStrip_MouseEnter(object sender, EventArgs e) {
			//Focus on the tool strip and not the dtm qa check window, which makes this control look weird
			//doing this to maintain tool strip hover highlighting ( ew!! )                 
			m_toolStrip.Focus( ); 
		}

		private void Pal_DtmQaCheck_MouseEnter(object sender, EventArgs e) {
			//Focus on the tool strip and not the dtm qa check window, which makes this control look weird
			//doing this to maintain tool strip hover highlighting ( ew!! )      
			m_toolStrip.Focus( ); 
		}

		private void cellEnter(ref DataGridView dgv, object sender, DataGridViewCellEventArgs e) {
			// Column 0 is skipped because its value is a bool, and the string cast would throw.
			if(e.ColumnIndex > 0)
				m_sCurrentValue = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
		}

		//Helpers
		private void transformDisplayToWorld( ref Graphics g, ref PointF pt) {
			// Graphics.TransformPoints only accepts an array, so the single point goes through a
			// one-element array and is written back through ref.
			PointF[] pts = new PointF[1];

			pts[0] = pt;

			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Page, pts);

			pt = pts[0];
		}

		//helper determines the midpoint of a 2d segment
		private Point2d getMidPoint(Point2d ptStart, Point2d ptEnd) {
			//Helper to get midpoint
			double dStartX,dStartY,dEndX,dEndY,dMidpointX, dMidpointY ;
			dStartX = ptStart.X;
			dStartY = ptStart.Y;
			dEndX = ptEnd.X;
			dEndY = ptEnd.Y;

			// Halving the difference and adding the start: (10, 4) and (20, 8) give (5 + 10, 2 +
			// 4) = (15, 6).
			dMidpointX = (dEndX - dStartX)/2 + dStartX ;
			dMidpointY = (dEndY - dStartY)/2 + dStartY;

			return new Point2d(dMidpointX ,dMidpointY); 
		}

		private void writeFile(string sFile) {
		}

		/// <summary>
		/// Centers the active drawing's view on the given plan point at elevation 0.
		/// </summary>
		private void zoomTo(double dX, double dY) {
			//Zoom
			const double dZ = 0 ;
			// The magnification defaults to 1 and is taken from the annotation scale when that
			// scale can be read.
			double dZF = 1;

			//Annotation scale
			string cs_modelspace = ( string )((IAcadDocument)m_c3d.pAcApp.ActiveDocument).GetVariable("CANNOSCALE");
			// CANNOSCALE is read as text. For "1:50" the part after the first colon, "50", becomes
			// the factor 50. A name without a colon, or text after the colon that does not parse,
			// leaves the factor at 1.
			if ((cs_modelspace).Contains(":")) {
				int colon = cs_modelspace.IndexOf(":", StringComparison.Ordinal);
				string sAnno = cs_modelspace.Substring(colon + 1);
				try {
					dZF = Convert.ToDouble(sAnno);
				}
				catch {
				}
			}

			// ZoomCenter takes an X, Y, Z center array and the factor worked out above.
			m_c3d.pAcApp.ZoomCenter( new double[]{dX, dY, dZ}, dZF ) ;
		}

		//method helper determines if the qa check ui has result rows
		private bool isDirty() {
			// Only the four result grids count; edits in the settings grid never make the panel
			// dirty.
			if(m_dgv_SL.Rows.Count > 0 || m_dgv_XBL.Rows.Count > 0 || m_dgv_ZPlus.Rows.Count > 0 || m_dgv_ZLess.Rows.Count > 0)
				return true ;

			return false ;
		}

		//method helper clears all rows out of the ui
		private void deleteContents() {
			// The count is taken first because Rows.Count shrinks as rows go, and rows are removed
			// from the end (the last row is Count - 1: Mono's GetLastRow finds no row for the
			// state None, where .NET's gives the last). Result nodes collapse, but the settings
			// node keeps its state.
			int iRowCount;
			// Applied in turn to the surface-line, crossing, low-elevation and high-elevation
			// grids.
			iRowCount = m_dgv_SL.Rows.Count;

			for(int i = 0; i < iRowCount; i++) {
				m_dgv_SL.Rows.RemoveAt( m_dgv_SL.Rows.Count - 1);
			}

			iRowCount = m_dgv_XBL.Rows.Count ;

			for(int i = 0; i < iRowCount; i++) {
				m_dgv_XBL.Rows.RemoveAt( m_dgv_XBL.Rows.Count - 1) ;
			}

			iRowCount = m_dgv_ZLess.Rows.Count ;

			for(int i = 0; i < iRowCount; i++) {
				m_dgv_ZLess.Rows.RemoveAt( m_dgv_ZLess.Rows.Count - 1) ;
			}

			iRowCount = m_dgv_ZPlus.Rows.Count ;

			for(int i = 0; i < iRowCount; i++) {
				m_dgv_ZPlus.Rows.RemoveAt( m_dgv_ZPlus.Rows.Count - 1) ;
			}

			// Each Collapse() fires that tree's AfterCollapse handler, which hides its grid and
			// shrinks the tree to one header row.
			m_tnXBL.Collapse();
			m_tnSL.Collapse();
			m_tnZPlus.Collapse();
			m_tnZLess.Collapse();

			// With every grid empty, the rebuilt headers carry no "[ n ]" counts.
			updateTreeNodeText() ;
		}

		/// <summary>
		/// Builds each result header in three layers: a base label, with a "not checked" suffix
		/// when that test's box is off. Then a "[ n ] " prefix when rows exist, then the threshold
		/// value or a "value not specified" note.
		/// </summary>
		private void updateTreeNodeText() {
			//Set to defaults
			m_tnXBL.Text = Properties.Resources.STRING_CROSSING_BREAKLINES ;
			m_tnSL.Text = Properties.Resources.STRING_LENGTHS_GREATER_THAN ;
			m_tnZPlus.Text = Properties.Resources.STRING_ELEVS_GREATER_THAN ;
			m_tnZLess.Text = Properties.Resources.STRING_ELEVS_GREATER_THAN ;

			//Update the tree node text to the selected values
			if ((bool)m_dgv_Settings[0, 0].Value)
				m_tnXBL.Text = Properties.Resources.STRING_CROSSING_BREAKLINES ;
			else
				m_tnXBL.Text = Properties.Resources.STRING_CROSSING_BREAKLINES + " " + Properties.Resources.STRING_NOT_CHECKED ;

			// For example, row 1 checked, value "50" and 3 surface-line rows gives "[ 3 ] " + the
			// lengths label + " 50".
			if ((bool)m_dgv_Settings[0, 1].Value)
				m_tnSL.Text = Properties.Resources.STRING_LENGTHS_GREATER_THAN ;
			else
				m_tnSL.Text = Properties.Resources.STRING_LENGTHS_GREATER_THAN + " " + Properties.Resources.STRING_NOT_CHECKED ;

			if ((bool)m_dgv_Settings[0, 2].Value)
				m_tnZPlus.Text = Properties.Resources.STRING_ELEVS_GREATER_THAN ;
			else
				m_tnZPlus.Text = Properties.Resources.STRING_ELEVS_GREATER_THAN + " " + Properties.Resources.STRING_NOT_CHECKED ;

			if ((bool)m_dgv_Settings[0, 3].Value)
				m_tnZLess.Text = Properties.Resources.STRING_ELEVS_LESS_THAN ;
			else
				m_tnZLess.Text = Properties.Resources.STRING_ELEVS_LESS_THAN + " " + Properties.Resources.STRING_NOT_CHECKED ;

			//Update count
			if(m_dgv_XBL.Rows.Count > 0)
				m_tnXBL.Text = "[ " + (m_dgv_XBL.Rows.Count).ToString() + " ] " + m_tnXBL.Text;

			// The count is prefixed after the base label is chosen, so it ends up in front of any
			// "not checked" text.
			if(m_dgv_SL.Rows.Count > 0)
				m_tnSL.Text = "[ " + (m_dgv_SL.Rows.Count).ToString() + " ] " + m_tnSL.Text;

			if(m_dgv_ZPlus.Rows.Count > 0)
				m_tnZPlus.Text = "[ " + (m_dgv_ZPlus.Rows.Count).ToString() + " ] " + m_tnZPlus.Text;

			if(m_dgv_ZLess.Rows.Count > 0)
				m_tnZLess.Text = "[ " + (m_dgv_ZLess.Rows.Count).ToString() + " ] " + m_tnZLess.Text;

			//Append the values
			if((bool)m_dgv_Settings[0, 1].Value && ((string)m_dgv_Settings[2, 1].Value == "" || m_dgv_Settings[2, 1].Value == null))
				m_tnSL.Text = m_tnSL.Text + " " + Properties.Resources.STRING_VALUE_NOT_SPECIFIED;
			else {
				// The value text is appended both when the test is unchecked and when it is
				// checked with a value.
				m_tnSL.Text = m_tnSL.Text + " " + m_dgv_Settings[2, 1].Value.ToString();
			}

			if((bool)m_dgv_Settings[0, 2].Value && ((string)m_dgv_Settings[2, 2].Value == "" || m_dgv_Settings[2, 2].Value == null))
				m_tnZPlus.Text = m_tnZPlus.Text + " " + Properties.Resources.STRING_VALUE_NOT_SPECIFIED ;
			else {
				m_tnZPlus.Text = m_tnZPlus.Text + " " + m_dgv_Settings[2, 2].Value.ToString();
			}

			if((bool)m_dgv_Settings[0, 3].Value && ((string)m_dgv_Settings[2, 3].Value == "" || m_dgv_Settings[2, 3].Value == null))
				m_tnZLess.Text = m_tnZLess.Text + " " + Properties.Resources.STRING_VALUE_NOT_SPECIFIED;
			else {
				m_tnZLess.Text = m_tnZLess.Text + " " + m_dgv_Settings[2, 3].Value.ToString();
			}
		}

		//method helper determines if sdb is open and/or read-only
		private bool checkSvDbStatus(){
			//Make sure the surveydb is not read only

			string sCaption = Properties.Resources.STRING_DTM_QA_CHECK ;
			// Both conditions are tested on their own, so a database that is closed and read-only
			// shows two messages. Either one makes the result false, and the callers then return
			// without checking anything.
			bool bOK = true ;

			if(!m_c3d.pIsSurveyDatabaseOpen){
				bOK = false ;
				MessageBox.Show(Properties.Resources.STRING_SVDB_NOT_OPEN, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
			}
			if(m_c3d.pIsSDBReadOnly){
				bOK = false ;
				MessageBox.Show(Properties.Resources.STRING_SVDB_IS_READONLY, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information) ;
			}

			return bOK ;
		}

		/// <summary>
		/// Finds crossing points between different breakline figures, and self-crossings within one
		/// figure, adding one crossing-grid row per point found.
		/// </summary>
		private void checkCrossingBreaklines() {
			try {
				if (m_c3d == null) 
					m_c3d = new Civil3dApi( ) ;					

				// Returns with the grid untouched when the survey database is closed or read-only.
				if(!checkSvDbStatus())
					return ;

				//Vars
				double[] dIntersectPoints = new double[0] ;
				IAeccSurveyFigure objFigure_a = null ;
				IAeccSurveyFigure objFigure_b = null ;
				IAcadLWPolyline objPoly_a = null ;
				IAcadLWPolyline objPoly_b = null ;
				IAcadEntity[] objExplode = null ;


				//Step 1: Get all breaklines
				double[] dCoordinatesArray = new double[0] ;

				//Check for crossing breaklines
				for(int i = 0; i < m_c3d.pSvFiguresCol.Count; i++) {
					// Only figures that pass IsBadFigure() and are breaklines take part, in both
					// the outer and the inner loop.
					objFigure_a = m_c3d.pSvFiguresCol[i] ;

					if( !objFigure_a.IsBadFigure() && objFigure_a.IsBreakline ) {

						//Add it to the drawing temporarily
						if(!objFigure_a.IsInDrawing(m_c3d.pAcDb))
							objFigure_a.AddToDrawing(m_c3d.pAcDb) ; 
						// The drawing object id, cast to int, tells whether the inner loop has
						// reached the same figure as the outer loop.
						int nHandle_a = (int) objFigure_a.GetObjectId(m_c3d.pAcDb) ;
						// The polyline is built from plan coordinates only. For three nodes the
						// array is x0, y0, x1, y1, x2, y2, each converted from metric to display
						// units.
						dCoordinatesArray = new double[objFigure_a.FigureNodes.Count*2] ;
						int idx = 0;
						for(int j = 0; j < objFigure_a.FigureNodes.Count; j++) {
							dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure_a.FigureNodes[j].X );
							idx = idx + 1;
							dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure_a.FigureNodes[j].Y );
							idx = idx + 1;
						}
						// The temporary polyline for figure a lives in model space until the whole
						// inner loop is done, then it is deleted.
						objPoly_a = m_c3d.pAcDb.ModelSpace.AddLightWeightPolyline(dCoordinatesArray) ;

						// Bulges are set per vertex so arc segments of the figure keep their
						// curvature for the intersection tests.
						for(int j = 0; j < objFigure_a.FigureNodes.Count; j++) {
							//Need to set bulges
							objPoly_a.SetBulge(j, objFigure_a.FigureNodes[j].Bulge);
						}

						//Compare with other breaklines 
						for(int j = 0; j < m_c3d.pSvFiguresCol.Count; j++){
							// Every ordered pair is tried, so two crossing figures are met as (a,
							// b) and again as (b, a). This gives repeated points that
							// removeDuplicates_XBL later drops.
							objFigure_b = m_c3d.pSvFiguresCol[j] ;

							if( !objFigure_b.IsBadFigure() && objFigure_b.IsBreakline  ) {

								//Add it to the drawing temporarily
								if(!objFigure_b.IsInDrawing(m_c3d.pAcDb))
									objFigure_b.AddToDrawing(m_c3d.pAcDb) ; 
								int nHandle_b = (int) objFigure_b.GetObjectId(m_c3d.pAcDb) ;
								// A different figure gets its own temporary polyline, which is
								// intersected with figure a without extending either one and is
								// then deleted.
								if( nHandle_a != nHandle_b )
								{
									//Add objPoly_b and find intersections
									dCoordinatesArray = new double[objFigure_b.FigureNodes.Count*2] ;
									idx = 0;
									for(int k = 0; k < objFigure_b.FigureNodes.Count; k++) {
										dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure_b.FigureNodes[k].X ) ;
										idx = idx + 1;
										dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure_b.FigureNodes[k].Y ) ;
										idx = idx + 1;
									}
									objPoly_b = m_c3d.pAcDb.ModelSpace.AddLightWeightPolyline(dCoordinatesArray) ;

									for(int k = 0; k < objFigure_b.FigureNodes.Count; k++) {
										//Need to set bulges
										objPoly_b.SetBulge(k, objFigure_b.FigureNodes[k].Bulge);
									}

									//Intersection
									dIntersectPoints = (double[])objPoly_a.IntersectWith(objPoly_b, AcExtendOption.acExtendNone);

									// IntersectWith returns X, Y, Z triples. Each pass reads X at
									// k and Y at k + 1, and the loop's own + 2 then lands on k +
									// 3, the start of the next triple.
									for (int k = 0; k < dIntersectPoints.Length; k = k + 2) {
										m_dgv_XBL.Rows.Add();
										int iLast = m_dgv_XBL.Rows.Count - 1 ;
										// The grid's Figure column shows the inner figure and the
										// crosses-with column shows the outer one.
										m_dgv_XBL.Rows[iLast].Cells["m_colFigure_XBL"].Value = objFigure_b.Name ;
										m_dgv_XBL.Rows[iLast].Cells["m_colFigureX_XBL"].Value = objFigure_a.Name ;
										m_dgv_XBL.Rows[iLast].Cells["m_colView_XBL"].Value = Properties.Resources.STRING_ZOOM_TO ;
										double ddX = dIntersectPoints[k];
										ddX = Math.Round(ddX, m_c3d.pSvDbSettings.CoordinatePrecision);
										m_dgv_XBL.Rows[iLast].Cells["m_colX_XBL"].Value = ddX.ToString() ;
										// Coordinates are rounded to the survey database's
										// coordinate precision before they are stored as text.
										k = k + 1 ;
										double ddY = dIntersectPoints[k];
										ddY = Math.Round(ddY, m_c3d.pSvDbSettings.CoordinatePrecision);
										m_dgv_XBL.Rows[iLast].Cells["m_colY_XBL"].Value = ddY.ToString();
									}

									//Delete Poly 
									objPoly_b.Delete() ;
								}
								else if( nHandle_a == nHandle_b )
								{
									//Explode all section polylines and compare the segments
									dIntersectPoints = (double[])objPoly_a.Coordinates;
									// Lightweight polyline Coordinates hold X, Y pairs. Each is
									// saved as the text "x y" so the vertices can be recognised
									// among the segment intersections below.
									ArrayList alPoints = new ArrayList();

									// The increment inside the loop plus the loop's own step moves
									// two entries per pass, one vertex each.
									for(int k = 0; k < dIntersectPoints.Length; k++) 
									{
										string sPoint = dIntersectPoints[k].ToString();
										k = k + 1 ;
										sPoint = sPoint + " " + dIntersectPoints[k].ToString() ;

										//Add to array list
										alPoints.Add(sPoint);
									}

									//Explode
									object[] objExploded = (object[])objPoly_a.Explode();
									// Exploding splits the figure into separate line and arc
									// entities so each segment can be intersected with every other
									// one.
									objExplode = new IAcadEntity[objExploded.Length];

									for(int k = 0; k < objExploded.Length; k++) {
										objExplode[k] = (IAcadEntity)objExploded[k];
									}

									//Get points of intersection
									for(int k = 0; k < objExplode.Length; k++) {
										// j2 starts at k, so each segment is also tested against
										// itself and each unordered pair is tested once.
										for(int j2 = k; j2 < objExplode.Length; j2++) {
											ArrayList alExpPt = new ArrayList();

											dIntersectPoints = (double[])objExplode[k].IntersectWith(objExplode[j2], AcExtendOption.acExtendNone);

											// Segment intersections also come back as triples. A
											// point that matches a vertex string exactly is left
											// out, because neighbouring segments always meet at
											// their shared vertex.
											for (int l = 0; l < dIntersectPoints.Length; l = l + 2) {
												string sPoint = dIntersectPoints[l].ToString();
												l = l + 1 ;
												sPoint = sPoint + " " + dIntersectPoints[l].ToString() ;

												if(!alPoints.Contains(sPoint))
													alExpPt.Add(sPoint);
											}

											//Add to grid
											for(int l = 0; l < alExpPt.Count; l++) {
												string sPoint = (string)alExpPt[l] ;
												char[] delimiterChars = {' '};
												string[] words = null;

												// Only the last pass counts: it splits with a limit
												// of Length - 1, so a text like "12.5 40.25" gives
												// words[0] = "12.5" and words[1] = "40.25".
												for (int m = 0; m < sPoint.Length; m++) 
												{
													words = sPoint.Split(delimiterChars, m);
												}

												// For a self-crossing, figure a and figure b are the
												// same figure, so both name columns hold the same
												// name.
												m_dgv_XBL.Rows.Add();
												int iLast = m_dgv_XBL.Rows.Count - 1 ;
												m_dgv_XBL.Rows[iLast].Cells["m_colFigure_XBL"].Value = objFigure_b.Name ;
												m_dgv_XBL.Rows[iLast].Cells["m_colFigureX_XBL"].Value = objFigure_a.Name ;
												m_dgv_XBL.Rows[iLast].Cells["m_colView_XBL"].Value = Properties.Resources.STRING_ZOOM_TO ;
												double ddX = Convert.ToDouble(words[0]);
												ddX = Math.Round(ddX, m_c3d.pSvDbSettings.CoordinatePrecision);
												m_dgv_XBL.Rows[iLast].Cells["m_colX_XBL"].Value = ddX.ToString();
												double ddY = Convert.ToDouble(words[1]);
												ddY = Math.Round(ddY, m_c3d.pSvDbSettings.CoordinatePrecision);
												m_dgv_XBL.Rows[iLast].Cells["m_colY_XBL"].Value = ddY.ToString();
											}
										}
									}

									//Cleanup
									{
										// The exploded segments are deleted so no helper entities
										// stay in model space.
										int atLength = objExplode.Length ;
										for(int k = 0; k < atLength; k++) {
											objExplode[k].Delete();
										}
									}
								}
							}
						}

						//Cleanup
						if(objPoly_a != null)
							objPoly_a.Delete() ;

					}
				}
			}
			catch(System.Exception e){
				// Any exception ends the whole check without a message; rows added before it stay
				// in the grid.
				e.ToString();
			}
		}

		/// <summary>
		/// Compares rows by the text of their rounded easting and northing. Because crossings are
		/// stored by Run after rounding, the two copies of one crossing give identical text.
		/// </summary>
		private void removeDuplicates_XBL() {
			//Remove duplicates from the XBL collection
			string sX = "";
			string sY = "";
			string sA = "";
			string sB = "";

			//Check count
			int i;
			// Rows.Count is read afresh on each pass, so removals shorten both loops.
			for(i = 0; i < m_dgv_XBL.Rows.Count ; i++) {
				sA = (string)m_dgv_XBL.Rows[i].Cells["m_colX_XBL"].Value ;
				sB = (string)m_dgv_XBL.Rows[i].Cells["m_colY_XBL"].Value ;

				// The key joins the two texts with a comma, for example "100.5,200.25".
				sX = sA + "," + sB ;

				for(int j = i + 1; j < m_dgv_XBL.Rows.Count; j++) {
					sA = (string)m_dgv_XBL.Rows[j].Cells["m_colX_XBL"].Value ;
					sB = (string)m_dgv_XBL.Rows[j].Cells["m_colY_XBL"].Value ;

					sY = sA + "," + sB ;

					// Only the first later match is removed for each row before moving to the next
					// row. Rows (1,2), (3,4), (1,2) lose the third row.
					if(sX == sY) {
						m_dgv_XBL.Rows.RemoveAt(j);
						break ;
					}
				}
			}

		}

		/// <summary>
		/// Lists each line or arc segment of a breakline whose rounded length exceeds
		/// m_dMaxSegmentLength, along with the segment's midpoint.
		/// </summary>
		private void checkSegmentsGreaterThan() {
			//Get the max segment length, if greater than the segment length, then add it to the grid...

			try {
				if (m_c3d == null) 
					m_c3d = new Civil3dApi();

				// As for the crossing check, nothing is listed unless the survey database is open
				// and writable.
				if(!checkSvDbStatus())
					return ;


				/*Array Vars*/
				double[] dCoordinatesArray = new double[0] ;

				// These references keep the last figure, line and arc seen in the loop for the COM
				// release calls after it.
				IAeccSurveyFigure objFigure = null ;
				IAcadEntity[] objExplode = null ;
				IAcadLWPolyline objPoly = null ;
				/* Line and Arc to explode segments */
				IAcadLine objLine = null ;
				IAcadArc objArc = null ;

				/* Distance variables */
				dCoordinatesArray = new double[0] ;
				double dMidpointX = 0;
				double dMidpointY = 0;

				for(int i = 0; i < m_c3d.pSvFiguresCol.Count; i++) {
					objFigure = m_c3d.pSvFiguresCol[i] ;

					// The same figure filter as the crossing check, so only good breaklines are
					// measured.
					if( !objFigure.IsBadFigure() && objFigure.IsBreakline  ) {
						//Add figure to database
						if(!objFigure.IsInDrawing(m_c3d.pAcDb))
							objFigure.AddToDrawing(m_c3d.pAcDb) ;

						//Get all nodes in survey figure
						dCoordinatesArray = new double[objFigure.FigureNodes.Count*2] ;
						int idx = 0;
						for(int j = 0; j < objFigure.FigureNodes.Count; j++) {
							dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure.FigureNodes[j].X );
							idx = idx + 1;
							dCoordinatesArray[idx] = m_c3d.pSvDbSettings.ConvertMetricToUi( objFigure.FigureNodes[j].Y );
							idx = idx + 1;
						}
						// The polyline is built exactly as in checkCrossingBreaklines, in display
						// units with bulges, so that its exploded parts have the figure's true
						// segment shapes.
						objPoly = m_c3d.pAcDb.ModelSpace.AddLightWeightPolyline(dCoordinatesArray) ;

						//Need to set bulges
						for(int j = 0; j < objFigure.FigureNodes.Count; j++) {
							//Need to set bulges
							objPoly.SetBulge(j, objFigure.FigureNodes[j].Bulge);
						}

						//Explode all section polylines
						object[] objExploded = (object[])objPoly.Explode();
						objExplode = new IAcadEntity[objExploded.Length];

						for(int j = 0; j < objExploded.Length; j++) {
							objExplode[j] = (IAcadEntity)objExploded[j];
						}

						//Check distance
						for(int j = 0; j < objExplode.Length; j++) {
							// Exploded parts are told apart by their entity type name; lines and
							// arcs are the two kinds measured here.
							if(objExplode[j].EntityName == "AcDbLine") {
								objLine = (IAcadLine)objExplode[j];
								//Trim length for round off purposes
								if((Math.Round(objLine.Length, m_c3d.pSvDbSettings.DistancePrecision) > m_dMaxSegmentLength)){

									// Rounding before the compare means a length of 25.004 with
									// distance precision 2 counts as 25.00 and does not exceed a
									// threshold of 25.
									double[] dStartPoint = (double[])objLine.StartPoint ;
									double[] dEndPoint = (double[])objLine.EndPoint ;

									// The midpoint is the start plus half the difference: a line
									// from (0, 0) to (30, 40) gives (15, 20).
									dMidpointX = (dEndPoint[0] - dStartPoint[0])/2;
									dMidpointY = (dEndPoint[1] - dStartPoint[1])/2;
									dMidpointX = dStartPoint[0] + dMidpointX;
									dMidpointY = dStartPoint[1] + dMidpointY;
									double dLength = Math.Round(objLine.Length, m_c3d.pSvDbSettings.DistancePrecision) ;

									//Add to grid
									m_dgv_SL.Rows.Add();
									int iLast = m_dgv_SL.Rows.Count - 1 ;
									m_dgv_SL.Rows[iLast].Cells["m_colFigure_SL"].Value = objFigure.Name ;
									m_dgv_SL.Rows[iLast].Cells["m_colView_SL"].Value = Properties.Resources.STRING_ZOOM_TO ;
									m_dgv_SL.Rows[iLast].Cells["m_colLength_SL"].Value = dLength.ToString() ;
									dMidpointX = Math.Round(dMidpointX, m_c3d.pSvDbSettings.CoordinatePrecision);
									m_dgv_SL.Rows[iLast].Cells["m_colMidpointX_SL"].Value = dMidpointX.ToString() ;
									dMidpointY = Math.Round(dMidpointY, m_c3d.pSvDbSettings.CoordinatePrecision);
									m_dgv_SL.Rows[iLast].Cells["m_colMidpointY_SL"].Value = dMidpointY.ToString() ;
								}
							}

							if(objExplode[j].EntityName == "AcDbArc") {
								objArc = (IAcadArc)objExplode[j];
								//Trim length for round off purposes
								if((Math.Round(objArc.ArcLength, m_c3d.pSvDbSettings.DistancePrecision) > m_dMaxSegmentLength)) {
									// Arc length is the measured length, so a curved segment is
									// judged along its curve and not by its chord.
									double dLength = Math.Round(objArc.ArcLength, m_c3d.pSvDbSettings.DistancePrecision) ;

									//Get the start point of the arc 
									dCoordinatesArray = (double[])objArc.StartPoint ;
									// The temporary arc's end angle is moved to its middle angle
									// so that its EndPoint gives the arc's midpoint. A start angle
									// of 0 and a total angle of π give an end angle of π/2. The
									// arc is deleted afterwards, so the change does not last.
									objArc.EndAngle = objArc.StartAngle + (objArc.TotalAngle/2);

									dCoordinatesArray = (double[])objArc.EndPoint ;
									dMidpointX = dCoordinatesArray[0];
									dMidpointY = dCoordinatesArray[1];

									//Add to grid
									m_dgv_SL.Rows.Add();
									int iLast = m_dgv_SL.Rows.Count - 1 ;
									m_dgv_SL.Rows[iLast].Cells["m_colFigure_SL"].Value = objFigure.Name ;
									m_dgv_SL.Rows[iLast].Cells["m_colView_SL"].Value = Properties.Resources.STRING_ZOOM_TO ;
									m_dgv_SL.Rows[iLast].Cells["m_colLength_SL"].Value = dLength.ToString() ;
									dMidpointX = Math.Round(dMidpointX, m_c3d.pSvDbSettings.CoordinatePrecision);
									m_dgv_SL.Rows[iLast].Cells["m_colMidpointX_SL"].Value = dMidpointX.ToString() ;
									dMidpointY = Math.Round(dMidpointY, m_c3d.pSvDbSettings.CoordinatePrecision);
									m_dgv_SL.Rows[iLast].Cells["m_colMidpointY_SL"].Value = dMidpointY.ToString() ;
								}
							}
						}

						//Cleanup
						{
							// Exploded segments and the temporary polyline are deleted for each
							// figure, so no helper geometry stays in the drawing.
							int atLength = objExplode.Length;
							for(int j = 0; j < atLength; j++) {
								objExplode[j].Delete();
							}
						}

						if(objPoly != null)
							objPoly.Delete() ;
					}
				}

				//Cleanup
				Marshal.ReleaseComObject(objPoly) ;
				// These calls release only the last references held in the variables; an exception
				// from them lands in the catch below.
				Marshal.ReleaseComObject(objFigure) ;
				Marshal.ReleaseComObject(objLine) ;
				Marshal.ReleaseComObject(objArc) ;
			}

			catch(System.Exception e) {
				// Errors end the check without a message; segments listed before the error stay in
				// the grid.
				e.ToString();
			}
		}

		/// <summary>
		/// Has an empty body, so a checked elevation test adds no rows and its section collapses
		/// after Run.
		/// </summary>
		private void checkElevationsGreaterThan() {
		}

		private void checkElevationsLessThan() {
		}

		/// <summary>
		/// Standard designer dispose: components are disposed only for an explicit Dispose call,
		/// then the base class disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
			m_dlgOpenFile = new OpenFileDialog();
			m_toolStrip = new ToolStrip();
			m_btnExpandAll = new ToolStripButton();
			m_btnCollapseAll = new ToolStripButton();
			toolStripSeparator1 = new ToolStripSeparator();
			m_btnNew = new ToolStripButton();
			m_btnOpen = new ToolStripButton();
			m_btnSave = new ToolStripButton();
			toolStripSeparator2 = new ToolStripSeparator();
			m_btnRun = new ToolStripButton();
			m_dlgSaveFile = new SaveFileDialog();
			m_tvSettings = new TreeView();
			m_dgv_Settings = new DataGridView();
			m_colCheck_Settings = new DataGridViewCheckBoxColumn();
			m_colOption_Settings = new DataGridViewTextBoxColumn();
			m_colValue_Settings = new DataGridViewTextBoxColumn();
			m_tvXBL = new TreeView();
			m_dgv_XBL = new DataGridView();
			m_colFigure_XBL = new DataGridViewTextBoxColumn();
			m_colFigureX_XBL = new DataGridViewTextBoxColumn();
			m_colX_XBL = new DataGridViewTextBoxColumn();
			m_colY_XBL = new DataGridViewTextBoxColumn();
			m_colView_XBL = new DataGridViewLinkColumn();
			m_tvSL = new TreeView();
			m_dgv_ZPlus = new DataGridView();
			m_colOID_ZPlus = new DataGridViewTextBoxColumn();
			m_colX_ZPlus = new DataGridViewTextBoxColumn();
			m_colY_ZPlus = new DataGridViewTextBoxColumn();
			m_colZ_ZPlus = new DataGridViewTextBoxColumn();
			m_colView_ZPlus = new DataGridViewLinkColumn();
			splitter1 = new Splitter();
			splitter2 = new Splitter();
			splitter3 = new Splitter();
			m_panel = new Panel();
			m_dgv_SL = new DataGridView();
			m_colFigure_SL = new DataGridViewTextBoxColumn();
			m_colLength_SL = new DataGridViewTextBoxColumn();
			m_colMidpointX_SL = new DataGridViewTextBoxColumn();
			m_colMidpointY_SL = new DataGridViewTextBoxColumn();
			m_colView_SL = new DataGridViewLinkColumn();
			m_dgv_ZLess = new DataGridView();
			m_colOID_ZLess = new DataGridViewTextBoxColumn();
			m_colX_ZLess = new DataGridViewTextBoxColumn();
			m_colY_ZLess = new DataGridViewTextBoxColumn();
			m_colZ_ZLess = new DataGridViewTextBoxColumn();
			m_colView_ZLess = new DataGridViewLinkColumn();
			splitter5 = new Splitter();
			m_tvZLess = new TreeView();
			splitter4 = new Splitter();
			m_tvZPlus = new TreeView();
			m_toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_dgv_Settings).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_XBL).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_ZPlus).BeginInit();
			m_panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_dgv_SL).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_ZLess).BeginInit();
			SuspendLayout();
			// 
			// m_dlgOpenFile
			// 
			m_dlgOpenFile.DefaultExt = "lsi";
			m_dlgOpenFile.Filter = "Surface Compliance Check files (*.scc)|*.lsi|All files (*.*)|*.*";
			// 
			// m_toolStrip
			// 
			m_toolStrip.Items.AddRange(new ToolStripItem[] { m_btnExpandAll, m_btnCollapseAll, toolStripSeparator1, m_btnNew, m_btnOpen, m_btnSave, toolStripSeparator2, m_btnRun });
			m_toolStrip.Location = new Point(0, 0);
			m_toolStrip.Name = "m_toolStrip";
			m_toolStrip.Size = new Size(800, 25);
			m_toolStrip.TabIndex = 0;
			m_toolStrip.Text = "toolStrip1";
			m_toolStrip.Enter += new EventHandler(m_toolStrip_Enter);
			m_toolStrip.MouseEnter += new EventHandler(m_toolStrip_MouseEnter);
			// 
			// m_btnExpandAll
			// 
			m_btnExpandAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_btnExpandAll.Image = Properties.Resources.ExpandAll;
			m_btnExpandAll.ImageTransparentColor = Color.Transparent;
			m_btnExpandAll.Name = "m_btnExpandAll";
			m_btnExpandAll.Size = new Size(23, 22);
			m_btnExpandAll.Text = "toolStripButton1";
			m_btnExpandAll.Click += new EventHandler(m_btnExpandAll_Click);
			// 
			// m_btnCollapseAll
			// 
			m_btnCollapseAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_btnCollapseAll.Image = Properties.Resources.CollapseAll;
			m_btnCollapseAll.ImageTransparentColor = Color.Transparent;
			m_btnCollapseAll.Name = "m_btnCollapseAll";
			m_btnCollapseAll.Size = new Size(23, 22);
			m_btnCollapseAll.Text = "toolStripButton2";
			m_btnCollapseAll.Click += new EventHandler(m_btnCollapseAll_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(6, 25);
			// 
			// m_btnNew
			// 
			m_btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_btnNew.Image = Properties.Resources.New;
			m_btnNew.ImageTransparentColor = Color.Transparent;
			m_btnNew.Name = "m_btnNew";
			m_btnNew.Size = new Size(23, 22);
			m_btnNew.Text = "toolStripButton1";
			m_btnNew.Click += new EventHandler(m_btnNew_Click);
			// 
			// m_btnOpen
			// 
			m_btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_btnOpen.Image = Properties.Resources.Open_File;
			m_btnOpen.ImageTransparentColor = Color.Transparent;
			m_btnOpen.Name = "m_btnOpen";
			m_btnOpen.Size = new Size(23, 22);
			m_btnOpen.Text = "toolStripButton1";
			m_btnOpen.Click += new EventHandler(m_btnOpen_Click);
			// 
			// m_btnSave
			// 
			m_btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_btnSave.Image = Properties.Resources.Save;
			m_btnSave.ImageTransparentColor = Color.Transparent;
			m_btnSave.Name = "m_btnSave";
			m_btnSave.Size = new Size(23, 22);
			m_btnSave.Text = "toolStripButton1";
			m_btnSave.Click += new EventHandler(m_btnSave_Click);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(6, 25);
			// 
			// m_btnRun
			// 
			m_btnRun.Image = Properties.Resources.SVUI_Go_Button;
			m_btnRun.ImageTransparentColor = Color.White;
			m_btnRun.Name = "m_btnRun";
			m_btnRun.Size = new Size(142, 22);
			m_btnRun.Text = "txtCheck_Compliance";
			m_btnRun.TextAlign = ContentAlignment.MiddleRight;
			m_btnRun.Click += new EventHandler(m_btnRun_Click);
			// 
			// m_dlgSaveFile
			// 
			m_dlgSaveFile.Filter = "Surface Compliance Check files (*.scc)|*.lsi|All files (*.*)|*.*";
			// 
			// m_tvSettings
			// 
			m_tvSettings.BackColor = Color.LightYellow;
			m_tvSettings.Dock = DockStyle.Top;
			m_tvSettings.Location = new Point(0, 0);
			m_tvSettings.Name = "m_tvSettings";
			m_tvSettings.Scrollable = false;
			m_tvSettings.Size = new Size(800, 146);
			m_tvSettings.TabIndex = 0;
			m_tvSettings.AfterCollapse += new TreeViewEventHandler(m_tvSettings_AfterCollapse);
			m_tvSettings.AfterExpand += new TreeViewEventHandler(m_tvSettings_AfterExpand);
			m_tvSettings.SizeChanged += new EventHandler(m_tvSettings_SizeChanged);
			m_tvSettings.Resize += new EventHandler(m_tvSettings_Resize);
			// 
			// m_dgv_Settings
			// 
			m_dgv_Settings.AllowUserToAddRows = false;
			m_dgv_Settings.AllowUserToDeleteRows = false;
			m_dgv_Settings.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			m_dgv_Settings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			m_dgv_Settings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgv_Settings.Columns.AddRange(new DataGridViewColumn[] { m_colCheck_Settings, m_colOption_Settings, m_colValue_Settings });
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			m_dgv_Settings.DefaultCellStyle = dataGridViewCellStyle2;
			m_dgv_Settings.Location = new Point(3, 22);
			m_dgv_Settings.MinimumSize = new Size(0, 100);
			m_dgv_Settings.Name = "m_dgv_Settings";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			m_dgv_Settings.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			m_dgv_Settings.RowHeadersVisible = false;
			m_dgv_Settings.Size = new Size(456, 100);
			m_dgv_Settings.TabIndex = 1;
			m_dgv_Settings.CellContentClick += new DataGridViewCellEventHandler(m_dgv_Settings_CellContentClick);
			m_dgv_Settings.CellEnter += new DataGridViewCellEventHandler(m_dgv_Settings_CellEnter);
			m_dgv_Settings.CellValueChanged += new DataGridViewCellEventHandler(m_dgv_Settings_CellValueChanged);
			m_dgv_Settings.SizeChanged += new EventHandler(m_tvSettings_SizeChanged);
			// 
			// m_colCheck_Settings
			// 
			dataGridViewCellStyle4.NullValue = false;
			m_colCheck_Settings.DefaultCellStyle = dataGridViewCellStyle4;
			m_colCheck_Settings.HeaderText = "colCheck";
			m_colCheck_Settings.Name = "m_colCheck_Settings";
			m_colCheck_Settings.Resizable = DataGridViewTriState.True;
			m_colCheck_Settings.SortMode = DataGridViewColumnSortMode.Automatic;
			m_colCheck_Settings.Width = 50;
			// 
			// m_colOption_Settings
			// 
			dataGridViewCellStyle5.Format = "N0";
			dataGridViewCellStyle5.NullValue = null;
			m_colOption_Settings.DefaultCellStyle = dataGridViewCellStyle5;
			m_colOption_Settings.HeaderText = "colOption";
			m_colOption_Settings.Name = "m_colOption_Settings";
			m_colOption_Settings.ReadOnly = true;
			m_colOption_Settings.Width = 250;
			// 
			// m_colValue_Settings
			// 
			dataGridViewCellStyle6.NullValue = null;
			m_colValue_Settings.DefaultCellStyle = dataGridViewCellStyle6;
			m_colValue_Settings.HeaderText = "colValue";
			m_colValue_Settings.Name = "m_colValue_Settings";
			m_colValue_Settings.Width = 150;
			// 
			// m_tvXBL
			// 
			m_tvXBL.BackColor = Color.LightYellow;
			m_tvXBL.Dock = DockStyle.Top;
			m_tvXBL.Location = new Point(0, 149);
			m_tvXBL.Name = "m_tvXBL";
			m_tvXBL.Scrollable = false;
			m_tvXBL.Size = new Size(800, 102);
			m_tvXBL.TabIndex = 2;
			m_tvXBL.AfterCollapse += new TreeViewEventHandler(m_tvXBL_AfterCollapse);
			m_tvXBL.AfterExpand += new TreeViewEventHandler(m_tvXBL_AfterExpand);
			m_tvXBL.SizeChanged += new EventHandler(m_m_tvXBL_SizeChanged);
			m_tvXBL.Resize += new EventHandler(m_tvXBL_Resize);
			// 
			// m_dgv_XBL
			// 
			m_dgv_XBL.AllowUserToAddRows = false;
			m_dgv_XBL.AllowUserToDeleteRows = false;
			m_dgv_XBL.AllowUserToOrderColumns = true;
			m_dgv_XBL.AllowUserToResizeRows = false;
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = SystemColors.Control;
			dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
			m_dgv_XBL.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			m_dgv_XBL.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgv_XBL.Columns.AddRange(new DataGridViewColumn[] { m_colFigure_XBL, m_colFigureX_XBL, m_colX_XBL, m_colY_XBL, m_colView_XBL });
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = SystemColors.Window;
			dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
			m_dgv_XBL.DefaultCellStyle = dataGridViewCellStyle8;
			m_dgv_XBL.Location = new Point(3, 155);
			m_dgv_XBL.MinimumSize = new Size(0, 70);
			m_dgv_XBL.Name = "m_dgv_XBL";
			m_dgv_XBL.ReadOnly = true;
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = SystemColors.Control;
			dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
			m_dgv_XBL.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
			m_dgv_XBL.RowHeadersVisible = false;
			m_dgv_XBL.Size = new Size(644, 70);
			m_dgv_XBL.TabIndex = 4;
			m_dgv_XBL.CellClick += new DataGridViewCellEventHandler(m_dgv_XBL_CellClick);
			// 
			// m_colFigure_XBL
			// 
			m_colFigure_XBL.HeaderText = "colFigure";
			m_colFigure_XBL.Name = "m_colFigure_XBL";
			m_colFigure_XBL.ReadOnly = true;
			m_colFigure_XBL.Width = 125;
			// 
			// m_colFigureX_XBL
			// 
			m_colFigureX_XBL.HeaderText = "colCrossesFigure";
			m_colFigureX_XBL.Name = "m_colFigureX_XBL";
			m_colFigureX_XBL.ReadOnly = true;
			m_colFigureX_XBL.Width = 125;
			// 
			// m_colX_XBL
			// 
			m_colX_XBL.HeaderText = "colEasting";
			m_colX_XBL.Name = "m_colX_XBL";
			m_colX_XBL.ReadOnly = true;
			m_colX_XBL.Width = 125;
			// 
			// m_colY_XBL
			// 
			m_colY_XBL.HeaderText = "colNorthing";
			m_colY_XBL.Name = "m_colY_XBL";
			m_colY_XBL.ReadOnly = true;
			m_colY_XBL.Width = 125;
			// 
			// m_colView_XBL
			// 
			m_colView_XBL.HeaderText = "colView";
			m_colView_XBL.Name = "m_colView_XBL";
			m_colView_XBL.ReadOnly = true;
			m_colView_XBL.Resizable = DataGridViewTriState.True;
			// 
			// m_tvSL
			// 
			m_tvSL.BackColor = Color.LightYellow;
			m_tvSL.Dock = DockStyle.Top;
			m_tvSL.Location = new Point(0, 254);
			m_tvSL.Name = "m_tvSL";
			m_tvSL.Scrollable = false;
			m_tvSL.Size = new Size(800, 101);
			m_tvSL.TabIndex = 5;
			m_tvSL.AfterCollapse += new TreeViewEventHandler(m_tvSL_AfterCollapse);
			m_tvSL.AfterExpand += new TreeViewEventHandler(m_tvSL_AfterExpand);
			m_tvSL.SizeChanged += new EventHandler(m_tvSL_SizeChanged);
			m_tvSL.Resize += new EventHandler(m_tvSL_Resize);
			// 
			// m_dgv_ZPlus
			// 
			m_dgv_ZPlus.AllowUserToAddRows = false;
			m_dgv_ZPlus.AllowUserToDeleteRows = false;
			m_dgv_ZPlus.AllowUserToOrderColumns = true;
			m_dgv_ZPlus.AllowUserToResizeRows = false;
			dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = SystemColors.Control;
			dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
			m_dgv_ZPlus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			m_dgv_ZPlus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgv_ZPlus.Columns.AddRange(new DataGridViewColumn[] { m_colOID_ZPlus, m_colX_ZPlus, m_colY_ZPlus, m_colZ_ZPlus, m_colView_ZPlus });
			dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = SystemColors.Window;
			dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
			m_dgv_ZPlus.DefaultCellStyle = dataGridViewCellStyle11;
			m_dgv_ZPlus.Location = new Point(3, 371);
			m_dgv_ZPlus.MinimumSize = new Size(0, 70);
			m_dgv_ZPlus.Name = "m_dgv_ZPlus";
			dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle12.BackColor = SystemColors.Control;
			dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
			m_dgv_ZPlus.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
			m_dgv_ZPlus.RowHeadersVisible = false;
			m_dgv_ZPlus.Size = new Size(644, 70);
			m_dgv_ZPlus.TabIndex = 7;
			m_dgv_ZPlus.CellClick += new DataGridViewCellEventHandler(m_dgv_ZPlus_CellClick);
			// 
			// m_colOID_ZPlus
			// 
			m_colOID_ZPlus.HeaderText = "colObjectID";
			m_colOID_ZPlus.Name = "m_colOID_ZPlus";
			m_colOID_ZPlus.Width = 125;
			// 
			// m_colX_ZPlus
			// 
			m_colX_ZPlus.HeaderText = "colEasting";
			m_colX_ZPlus.Name = "m_colX_ZPlus";
			m_colX_ZPlus.Width = 125;
			// 
			// m_colY_ZPlus
			// 
			m_colY_ZPlus.HeaderText = "colNorthing";
			m_colY_ZPlus.Name = "m_colY_ZPlus";
			m_colY_ZPlus.Width = 125;
			// 
			// m_colZ_ZPlus
			// 
			m_colZ_ZPlus.HeaderText = "colElevation";
			m_colZ_ZPlus.Name = "m_colZ_ZPlus";
			m_colZ_ZPlus.Width = 125;
			// 
			// m_colView_ZPlus
			// 
			m_colView_ZPlus.HeaderText = "colView";
			m_colView_ZPlus.Name = "m_colView_ZPlus";
			m_colView_ZPlus.Resizable = DataGridViewTriState.True;
			m_colView_ZPlus.SortMode = DataGridViewColumnSortMode.Automatic;
			m_colView_ZPlus.Text = "";
			// 
			// splitter1
			// 
			splitter1.Dock = DockStyle.Top;
			splitter1.Location = new Point(0, 146);
			splitter1.Name = "splitter1";
			splitter1.Size = new Size(800, 3);
			splitter1.TabIndex = 3;
			splitter1.TabStop = false;
			// 
			// splitter2
			// 
			splitter2.Dock = DockStyle.Top;
			splitter2.Location = new Point(0, 251);
			splitter2.Name = "splitter2";
			splitter2.Size = new Size(800, 3);
			splitter2.TabIndex = 6;
			splitter2.TabStop = false;
			// 
			// splitter3
			// 
			splitter3.Dock = DockStyle.Top;
			splitter3.Location = new Point(0, 355);
			splitter3.Name = "splitter3";
			splitter3.Size = new Size(800, 3);
			splitter3.TabIndex = 8;
			splitter3.TabStop = false;
			// 
			// m_panel
			// 
			m_panel.AutoScroll = true;
			m_panel.Controls.Add(m_dgv_SL);
			m_panel.Controls.Add(m_dgv_ZLess);
			m_panel.Controls.Add(splitter5);
			m_panel.Controls.Add(m_tvZLess);
			m_panel.Controls.Add(m_dgv_ZPlus);
			m_panel.Controls.Add(m_dgv_XBL);
			m_panel.Controls.Add(m_dgv_Settings);
			m_panel.Controls.Add(splitter4);
			m_panel.Controls.Add(m_tvZPlus);
			m_panel.Controls.Add(splitter3);
			m_panel.Controls.Add(m_tvSL);
			m_panel.Controls.Add(splitter2);
			m_panel.Controls.Add(m_tvXBL);
			m_panel.Controls.Add(splitter1);
			m_panel.Controls.Add(m_tvSettings);
			m_panel.Dock = DockStyle.Fill;
			m_panel.Location = new Point(0, 25);
			m_panel.Name = "m_panel";
			m_panel.Size = new Size(800, 575);
			m_panel.TabIndex = 21;
			// 
			// m_dgv_SL
			// 
			m_dgv_SL.AllowUserToAddRows = false;
			m_dgv_SL.AllowUserToDeleteRows = false;
			m_dgv_SL.AllowUserToOrderColumns = true;
			m_dgv_SL.AllowUserToResizeRows = false;
			dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle13.BackColor = SystemColors.Control;
			dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
			m_dgv_SL.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
			m_dgv_SL.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgv_SL.Columns.AddRange(new DataGridViewColumn[] { m_colFigure_SL, m_colLength_SL, m_colMidpointX_SL, m_colMidpointY_SL, m_colView_SL });
			dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = SystemColors.Window;
			dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle14.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
			m_dgv_SL.DefaultCellStyle = dataGridViewCellStyle14;
			m_dgv_SL.Location = new Point(3, 271);
			m_dgv_SL.MinimumSize = new Size(0, 70);
			m_dgv_SL.Name = "m_dgv_SL";
			dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = SystemColors.Control;
			dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
			m_dgv_SL.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
			m_dgv_SL.RowHeadersVisible = false;
			m_dgv_SL.Size = new Size(644, 70);
			m_dgv_SL.TabIndex = 14;
			m_dgv_SL.CellClick += new DataGridViewCellEventHandler(m_dgv_SL_CellClick);
			// 
			// m_colFigure_SL
			// 
			m_colFigure_SL.HeaderText = "colFigure";
			m_colFigure_SL.Name = "m_colFigure_SL";
			m_colFigure_SL.Width = 125;
			// 
			// m_colLength_SL
			// 
			m_colLength_SL.HeaderText = "colLength";
			m_colLength_SL.Name = "m_colLength_SL";
			m_colLength_SL.Width = 125;
			// 
			// m_colMidpointX_SL
			// 
			m_colMidpointX_SL.HeaderText = "colMidpointX";
			m_colMidpointX_SL.Name = "m_colMidpointX_SL";
			m_colMidpointX_SL.Width = 125;
			// 
			// m_colMidpointY_SL
			// 
			m_colMidpointY_SL.HeaderText = "colMidpointY";
			m_colMidpointY_SL.Name = "m_colMidpointY_SL";
			m_colMidpointY_SL.Width = 125;
			// 
			// m_colView_SL
			// 
			m_colView_SL.HeaderText = "colView";
			m_colView_SL.Name = "m_colView_SL";
			m_colView_SL.Resizable = DataGridViewTriState.True;
			m_colView_SL.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// m_dgv_ZLess
			// 
			m_dgv_ZLess.AllowUserToAddRows = false;
			m_dgv_ZLess.AllowUserToDeleteRows = false;
			m_dgv_ZLess.AllowUserToOrderColumns = true;
			m_dgv_ZLess.AllowUserToResizeRows = false;
			dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle16.BackColor = SystemColors.Control;
			dataGridViewCellStyle16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle16.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
			m_dgv_ZLess.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
			m_dgv_ZLess.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgv_ZLess.Columns.AddRange(new DataGridViewColumn[] { m_colOID_ZLess, m_colX_ZLess, m_colY_ZLess, m_colZ_ZLess, m_colView_ZLess });
			dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle17.BackColor = SystemColors.Window;
			dataGridViewCellStyle17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle17.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle17.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle17.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle17.WrapMode = DataGridViewTriState.False;
			m_dgv_ZLess.DefaultCellStyle = dataGridViewCellStyle17;
			m_dgv_ZLess.Location = new Point(3, 462);
			m_dgv_ZLess.MinimumSize = new Size(0, 70);
			m_dgv_ZLess.Name = "m_dgv_ZLess";
			dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle18.BackColor = SystemColors.Control;
			dataGridViewCellStyle18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle18.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle18.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle18.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle18.WrapMode = DataGridViewTriState.True;
			m_dgv_ZLess.RowHeadersDefaultCellStyle = dataGridViewCellStyle18;
			m_dgv_ZLess.RowHeadersVisible = false;
			m_dgv_ZLess.Size = new Size(644, 70);
			m_dgv_ZLess.TabIndex = 11;
			m_dgv_ZLess.CellClick += new DataGridViewCellEventHandler(m_dgv_ZLess_CellClick);
			// 
			// m_colOID_ZLess
			// 
			m_colOID_ZLess.HeaderText = "colObjectID";
			m_colOID_ZLess.Name = "m_colOID_ZLess";
			m_colOID_ZLess.ReadOnly = true;
			m_colOID_ZLess.Width = 125;
			// 
			// m_colX_ZLess
			// 
			m_colX_ZLess.HeaderText = "colEasting";
			m_colX_ZLess.Name = "m_colX_ZLess";
			m_colX_ZLess.ReadOnly = true;
			m_colX_ZLess.Width = 125;
			// 
			// m_colY_ZLess
			// 
			m_colY_ZLess.HeaderText = "colNorthing";
			m_colY_ZLess.Name = "m_colY_ZLess";
			m_colY_ZLess.ReadOnly = true;
			m_colY_ZLess.Width = 125;
			// 
			// m_colZ_ZLess
			// 
			m_colZ_ZLess.HeaderText = "colElevation";
			m_colZ_ZLess.Name = "m_colZ_ZLess";
			m_colZ_ZLess.ReadOnly = true;
			m_colZ_ZLess.Width = 125;
			// 
			// m_colView_ZLess
			// 
			m_colView_ZLess.HeaderText = "colView";
			m_colView_ZLess.Name = "m_colView_ZLess";
			m_colView_ZLess.Resizable = DataGridViewTriState.True;
			m_colView_ZLess.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// splitter5
			// 
			splitter5.Dock = DockStyle.Top;
			splitter5.Location = new Point(0, 546);
			splitter5.Name = "splitter5";
			splitter5.Size = new Size(800, 3);
			splitter5.TabIndex = 13;
			splitter5.TabStop = false;
			// 
			// m_tvZLess
			// 
			m_tvZLess.BackColor = Color.LightYellow;
			m_tvZLess.Dock = DockStyle.Top;
			m_tvZLess.Location = new Point(0, 456);
			m_tvZLess.Name = "m_tvZLess";
			m_tvZLess.Scrollable = false;
			m_tvZLess.Size = new Size(800, 90);
			m_tvZLess.TabIndex = 12;
			m_tvZLess.AfterCollapse += new TreeViewEventHandler(m_tvZLess_AfterCollapse);
			m_tvZLess.AfterExpand += new TreeViewEventHandler(m_tvZLess_AfterExpand);
			m_tvZLess.SizeChanged += new EventHandler(m_tvZLess_SizeChanged);
			m_tvZLess.Resize += new EventHandler(m_tvZLess_Resize);
			// 
			// splitter4
			// 
			splitter4.Dock = DockStyle.Top;
			splitter4.Location = new Point(0, 453);
			splitter4.Name = "splitter4";
			splitter4.Size = new Size(800, 3);
			splitter4.TabIndex = 10;
			splitter4.TabStop = false;
			// 
			// m_tvZPlus
			// 
			m_tvZPlus.BackColor = Color.LightYellow;
			m_tvZPlus.Dock = DockStyle.Top;
			m_tvZPlus.Location = new Point(0, 358);
			m_tvZPlus.Name = "m_tvZPlus";
			m_tvZPlus.Scrollable = false;
			m_tvZPlus.Size = new Size(800, 95);
			m_tvZPlus.TabIndex = 9;
			m_tvZPlus.AfterCollapse += new TreeViewEventHandler(m_tvZPlus_AfterCollapse);
			m_tvZPlus.AfterExpand += new TreeViewEventHandler(m_tvZPlus_AfterExpand);
			m_tvZPlus.SizeChanged += new EventHandler(m_tvZPlus_SizeChanged);
			m_tvZPlus.Resize += new EventHandler(m_tvZPlus_Resize);
			// 
			// Pal_DtmQaCheck
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(m_panel);
			Controls.Add(m_toolStrip);
			DoubleBuffered = true;
			Name = "Pal_DtmQaCheck";
			Size = new Size(800, 600);
			MouseEnter += new EventHandler(Pal_DtmQaCheck_MouseEnter);
			m_toolStrip.ResumeLayout(false);
			m_toolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)m_dgv_Settings).EndInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_XBL).EndInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_ZPlus).EndInit();
			m_panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_dgv_SL).EndInit();
			((System.ComponentModel.ISupportInitialize)m_dgv_ZLess).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
