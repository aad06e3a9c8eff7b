namespace IxmeLin
{
    partial class DataGridPage
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridPage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TraverseToolStrip = new System.Windows.Forms.ToolStrip();
            this.ButtonNew = new System.Windows.Forms.ToolStripButton();
            this.ButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.ButtonLoadFrom = new System.Windows.Forms.ToolStripButton();
            this.ttsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonSave = new System.Windows.Forms.ToolStripButton();
            this.ButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.ttsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonLoadBalanceTool = new System.Windows.Forms.ToolStripButton();
            this.ttsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.ttsSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonDraw = new System.Windows.Forms.ToolStripDropDownButton();
            this.PointsAndLinesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PointsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LinesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonZoom = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomExtentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomCurrentRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonLinesAndArcs = new System.Windows.Forms.ToolStripDropDownButton();
            this.linesAndArcsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linesToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ttsSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.FileName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSpeak = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.FilePathLabel = new System.Windows.Forms.ToolStripLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertRowBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.renumberPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AnglePickerButton = new System.Windows.Forms.Button();
            this.DistancePickerButton = new System.Windows.Forms.Button();
            this.LocationPickerButton = new System.Windows.Forms.Button();
            this.RadialPickerButton = new System.Windows.Forms.Button();
            this.RadiusPickerButton = new System.Windows.Forms.Button();
            this.POBLabel = new System.Windows.Forms.Label();
            this.dataEntryGrid = new BelretecDataGridView();
            this.Side = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Location1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Angle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RadialAngle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Radius = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ArcLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.North = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.East = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COGOPointNumOrName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COGOPointDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COGOPointNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COGOPointName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TraverseToolStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataEntryGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // TraverseToolStrip
            // 
            this.TraverseToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.TraverseToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TraverseToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonNew,
            this.ButtonOpen,
            this.ButtonLoadFrom,
            this.ttsSeparator1,
            this.ButtonSave,
            this.ButtonSaveAs,
            this.ttsSeparator2,
            this.ButtonLoadBalanceTool,
            this.ttsSeparator3,
            this.ButtonRefresh,
            this.ttsSeparator4,
            this.ButtonDraw,
            this.ttsSeparator5,
            this.ButtonZoom,
            this.ttsSeparator6,
            this.ButtonLinesAndArcs,
            this.ttsSeparator7,
            this.toolStripButtonSpeak,
            this.toolStripButtonSettings,
            this.toolStripButtonHelp,
            this.ttsSeparator8,
            this.FileName});
            this.TraverseToolStrip.Location = new System.Drawing.Point(0, 0);
            this.TraverseToolStrip.Name = "TraverseToolStrip";
            this.TraverseToolStrip.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.TraverseToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TraverseToolStrip.Size = new System.Drawing.Size(716, 25);
            this.TraverseToolStrip.TabIndex = 0;
            this.TraverseToolStrip.Text = "toolStrip1";
            this.TraverseToolStrip.MouseEnter += new System.EventHandler(this.PaletteSetFocus);
            this.TraverseToolStrip.MouseLeave += new System.EventHandler(this.PaletteReleaseFocus);
            // 
            // ButtonNew
            // 
            this.ButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonNew.Image = global::IxmeLin.Properties.Resources.light_new;
            this.ButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonNew.Name = "ButtonNew";
            this.ButtonNew.Size = new System.Drawing.Size(23, 22);
            this.ButtonNew.Text = "toolStripButton1";
            this.ButtonNew.Click += new System.EventHandler(this.ButtonNew_Click);
            // 
            // ButtonOpen
            // 
            this.ButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOpen.Image")));
            this.ButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.ButtonOpen.Text = "toolStripButton2";
            this.ButtonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
            // 
            // ButtonLoadFrom
            // 
            this.ButtonLoadFrom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonLoadFrom.Image = ((System.Drawing.Image)(resources.GetObject("ButtonLoadFrom.Image")));
            this.ButtonLoadFrom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonLoadFrom.Name = "ButtonLoadFrom";
            this.ButtonLoadFrom.Size = new System.Drawing.Size(23, 22);
            this.ButtonLoadFrom.Text = "toolStripButton3";
            this.ButtonLoadFrom.Click += new System.EventHandler(this.ButtonLoadFrom_Click);
            // 
            // ttsSeparator1
            // 
            this.ttsSeparator1.Name = "ttsSeparator1";
            this.ttsSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonSave
            // 
            this.ButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("ButtonSave.Image")));
            this.ButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(23, 22);
            this.ButtonSave.Text = "toolStripButton4";
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonSaveAs
            // 
            this.ButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("ButtonSaveAs.Image")));
            this.ButtonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonSaveAs.Name = "ButtonSaveAs";
            this.ButtonSaveAs.Size = new System.Drawing.Size(23, 22);
            this.ButtonSaveAs.Text = "toolStripButton5";
            this.ButtonSaveAs.Click += new System.EventHandler(this.ButtonSaveAs_Click);
            // 
            // ttsSeparator2
            // 
            this.ttsSeparator2.Name = "ttsSeparator2";
            this.ttsSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonLoadBalanceTool
            // 
            this.ButtonLoadBalanceTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonLoadBalanceTool.Image = ((System.Drawing.Image)(resources.GetObject("ButtonLoadFrom.Image")));
            this.ButtonLoadBalanceTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonLoadBalanceTool.Name = "ButtonLoadBalanceTool";
            this.ButtonLoadBalanceTool.Size = new System.Drawing.Size(23, 22);
            this.ButtonLoadBalanceTool.Text = "Load Balance Tool";
            this.ButtonLoadBalanceTool.Click += new System.EventHandler(this.LoadBalanceTool_Click);
            // 
            // ttsSeparator3
            // 
            this.ttsSeparator3.Name = "ttsSeparator3";
            this.ttsSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("ButtonRefresh.Image")));
            this.ButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(23, 22);
            this.ButtonRefresh.Text = "toolStripButton6";
            this.ButtonRefresh.Visible = false;
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            // 
            // ttsSeparator4
            // 
            this.ttsSeparator4.Name = "ttsSeparator4";
            this.ttsSeparator4.Size = new System.Drawing.Size(6, 25);
            this.ttsSeparator4.Visible = false;
            // 
            // ButtonDraw
            // 
            this.ButtonDraw.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PointsAndLinesMenuItem,
            this.PointsMenuItem,
            this.LinesMenuItem});
            this.ButtonDraw.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ButtonDraw.Image = global::IxmeLin.Properties.Resources.dark_points_and_lines;
            this.ButtonDraw.ImageTransparentColor = System.Drawing.Color.Silver;
            this.ButtonDraw.Name = "ButtonDraw";
            this.ButtonDraw.Size = new System.Drawing.Size(122, 22);
            this.ButtonDraw.Text = "Points and Lines";
            this.ButtonDraw.DropDownClosed += new System.EventHandler(this.UnLockFocus);
            this.ButtonDraw.DropDownOpened += new System.EventHandler(this.LockFocus);
            // 
            // PointsAndLinesMenuItem
            // 
            this.PointsAndLinesMenuItem.Image = global::IxmeLin.Properties.Resources.light_points_and_lines;
            this.PointsAndLinesMenuItem.Name = "PointsAndLinesMenuItem";
            this.PointsAndLinesMenuItem.Size = new System.Drawing.Size(160, 22);
            this.PointsAndLinesMenuItem.Text = "Points and Lines";
            this.PointsAndLinesMenuItem.Click += new System.EventHandler(this.pointsAndLinesToolStripMenuItem_Click);
            // 
            // PointsMenuItem
            // 
            this.PointsMenuItem.Image = global::IxmeLin.Properties.Resources.light_point;
            this.PointsMenuItem.Name = "PointsMenuItem";
            this.PointsMenuItem.Size = new System.Drawing.Size(160, 22);
            this.PointsMenuItem.Text = "Points";
            this.PointsMenuItem.Click += new System.EventHandler(this.pointsToolStripMenuItem_Click);
            // 
            // LinesMenuItem
            // 
            this.LinesMenuItem.Image = global::IxmeLin.Properties.Resources.light_polyline;
            this.LinesMenuItem.Name = "LinesMenuItem";
            this.LinesMenuItem.Size = new System.Drawing.Size(160, 22);
            this.LinesMenuItem.Text = "Lines";
            this.LinesMenuItem.Click += new System.EventHandler(this.linesToolStripMenuItem_Click);
            // 
            // ttsSeparator5
            // 
            this.ttsSeparator5.Name = "ttsSeparator5";
            this.ttsSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonZoom
            // 
            this.ButtonZoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.ButtonZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomExtentsToolStripMenuItem,
            this.zoomCurrentRowToolStripMenuItem,
            this.noZoomToolStripMenuItem});
            this.ButtonZoom.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoom.Image")));
            this.ButtonZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonZoom.Name = "ButtonZoom";
            this.ButtonZoom.Size = new System.Drawing.Size(108, 22);
            this.ButtonZoom.Text = "Zoom Extents";
            this.ButtonZoom.DropDownClosed += new System.EventHandler(this.UnLockFocus);
            this.ButtonZoom.DropDownOpened += new System.EventHandler(this.LockFocus);
            // 
            // zoomExtentsToolStripMenuItem
            // 
            this.zoomExtentsToolStripMenuItem.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.zoomExtentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomExtentsToolStripMenuItem.Image")));
            this.zoomExtentsToolStripMenuItem.Name = "zoomExtentsToolStripMenuItem";
            this.zoomExtentsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.zoomExtentsToolStripMenuItem.Text = "Zoom Extents";
            this.zoomExtentsToolStripMenuItem.Click += new System.EventHandler(this.zoomExtentsToolStripMenuItem_Click);
            // 
            // zoomCurrentRowToolStripMenuItem
            // 
            this.zoomCurrentRowToolStripMenuItem.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.zoomCurrentRowToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomCurrentRowToolStripMenuItem.Image")));
            this.zoomCurrentRowToolStripMenuItem.Name = "zoomCurrentRowToolStripMenuItem";
            this.zoomCurrentRowToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.zoomCurrentRowToolStripMenuItem.Text = "Zoom Current Row";
            this.zoomCurrentRowToolStripMenuItem.Click += new System.EventHandler(this.zoomCurrentRowToolStripMenuItem_Click);
            // 
            // noZoomToolStripMenuItem
            // 
            this.noZoomToolStripMenuItem.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.noZoomToolStripMenuItem.Name = "noZoomToolStripMenuItem";
            this.noZoomToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.noZoomToolStripMenuItem.Text = "No Zoom";
            this.noZoomToolStripMenuItem.Click += new System.EventHandler(this.noZoomToolStripMenuItem_Click);
            // 
            // ttsSeparator6
            // 
            this.ttsSeparator6.Name = "ttsSeparator6";
            this.ttsSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonLinesAndArcs
            // 
            this.ButtonLinesAndArcs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.linesAndArcsToolStripMenuItem,
            this.linesToolStripMenuItem11});
            this.ButtonLinesAndArcs.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ButtonLinesAndArcs.Image = ((System.Drawing.Image)(resources.GetObject("ButtonLinesAndArcs.Image")));
            this.ButtonLinesAndArcs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonLinesAndArcs.Name = "ButtonLinesAndArcs";
            this.ButtonLinesAndArcs.Size = new System.Drawing.Size(112, 22);
            this.ButtonLinesAndArcs.Text = "Lines and Arcs";
            this.ButtonLinesAndArcs.DropDownClosed += new System.EventHandler(this.UnLockFocus);
            this.ButtonLinesAndArcs.DropDownOpened += new System.EventHandler(this.LockFocus);
            // 
            // linesAndArcsToolStripMenuItem
            // 
            this.linesAndArcsToolStripMenuItem.Image = global::IxmeLin.Properties.Resources.light_arc;
            this.linesAndArcsToolStripMenuItem.Name = "linesAndArcsToolStripMenuItem";
            this.linesAndArcsToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.linesAndArcsToolStripMenuItem.Text = "Lines and Arcs";
            this.linesAndArcsToolStripMenuItem.Click += new System.EventHandler(this.linesAndArcsToolStripMenuItem_Click);
            // 
            // linesToolStripMenuItem11
            // 
            this.linesToolStripMenuItem11.Image = global::IxmeLin.Properties.Resources.light_line;
            this.linesToolStripMenuItem11.Name = "linesToolStripMenuItem11";
            this.linesToolStripMenuItem11.Size = new System.Drawing.Size(150, 22);
            this.linesToolStripMenuItem11.Text = "Lines";
            this.linesToolStripMenuItem11.Click += new System.EventHandler(this.linesToolStripMenuItem1_Click);
            // 
            // ttsSeparator7
            // 
            this.ttsSeparator7.Name = "ttsSeparator7";
            this.ttsSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // ttsSeparator8
            // 
            this.ttsSeparator8.Name = "ttsSeparator8";
            this.ttsSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // FileName
            // 
            this.FileName.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FileName.Name = "FileName";
            this.FileName.Size = new System.Drawing.Size(86, 22);
            this.FileName.Text = "toolStripLabel1";
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHelp.Image = global::IxmeLin.Properties.Resources.CommandHelp;
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHelp.Text = "Help";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripButtonSpeak
            // 
            this.toolStripButtonSpeak.Visible = false;
            this.toolStripButtonSpeak.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
            this.toolStripButtonSpeak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSpeak.Image = global::IxmeLin.Properties.Resources.dark_speak;
            this.toolStripButtonSpeak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSpeak.Name = "toolStripButtonSpeak";
            this.toolStripButtonSpeak.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSpeak.Text = "toolStripButton1";
            this.toolStripButtonSpeak.Click += new System.EventHandler(this.toolStripButtonSpeak_Click);
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
            this.toolStripButtonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSettings.Image = global::IxmeLin.Properties.Resources.CommandSettings;
            this.toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSettings.Text = "toolStripButtonSettings";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // FilePathLabel
            // 
            this.FilePathLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FilePathLabel.Name = "FilePathLabel";
            this.FilePathLabel.Size = new System.Drawing.Size(77, 24);
            this.FilePathLabel.Text = "FilePathLabel";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertRowBeforeToolStripMenuItem,
            this.insertRowAfterToolStripMenuItem,
            this.deleteRowToolStripMenuItem,
            this.cmSeparator1,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.cmSeparator2,
            this.renumberPointsToolStripMenuItem,
            this.cmSeparator3,
            this.copyToClipboardToolStripMenuItem,
            this.copySelectedToClipboardToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(219, 198);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.UnLockFocus);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.LockFocus);
            // 
            // insertRowBeforeToolStripMenuItem
            // 
            this.insertRowBeforeToolStripMenuItem.Name = "insertRowBeforeToolStripMenuItem";
            this.insertRowBeforeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.insertRowBeforeToolStripMenuItem.Text = "Insert Row Before";
            this.insertRowBeforeToolStripMenuItem.Click += new System.EventHandler(this.insertRowBeforeToolStripMenuItem_Click);
            // 
            // insertRowAfterToolStripMenuItem
            // 
            this.insertRowAfterToolStripMenuItem.Name = "insertRowAfterToolStripMenuItem";
            this.insertRowAfterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.insertRowAfterToolStripMenuItem.Text = "Insert Row After";
            this.insertRowAfterToolStripMenuItem.Click += new System.EventHandler(this.insertRowAfterToolStripMenuItem_Click);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // cmSeparator1
            // 
            this.cmSeparator1.Name = "cmSeparator1";
            this.cmSeparator1.Size = new System.Drawing.Size(215, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // cmSeparator2
            // 
            this.cmSeparator2.Name = "cmSeparator2";
            this.cmSeparator2.Size = new System.Drawing.Size(215, 6);
            // 
            // renumberPointsToolStripMenuItem
            // 
            this.renumberPointsToolStripMenuItem.Name = "renumberPointsToolStripMenuItem";
            this.renumberPointsToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.renumberPointsToolStripMenuItem.Text = "Renumber Points";
            this.renumberPointsToolStripMenuItem.Visible = false;
            this.renumberPointsToolStripMenuItem.DropDownOpened += new System.EventHandler(this.renumberPointsToolStripMenuItem_DropDownOpened);
            this.renumberPointsToolStripMenuItem.Click += new System.EventHandler(this.renumberPointsToolStripMenuItem_Click);
            // 
            // cmSeparator3
            // 
            this.cmSeparator3.Name = "cmSeparator3";
            this.cmSeparator3.Size = new System.Drawing.Size(215, 6);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy to Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // copySelectedToClipboardToolStripMenuItem
            // 
            this.copySelectedToClipboardToolStripMenuItem.Name = "copySelectedToClipboardToolStripMenuItem";
            this.copySelectedToClipboardToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.copySelectedToClipboardToolStripMenuItem.Text = "Copy Selected to Clipboard";
            this.copySelectedToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copySelectedToClipboardToolStripMenuItem_Click);
            // 
            // AnglePickerButton
            // 
            this.AnglePickerButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.AnglePickerButton.FlatAppearance.BorderSize = 0;
            this.AnglePickerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AnglePickerButton.Image = ((System.Drawing.Image)(resources.GetObject("AnglePickerButton.Image")));
            this.AnglePickerButton.Location = new System.Drawing.Point(188, 113);
            this.AnglePickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.AnglePickerButton.Name = "AnglePickerButton";
            this.AnglePickerButton.Size = new System.Drawing.Size(19, 19);
            this.AnglePickerButton.TabIndex = 2;
            this.AnglePickerButton.UseVisualStyleBackColor = false;
            this.AnglePickerButton.Click += new System.EventHandler(this.AnglePickerButton_Click);
            // 
            // DistancePickerButton
            // 
            this.DistancePickerButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DistancePickerButton.FlatAppearance.BorderSize = 0;
            this.DistancePickerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DistancePickerButton.Image = ((System.Drawing.Image)(resources.GetObject("DistancePickerButton.Image")));
            this.DistancePickerButton.Location = new System.Drawing.Point(231, 113);
            this.DistancePickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.DistancePickerButton.Name = "DistancePickerButton";
            this.DistancePickerButton.Size = new System.Drawing.Size(19, 19);
            this.DistancePickerButton.TabIndex = 3;
            this.DistancePickerButton.UseVisualStyleBackColor = false;
            this.DistancePickerButton.Click += new System.EventHandler(this.DistancePickerButton_Click);
            // 
            // LocationPickerButton
            // 
            this.LocationPickerButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LocationPickerButton.FlatAppearance.BorderSize = 0;
            this.LocationPickerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.LocationPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("LocationPickerButton.Image")));
            this.RadialPickerButton.Location = new System.Drawing.Point(0, 0);
            this.LocationPickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.LocationPickerButton.Name = "LocationPickerButton";
            this.RadialPickerButton.Size = new System.Drawing.Size(0, 0);
            this.LocationPickerButton.TabIndex = 4;
            this.LocationPickerButton.UseVisualStyleBackColor = false;
            this.LocationPickerButton.Click += new System.EventHandler(this.LocationPickerButton_Click);
            // 
            // RadialPickerButton
            // 
            this.RadialPickerButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.RadialPickerButton.FlatAppearance.BorderSize = 0;
            this.RadialPickerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.RadialPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("RadialPickerButton.Image")));
            this.RadialPickerButton.Location = new System.Drawing.Point(0, 0);
            this.RadialPickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.RadialPickerButton.Name = "RadialPickerButton";
            this.RadialPickerButton.Size = new System.Drawing.Size(0, 0);
            this.RadialPickerButton.TabIndex = 6;
            this.RadialPickerButton.UseVisualStyleBackColor = false;
            this.RadialPickerButton.Click += new System.EventHandler(this.RadialPickerButton_Click);
            // 
            // RadiusPickerButton
            // 
            this.RadiusPickerButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.RadiusPickerButton.FlatAppearance.BorderSize = 0;
            this.RadiusPickerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.RadiusPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("RadiusPickerButton.Image")));
            this.RadiusPickerButton.Location = new System.Drawing.Point(0, 0);
            this.RadiusPickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.RadiusPickerButton.Name = "RadiusPickerButton";
            this.RadiusPickerButton.Size = new System.Drawing.Size(0, 0);
            this.RadiusPickerButton.TabIndex = 7;
            this.RadiusPickerButton.UseVisualStyleBackColor = false;
            this.RadiusPickerButton.Click += new System.EventHandler(this.RadiusPickerButton_Click);
            // 
            // POBLabel
            // 
            this.POBLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.POBLabel.BackColor = System.Drawing.SystemColors.Control;
            this.POBLabel.Location = new System.Drawing.Point(68, 171);
            this.POBLabel.Name = "POBLabel";
            this.POBLabel.Size = new System.Drawing.Size(94, 52);
            this.POBLabel.TabIndex = 5;
            this.POBLabel.Text = "POB";
            this.POBLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataEntryGrid
            // 
            this.dataEntryGrid.AllowUserToResizeRows = false;
            this.dataEntryGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataEntryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataEntryGrid.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dataEntryGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataEntryGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataEntryGrid.ColumnHeadersHeight = PixelFix(41, true);
            this.dataEntryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataEntryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Side,
            this.Location1,
            this.Angle,
            this.Distance,
            this.RadialAngle,
            this.Radius,
            this.Delta,
            this.ArcLength,
            this.North,
            this.East,
            this.COGOPointNumOrName,
            this.COGOPointDescription,
            this.COGOPointNumber,
            this.COGOPointName});
            this.dataEntryGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.dataEntryGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataEntryGrid.EnableHeadersVisualStyles = false;
            this.dataEntryGrid.Location = new System.Drawing.Point(3, 28);
            this.dataEntryGrid.Name = "dataEntryGrid";
            this.dataEntryGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataEntryGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataEntryGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataEntryGrid.Size = new System.Drawing.Size(710, 403);
            this.dataEntryGrid.TabIndex = 1;
            this.dataEntryGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_CellEnter);
            this.dataEntryGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataEntryGrid_CellFormatting);
            this.dataEntryGrid.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_CellLeave);
            this.dataEntryGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataEntryGrid_CellPainting);
            this.dataEntryGrid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataEntryGrid_CellToolTipTextNeeded);
            this.dataEntryGrid.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_CellValidated);
            this.dataEntryGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_CellValueChanged);
            this.dataEntryGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataEntryGrid_CurrentCellDirtyStateChanged);
            this.dataEntryGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataEntryGrid_DataError);
            this.dataEntryGrid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_RowEnter);
            this.dataEntryGrid.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataEntryGrid_RowLeave);
            this.dataEntryGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataEntryGrid_RowPostPaint);
            this.dataEntryGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataEntryGrid_RowsAdded);
            this.dataEntryGrid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataEntryGrid_RowsRemoved);
            this.dataEntryGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataEntryGrid_Paint);
            this.dataEntryGrid.Enter += new System.EventHandler(this.dataEntryGrid_Enter);
            this.dataEntryGrid.MouseEnter += new System.EventHandler(this.PaletteSetFocus);
            this.dataEntryGrid.MouseLeave += new System.EventHandler(this.PaletteReleaseFocus);
            // 
            // Side
            // 
            this.Side.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Side.HeaderText = "Side";
            this.Side.MinimumWidth = 80;
            this.Side.Name = "Side";
            this.Side.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Side.Width = 80;
            // 
            // Location1
            // 
            this.Location1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, PixelFix(20, true), 0);
            this.Location1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Location1.HeaderText = "Location";
            this.Location1.Name = "Location1";
            this.Location1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Angle
            // 
            this.Angle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(0, 0, PixelFix(20, true), 0);
            this.Angle.DefaultCellStyle = dataGridViewCellStyle4;
            this.Angle.HeaderText = "Angle";
            this.Angle.Name = "Angle";
            this.Angle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Distance
            // 
            this.Distance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 0, PixelFix(20, true), 0);
            this.Distance.DefaultCellStyle = dataGridViewCellStyle5;
            this.Distance.HeaderText = "Distance";
            this.Distance.Name = "Distance";
            this.Distance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RadialAngle
            // 
            this.RadialAngle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RadialAngle.HeaderText = "Radial";
            this.RadialAngle.Name = "RadialAngle";
            this.RadialAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Radius
            // 
            this.Radius.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Radius.HeaderText = "Radius";
            this.Radius.Name = "Radius";
            this.Radius.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Delta
            // 
            this.Delta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Delta.HeaderText = "D Angle";
            this.Delta.Name = "Delta";
            this.Delta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ArcLength
            // 
            this.ArcLength.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ArcLength.HeaderText = "Length";
            this.ArcLength.Name = "ArcLength";
            this.ArcLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // North
            // 
            this.North.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.North.HeaderText = "North";
            this.North.MinimumWidth = 60;
            this.North.Name = "North";
            this.North.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.North.Width = 60;
            // 
            // East
            // 
            this.East.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.East.HeaderText = "East";
            this.East.MinimumWidth = 60;
            this.East.Name = "East";
            this.East.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.East.Width = 60;
            // 
            // COGOPointNumOrName
            // 
            this.COGOPointNumOrName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COGOPointNumOrName.HeaderText = "COGO Point";
            this.COGOPointNumOrName.MinimumWidth = 60;
            this.COGOPointNumOrName.Name = "COGOPointNumOrName";
            this.COGOPointNumOrName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // COGOPointDescription
            // 
            this.COGOPointDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COGOPointDescription.HeaderText = "COGO Description";
            this.COGOPointDescription.Name = "COGOPointDescription";
            this.COGOPointDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // COGOPointNumber
            // 
            this.COGOPointNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COGOPointNumber.HeaderText = "COGO PointNumber";
            this.COGOPointNumber.Name = "COGOPointNumber";
            this.COGOPointNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COGOPointNumber.Visible = false;
            // 
            // COGOPointName
            // 
            this.COGOPointName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.COGOPointName.HeaderText = "COGO PointName";
            this.COGOPointName.Name = "COGOPointName";
            this.COGOPointName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COGOPointName.Visible = false;
            // 
            // DataGridPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.Controls.Add(this.POBLabel);
            this.Controls.Add(this.LocationPickerButton);
            this.Controls.Add(this.DistancePickerButton);
            this.Controls.Add(this.AnglePickerButton);
            this.Controls.Add(this.RadialPickerButton);
            this.Controls.Add(this.RadiusPickerButton);
            this.Controls.Add(this.dataEntryGrid);
            this.Controls.Add(this.TraverseToolStrip);
            this.Name = "DataGridPage";
            this.Size = new System.Drawing.Size(716, 434);
            this.MouseEnter += new System.EventHandler(this.PaletteSetFocus);
            this.MouseLeave += new System.EventHandler(this.PaletteReleaseFocus);
            this.TraverseToolStrip.ResumeLayout(false);
            this.TraverseToolStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataEntryGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
