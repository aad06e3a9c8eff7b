namespace SolteLin.SetFeatureElevCorridor.UI
{
    partial class CorridorSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CorridorPickerButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button Cancel_Button;
        private System.Windows.Forms.ListView CorridorsListView;
        private System.Windows.Forms.ImageList CorridorIconImageList;
        private System.Windows.Forms.ColumnHeader NameCol;
        private System.Windows.Forms.ColumnHeader DescriptionCol;
        private System.Windows.Forms.ImageList ScaledImageList;
        private System.Windows.Forms.Button Help_Button;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorridorSelector));
            this.CorridorIconImageList = new System.Windows.Forms.ImageList(this.components);
            this.OkButton = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.CorridorsListView = new System.Windows.Forms.ListView();
            this.NameCol = new System.Windows.Forms.ColumnHeader();
            this.DescriptionCol = new System.Windows.Forms.ColumnHeader();
            this.CorridorPickerButton = new System.Windows.Forms.Button();
            this.ScaledImageList = new System.Windows.Forms.ImageList(this.components);
            this.Help_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // CorridorIconImageList
            this.CorridorIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CorridorIconImageList.ImageStream")));
            this.CorridorIconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.CorridorIconImageList.Images.SetKeyName(0, "corridor.ico");
            this.CorridorIconImageList.Images.SetKeyName(1, "link_picker.ico");
            // OkButton
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Name = "OkButton";
            this.OkButton.Text = Properties.SFECResources.STR_CORRIDOR_SELECTOR_BTN_OK;
            this.OkButton.UseVisualStyleBackColor = true;
            // Cancel_Button
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Text = Properties.SFECResources.STR_CORRIDOR_SELECTOR_BTN_CANCEL;
            this.Cancel_Button.UseVisualStyleBackColor = true;
            // CorridorsListView
            resources.ApplyResources(this.CorridorsListView, "CorridorsListView");
            this.CorridorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameCol,
            this.DescriptionCol});
            this.CorridorsListView.FullRowSelect = true;
            this.CorridorsListView.GridLines = true;
            this.CorridorsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.CorridorsListView.Name = "CorridorsListView";
            this.CorridorsListView.SmallImageList = this.CorridorIconImageList;
            this.CorridorsListView.UseCompatibleStateImageBehavior = false;
            this.CorridorsListView.View = System.Windows.Forms.View.Details;
            this.CorridorsListView.SelectedIndexChanged += new System.EventHandler(this.CorridorsListView_SelectedIndexChanged);
            // NameCol
            this.NameCol.Text = Properties.SFECResources.STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_NAME;
            resources.ApplyResources(this.NameCol, "NameCol");
            // DescriptionCol
            this.DescriptionCol.Text = Properties.SFECResources.STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_DESCRIPTION;
            resources.ApplyResources(this.DescriptionCol, "DescriptionCol");
            // CorridorPickerButton
            resources.ApplyResources(this.CorridorPickerButton, "CorridorPickerButton");
            this.CorridorPickerButton.ImageList = this.CorridorIconImageList;
            this.CorridorPickerButton.Name = "CorridorPickerButton";
            this.CorridorPickerButton.UseVisualStyleBackColor = false;
            this.CorridorPickerButton.Click += new System.EventHandler(this.CorridorPickerButton_Click);
            // ScaledImageList
            this.ScaledImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ScaledImageList, "ScaledImageList");
            this.ScaledImageList.TransparentColor = System.Drawing.Color.Transparent;
            // Help_Button
            resources.ApplyResources(this.Help_Button, "Help_Button");
            this.Help_Button.Name = "Help_Button";
            this.Help_Button.Text = Properties.SFECResources.STR_CORRIDOR_SELECTOR_BTN_HELP;
            this.Help_Button.UseVisualStyleBackColor = true;
            this.Help_Button.Click += new System.EventHandler(this.Help_Button_Click);
            // CorridorSelector
            this.AcceptButton = this.OkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel_Button;
            this.Controls.Add(this.Help_Button);
            this.Controls.Add(this.CorridorsListView);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CorridorPickerButton);
            this.Name = "CorridorSelector";
            this.ResumeLayout(false);

        }
    }
}
