/*
 * Lists parcel segments that have missing labels in a grid and highlights their geometry in the
 * drawing while the mouse is over the grid. The dictionary of segments is filled by the Civil 3D
 * wrapper inside a transaction, then turned into one row per entry; Reload clears the grid,
 * columns, graphics and dictionary and runs the same fill again. Mouse enter sets a flag and calls
 * updateGraphics, which rebuilds polylines from the stored segments and draws them with the color
 * and width from the settings; mouse leave clears both. Toolbar buttons and the Select column's
 * context menu set the check boxes, then restore the cell selection.
 */
namespace AeccSurveyX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;

    public class Pal_MissingParcelSegmentLabelsCheck : Control_Custom
    {
        private ImageList m_il;
        private ToolStrip m_ts;
        private DataGridView m_dgv;
        private ToolStripButton m_tbReload;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip m_cmSelectCol;
        private ToolStripMenuItem m_miCheckSelected;
        private ToolStripMenuItem m_miUncheckSelected;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton m_tbCheckSelected;
        private ToolStripButton m_tbCheckAll;
        private ToolStripButton m_tbUncheckSelected;
        private ToolStripButton m_tbUncheckAll;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton m_tbSettings;
        private DataGridViewCheckBoxColumn m_colSelect;
        private DataGridViewTextBoxColumn m_colHandle;
        private DataGridViewTextBoxColumn m_colSite;
        private DataGridViewTextBoxColumn m_colSegments;
        private DataGridViewTextBoxColumn m_colMissingLabels;
        private IContainer components;
        /// <summary>
        /// Draws the highlight polylines; cleared on mouse leave and on Reload.
        /// </summary>
        private TransientGraphics m_tg;
        /// <summary>
        /// True only between MouseEnter and MouseLeave of the grid; updateGraphics draws nothing
        /// while it is false.
        /// </summary>
        private bool m_bMouseOver;
        public Civil3dApi m_c3d;
        private xParcelInfo[] m_pIs;
        private Autodesk.AutoCAD.Windows.PaletteSet m_palSet;
        private Form_Settings m_dlgSettings;
        private Properties.Settings m_ps;
        /// <summary>
        /// Filled by checkForMissingParcelSegmentLabels; each key holds a site name and a handle
        /// separated by '|', and dictionary order is also grid row order.
        /// </summary>
        private Dictionary<String, Autodesk.AECC.Interop.Land.IAeccParcelSegment> m_parcelSegments;
        /// <summary>
        /// Rebuilt from m_parcelSegments on every redraw, so it only mirrors the current
        /// dictionary.
        /// </summary>
        private List<Polyline> m_polylines;

        /// <summary>
        /// Builds the designer controls and a new Civil3dApi only; initializeUI is not run, so the
        /// dictionary, settings and transient graphics stay unset.
        /// </summary>
        public Pal_MissingParcelSegmentLabelsCheck()
        {
            InitializeComponent();

            m_c3d = new Civil3dApi();
        }

        /// <summary>
        /// Shares the caller's Civil3dApi instead of creating one, then runs the full UI and data
        /// setup.
        /// </summary>
        public Pal_MissingParcelSegmentLabelsCheck(ref Civil3dApi c3d)
        {
            InitializeComponent();

            m_il = UiResImageList.ImageList;
            m_c3d = c3d;
            this.initializeUI();
        }

        private void initializeUI()
        {
            // Transient graphics
            m_bMouseOver = false;
            m_tg = new TransientGraphics();

            // Settings page
            m_ps = Properties.Settings.Default;

            // Both collections must exist before the fill below, because the dictionary is passed
            // by ref and the polyline list is cleared later without a null check.
            m_parcelSegments = new Dictionary<string, Autodesk.AECC.Interop.Land.IAeccParcelSegment>();
            m_polylines = new List<Polyline>();

            // The settings dialog shows only the parcel segment category, all expanded, and gets
            // this control as its parent.
            m_dlgSettings = new Form_Settings();
            m_dlgSettings.pShowParcelSegment_Category = true;
            m_dlgSettings.showCategories();
            m_dlgSettings.expandAllCategories();
            m_dlgSettings.setParent(this);

            // Header and tooltip texts come from resources and replace the designer placeholders.
            this.m_colSelect.HeaderText = Properties.Resources.STRING_SELECT;
            this.m_colHandle.HeaderText = Properties.Resources.STRING_ENTITY_HANDLE;
            this.m_colSite.HeaderText = Properties.Resources.STRING_SITE;
            this.m_colSegments.HeaderText = Properties.Resources.STRING_SEGMENTS;
            this.m_colMissingLabels.HeaderText = Properties.Resources.STRING_SEGMENTS_MISSING_LABELS;

            this.m_tbReload.ToolTipText = Properties.Resources.STRING_TOOL_TIP_RELOAD;
            this.m_tbSettings.ToolTipText = Properties.Resources.STRING_TOOL_TIP_SETTINGS;
            this.m_tbCheckSelected.ToolTipText = Properties.Resources.STRING_TOOL_TIP_CHECK_SELECTED;
            this.m_tbCheckAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_CHECK_ALL;
            this.m_tbUncheckSelected.ToolTipText = Properties.Resources.STRING_TOOL_TIP_UNCHECK_SELECTED;
            this.m_tbUncheckAll.ToolTipText = Properties.Resources.STRING_TOOL_TIP_UNCHECK_ALL;

            this.m_miCheckSelected.Text = Properties.Resources.STRING_CHECK_SELECTED;
            this.m_miUncheckSelected.Text = Properties.Resources.STRING_UNCHECK_SELECTED;


            // Fill in datagridview
            using (Transaction tr = AcApi.pTm.StartTransaction())
            {
                // The query runs inside the transaction; the grid is filled only after commit,
                // from the dictionary alone.
                m_c3d.checkForMissingParcelSegmentLabels(ref m_parcelSegments);
                tr.Commit();
            }
            this.addParcelSegmentData();
        }

        /// <summary>
        /// Turns each stored parcel segment into two-vertex polylines: the first element of the
        /// segment (Item(0)) is taken and every element of its ParcelSegment collection becomes one
        /// polyline. Elements that are neither lines nor curves are skipped.
        /// </summary>
        private void createPolylines()
        {
            if (m_parcelSegments.Count == 0)
                return;

            // Cleared before rebuilding so repeated redraws do not stack copies of the same
            // segments.
            m_polylines.Clear();

            for (int i = 0; i < m_parcelSegments.Count; i++)
            {
                Autodesk.AECC.Interop.Land.IAeccParcelSegmentElement lElem = m_parcelSegments.ElementAt(i).Value.Item(0);

                for (int j = 0; j < lElem.ParcelSegment.Count; j++)
                {
                    Autodesk.AECC.Interop.Land.IAeccParcelSegmentElement segElem = lElem.ParcelSegment.Item(j);

                    if(segElem is Autodesk.AECC.Interop.Land.IAeccParcelSegmentLine)
                    {
                        Autodesk.AECC.Interop.Land.IAeccParcelSegmentLine segLine = (Autodesk.AECC.Interop.Land.IAeccParcelSegmentLine)segElem;
                        Polyline pL = new Polyline();
                        // A straight element gets zero bulge on both vertices, giving a plain line
                        // from start to end.
                        pL.AddVertexAt(0, new Point2d(segLine.StartX, segLine.StartY), 0.0, 0.0, 0.0);
                        pL.AddVertexAt(1, new Point2d(segLine.EndX, segLine.EndY), 0.0, 0.0, 0.0);
                        m_polylines.Add(pL);
                    }
                    else if(segElem is Autodesk.AECC.Interop.Land.IAeccParcelSegmentCurve)
                    {
                        Autodesk.AECC.Interop.Land.IAeccParcelSegmentCurve segCurve = (Autodesk.AECC.Interop.Land.IAeccParcelSegmentCurve)segElem;
                        Polyline pL = new Polyline();
                        // The bulge on vertex 0 bends the span to vertex 1 into an arc; bulge is
                        // the tangent of a quarter of the included angle, so a bulge of 1 gives a
                        // half circle and a negative bulge turns the other way.
                        pL.AddVertexAt(0, new Point2d(segCurve.StartX, segCurve.StartY), segCurve.Bulge, 0.0, 0.0);
                        pL.AddVertexAt(1, new Point2d(segCurve.EndX, segCurve.EndY), 0.0, 0.0, 0.0);
                        m_polylines.Add(pL);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the highlight only while the mouse is over the grid and there are segments; it
        /// is called on mouse enter, after Reload and after the settings dialog closes with OK, so
        /// new color and width settings show at once.
        /// </summary>
        public override void updateGraphics()
        {
            using (Transaction tr = AcApi.pTm.StartTransaction())
            {
                if (m_bMouseOver == true && m_parcelSegments.Count > 0)
                {
                    // Dirty
                    this.createPolylines();

                    // Draw
                    m_tg.drawPolylines(m_polylines, m_ps.ParcelSegment_Color, m_ps.ParcelSegment_LineWidth);
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Appends one row per dictionary entry, so row i matches ElementAt(i); callers clear the
        /// rows first, otherwise the index i would point at older rows.
        /// </summary>
        private void addParcelSegmentData()
        {
            if (m_parcelSegments.Count == 0)
                return;

            Color backColor = Color.LightGray;
            DataGridViewCheckBoxCell ch = new DataGridViewCheckBoxCell();
            DataGridViewTextBoxCell tb = new DataGridViewTextBoxCell();
            for (int i = 0; i < m_parcelSegments.Count; i++)
            {
                // Values
                Autodesk.AECC.Interop.Land.IAeccParcelSegment pSeg = m_parcelSegments.ElementAt(i).Value;
                // The key is split on '|': the first part is shown as the site and the second as
                // the handle, e.g. "Site1|2A4" gives site Site1 and handle 2A4.
                String[] id = m_parcelSegments.ElementAt(i).Key.Split("|".ToCharArray());
                String siteName = id[0];
                String handle = id[1];

                // Add row
                this.m_dgv.Rows.Add();

                // Select
                ch = new DataGridViewCheckBoxCell();
                ch.Value = false;
                GridCells.Set(this.m_dgv, "m_colSelect", i, ch);

                // Handle
                tb = new DataGridViewTextBoxCell();
                tb.Style.BackColor = backColor;
                tb.Value = handle;
                GridCells.Set(this.m_dgv, "m_colHandle", i, tb);

                // Site
                tb = new DataGridViewTextBoxCell();
                tb.Style.BackColor = backColor;
                tb.Value = siteName;
                GridCells.Set(this.m_dgv, "m_colSite", i, tb);

                // Segments
                tb = new DataGridViewTextBoxCell();
                tb.Style.BackColor = backColor;
                // Stored as a number, while the missing-label column below holds text.
                tb.Value = pSeg.Count;
                GridCells.Set(this.m_dgv, "m_colSegments", i, tb);

                // Missing Labels
                tb = new DataGridViewTextBoxCell();
                // Missing labels are segments minus segment labels, e.g. 7 segments with 5 labels
                // gives "2"; this cell keeps the default back color while the read-only data cells
                // are gray.
                tb.Value = (pSeg.Count - pSeg.SegmentLabels.Count).ToString();
                GridCells.Set(this.m_dgv, "m_colMissingLabels", i, tb);
            }
        }

        /// <summary>
        /// Puts the same five column objects back in designer order, undoing any reordering the
        /// user did (the grid allows column reordering).
        /// </summary>
        private void resetColumns()
        {
            this.m_dgv.Columns.Clear();
            this.m_dgv.Columns.Insert(0, this.m_colSelect);
            this.m_dgv.Columns.Insert(1, this.m_colHandle);
            this.m_dgv.Columns.Insert(2, this.m_colSite);
            this.m_dgv.Columns.Insert(3, this.m_colSegments);
            this.m_dgv.Columns.Insert(4, this.m_colMissingLabels);
        }

        /// <summary>
        /// Keeps the hosting palette set for later use by this control.
        /// </summary>
        public void setParent(ref Autodesk.AutoCAD.Windows.PaletteSet ps)
        {
            m_palSet = ps;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar above a grid that fills the rest; the grid uses EditOnEnter,
        /// so a single click on a Select cell starts editing its check box, and the Select column
        /// carries the check/uncheck context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ts = new System.Windows.Forms.ToolStrip();
            this.m_tbReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbCheckSelected = new System.Windows.Forms.ToolStripButton();
            this.m_tbCheckAll = new System.Windows.Forms.ToolStripButton();
            this.m_tbUncheckSelected = new System.Windows.Forms.ToolStripButton();
            this.m_tbUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbSettings = new System.Windows.Forms.ToolStripButton();
            this.m_dgv = new System.Windows.Forms.DataGridView();
            this.m_colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_cmSelectCol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_miCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miUncheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.m_colHandle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colSegments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colMissingLabels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv)).BeginInit();
            this.m_cmSelectCol.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ts
            // 
            this.m_ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tbReload,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.m_tbCheckSelected,
            this.m_tbCheckAll,
            this.m_tbUncheckSelected,
            this.m_tbUncheckAll,
            this.toolStripSeparator3,
            this.m_tbSettings});
            this.m_ts.Location = new System.Drawing.Point(0, 0);
            this.m_ts.Name = "m_ts";
            this.m_ts.Size = new System.Drawing.Size(640, 25);
            this.m_ts.TabIndex = 0;
            this.m_ts.Text = "toolStrip1";
            // 
            // m_tbReload
            // 
            this.m_tbReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbReload.Image = Properties.Resources.generic_refresh_PNG;
            this.m_tbReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbReload.Name = "m_tbReload";
            this.m_tbReload.Size = new System.Drawing.Size(23, 22);
            this.m_tbReload.Text = "toolStripButton1";
            this.m_tbReload.Click += new System.EventHandler(this.m_tbReload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tbCheckSelected
            // 
            this.m_tbCheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbCheckSelected.Image = Properties.Resources.generic_check_selected;
            this.m_tbCheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbCheckSelected.Name = "m_tbCheckSelected";
            this.m_tbCheckSelected.Size = new System.Drawing.Size(23, 22);
            this.m_tbCheckSelected.Text = "toolStripButton1";
            this.m_tbCheckSelected.Click += new System.EventHandler(this.m_tbCheckSelected_Click);
            // 
            // m_tbCheckAll
            // 
            this.m_tbCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbCheckAll.Image = Properties.Resources.generic_check_all;
            this.m_tbCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbCheckAll.Name = "m_tbCheckAll";
            this.m_tbCheckAll.Size = new System.Drawing.Size(23, 22);
            this.m_tbCheckAll.Text = "toolStripButton1";
            this.m_tbCheckAll.Click += new System.EventHandler(this.m_tbCheckAll_Click);
            // 
            // m_tbUncheckSelected
            // 
            this.m_tbUncheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbUncheckSelected.Image = Properties.Resources.generic_uncheck_selected;
            this.m_tbUncheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbUncheckSelected.Name = "m_tbUncheckSelected";
            this.m_tbUncheckSelected.Size = new System.Drawing.Size(23, 22);
            this.m_tbUncheckSelected.Text = "toolStripButton1";
            this.m_tbUncheckSelected.Click += new System.EventHandler(this.m_tbUncheckSelected_Click);
            // 
            // m_tbUncheckAll
            // 
            this.m_tbUncheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbUncheckAll.Image = Properties.Resources.generic_uncheck_all;
            this.m_tbUncheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbUncheckAll.Name = "m_tbUncheckAll";
            this.m_tbUncheckAll.Size = new System.Drawing.Size(23, 22);
            this.m_tbUncheckAll.Text = "toolStripButton1";
            this.m_tbUncheckAll.Click += new System.EventHandler(this.m_tbUncheckAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tbSettings
            // 
            this.m_tbSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbSettings.Image = Properties.Resources.CommandSettings;
            this.m_tbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbSettings.Name = "m_tbSettings";
            this.m_tbSettings.Size = new System.Drawing.Size(23, 22);
            this.m_tbSettings.Text = "toolStripButton1";
            this.m_tbSettings.Click += new System.EventHandler(this.m_tbSettings_Click);
            // 
            // m_dgv
            // 
            this.m_dgv.AllowUserToAddRows = false;
            this.m_dgv.AllowUserToDeleteRows = false;
            this.m_dgv.AllowUserToOrderColumns = true;
            this.m_dgv.AllowUserToResizeRows = false;
            this.m_dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.m_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colSelect,
            this.m_colHandle,
            this.m_colSite,
            this.m_colSegments,
            this.m_colMissingLabels});
            this.m_dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_dgv.Location = new System.Drawing.Point(0, 25);
            this.m_dgv.Name = "m_dgv";
            this.m_dgv.Size = new System.Drawing.Size(640, 474);
            this.m_dgv.TabIndex = 1;
            this.m_dgv.MultiSelectChanged += new System.EventHandler(this.m_dgv_MultiSelectChanged);
            this.m_dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_CellClick);
            this.m_dgv.MouseEnter += new System.EventHandler(this.m_dgv_MouseEnter);
            this.m_dgv.MouseLeave += new System.EventHandler(this.m_dgv_MouseLeave);
            // 
            // m_colSelect
            // 
            this.m_colSelect.ContextMenuStrip = this.m_cmSelectCol;
            this.m_colSelect.HeaderText = "colSelect";
            this.m_colSelect.Name = "m_colSelect";
            this.m_colSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_colSelect.Width = 76;
            // 
            // m_cmSelectCol
            // 
            this.m_cmSelectCol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miCheckSelected,
            this.m_miUncheckSelected});
            this.m_cmSelectCol.Name = "m_cmSelectCol";
            this.m_cmSelectCol.Size = new System.Drawing.Size(168, 48);
            // 
            // m_miCheckSelected
            // 
            this.m_miCheckSelected.Name = "m_miCheckSelected";
            this.m_miCheckSelected.Size = new System.Drawing.Size(167, 22);
            this.m_miCheckSelected.Text = "Check Selected";
            this.m_miCheckSelected.Click += new System.EventHandler(this.m_miCheckSelected_Click);
            // 
            // m_miUncheckSelected
            // 
            this.m_miUncheckSelected.Name = "m_miUncheckSelected";
            this.m_miUncheckSelected.Size = new System.Drawing.Size(167, 22);
            this.m_miUncheckSelected.Text = "Uncheck Selected";
            this.m_miUncheckSelected.Click += new System.EventHandler(this.m_miUncheckSelected_Click);
            // 
            // m_colHandle
            // 
            this.m_colHandle.HeaderText = "colHandle";
            this.m_colHandle.Name = "m_colHandle";
            this.m_colHandle.ReadOnly = true;
            this.m_colHandle.Width = 80;
            // 
            // m_colSite
            // 
            this.m_colSite.HeaderText = "colSite";
            this.m_colSite.Name = "m_colSite";
            this.m_colSite.ReadOnly = true;
            this.m_colSite.Width = 64;
            // 
            // m_colSegments
            // 
            this.m_colSegments.HeaderText = "colSegments";
            this.m_colSegments.Name = "m_colSegments";
            this.m_colSegments.ReadOnly = true;
            this.m_colSegments.Width = 93;
            // 
            // m_colMissingLabels
            // 
            this.m_colMissingLabels.HeaderText = "colMissingLabels";
            this.m_colMissingLabels.Name = "m_colMissingLabels";
            this.m_colMissingLabels.ReadOnly = true;
            this.m_colMissingLabels.Width = 112;
            // 
            // Pal_MissingParcelSegmentLabelsCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_dgv);
            this.Controls.Add(this.m_ts);
            this.Name = "Pal_MissingParcelSegmentLabelsCheck";
            this.Size = new System.Drawing.Size(640, 499);
            this.m_ts.ResumeLayout(false);
            this.m_ts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv)).EndInit();
            this.m_cmSelectCol.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Rows are cleared before the columns are reset, and the graphics, polylines and
        /// dictionary are emptied before the new query so the refill starts from nothing.
        /// </summary>
        private void m_tbReload_Click(object sender, EventArgs e)
        {
            this.m_dgv.Rows.Clear();
            this.resetColumns();

            using (Transaction tr = AcApi.pTm.StartTransaction())
            {
                // clear graphics in current screen
                m_tg.clearGraphics();

                m_polylines.Clear();
                m_parcelSegments.Clear();


                m_c3d.checkForMissingParcelSegmentLabels(ref m_parcelSegments);
                this.addParcelSegmentData();

                // Runs its own transaction nested inside this one; it draws only if the mouse is
                // already over the grid.
                this.updateGraphics();

                tr.Commit();
            } // using Transaction tr
        }

        private void m_dgv_MultiSelectChanged(object sender, EventArgs e)
        {
        }

        private void m_dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Checks the Select box in the row of every selected cell; several selected cells in one
        /// row just set it again.
        /// </summary>
        private void m_miCheckSelected_Click(object sender, EventArgs e)
        {
            // Check all selected
            for (int i = 0; i < this.m_dgv.SelectedCells.Count; i++)
            {
                int r = this.m_dgv.SelectedCells[i].OwningRow.Index;
                this.m_dgv["m_colSelect", r].Value = true;
            }

            // Select all
            int bCount = this.m_dgv.SelectedCells.Count;
            int[] rows = new int[bCount];
            int[] cols = new int[bCount];
            for (int i = 0; i < bCount; i++)
            {
                cols[i] = this.m_dgv.SelectedCells[i].OwningColumn.Index;
                rows[i] = this.m_dgv.SelectedCells[i].OwningRow.Index;
            }
            this.m_dgv.CurrentCell = null;
            for (int i = 0; i < cols.Length; i++)
            {
                this.m_dgv[cols[i], rows[i]].Selected = true;
            }
        }

        private void m_miUncheckSelected_Click(object sender, EventArgs e)
        {
            // Uncheck all selected
            for (int i = 0; i < this.m_dgv.SelectedCells.Count; i++)
            {
                int r = this.m_dgv.SelectedCells[i].OwningRow.Index;
                this.m_dgv["m_colSelect", r].Value = false;
            }

            // Select all
            int bCount = this.m_dgv.SelectedCells.Count;
            int[] rows = new int[bCount];
            int[] cols = new int[bCount];
            for (int i = 0; i < bCount; i++)
            {
                cols[i] = this.m_dgv.SelectedCells[i].OwningColumn.Index;
                rows[i] = this.m_dgv.SelectedCells[i].OwningRow.Index;
            }
            this.m_dgv.CurrentCell = null;
            for (int i = 0; i < cols.Length; i++)
            {
                this.m_dgv[cols[i], rows[i]].Selected = true;
            }
        }

        /// <summary>
        /// Same action as the context menu item.
        /// </summary>
        private void m_tbCheckSelected_Click(object sender, EventArgs e)
        {
            this.m_miCheckSelected_Click(sender, e);
        }

        /// <summary>
        /// Checks every row; Rows.Count has no placeholder row here because adding rows by the user
        /// is turned off.
        /// </summary>
        private void m_tbCheckAll_Click(object sender, EventArgs e)
        {
            // Check all
            for (int i = 0; i < this.m_dgv.Rows.Count; i++)
            {
                this.m_dgv["m_colSelect", i].Value = true;
            }

            // Select all
            int bCount = this.m_dgv.SelectedCells.Count;
            int[] rows = new int[bCount];
            int[] cols = new int[bCount];
            for (int i = 0; i < bCount; i++)
            {
                cols[i] = this.m_dgv.SelectedCells[i].OwningColumn.Index;
                rows[i] = this.m_dgv.SelectedCells[i].OwningRow.Index;
            }
            this.m_dgv.CurrentCell = null;
            for (int i = 0; i < cols.Length; i++)
            {
                this.m_dgv[cols[i], rows[i]].Selected = true;
            }
        }

        private void m_tbUncheckSelected_Click(object sender, EventArgs e)
        {
            this.m_miUncheckSelected_Click(sender, e);
        }

        /// <summary>
        /// Clears every row's Select box, then restores the selection as above.
        /// </summary>
        private void m_tbUncheckAll_Click(object sender, EventArgs e)
        {
            // Uncheck all
            for (int i = 0; i < this.m_dgv.Rows.Count; i++)
            {
                this.m_dgv["m_colSelect", i].Value = false;
            }

            // Select all
            int bCount = this.m_dgv.SelectedCells.Count;
            int[] rows = new int[bCount];
            int[] cols = new int[bCount];
            for (int i = 0; i < bCount; i++)
            {
                cols[i] = this.m_dgv.SelectedCells[i].OwningColumn.Index;
                rows[i] = this.m_dgv.SelectedCells[i].OwningRow.Index;
            }
            this.m_dgv.CurrentCell = null;
            for (int i = 0; i < cols.Length; i++)
            {
                this.m_dgv[cols[i], rows[i]].Selected = true;
            }
        }

        /// <summary>
        /// Opens the settings dialog modally; the highlight is redrawn only when it closes with OK.
        /// </summary>
        private void m_tbSettings_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == m_dlgSettings.ShowDialog( this ))
            {
                this.updateGraphics();
            }
        }

        /// <summary>
        /// Setting the flag before the call is what lets updateGraphics draw.
        /// </summary>
        private void m_dgv_MouseEnter(object sender, EventArgs e)
        {
            m_bMouseOver = true;
            this.updateGraphics();
        }

        /// <summary>
        /// Clears the polylines and graphics directly, without a transaction, so nothing stays
        /// highlighted once the mouse leaves the grid.
        /// </summary>
        private void m_dgv_MouseLeave(object sender, EventArgs e)
        {
            m_bMouseOver = false;

            this.m_polylines.Clear();
            m_tg.clearGraphics();
        }

    }
}
