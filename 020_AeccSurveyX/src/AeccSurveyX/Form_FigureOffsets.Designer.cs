namespace AeccSurveyX
{
    partial class Form_FigureOffsets
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_FigureOffsets));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_dlgOpenLsiFile = new System.Windows.Forms.OpenFileDialog();
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_btnExpandAll = new System.Windows.Forms.ToolStripButton();
            this.m_btnCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnZE = new System.Windows.Forms.ToolStripButton();
            this.m_btnZW = new System.Windows.Forms.ToolStripButton();
            this.m_btnPan = new System.Windows.Forms.ToolStripButton();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_dgv_Offsets = new System.Windows.Forms.DataGridView();
            this.m_colOffsets_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colOffsets_H = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colOffsets_V = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_dgv_FigPref = new System.Windows.Forms.DataGridView();
            this.m_colFigPref_Prop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colFigPref_Val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.m_tvOffsets = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.m_tvFigPref = new System.Windows.Forms.TreeView();
            this.m_dbc = new AeccSurveyX.DoubleBufferedControl();
            this.m_dlgSaveLsiFile = new System.Windows.Forms.SaveFileDialog();
            this.m_tt = new System.Windows.Forms.ToolTip(this.components);
            this.m_toolStrip.SuspendLayout();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv_Offsets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv_FigPref)).BeginInit();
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
                this.m_btnSave,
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
            // m_btnSave
            // 
            this.m_btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_btnSave.Image = global::AeccSurveyX.Properties.Resources.Save;
            this.m_btnSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(23, 22);
            this.m_btnSave.Text = "toolStripButton1";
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
            this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_Offsets);
            this.m_splitContainer.Panel1.Controls.Add(this.m_dgv_FigPref);
            this.m_splitContainer.Panel1.Controls.Add(this.splitter2);
            this.m_splitContainer.Panel1.Controls.Add(this.m_tvOffsets);
            this.m_splitContainer.Panel1.Controls.Add(this.splitter1);
            this.m_splitContainer.Panel1.Controls.Add(this.m_tvFigPref);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_dbc);
            this.m_splitContainer.Size = new System.Drawing.Size(1008, 707);
            this.m_splitContainer.SplitterDistance = 618;
            this.m_splitContainer.TabIndex = 1;
            // 
            // m_dgv_Offsets
            // 
            this.m_dgv_Offsets.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dgv_Offsets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dgv_Offsets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgv_Offsets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.m_colOffsets_Name,
                this.m_colOffsets_H,
                this.m_colOffsets_V});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dgv_Offsets.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dgv_Offsets.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_dgv_Offsets.Location = new System.Drawing.Point(3, 159);
            this.m_dgv_Offsets.MinimumSize = new System.Drawing.Size(0, 70);
            this.m_dgv_Offsets.Name = "m_dgv_Offsets";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dgv_Offsets.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_dgv_Offsets.Size = new System.Drawing.Size(567, 73);
            this.m_dgv_Offsets.TabIndex = 4;
            // 
            // m_colOffsets_Name
            // 
            this.m_colOffsets_Name.HeaderText = "colName";
            this.m_colOffsets_Name.Name = "m_colOffsets_Name";
            this.m_colOffsets_Name.Width = 128;
            // 
            // m_colOffsets_H
            // 
            this.m_colOffsets_H.HeaderText = "colH_Offset";
            this.m_colOffsets_H.Name = "m_colOffsets_H";
            this.m_colOffsets_H.Width = 127;
            // 
            // m_colOffsets_V
            // 
            this.m_colOffsets_V.HeaderText = "colV_Offset";
            this.m_colOffsets_V.Name = "m_colOffsets_V";
            this.m_colOffsets_V.Width = 128;
            // 
            // m_dgv_FigPref
            // 
            this.m_dgv_FigPref.AllowUserToAddRows = false;
            this.m_dgv_FigPref.AllowUserToDeleteRows = false;
            this.m_dgv_FigPref.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dgv_FigPref.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.m_dgv_FigPref.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgv_FigPref.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.m_colFigPref_Prop,
                this.m_colFigPref_Val});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dgv_FigPref.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_dgv_FigPref.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_dgv_FigPref.Location = new System.Drawing.Point(3, 3);
            this.m_dgv_FigPref.MinimumSize = new System.Drawing.Size(0, 70);
            this.m_dgv_FigPref.MultiSelect = false;
            this.m_dgv_FigPref.Name = "m_dgv_FigPref";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dgv_FigPref.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.m_dgv_FigPref.RowHeadersVisible = false;
            this.m_dgv_FigPref.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_dgv_FigPref.Size = new System.Drawing.Size(567, 72);
            this.m_dgv_FigPref.TabIndex = 1;
            this.m_dgv_FigPref.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dgv_FigPref_CellValueChanged);
            // 
            // m_colFigPref_Prop
            // 
            this.m_colFigPref_Prop.HeaderText = "colProperty";
            this.m_colFigPref_Prop.Name = "m_colFigPref_Prop";
            this.m_colFigPref_Prop.ReadOnly = true;
            this.m_colFigPref_Prop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_colFigPref_Prop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_colFigPref_Prop.Width = 200;
            // 
            // m_colFigPref_Val
            // 
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.m_colFigPref_Val.DefaultCellStyle = dataGridViewCellStyle7;
            this.m_colFigPref_Val.HeaderText = "colValue";
            this.m_colFigPref_Val.Name = "m_colFigPref_Val";
            this.m_colFigPref_Val.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_colFigPref_Val.Width = 200;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 303);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(618, 3);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // m_tvOffsets
            // 
            this.m_tvOffsets.BackColor = System.Drawing.Color.LightYellow;
            this.m_tvOffsets.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tvOffsets.Location = new System.Drawing.Point(0, 153);
            this.m_tvOffsets.Name = "m_tvOffsets";
            this.m_tvOffsets.Scrollable = false;
            this.m_tvOffsets.Size = new System.Drawing.Size(618, 150);
            this.m_tvOffsets.TabIndex = 2;
            this.m_tvOffsets.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvOffsets_AfterCollapse);
            this.m_tvOffsets.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvOffsets_AfterExpand);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 150);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(618, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // m_tvFigPref
            // 
            this.m_tvFigPref.BackColor = System.Drawing.Color.LightYellow;
            this.m_tvFigPref.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tvFigPref.Location = new System.Drawing.Point(0, 0);
            this.m_tvFigPref.Name = "m_tvFigPref";
            this.m_tvFigPref.Scrollable = false;
            this.m_tvFigPref.Size = new System.Drawing.Size(618, 150);
            this.m_tvFigPref.TabIndex = 0;
            this.m_tvFigPref.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.m_tvFigPref_AfterCollapse);
            this.m_tvFigPref.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.m_tvFigPref_AfterExpand);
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
            // Form_FigureOffsets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1008, 732);
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_toolStrip);
            this.MinimizeBox = false;
            this.Name = "Form_FigureOffsets";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_FigureOffsets";
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv_Offsets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv_FigPref)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
