using System;
using System.Collections.Generic;

namespace AeccSurveyX
{
    partial class Pal_ManageParcelProps
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ts = new System.Windows.Forms.ToolStrip();
            this.m_tbReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tbCheckSelected = new System.Windows.Forms.ToolStripButton();
            this.m_tbCheckAll = new System.Windows.Forms.ToolStripButton();
            this.m_tbUncheckSelected = new System.Windows.Forms.ToolStripButton();
            this.m_tbUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_dgv = new System.Windows.Forms.DataGridView();
            this.m_colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_cmSelectCol = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.m_miCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miUncheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.m_colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colPerimeter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colStyle = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.m_colAreaLabelStyle = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.m_dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.m_ts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv)).BeginInit();
            this.m_cmSelectCol.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ts
            // 
            this.m_ts.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tbReload,
            this.toolStripSeparator1,
            this.m_tbSave,
            this.toolStripSeparator4,
            this.m_tbExport,
            this.toolStripSeparator2,
            this.m_tbCheckSelected,
            this.m_tbCheckAll,
            this.m_tbUncheckSelected,
            this.m_tbUncheckAll,
            this.toolStripSeparator3} );
            this.m_ts.Location = new System.Drawing.Point( 0, 0 );
            this.m_ts.Name = "m_ts";
            this.m_ts.Size = new System.Drawing.Size( 640, 25 );
            this.m_ts.TabIndex = 0;
            this.m_ts.Text = "toolStrip1";
            // 
            // m_tbReload
            // 
            this.m_tbReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbReload.Image = global::AeccSurveyX.Properties.Resources.generic_refresh_PNG;
            this.m_tbReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbReload.Name = "m_tbReload";
            this.m_tbReload.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbReload.Text = "toolStripButton1";
            this.m_tbReload.Click += new System.EventHandler( this.m_tbReload_Click );
            this.m_tbReload.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // m_tbSave
            // 
            this.m_tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbSave.Image = global::AeccSurveyX.Properties.Resources.save_png;
            this.m_tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbSave.Name = "m_tbSave";
            this.m_tbSave.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbSave.Text = "toolStripButton1";
            this.m_tbSave.Click += new System.EventHandler( this.m_tbSave_Click );
            this.m_tbSave.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 25 );
            // 
            // m_tbExport
            // 
            this.m_tbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbExport.Image = global::AeccSurveyX.Properties.Resources.generic_export;
            this.m_tbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbExport.Name = "m_tbExport";
            this.m_tbExport.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbExport.Text = "toolStripButton1";
            this.m_tbExport.Click += new System.EventHandler( this.m_tbExport_Click );
            this.m_tbExport.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
            // 
            // m_tbCheckSelected
            // 
            this.m_tbCheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbCheckSelected.Image = global::AeccSurveyX.Properties.Resources.generic_check_selected;
            this.m_tbCheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbCheckSelected.Name = "m_tbCheckSelected";
            this.m_tbCheckSelected.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbCheckSelected.Text = "toolStripButton1";
            this.m_tbCheckSelected.Click += new System.EventHandler( this.m_tbCheckSelected_Click );
            this.m_tbCheckSelected.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // m_tbCheckAll
            // 
            this.m_tbCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbCheckAll.Image = global::AeccSurveyX.Properties.Resources.generic_check_all;
            this.m_tbCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbCheckAll.Name = "m_tbCheckAll";
            this.m_tbCheckAll.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbCheckAll.Text = "toolStripButton1";
            this.m_tbCheckAll.Click += new System.EventHandler( this.m_tbCheckAll_Click );
            this.m_tbCheckAll.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // m_tbUncheckSelected
            // 
            this.m_tbUncheckSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbUncheckSelected.Image = global::AeccSurveyX.Properties.Resources.generic_uncheck_selected;
            this.m_tbUncheckSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbUncheckSelected.Name = "m_tbUncheckSelected";
            this.m_tbUncheckSelected.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbUncheckSelected.Text = "toolStripButton1";
            this.m_tbUncheckSelected.Click += new System.EventHandler( this.m_tbUncheckSelected_Click );
            this.m_tbUncheckSelected.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // m_tbUncheckAll
            // 
            this.m_tbUncheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tbUncheckAll.Image = global::AeccSurveyX.Properties.Resources.generic_uncheck_all;
            this.m_tbUncheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tbUncheckAll.Name = "m_tbUncheckAll";
            this.m_tbUncheckAll.Size = new System.Drawing.Size( 23, 22 );
            this.m_tbUncheckAll.Text = "toolStripButton1";
            this.m_tbUncheckAll.Click += new System.EventHandler( this.m_tbUncheckAll_Click );
            this.m_tbUncheckAll.MouseEnter += new EventHandler( pal_MouseEnter );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
            // 
            // m_dgv
            // 
            this.m_dgv.AllowUserToAddRows = false;
            this.m_dgv.AllowUserToDeleteRows = false;
            this.m_dgv.AllowUserToOrderColumns = true;
            this.m_dgv.AllowUserToResizeRows = false;
            this.m_dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.m_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgv.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colSelect,
            this.m_colName,
            this.m_colNumber,
            this.m_colDescription,
            this.m_colArea,
            this.m_colPerimeter,
            this.m_colSite,
            this.m_colStyle,
            this.m_colAreaLabelStyle} );
            this.m_dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_dgv.Location = new System.Drawing.Point( 0, 25 );
            this.m_dgv.Name = "m_dgv";
            this.m_dgv.Size = new System.Drawing.Size( 640, 474 );
            this.m_dgv.TabIndex = 1;
            this.m_dgv.MultiSelectChanged += new System.EventHandler( this.m_dgv_MultiSelectChanged );
            this.m_dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.m_dgv_CellClick );
            this.m_dgv.CurrentCellDirtyStateChanged += new System.EventHandler( this.m_dgv_CurrentCellDirtyStateChanged );
            this.m_dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.m_dgv_DataError );
            // 
            // m_colSelect
            // 
            this.m_colSelect.ContextMenuStrip = this.m_cmSelectCol;
            this.m_colSelect.HeaderText = "colSelect";
            this.m_colSelect.Name = "m_colSelect";
            this.m_colSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_colSelect.Width = 76;
            // 
            // m_cmSelectCol
            // 
            this.m_cmSelectCol.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_miCheckSelected,
            this.m_miUncheckSelected} );
            this.m_cmSelectCol.Name = "m_cmSelectCol";
            this.m_cmSelectCol.Size = new System.Drawing.Size( 168, 48 );
            // 
            // m_miCheckSelected
            // 
            this.m_miCheckSelected.Name = "m_miCheckSelected";
            this.m_miCheckSelected.Size = new System.Drawing.Size( 167, 22 );
            this.m_miCheckSelected.Text = "Check Selected";
            this.m_miCheckSelected.Click += new System.EventHandler( this.m_miCheckSelected_Click );
            // 
            // m_miUncheckSelected
            // 
            this.m_miUncheckSelected.Name = "m_miUncheckSelected";
            this.m_miUncheckSelected.Size = new System.Drawing.Size( 167, 22 );
            this.m_miUncheckSelected.Text = "Uncheck Selected";
            this.m_miUncheckSelected.Click += new System.EventHandler( this.m_miUncheckSelected_Click );
            // 
            // m_colName
            // 
            this.m_colName.HeaderText = "colName";
            this.m_colName.Name = "m_colName";
            this.m_colName.ReadOnly = true;
            this.m_colName.Width = 74;
            // 
            // m_colNumber
            // 
            this.m_colNumber.HeaderText = "colNumber";
            this.m_colNumber.Name = "m_colNumber";
            this.m_colNumber.ReadOnly = true;
            this.m_colNumber.Width = 83;
            // 
            // m_colDescription
            // 
            this.m_colDescription.HeaderText = "colDescription";
            this.m_colDescription.Name = "m_colDescription";
            this.m_colDescription.Width = 99;
            // 
            // m_colArea
            // 
            this.m_colArea.HeaderText = "colArea";
            this.m_colArea.Name = "m_colArea";
            this.m_colArea.ReadOnly = true;
            this.m_colArea.Width = 68;
            // 
            // m_colPerimeter
            // 
            this.m_colPerimeter.HeaderText = "colPerimeter";
            this.m_colPerimeter.Name = "m_colPerimeter";
            this.m_colPerimeter.ReadOnly = true;
            this.m_colPerimeter.Width = 90;
            // 
            // m_colSite
            // 
            this.m_colSite.HeaderText = "colSite";
            this.m_colSite.Name = "m_colSite";
            this.m_colSite.ReadOnly = true;
            this.m_colSite.Width = 64;
            // 
            // m_colStyle
            // 
            this.m_colStyle.HeaderText = "colStyle";
            this.m_colStyle.Name = "m_colStyle";
            this.m_colStyle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_colStyle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_colStyle.Width = 69;
            // 
            // m_colAreaLabelStyle
            // 
            this.m_colAreaLabelStyle.HeaderText = "colAreaLabelStyle";
            this.m_colAreaLabelStyle.Name = "m_colAreaLabelStyle";
            this.m_colAreaLabelStyle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_colAreaLabelStyle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_colAreaLabelStyle.Width = 117;
            // 
            // m_dlgSaveFile
            // 
            this.m_dlgSaveFile.Filter = "CSV files|*.csv|All files|*.*";
            // 
            // Pal_ManageParcelProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_dgv );
            this.Controls.Add( this.m_ts );
            this.Name = "Pal_ManageParcelProps";
            this.Size = new System.Drawing.Size( 640, 499 );
            this.m_ts.ResumeLayout( false );
            this.m_ts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgv)).EndInit();
            this.m_cmSelectCol.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip m_ts;
        private System.Windows.Forms.DataGridView m_dgv;
        private System.Windows.Forms.ToolStripButton m_tbReload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_tbExport;
        private System.Windows.Forms.SaveFileDialog m_dlgSaveFile;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_colSelect;
        private System.Windows.Forms.ContextMenuStrip m_cmSelectCol;
        private System.Windows.Forms.ToolStripMenuItem m_miCheckSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colPerimeter;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colSite;
        private System.Windows.Forms.DataGridViewComboBoxColumn m_colStyle;
        private System.Windows.Forms.DataGridViewComboBoxColumn m_colAreaLabelStyle;
        private System.Windows.Forms.ToolStripMenuItem m_miUncheckSelected;
        private System.Windows.Forms.ToolStripButton m_tbCheckSelected;
        private System.Windows.Forms.ToolStripButton m_tbCheckAll;
        private System.Windows.Forms.ToolStripButton m_tbUncheckAll;
        private System.Windows.Forms.ToolStripButton m_tbUncheckSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;


    }
}
