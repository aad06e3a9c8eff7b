namespace AeccCoGoEditor
{
    using global::System;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using global::Autodesk.AutoCAD.ApplicationServices.Core;
    using global::Microsoft.VisualBasic;
    using global::Microsoft.VisualBasic.CompilerServices;

    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class TraverseReports : global::System.Windows.Forms.Form
    {

        public TraverseReports()
        {
            InitializeComponent();
        }

        // The form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.ToolStripButton _PrintButton;
        private global::System.Windows.Forms.ToolStripButton _SaveButton;
        private global::System.Windows.Forms.ToolStripButton _SaveAsButton;
        private global::System.Drawing.Printing.PrintDocument _PrintDocument1;
        private global::System.Windows.Forms.ToolStripButton _ReportSettingsButton;

        // NOTE: The following procedure is required by the Windows Form Designer
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TraverseReports));
                                                         
             this.ToolStrip1 = new global::System.Windows.Forms.ToolStrip();
             this.PrintButton = new global::System.Windows.Forms.ToolStripButton();
             this.ToolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
             this.SaveButton = new global::System.Windows.Forms.ToolStripButton();
             this.SaveAsButton = new global::System.Windows.Forms.ToolStripButton();
             this.ToolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
             this.ReportSettingsButton = new global::System.Windows.Forms.ToolStripButton();
             this.PrintDocument1 = new global::System.Drawing.Printing.PrintDocument();
             this.SaveFileDialog1 = new global::System.Windows.Forms.SaveFileDialog();
             this.WebBrowser1 = new global::System.Windows.Forms.WebBrowser();
             this.ToolStrip1.SuspendLayout();
             this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { this.PrintButton, this.ToolStripSeparator1, this.SaveButton, this.SaveAsButton, this.ToolStripSeparator2, this.ReportSettingsButton });
            this.ToolStrip1.Location = new global::System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolStrip1.Size = new global::System.Drawing.Size(687, 25);
            this.ToolStrip1.TabIndex = 1;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // PrintButton
            // 
            this.PrintButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintButton.Image = global::AeccCoGoEditor.My.Resources.Resources.print;
            this.PrintButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new global::System.Drawing.Size(23, 22);
            this.PrintButton.Text = "ToolStripButton1";
            this.PrintButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_PRINT_REPORT;
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new global::System.Drawing.Size(6, 25);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = global::AeccCoGoEditor.My.Resources.Resources.save;
            this.SaveButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new global::System.Drawing.Size(23, 22);
            this.SaveButton.Text = "ToolStripButton2";
            this.SaveButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SAVE_REPORT;
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAsButton.Image = global::AeccCoGoEditor.My.Resources.Resources.saveas;
            this.SaveAsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new global::System.Drawing.Size(23, 22);
            this.SaveAsButton.Text = "ToolStripButton3";
            this.SaveAsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SAVE_REPORT_AS;
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
            // 
            // ReportSettingsButton
            // 
            this.ReportSettingsButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ReportSettingsButton.Image = global::AeccCoGoEditor.My.Resources.Resources.settings;
            this.ReportSettingsButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.ReportSettingsButton.Name = "ReportSettingsButton";
            this.ReportSettingsButton.Size = new global::System.Drawing.Size(23, 22);
            this.ReportSettingsButton.Text = "ReportSettingsButton";
            this.ReportSettingsButton.ToolTipText = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_REPORT_SETTINGS;
            // 
            // WebBrowser1
            // 
            this.WebBrowser1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.WebBrowser1.Location = new global::System.Drawing.Point(12, 28);
            this.WebBrowser1.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.Size = new global::System.Drawing.Size(663, 478);
            this.WebBrowser1.TabIndex = 2;
            // 
            // TraverseReports
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(687, 518);
            this.Controls.Add(this.WebBrowser1);
            this.Controls.Add(this.ToolStrip1);
            this.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TraverseReport";
            this.Text = global::AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_REPORT;
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal virtual global::System.Windows.Forms.ToolStrip ToolStrip1 { get; set; }
        internal virtual global::System.Windows.Forms.ToolStripButton PrintButton
        {
            get
            {
                return this._PrintButton;
            }

            set
            {
                var handlerValue = new global::System.EventHandler(this.PrintButton_Click);
                if (this._PrintButton != null)
                {
                    this._PrintButton.Click -= handlerValue;
                }

                this._PrintButton = value;
                if (this._PrintButton != null)
                {
                    this._PrintButton.Click += handlerValue;
                }
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton SaveButton
        {
            get
            {
                return this._SaveButton;
            }

            set
            {
                var handlerValue = new global::System.EventHandler(this.SaveButton_Click);
                if (this._SaveButton != null)
                {
                    this._SaveButton.Click -= handlerValue;
                }

                this._SaveButton = value;
                if (this._SaveButton != null)
                {
                    this._SaveButton.Click += handlerValue;
                }
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 { get; set; }
        internal virtual global::System.Windows.Forms.ToolStripButton SaveAsButton
        {
            get
            {
                return this._SaveAsButton;
            }

            set
            {
                var handlerValue = new global::System.EventHandler(this.SaveAsButton_Click);
                if (this._SaveAsButton != null)
                {
                    this._SaveAsButton.Click -= handlerValue;
                }

                this._SaveAsButton = value;
                if (this._SaveAsButton != null)
                {
                    this._SaveAsButton.Click += handlerValue;
                }
            }
        }

        internal virtual global::System.Drawing.Printing.PrintDocument PrintDocument1
        {
            get
            {
                return this._PrintDocument1;
            }

            set
            {
                var handlerValue = new global::System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
                if (this._PrintDocument1 != null)
                {
                    this._PrintDocument1.PrintPage -= handlerValue;
                }

                this._PrintDocument1 = value;
                if (this._PrintDocument1 != null)
                {
                    this._PrintDocument1.PrintPage += handlerValue;
                }
            }
        }

        internal virtual global::System.Windows.Forms.SaveFileDialog SaveFileDialog1 { get; set; }
        internal virtual global::System.Windows.Forms.WebBrowser WebBrowser1 { get; set; }
        internal virtual global::System.Windows.Forms.ToolStripButton ReportSettingsButton
        {
            get
            {
                return this._ReportSettingsButton;
            }

            set
            {
                var handlerValue = new global::System.EventHandler(this.ReportSettingsButton_Click);
                if (this._ReportSettingsButton != null)
                {
                    this._ReportSettingsButton.Click -= handlerValue;
                }

                this._ReportSettingsButton = value;
                if (this._ReportSettingsButton != null)
                {
                    this._ReportSettingsButton.Click += handlerValue;
                }
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator2 { get; set; }

        /// <summary>
        /// User Defined functions
        /// </summary>       
        /// <remarks></remarks>   
        public bool SetTxtOutput(string sText)
        {
            gText = sText;
            return true;
        }

        // Printing variables
        private global::System.Drawing.Font printFont;                   // the font we use for
        // printing

        private global::System.IO.StreamReader streamToPrint;              // for reading the file to print

        // Saving Variables
        private string strReportFileName;

        private void PrintButton_Click(global::System.Object sender, global::System.EventArgs e)
        {
            this.WebBrowser1.Print();
            return;
        }

        private void SaveButton_Click(global::System.Object sender, global::System.EventArgs e)
        {
            if (Operators.CompareString(this.strReportFileName, "", false) != 0)
            {
                Save();
            }
            else
            {
                SaveAs();
            }
        }

        private void SaveAsButton_Click(global::System.Object sender, global::System.EventArgs e)
        {
            SaveAs();
            return;
        }

        private void SaveAs()
        {
            System.IO.FileInfo fInfo = new System.IO.FileInfo(global::Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name);

            this.SaveFileDialog1.InitialDirectory = fInfo.DirectoryName;
            this.SaveFileDialog1.DefaultExt = "txt";
            this.SaveFileDialog1.Filter = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_REPORT_FILES + " (*.TXT)|*.txt";
            this.SaveFileDialog1.Title = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_REPORT;
            this.SaveFileDialog1.AddExtension = true;

            if (this.SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.strReportFileName = this.SaveFileDialog1.FileName.ToString();
                System.IO.FileInfo newFInfo = new System.IO.FileInfo(this.strReportFileName);
                this.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_REPORT + " - " + newFInfo.Name;
                Save();
            }
        }

        private void Save()
        {
            System.IO.StreamWriter objTextOut = null;

            objTextOut = System.IO.File.CreateText(this.strReportFileName);
            var textLines = Strings.Split(this.gText, "\r\n");
            int i = 0;

            var loopTo = Information.UBound(textLines, 1);
            for (i = 0; i <= loopTo; i++)
                objTextOut.WriteLine(textLines[i]);
            objTextOut.Close();
        }

        private string[] g_xline;

        private int g_currentLine = 0;

        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        private void ReportSettingsButton_Click(global::System.Object sender, global::System.EventArgs e)
        {
            var frmsettings = new ReportLayoutForm();
            if (frmsettings.ShowDialog() == DialogResult.OK)
            {
                string Report = "";
                Report = Report + "<html><head><title>" + global::AeccCoGoEditor.My.MySettingsProperty.Settings.ReportTitle + "</title></head><body>";
                Report = Report + "<h1>" + global::AeccCoGoEditor.My.MySettingsProperty.Settings.ReportTitle + "</h1>";
                string TxtReport = "";
                TxtReport = TxtReport + global::AeccCoGoEditor.My.MySettingsProperty.Settings.ReportTitle + "\r\n";
                var sections = Strings.Split(global::AeccCoGoEditor.My.MySettingsProperty.Settings.ReportSections, ",");

                string sectionText = "";
                foreach (var section in sections)
                {
                    if ((section ?? "") == ("1" ?? ""))
                    {
                        Report += this.gTraverse.PrintClosureReport(ref sectionText);
                        TxtReport += sectionText;
                    }
                    else if ((section ?? "") == ("2" ?? ""))
                    {
                        Report += this.gTraverse.PrintPointInformation(ref sectionText);
                        TxtReport += sectionText;
                    }
                    else if ((section ?? "") == ("3" ?? ""))
                    {
                        Report += this.gTraverse.PrintRawValues(ref sectionText);
                        TxtReport += sectionText;
                    }
                    else if ((section ?? "") == ("4" ?? ""))
                    {
                        Report += this.gTraverse.PrintRecordData(ref sectionText, false);
                        TxtReport += sectionText;
                    }
                    else if ((section ?? "") == ("5" ?? ""))
                    {
                        Report += this.gTraverse.PrintAdjustmentReport(ref sectionText);
                        TxtReport += sectionText;
                    }
                }

                Report += "</body></html>";
                this.WebBrowser1.DocumentText = Report;
                this.gText = TxtReport;
            }
        }

        private string gText = "";
        public Traverse gTraverse;
    }
}
