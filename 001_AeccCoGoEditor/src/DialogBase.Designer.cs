namespace AeccCoGoEditor
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class DialogBase : global::System.Windows.Forms.Form
    {
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DialogBase));
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle5 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle6 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle7 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle8 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle9 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle10 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle11 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle12 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle13 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle14 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.GridDownButton = new global::System.Windows.Forms.ToolStripButton();
            this.GridReverseButton = new global::System.Windows.Forms.ToolStripButton();
            this.GridUpButton = new global::System.Windows.Forms.ToolStripButton();
            this.GridCalculatorButton = new global::System.Windows.Forms.ToolStripButton();
            this.GridPickPointsButton = new global::System.Windows.Forms.ToolStripButton();
            this.GridToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.ToolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.GridPickLocationsButton = new global::System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator5 = new global::System.Windows.Forms.ToolStripSeparator();
            this.ZoomDropDownList = new global::System.Windows.Forms.ToolStripSplitButton();
            this.ZoomRowToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ZoomExtentsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ZoomInDrawingToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.PanButton = new global::System.Windows.Forms.ToolStripButton();
            this.DataGridViewImageColumn1 = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.DataGridViewImageColumn2 = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.DataGridViewImageColumn3 = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.ContextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.InsertMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.DuplicateMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.OpenButton = new global::System.Windows.Forms.ToolStripButton();
            this.CreateFromPolyline = new global::System.Windows.Forms.ToolStripButton();
            this.NewButton = new global::System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.SaveButton = new global::System.Windows.Forms.ToolStripButton();
            this.TraverseToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.UpdatePolyline = new global::System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator6 = new global::System.Windows.Forms.ToolStripSeparator();
            this.SaveAsButton = new global::System.Windows.Forms.ToolStripButton();
            this.SettingsButton = new global::System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.AdjustementDropDownList = new global::System.Windows.Forms.ToolStripComboBox();
            this.CheckButton = new global::System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator7 = new global::System.Windows.Forms.ToolStripSeparator();
            this.AddTraverseAsPolylineButton = new global::System.Windows.Forms.ToolStripButton();
            this.AddCOGOPointsButton = new global::System.Windows.Forms.ToolStripButton();
            this.SaveFileDialog1 = new global::System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new global::System.Windows.Forms.OpenFileDialog();
            this.SplitContainer1 = new global::System.Windows.Forms.SplitContainer();
            this.ExpandCollapseButton = new global::System.Windows.Forms.Button();
            this.CloseButton = new global::System.Windows.Forms.Button();
            this.ProgressBar1 = new global::System.Windows.Forms.ProgressBar();
            this.HelpButtonX = new global::System.Windows.Forms.Button();
            this.ScaleRotateDataGridView = new EnterAsTabDataGrid();
            this.ScaleCheckBox = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DataGridViewTextBoxColumn5 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Direction1Column = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PickDir1 = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.Direction2Column = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PickDir2 = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.DataGridViewTextBoxColumn6 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridPoints = new EnterAsTabDataGrid();
            this.TraverseControlLabel = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PointNameColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PointPoint = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.EastingColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NorthingColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PickLocation = new global::System.Windows.Forms.DataGridViewImageColumn();
            this.gridTraverseData = new NumberedDataGrid();
            this.CodeColumn = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AngleColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DistanceColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RadiusColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionColumn = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HoldColumn = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridToolStrip.SuspendLayout();
            this.ContextMenuStrip1.SuspendLayout();
            this.TraverseToolStrip.SuspendLayout();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.ScaleRotateDataGridView).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dataGridPoints).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.gridTraverseData).BeginInit();
            this.SuspendLayout();
            // 
            // GridDownButton
            // 
            this.GridDownButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridDownButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridDownButton.Image")));
            this.GridDownButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridDownButton.Name = "GridDownButton";
            this.GridDownButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridDownButton.Text = "ToolStripButton3";
            this.GridDownButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MOVE_SELECTION_DOWN;
            // 
            // GridReverseButton
            // 
            this.GridReverseButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridReverseButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridReverseButton.Image")));
            this.GridReverseButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridReverseButton.Name = "GridReverseButton";
            this.GridReverseButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridReverseButton.Text = "ToolStripButton4";
            this.GridReverseButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_REVERSE_DIRECTION_OF_SELECTED_SIDES;
            // 
            // GridUpButton
            // 
            this.GridUpButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridUpButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridUpButton.Image")));
            this.GridUpButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridUpButton.Name = "GridUpButton";
            this.GridUpButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridUpButton.Text = "ToolStripButton2";
            this.GridUpButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MOVE_SELECTION_UP;
            // 
            // GridCalculatorButton
            // 
            this.GridCalculatorButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridCalculatorButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridCalculatorButton.Image")));
            this.GridCalculatorButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridCalculatorButton.Name = "GridCalculatorButton";
            this.GridCalculatorButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridCalculatorButton.Text = "ToolStripButton5";
            this.GridCalculatorButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CURVE_CALCULATOR;
            // 
            // GridPickPointsButton
            // 
            this.GridPickPointsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridPickPointsButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridPickPointsButton.Image")));
            this.GridPickPointsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridPickPointsButton.Name = "GridPickPointsButton";
            this.GridPickPointsButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridPickPointsButton.Text = "ToolStripButton4";
            this.GridPickPointsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_COGO_POINTS_IN_DRAWING;
            // 
            // GridToolStrip
            // 
            this.GridToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.GridToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.GridUpButton,
            this.GridDownButton,
            this.GridReverseButton,
            this.ToolStripSeparator2,
            this.GridPickPointsButton,
            this.GridPickLocationsButton,
            this.ToolStripSeparator4,
            this.GridCalculatorButton,
            this.ToolStripSeparator5,
            this.ZoomDropDownList,
            this.PanButton});
            this.GridToolStrip.Location = new global::System.Drawing.Point(0, 0);
            this.GridToolStrip.Name = "GridToolStrip";
            this.GridToolStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            this.GridToolStrip.Size = new global::System.Drawing.Size(744, 25);
            this.GridToolStrip.TabIndex = 5;
            this.GridToolStrip.Text = "GridToolStrip";
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
            // 
            // GridPickLocationsButton
            // 
            this.GridPickLocationsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GridPickLocationsButton.Image = ((global::System.Drawing.Image)(resources.GetObject("GridPickLocationsButton.Image")));
            this.GridPickLocationsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GridPickLocationsButton.Name = "GridPickLocationsButton";
            this.GridPickLocationsButton.Size = new global::System.Drawing.Size(23, 22);
            this.GridPickLocationsButton.Text = "ToolStripButton2";
            this.GridPickLocationsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SELECT_LOCATIONS_IN_DRAWING_FOR_DIRECTION_DISTANCE;
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new global::System.Drawing.Size(6, 25);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new global::System.Drawing.Size(6, 25);
            // 
            // ZoomDropDownList
            // 
            this.ZoomDropDownList.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoomDropDownList.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.ZoomRowToolStripMenuItem,
            this.ZoomExtentsToolStripMenuItem,
            this.ZoomInDrawingToolStripMenuItem});
            this.ZoomDropDownList.Image = ((global::System.Drawing.Image)(resources.GetObject("ZoomDropDownList.Image")));
            this.ZoomDropDownList.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.ZoomDropDownList.Name = "ZoomDropDownList";
            this.ZoomDropDownList.Size = new global::System.Drawing.Size(32, 22);
            this.ZoomDropDownList.Text = "ToolStripSplitButton1";
            // 
            // ZoomRowToolStripMenuItem
            // 
            this.ZoomRowToolStripMenuItem.Image = ((global::System.Drawing.Image)(resources.GetObject("ZoomRowToolStripMenuItem.Image")));
            this.ZoomRowToolStripMenuItem.Name = "ZoomRowToolStripMenuItem";
            this.ZoomRowToolStripMenuItem.Size = new global::System.Drawing.Size(211, 24);
            this.ZoomRowToolStripMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_TO_SELECTION;
            this.ZoomRowToolStripMenuItem.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_TO_EXTENTS_OF_SELECTED_SIDES;
            // 
            // ZoomExtentsToolStripMenuItem
            // 
            this.ZoomExtentsToolStripMenuItem.Image = ((global::System.Drawing.Image)(resources.GetObject("ZoomExtentsToolStripMenuItem.Image")));
            this.ZoomExtentsToolStripMenuItem.Name = "ZoomExtentsToolStripMenuItem";
            this.ZoomExtentsToolStripMenuItem.Size = new global::System.Drawing.Size(211, 24);
            this.ZoomExtentsToolStripMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_EXTENTS;
            this.ZoomExtentsToolStripMenuItem.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_TO_EXTENTS_OF_TRAVERSE;
            // 
            // ZoomInDrawingToolStripMenuItem
            // 
            this.ZoomInDrawingToolStripMenuItem.Image = ((global::System.Drawing.Image)(resources.GetObject("ZoomInDrawingToolStripMenuItem.Image")));
            this.ZoomInDrawingToolStripMenuItem.Name = "ZoomInDrawingToolStripMenuItem";
            this.ZoomInDrawingToolStripMenuItem.Size = new global::System.Drawing.Size(211, 24);
            this.ZoomInDrawingToolStripMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_IN_DRAWING;
            this.ZoomInDrawingToolStripMenuItem.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ZOOM_IN_DRAWING;
            // 
            // PanButton
            // 
            this.PanButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PanButton.Image = global::AeccCoGoEditor.My.Resources.Resources.panToSource;
            this.PanButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.PanButton.Name = "PanButton";
            this.PanButton.Size = new global::System.Drawing.Size(23, 22);
            this.PanButton.Text = "ToolStripButton1";
            this.PanButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PAN_TO_SELECTION;
            // 
            // DataGridViewImageColumn1
            // 
            this.DataGridViewImageColumn1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.DataGridViewImageColumn1.DividerWidth = 1;
            this.DataGridViewImageColumn1.FillWeight = 65.85641F;
            this.DataGridViewImageColumn1.HeaderText = "";
            this.DataGridViewImageColumn1.Image = ((global::System.Drawing.Image)(resources.GetObject("DataGridViewImageColumn1.Image")));
            this.DataGridViewImageColumn1.MinimumWidth = 22;
            this.DataGridViewImageColumn1.Name = "DataGridViewImageColumn1";
            this.DataGridViewImageColumn1.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewImageColumn1.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_POINTS_IN_DRAWING_TO_ESTABLISH_DISTANCE;
            // 
            // DataGridViewImageColumn2
            // 
            this.DataGridViewImageColumn2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.DataGridViewImageColumn2.DividerWidth = 1;
            this.DataGridViewImageColumn2.FillWeight = 65.85641F;
            this.DataGridViewImageColumn2.HeaderText = "";
            this.DataGridViewImageColumn2.Image = ((global::System.Drawing.Image)(resources.GetObject("DataGridViewImageColumn2.Image")));
            this.DataGridViewImageColumn2.MinimumWidth = 22;
            this.DataGridViewImageColumn2.Name = "DataGridViewImageColumn2";
            this.DataGridViewImageColumn2.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewImageColumn2.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_POINTS_IN_DRAWING_TO_ESTABLISH_DISTANCE;
            // 
            // DataGridViewImageColumn3
            // 
            this.DataGridViewImageColumn3.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.DataGridViewImageColumn3.FillWeight = 65.85641F;
            this.DataGridViewImageColumn3.HeaderText = "";
            this.DataGridViewImageColumn3.Image = ((global::System.Drawing.Image)(resources.GetObject("DataGridViewImageColumn3.Image")));
            this.DataGridViewImageColumn3.MinimumWidth = 22;
            this.DataGridViewImageColumn3.Name = "DataGridViewImageColumn3";
            this.DataGridViewImageColumn3.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewImageColumn3.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_POINTS_IN_DRAWING_TO_ESTABLISH_DISTANCE;
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.InsertMenuItem,
            this.DeleteMenuItem,
            this.DuplicateMenuItem});
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.ShowImageMargin = false;
            this.ContextMenuStrip1.Size = new global::System.Drawing.Size(155, 76);
            // 
            // InsertMenuItem
            // 
            this.InsertMenuItem.Name = "InsertMenuItem";
            this.InsertMenuItem.Size = new global::System.Drawing.Size(154, 24);
            this.InsertMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_INSERT_ROW;
            // 
            // DeleteMenuItem
            // 
            this.DeleteMenuItem.Name = "DeleteMenuItem";
            this.DeleteMenuItem.Size = new global::System.Drawing.Size(154, 24);
            this.DeleteMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DELETE_ROW;
            // 
            // DuplicateMenuItem
            // 
            this.DuplicateMenuItem.Name = "DuplicateMenuItem";
            this.DuplicateMenuItem.Size = new global::System.Drawing.Size(154, 24);
            this.DuplicateMenuItem.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DUPLICATE_ROW;
            // 
            // OpenButton
            // 
            this.OpenButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenButton.Image = ((global::System.Drawing.Image)(resources.GetObject("OpenButton.Image")));
            this.OpenButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new global::System.Drawing.Size(23, 24);
            this.OpenButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_LOAD_TRAVERSE_FROM_FILE;
            // 
            // CreateFromPolyline
            // 
            this.CreateFromPolyline.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CreateFromPolyline.Image = ((global::System.Drawing.Image)(resources.GetObject("CreateFromPolyline.Image")));
            this.CreateFromPolyline.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.CreateFromPolyline.Name = "CreateFromPolyline";
            this.CreateFromPolyline.Size = new global::System.Drawing.Size(23, 24);
            this.CreateFromPolyline.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_LOAD_TRAVERSE_FROM_POLYLINE;
            // 
            // NewButton
            // 
            this.NewButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewButton.Image = ((global::System.Drawing.Image)(resources.GetObject("NewButton.Image")));
            this.NewButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new global::System.Drawing.Size(23, 24);
            this.NewButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_NEW_TRAVERSE;
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new global::System.Drawing.Size(6, 27);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = ((global::System.Drawing.Image)(resources.GetObject("SaveButton.Image")));
            this.SaveButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new global::System.Drawing.Size(23, 24);
            this.SaveButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SAVE_TRAVERSE_TO_FILE;
            // 
            // TraverseToolStrip
            // 
            this.TraverseToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TraverseToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.NewButton,
            this.OpenButton,
            this.CreateFromPolyline,
            this.UpdatePolyline,
            this.ToolStripSeparator6,
            this.SaveButton,
            this.SaveAsButton,
            this.ToolStripSeparator3,
            this.SettingsButton,
            this.ToolStripSeparator1,
            this.AdjustementDropDownList,
            this.CheckButton,
            this.ToolStripSeparator7,
            this.AddTraverseAsPolylineButton,
            this.AddCOGOPointsButton});
            this.TraverseToolStrip.Location = new global::System.Drawing.Point(0, 0);
            this.TraverseToolStrip.Name = "TraverseToolStrip";
            this.TraverseToolStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            this.TraverseToolStrip.Size = new global::System.Drawing.Size(752, 27);
            this.TraverseToolStrip.TabIndex = 26;
            this.TraverseToolStrip.Text = "ToolStrip1";
            // 
            // UpdatePolyline
            // 
            this.UpdatePolyline.CheckOnClick = true;
            this.UpdatePolyline.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UpdatePolyline.Image = ((global::System.Drawing.Image)(resources.GetObject("UpdatePolyline.Image")));
            this.UpdatePolyline.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.UpdatePolyline.Name = "UpdatePolyline";
            this.UpdatePolyline.Size = new global::System.Drawing.Size(23, 24);
            this.UpdatePolyline.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_UPDATE_POLYLINE_TRAVERSE_LOADED_FROM;
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new global::System.Drawing.Size(6, 27);
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAsButton.Image = ((global::System.Drawing.Image)(resources.GetObject("SaveAsButton.Image")));
            this.SaveAsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new global::System.Drawing.Size(23, 24);
            this.SaveAsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SAVE_TRAVERSE_TO_FILE_AS;
            // 
            // SettingsButton
            // 
            this.SettingsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SettingsButton.Image = ((global::System.Drawing.Image)(resources.GetObject("SettingsButton.Image")));
            this.SettingsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new global::System.Drawing.Size(23, 24);
            this.SettingsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR_SETTINGS;
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new global::System.Drawing.Size(6, 27);
            // 
            // AdjustementDropDownList
            // 
            this.AdjustementDropDownList.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AdjustementDropDownList.DropDownWidth = 300;
            this.AdjustementDropDownList.Name = "AdjustementDropDownList";
            this.AdjustementDropDownList.Size = new global::System.Drawing.Size(220, 27);
            this.AdjustementDropDownList.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ADJUSTMENT_BALANCE_RULES;
            // 
            // CheckButton
            // 
            this.CheckButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CheckButton.Image = ((global::System.Drawing.Image)(resources.GetObject("CheckButton.Image")));
            this.CheckButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.CheckButton.Name = "CheckButton";
            this.CheckButton.Size = new global::System.Drawing.Size(23, 24);
            this.CheckButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DISPLAY_TRAVERSE_CLOSURE_AND_ADJUSTMENT_REPORTS;
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new global::System.Drawing.Size(6, 27);
            // 
            // AddTraverseAsPolylineButton
            // 
            this.AddTraverseAsPolylineButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddTraverseAsPolylineButton.Image = ((global::System.Drawing.Image)(resources.GetObject("AddTraverseAsPolylineButton.Image")));
            this.AddTraverseAsPolylineButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.AddTraverseAsPolylineButton.Name = "AddTraverseAsPolylineButton";
            this.AddTraverseAsPolylineButton.Size = new global::System.Drawing.Size(23, 24);
            this.AddTraverseAsPolylineButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CREATE_POLYLINE_FROM_TRAVERSE;
            // 
            // AddCOGOPointsButton
            // 
            this.AddCOGOPointsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddCOGOPointsButton.Image = ((global::System.Drawing.Image)(resources.GetObject("AddCOGOPointsButton.Image")));
            this.AddCOGOPointsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.AddCOGOPointsButton.Name = "AddCOGOPointsButton";
            this.AddCOGOPointsButton.Size = new global::System.Drawing.Size(23, 24);
            this.AddCOGOPointsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ADD_COGO_POINTS_TO_DRAWING;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.SplitContainer1.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer1.Location = new global::System.Drawing.Point(0, 31);
            this.SplitContainer1.Margin = new global::System.Windows.Forms.Padding(6, 3, 6, 6);
            this.SplitContainer1.Name = "SplitContainer1";
            this.SplitContainer1.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer1.Panel1
            // 
            this.SplitContainer1.Panel1.AllowDrop = true;
            this.SplitContainer1.Panel1.AutoScroll = true;
            this.SplitContainer1.Panel1.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
            this.SplitContainer1.Panel1.Controls.Add(this.ScaleRotateDataGridView);
            this.SplitContainer1.Panel1.Controls.Add(this.dataGridPoints);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.AllowDrop = true;
            this.SplitContainer1.Panel2.AutoScroll = true;
            this.SplitContainer1.Panel2.Controls.Add(this.GridToolStrip);
            this.SplitContainer1.Panel2.Controls.Add(this.gridTraverseData);
            this.SplitContainer1.Size = new global::System.Drawing.Size(744, 371);
            this.SplitContainer1.SplitterDistance = 120;
            this.SplitContainer1.TabIndex = 27;
            // 
            // ExpandCollapseButton
            // 
            this.ExpandCollapseButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.ExpandCollapseButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.ExpandCollapseButton.Image = ((global::System.Drawing.Image)(resources.GetObject("ExpandCollapseButton.Image")));
            this.ExpandCollapseButton.Location = new global::System.Drawing.Point(721, 3);
            this.ExpandCollapseButton.Name = "ExpandCollapseButton";
            this.ExpandCollapseButton.Size = new global::System.Drawing.Size(20, 18);
            this.ExpandCollapseButton.TabIndex = 28;
            this.ExpandCollapseButton.UseVisualStyleBackColor = true;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            this.CloseButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.CloseButton.Location = new global::System.Drawing.Point(585, 411);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new global::System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 29;
            this.CloseButton.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CLOSE;
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
            this.ProgressBar1.Location = new global::System.Drawing.Point(0, 411);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new global::System.Drawing.Size(144, 23);
            this.ProgressBar1.TabIndex = 30;
            this.ProgressBar1.Visible = false;
            // 
            // HelpButtonX
            // 
            this.HelpButtonX.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            this.HelpButtonX.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.HelpButtonX.Location = new global::System.Drawing.Point(666, 411);
            this.HelpButtonX.Name = "HelpButtonX";
            this.HelpButtonX.Size = new global::System.Drawing.Size(75, 23);
            this.HelpButtonX.TabIndex = 31;
            this.HelpButtonX.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_HELP;
            this.HelpButtonX.UseVisualStyleBackColor = true;
            // 
            // ScaleRotateDataGridView
            // 
            this.ScaleRotateDataGridView.AllowUserToAddRows = false;
            this.ScaleRotateDataGridView.AllowUserToDeleteRows = false;
            this.ScaleRotateDataGridView.AllowUserToResizeRows = false;
            this.ScaleRotateDataGridView.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.ScaleRotateDataGridView.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.ScaleRotateDataGridView.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle3;
            this.ScaleRotateDataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ScaleRotateDataGridView.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.ScaleCheckBox,
            this.DataGridViewTextBoxColumn5,
            this.Direction1Column,
            this.PickDir1,
            this.Direction2Column,
            this.PickDir2,
            this.DataGridViewTextBoxColumn6});
            DataGridViewCellStyle4.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle4.BackColor = global::System.Drawing.SystemColors.Window;
            DataGridViewCellStyle4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle4.ForeColor = global::System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle4.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle4.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle4.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.ScaleRotateDataGridView.DefaultCellStyle = DataGridViewCellStyle4;
            this.ScaleRotateDataGridView.Location = new global::System.Drawing.Point(0, 0);
            this.ScaleRotateDataGridView.Margin = new global::System.Windows.Forms.Padding(0);
            this.ScaleRotateDataGridView.MultiSelect = false;
            this.ScaleRotateDataGridView.Name = "ScaleRotateDataGridView";
            DataGridViewCellStyle5.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle5.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle5.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle5.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle5.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle5.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle5.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.ScaleRotateDataGridView.RowHeadersDefaultCellStyle = DataGridViewCellStyle5;
            this.ScaleRotateDataGridView.RowHeadersVisible = false;
            DataGridViewCellStyle6.ForeColor = global::System.Drawing.Color.Black;
            this.ScaleRotateDataGridView.RowsDefaultCellStyle = DataGridViewCellStyle6;
            this.ScaleRotateDataGridView.ShowEditingIcon = false;
            this.ScaleRotateDataGridView.ShowRowErrors = false;
            this.ScaleRotateDataGridView.Size = new global::System.Drawing.Size(744, 46);
            this.ScaleRotateDataGridView.TabIndex = 17;
            // 
            // ScaleCheckBox
            // 
            this.ScaleCheckBox.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ScaleCheckBox.FalseValue = "0";
            this.ScaleCheckBox.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SCALE_AND_ROTATE_OUTPUT;
            this.ScaleCheckBox.Name = "ScaleCheckBox";
            this.ScaleCheckBox.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_APPLY_SCALE_AND_ROTATION_TO_DIRECTION_AND_DISTANCE;
            this.ScaleCheckBox.TrueValue = "1";
            // 
            // DataGridViewTextBoxColumn5
            // 
            this.DataGridViewTextBoxColumn5.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataGridViewTextBoxColumn5.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SCALE_FACTOR;
            this.DataGridViewTextBoxColumn5.Name = "DataGridViewTextBoxColumn5";
            this.DataGridViewTextBoxColumn5.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn5.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SCALE_FACTOR;
            // 
            // Direction1Column
            // 
            this.Direction1Column.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Direction1Column.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DIRECTION1;
            this.Direction1Column.Name = "Direction1Column";
            this.Direction1Column.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_A_DIRECTION;
            // 
            // PickDir1
            // 
            this.PickDir1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.PickDir1.HeaderText = "";
            this.PickDir1.Image = ((global::System.Drawing.Image)(resources.GetObject("PickDir1.Image")));
            this.PickDir1.MinimumWidth = 22;
            this.PickDir1.Name = "PickDir1";
            this.PickDir1.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_TWO_POINTS_TO_SPECIFY_A_DIRECTION;
            this.PickDir1.Width = 22;
            // 
            // Direction2Column
            // 
            this.Direction2Column.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Direction2Column.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DIRECTION2;
            this.Direction2Column.Name = "Direction2Column";
            this.Direction2Column.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_A_DIRECTION;
            // 
            // PickDir2
            // 
            this.PickDir2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.PickDir2.HeaderText = "";
            this.PickDir2.Image = ((global::System.Drawing.Image)(resources.GetObject("PickDir2.Image")));
            this.PickDir2.MinimumWidth = 22;
            this.PickDir2.Name = "PickDir2";
            this.PickDir2.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_TWO_POINTS_TO_SPECIFY_SECOND_DIRECTION;
            this.PickDir2.Width = 22;
            // 
            // DataGridViewTextBoxColumn6
            // 
            this.DataGridViewTextBoxColumn6.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataGridViewTextBoxColumn6.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ROTATION_ANGLE;
            this.DataGridViewTextBoxColumn6.Name = "DataGridViewTextBoxColumn6";
            this.DataGridViewTextBoxColumn6.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn6.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_ROTATION_ANGLE;
            // 
            // dataGridPoints
            // 
            this.dataGridPoints.AllowUserToAddRows = false;
            this.dataGridPoints.AllowUserToDeleteRows = false;
            this.dataGridPoints.AllowUserToResizeRows = false;
            this.dataGridPoints.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridPoints.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            DataGridViewCellStyle7.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle7.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle7.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle7.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle7.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle7.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle7.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPoints.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle7;
            this.dataGridPoints.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridPoints.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.TraverseControlLabel,
            this.PointNameColumn,
            this.PointPoint,
            this.EastingColumn,
            this.NorthingColumn,
            this.PickLocation});
            DataGridViewCellStyle8.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle8.BackColor = global::System.Drawing.SystemColors.Window;
            DataGridViewCellStyle8.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle8.ForeColor = global::System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle8.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle8.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle8.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridPoints.DefaultCellStyle = DataGridViewCellStyle8;
            this.dataGridPoints.Location = new global::System.Drawing.Point(0, 47);
            this.dataGridPoints.Margin = new global::System.Windows.Forms.Padding(0);
            this.dataGridPoints.MultiSelect = false;
            this.dataGridPoints.Name = "dataGridPoints";
            DataGridViewCellStyle9.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle9.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle9.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle9.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle9.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle9.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle9.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPoints.RowHeadersDefaultCellStyle = DataGridViewCellStyle9;
            this.dataGridPoints.RowHeadersVisible = false;
            DataGridViewCellStyle10.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridPoints.RowsDefaultCellStyle = DataGridViewCellStyle10;
            this.dataGridPoints.ShowEditingIcon = false;
            this.dataGridPoints.ShowRowErrors = false;
            this.dataGridPoints.Size = new global::System.Drawing.Size(744, 75);
            this.dataGridPoints.TabIndex = 15;
            // 
            // TraverseControlLabel
            // 
            this.TraverseControlLabel.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.TraverseControlLabel.DefaultCellStyle = DataGridViewCellStyle1;
            this.TraverseControlLabel.FillWeight = 116.5714F;
            this.TraverseControlLabel.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_CONTROL;
            this.TraverseControlLabel.Name = "TraverseControlLabel";
            this.TraverseControlLabel.ReadOnly = true;
            this.TraverseControlLabel.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TraverseControlLabel.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_POINTS;
            // 
            // PointNameColumn
            // 
            this.PointNameColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PointNameColumn.FillWeight = 116.5714F;
            this.PointNameColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_POINT_NAME_NUMBER;
            this.PointNameColumn.Name = "PointNameColumn";
            this.PointNameColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PointNameColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_COGO_POINT_NAME_NUMBER_FOR_POB_POC;
            // 
            // PointPoint
            // 
            this.PointPoint.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.PointPoint.HeaderText = "";
            this.PointPoint.Image = ((global::System.Drawing.Image)(resources.GetObject("PointPoint.Image")));
            this.PointPoint.MinimumWidth = 22;
            this.PointPoint.Name = "PointPoint";
            this.PointPoint.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.PointPoint.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SELECT_COGO_POINT_IN_DRAWING_FOR_POB_POC;
            this.PointPoint.Width = 22;
            // 
            // EastingColumn
            // 
            this.EastingColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EastingColumn.FillWeight = 116.5714F;
            this.EastingColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_EASTINGX;
            this.EastingColumn.Name = "EastingColumn";
            this.EastingColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EastingColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_EASTINGX;
            // 
            // NorthingColumn
            // 
            this.NorthingColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NorthingColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_NORTHINGY;
            this.NorthingColumn.Name = "NorthingColumn";
            this.NorthingColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_NORTHINGY;
            // 
            // PickLocation
            // 
            this.PickLocation.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.PickLocation.HeaderText = "";
            this.PickLocation.Image = ((global::System.Drawing.Image)(resources.GetObject("PickLocation.Image")));
            this.PickLocation.MinimumWidth = 22;
            this.PickLocation.Name = "PickLocation";
            this.PickLocation.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.PickLocation.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PICK_LOCATION_IN_DRAWING_FOR_POB_POC;
            this.PickLocation.Width = 22;
            // 
            // gridTraverseData
            // 
            DataGridViewCellStyle11.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(255)))), ((int)(((byte)(215)))));
            this.gridTraverseData.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle11;
            this.gridTraverseData.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.gridTraverseData.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewCellStyle12.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle12.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle12.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle12.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle12.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle12.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle12.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.gridTraverseData.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle12;
            this.gridTraverseData.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTraverseData.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.CodeColumn,
            this.AngleColumn,
            this.DistanceColumn,
            this.RadiusColumn,
            this.DeltaColumn,
            this.DescriptionColumn,
            this.HoldColumn});
            this.gridTraverseData.ContextMenuStrip = this.ContextMenuStrip1;
            DataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(235)))));
            DataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.gridTraverseData.DefaultCellStyle = DataGridViewCellStyle2;
            this.gridTraverseData.Location = new global::System.Drawing.Point(0, 28);
            this.gridTraverseData.Name = "gridTraverseData";
            DataGridViewCellStyle13.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle13.BackColor = global::System.Drawing.SystemColors.Control;
            DataGridViewCellStyle13.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle13.ForeColor = global::System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle13.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle13.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle13.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.gridTraverseData.RowHeadersDefaultCellStyle = DataGridViewCellStyle13;
            this.gridTraverseData.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            DataGridViewCellStyle14.ForeColor = global::System.Drawing.Color.Black;
            this.gridTraverseData.RowsDefaultCellStyle = DataGridViewCellStyle14;
            this.gridTraverseData.Size = new global::System.Drawing.Size(744, 219);
            this.gridTraverseData.TabIndex = 4;
            // 
            // CodeColumn
            // 
            this.CodeColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CodeColumn.FillWeight = 1F;
            this.CodeColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SIDE_TYPE;
            this.CodeColumn.Items.AddRange(new object[] {
            global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_LINE,
            global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TANGENT_CURVE,
            global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CHORD_CURVE,
            global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_RADIAL_CURVE,
            global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SIDE_SHOT});
            this.CodeColumn.MinimumWidth = 70;
            this.CodeColumn.Name = "CodeColumn";
            this.CodeColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.CodeColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SPECIFY_SIDE_TYPE;
            // 
            // AngleColumn
            // 
            this.AngleColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AngleColumn.FillWeight = 64.02729F;
            this.AngleColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ANGLE_DIRECTION;
            this.AngleColumn.Name = "AngleColumn";
            this.AngleColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AngleColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_ANGLE_DIRECTION_FOR_SIDE;
            // 
            // DistanceColumn
            // 
            this.DistanceColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DistanceColumn.FillWeight = 64.02729F;
            this.DistanceColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DISTANCE;
            this.DistanceColumn.Name = "DistanceColumn";
            this.DistanceColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DistanceColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SPECIFY_DISTANCE_OF_SIDE;
            // 
            // RadiusColumn
            // 
            this.RadiusColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RadiusColumn.FillWeight = 55.91884F;
            this.RadiusColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_RADIUS;
            this.RadiusColumn.Name = "RadiusColumn";
            this.RadiusColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_RADIUS_FOR_CURVES;
            // 
            // DeltaColumn
            // 
            this.DeltaColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DeltaColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DELTA_ANGLE;
            this.DeltaColumn.Name = "DeltaColumn";
            this.DeltaColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_DELTA_ANGLE_FOR_CURVES;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionColumn.FillWeight = 64.02729F;
            this.DescriptionColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DESCRIPTION;
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.DescriptionColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DescriptionColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ENTER_RAW_DESCRIPTION;
            // 
            // HoldColumn
            // 
            this.HoldColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.HoldColumn.HeaderText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_HOLD;
            this.HoldColumn.Name = "HoldColumn";
            this.HoldColumn.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_HOLD_DIRECTION_DISTANCE_ON_ADJUSTMENT;
            this.HoldColumn.Width = 35;
            // 
            // DialogBase
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new global::System.Drawing.Size(752, 448);
            this.Controls.Add(this.HelpButtonX);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.SplitContainer1);
            this.Controls.Add(this.ExpandCollapseButton);
            this.Controls.Add(this.TraverseToolStrip);
            this.Controls.Add(this.CloseButton);
            this.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(760, 482);
            this.Name = "DialogBase";
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR;
            this.GridToolStrip.ResumeLayout(false);
            this.GridToolStrip.PerformLayout();
            this.ContextMenuStrip1.ResumeLayout(false);
            this.TraverseToolStrip.ResumeLayout(false);
            this.TraverseToolStrip.PerformLayout();
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.Panel2.PerformLayout();
            this.SplitContainer1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.ScaleRotateDataGridView).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dataGridPoints).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.gridTraverseData).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
