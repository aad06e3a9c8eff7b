/*
 * A Windows Forms dialog that turns quick labels on or off and chooses which object types and
 * properties they cover and how label text height is set. The constructor builds the controls and
 * registers a single MyDrawOverrule instance for feature lines, 3D polylines and Polyline
 * entities. It then loads the saved application settings into the controls. Apply and OK check the
 * height box, write the controls back to the settings and save them, call
 * MyDrawOverrule.ReadSettings, switch global overruling, and regenerate the active drawing.
 * Closing only hides the form, so the instance and its controls keep their state between showings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using AeccSurveyX.Properties;
using my = AeccSurveyX.Properties.Settings;

namespace AeccSurveyX.Source.UI
{
    /// <summary>
    /// Quick labels form
    /// </summary>
    public class Form_QuickLabels : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// Created and registered once per form instance by initOverrule. It stays null until then,
        /// and that null check is the only guard against registering it twice.
        /// </summary>
        private MyDrawOverrule m_drawOverrule;

        #endregion

        #region Ui variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox_QuickLabelDisplay;
        private System.Windows.Forms.RadioButton radioButton_Hide;
        private System.Windows.Forms.RadioButton radioButton_Show;
        private System.Windows.Forms.GroupBox groupBox_ObjectsToLabel;
        private System.Windows.Forms.CheckBox checkBox_2DPolylines;
        private System.Windows.Forms.CheckBox checkBox_FeatureLines;
        private System.Windows.Forms.CheckBox checkBox_3DPolylines;
        private System.Windows.Forms.CheckBox checkBox_SurveyFigures;
        private System.Windows.Forms.GroupBox groupBox_PropertiesToLabel;
        private System.Windows.Forms.CheckBox checkBox_Delta;
        private System.Windows.Forms.CheckBox checkBox_Distance2D;
        private System.Windows.Forms.CheckBox checkBox_Elevation;
        private System.Windows.Forms.CheckBox checkBox_Description;
        private System.Windows.Forms.CheckBox checkBox_Radius;
        private System.Windows.Forms.CheckBox checkBox_Name;
        private System.Windows.Forms.CheckBox checkBox_Direction;
        private System.Windows.Forms.CheckBox checkBox_Slope;
        private System.Windows.Forms.GroupBox groupBox_TextHeight;
        private System.Windows.Forms.ComboBox comboBox_TextHeightOptions;
        private System.Windows.Forms.TextBox textBox_TextHeight;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.CheckBox checkBox_SlopeArrows;
        private System.Windows.Forms.CheckBox checkBox_Distance3D;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Form_QuickLabels()
        {
            // Must run first, because every later line in the constructor reads or writes controls
            // that are created here.
            InitializeComponent();

            // Show is selected before initOverrule runs, so overruling is switched on when the
            // form is constructed.
            radioButton_Show.Checked = true;

            // initOverrule reads radioButton_Show. initializeUi then replaces the captions and
            // loads the saved settings into the controls.
            initOverrule();
            initializeUi();
        }

        /// <summary>
        /// Initialize overrule
        /// </summary>
        private void initOverrule()
        {
            //  Check if it has already been initialized once
            //
            if (m_drawOverrule == null)
            {
                // Static settings are read before the overrule is registered, so the first draws
                // after registration already have them.
                MyDrawOverrule.ReadSettings();

                m_drawOverrule = new MyDrawOverrule();
                try
                {
                    // Each class is registered in its own try block, so a failure for one class is
                    // shown in a message box and the other registrations are still attempted. The
                    // false argument adds the overrule at the front of that class's overrule list
                    // rather than at the end.
                    Overrule.AddOverrule(RXObject.GetClass(typeof(FeatureLine)), m_drawOverrule, false);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                try
                {
                    Overrule.AddOverrule(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline3d)), m_drawOverrule, false);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                try
                {
                    // Polyline here is the lightweight polyline class. Polyline3d is registered
                    // separately above.
                    Overrule.AddOverrule(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)), m_drawOverrule, false);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }

            // Overrule.Overruling is a process-wide switch that enables or disables every
            // registered overrule, not only this one.
            MyDrawOverrule.bOverrule = radioButton_Show.Checked;
            Overrule.Overruling = MyDrawOverrule.bOverrule;
        }

        /// <summary>
        /// Initialize ui
        /// </summary>
        public void initializeUi()
        {
            // The localized resource strings overwrite the fixed English text that
            // InitializeComponent assigned.
            this.Text = Resources.QUICK_LABELS;

            groupBox_QuickLabelDisplay.Text = Resources.STRING_QUICK_LABEL_DISPLAY;
            groupBox_ObjectsToLabel.Text = Resources.STRING_OBJECT_TO_LABEL;
            groupBox_PropertiesToLabel.Text = Resources.STRING_PROPTERTIES_TO_LABEL;
            groupBox_TextHeight.Text = Resources.STRING_TEXT_HEIGHT;

            radioButton_Show.Text = Resources.STRING_SHOW;
            radioButton_Hide.Text = Resources.STRING_HIDE;

            checkBox_SurveyFigures.Text = Resources.STRING_SURVE_FIGURES;
            checkBox_FeatureLines.Text = Resources.STRING_FEATURE_LINES;
            checkBox_3DPolylines.Text = Resources.STRING_3D_POLYLINES;
            checkBox_2DPolylines.Text = Resources.STRING_2D_POLYLINES;

            checkBox_Name.Text = Resources.STRING_NAME;
            checkBox_Description.Text = Resources.STRING_DESCRIPTION;
            checkBox_Delta.Text = Resources.STRING_DELTA;
            checkBox_Distance2D.Text = Resources.STRING_DISTANCE2D;
            checkBox_Distance3D.Text = Resources.STRING_DISTANCE3D;
            checkBox_Direction.Text = Resources.STRING_DIRECTION;
            checkBox_Radius.Text = Resources.STRING_RADIUS;
            checkBox_Slope.Text = Resources.STRING_SLOPE;
            checkBox_SlopeArrows.Text = Resources.STRING_SLOPE_ARROWS;

            // The designer already added three items, so they are cleared first to avoid six
            // entries. The order added here must match SizeType values 0, 1 and 2, which
            // getDefaults and setDefaults use as indices.
            comboBox_TextHeightOptions.Items.Clear();
            comboBox_TextHeightOptions.Items.Add(Resources.STRING_DRAWING_SCALE);
            comboBox_TextHeightOptions.Items.Add(Resources.STRING_FIXED_SCALE);
            comboBox_TextHeightOptions.Items.Add(Resources.STRING_RELATIVE_TO_SCREEN);

            // Runs last, so selecting an index in the switch below finds the combo box already
            // filled.
            getDefaults();
        }

        /// <summary>
        /// Get defaults
        /// </summary>
        private void getDefaults()
        {
            // Any exception is shown in a message box instead of propagating, so the constructor
            // still finishes.
            try
            {
                //  Reset the document (drawing)
                //
                MyDrawOverrule.SvDb = null;

                //  Get default settings
                //
                checkBox_2DPolylines.Checked = my.Default.Polyline2D;
                checkBox_3DPolylines.Checked = my.Default.Polyline3D;
                checkBox_FeatureLines.Checked = my.Default.FeatureLine;
                checkBox_SurveyFigures.Checked = my.Default.SurveyFigure;
                checkBox_Name.Checked = my.Default.Name;
                checkBox_Description.Checked = my.Default.Description;
                checkBox_Elevation.Checked = my.Default.Elevations;
                checkBox_Slope.Checked = my.Default.Slope;
                checkBox_SlopeArrows.Checked = my.Default.SlopeArrow;
                checkBox_Direction.Checked = my.Default.Direction;
                checkBox_Distance2D.Checked = my.Default.Distance2D;
                checkBox_Distance3D.Checked = my.Default.Distance3D;
                checkBox_Radius.Checked = my.Default.Radius;
                checkBox_Delta.Checked = my.Default.Delta;

                //  Get the default sizing
                //
                switch (my.Default.SizeType)
                {
                    // SizeType chooses both the combo index and which of the three stored heights
                    // appears in the text box. For example, SizeType 1 selects Fixed scale and
                    // shows FixedHeight. Any other value matches no case, so the combo box stays
                    // at index -1 and the text box keeps its designer text, which is empty.
                    case 0:
                        comboBox_TextHeightOptions.SelectedIndex = 0;
                        textBox_TextHeight.Text = my.Default.TextHeight.ToString();
                        break;

                    case 1:
                        comboBox_TextHeightOptions.SelectedIndex = 1;
                        textBox_TextHeight.Text = my.Default.FixedHeight.ToString();
                        break;

                    case 2:
                        comboBox_TextHeightOptions.SelectedIndex = 2;
                        textBox_TextHeight.Text = my.Default.ScreenHeight.ToString();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Set defaults to settings
        /// </summary>
        private void setDefaults()
        {
            // One parse target is shared by the three cases below.
            double result;

            // The controls are copied into the settings object, then Save persists it. An
            // exception at any step is reported in a message box, and in that case nothing is
            // saved.
            try
            {
                //  Set components
                //
                my.Default.Polyline2D = checkBox_2DPolylines.Checked;
                my.Default.Polyline3D = checkBox_3DPolylines.Checked;
                my.Default.FeatureLine = checkBox_FeatureLines.Checked;
                my.Default.SurveyFigure = checkBox_SurveyFigures.Checked;
                my.Default.Name = checkBox_Name.Checked;
                my.Default.Description = checkBox_Description.Checked;
                my.Default.Elevations = checkBox_Elevation.Checked;
                my.Default.Slope = checkBox_Slope.Checked;
                my.Default.SlopeArrow = checkBox_SlopeArrows.Checked;
                my.Default.Direction = checkBox_Direction.Checked;
                my.Default.Distance2D = checkBox_Distance2D.Checked;
                my.Default.Distance3D = checkBox_Distance3D.Checked;
                my.Default.Radius = checkBox_Radius.Checked;
                my.Default.Delta = checkBox_Delta.Checked;

                //  Store sizing
                //
                switch (comboBox_TextHeightOptions.SelectedIndex)
                {
                    // Only the height for the chosen mode is overwritten; the other two keep their
                    // stored values for when that mode is selected again. For example, Relative to
                    // screen with "2.5" stores SizeType 2 and ScreenHeight 2.5 and leaves
                    // TextHeight and FixedHeight unchanged. Parsing uses the current culture, the
                    // same one used by ToString in getDefaults.
                    case 0:
                        my.Default.SizeType = 0;
                        if (Double.TryParse(textBox_TextHeight.Text, out result))
                            my.Default.TextHeight = result;
                        break;

                    case 1:
                        my.Default.SizeType = 1;
                        if (Double.TryParse(textBox_TextHeight.Text, out result))
                            my.Default.FixedHeight = result;
                        break;

                    case 2:
                        my.Default.SizeType = 2;
                        if (Double.TryParse(textBox_TextHeight.Text, out result))
                            my.Default.ScreenHeight = result;
                        break;
                }

                //  Update settings
                //
                my.Default.Save();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Overriden OnClosing
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close and hiding the form keeps this instance, its control states and
            // its registered overrule alive for the next time it is shown.
            e.Cancel = true;
            this.Visible = false;
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // If the height text does not parse, apply returns without saving, but Close still
            // hides the form.
            apply();
            this.Close();
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written here. Edited control values stay in the hidden form until
            // initializeUi is called again to reload the saved settings.
            this.Close();
        }

        private void button_Apply_Click(object sender, System.EventArgs e)
        {
            apply();
        }

        private void button_Help_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Check user input
        /// </summary>
        private bool checkUserInput()
        {
            // Only parseability is checked. Zero or negative values such as "0" pass, while "abc"
            // or an empty box fails.
            double result;

            if (!Double.TryParse(textBox_TextHeight.Text, out result))
            {
                // Focusing and selecting the whole text lets the user type a replacement at once.
                textBox_TextHeight.Focus();
                textBox_TextHeight.SelectAll();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Apply settings
        /// </summary>
        private void apply()
        {
            // Invalid input stops the method before anything is saved or redrawn.
            if (!checkUserInput())
                return;

            //  Set the new settings
            //
            setDefaults();
            // Called after setDefaults, so it runs with the settings that were just saved.
            MyDrawOverrule.ReadSettings();

            //  Set overule
            //
            MyDrawOverrule.bOverrule = radioButton_Show.Checked;
            // After the global switch is set, the active document's editor regenerates so
            // overruled entities redraw with the new settings.
            Overrule.Overruling = MyDrawOverrule.bOverrule;

            //  Regenerate
            //
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this null check is what keeps
                // disposal from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_QuickLabelDisplay = new System.Windows.Forms.GroupBox();
            this.radioButton_Hide = new System.Windows.Forms.RadioButton();
            this.radioButton_Show = new System.Windows.Forms.RadioButton();
            this.groupBox_ObjectsToLabel = new System.Windows.Forms.GroupBox();
            this.checkBox_2DPolylines = new System.Windows.Forms.CheckBox();
            this.checkBox_FeatureLines = new System.Windows.Forms.CheckBox();
            this.checkBox_3DPolylines = new System.Windows.Forms.CheckBox();
            this.checkBox_SurveyFigures = new System.Windows.Forms.CheckBox();
            this.groupBox_PropertiesToLabel = new System.Windows.Forms.GroupBox();
            this.checkBox_SlopeArrows = new System.Windows.Forms.CheckBox();
            this.checkBox_Slope = new System.Windows.Forms.CheckBox();
            this.checkBox_Delta = new System.Windows.Forms.CheckBox();
            this.checkBox_Direction = new System.Windows.Forms.CheckBox();
            this.checkBox_Distance2D = new System.Windows.Forms.CheckBox();
            this.checkBox_Elevation = new System.Windows.Forms.CheckBox();
            this.checkBox_Description = new System.Windows.Forms.CheckBox();
            this.checkBox_Radius = new System.Windows.Forms.CheckBox();
            this.checkBox_Name = new System.Windows.Forms.CheckBox();
            this.groupBox_TextHeight = new System.Windows.Forms.GroupBox();
            this.comboBox_TextHeightOptions = new System.Windows.Forms.ComboBox();
            this.textBox_TextHeight = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Help = new System.Windows.Forms.Button();
            this.checkBox_Distance3D = new System.Windows.Forms.CheckBox();
            this.groupBox_QuickLabelDisplay.SuspendLayout();
            this.groupBox_ObjectsToLabel.SuspendLayout();
            this.groupBox_PropertiesToLabel.SuspendLayout();
            this.groupBox_TextHeight.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_QuickLabelDisplay
            // 
            this.groupBox_QuickLabelDisplay.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox_QuickLabelDisplay.Controls.Add(this.radioButton_Hide);
            this.groupBox_QuickLabelDisplay.Controls.Add(this.radioButton_Show);
            this.groupBox_QuickLabelDisplay.Location = new System.Drawing.Point(8, 7);
            this.groupBox_QuickLabelDisplay.Name = "groupBox_QuickLabelDisplay";
            this.groupBox_QuickLabelDisplay.Size = new System.Drawing.Size(253, 48);
            this.groupBox_QuickLabelDisplay.TabIndex = 0;
            this.groupBox_QuickLabelDisplay.TabStop = false;
            this.groupBox_QuickLabelDisplay.Text = "Quick label diaplay";
            // 
            // radioButton_Hide
            // 
            this.radioButton_Hide.AutoSize = true;
            this.radioButton_Hide.Location = new System.Drawing.Point(135, 19);
            this.radioButton_Hide.Name = "radioButton_Hide";
            this.radioButton_Hide.Size = new System.Drawing.Size(47, 17);
            this.radioButton_Hide.TabIndex = 0;
            this.radioButton_Hide.TabStop = true;
            this.radioButton_Hide.Text = "Hide";
            this.radioButton_Hide.UseVisualStyleBackColor = true;
            // 
            // radioButton_Show
            // 
            this.radioButton_Show.AutoSize = true;
            this.radioButton_Show.Location = new System.Drawing.Point(6, 19);
            this.radioButton_Show.Name = "radioButton_Show";
            this.radioButton_Show.Size = new System.Drawing.Size(52, 17);
            this.radioButton_Show.TabIndex = 0;
            this.radioButton_Show.TabStop = true;
            this.radioButton_Show.Text = "Show";
            this.radioButton_Show.UseVisualStyleBackColor = true;
            // 
            // groupBox_ObjectsToLabel
            // 
            this.groupBox_ObjectsToLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox_ObjectsToLabel.Controls.Add(this.checkBox_2DPolylines);
            this.groupBox_ObjectsToLabel.Controls.Add(this.checkBox_FeatureLines);
            this.groupBox_ObjectsToLabel.Controls.Add(this.checkBox_3DPolylines);
            this.groupBox_ObjectsToLabel.Controls.Add(this.checkBox_SurveyFigures);
            this.groupBox_ObjectsToLabel.Location = new System.Drawing.Point(8, 61);
            this.groupBox_ObjectsToLabel.Name = "groupBox_ObjectsToLabel";
            this.groupBox_ObjectsToLabel.Size = new System.Drawing.Size(253, 69);
            this.groupBox_ObjectsToLabel.TabIndex = 0;
            this.groupBox_ObjectsToLabel.TabStop = false;
            this.groupBox_ObjectsToLabel.Text = "Objects to label";
            // 
            // checkBox_2DPolylines
            // 
            this.checkBox_2DPolylines.AutoSize = true;
            this.checkBox_2DPolylines.Location = new System.Drawing.Point(135, 42);
            this.checkBox_2DPolylines.Name = "checkBox_2DPolylines";
            this.checkBox_2DPolylines.Size = new System.Drawing.Size(83, 17);
            this.checkBox_2DPolylines.TabIndex = 0;
            this.checkBox_2DPolylines.Text = "2D polylines";
            this.checkBox_2DPolylines.UseVisualStyleBackColor = true;
            // 
            // checkBox_FeatureLines
            // 
            this.checkBox_FeatureLines.AutoSize = true;
            this.checkBox_FeatureLines.Location = new System.Drawing.Point(6, 42);
            this.checkBox_FeatureLines.Name = "checkBox_FeatureLines";
            this.checkBox_FeatureLines.Size = new System.Drawing.Size(86, 17);
            this.checkBox_FeatureLines.TabIndex = 0;
            this.checkBox_FeatureLines.Text = "Feature lines";
            this.checkBox_FeatureLines.UseVisualStyleBackColor = true;
            // 
            // checkBox_3DPolylines
            // 
            this.checkBox_3DPolylines.AutoSize = true;
            this.checkBox_3DPolylines.Location = new System.Drawing.Point(135, 19);
            this.checkBox_3DPolylines.Name = "checkBox_3DPolylines";
            this.checkBox_3DPolylines.Size = new System.Drawing.Size(83, 17);
            this.checkBox_3DPolylines.TabIndex = 0;
            this.checkBox_3DPolylines.Text = "3D polylines";
            this.checkBox_3DPolylines.UseVisualStyleBackColor = true;
            // 
            // checkBox_SurveyFigures
            // 
            this.checkBox_SurveyFigures.AutoSize = true;
            this.checkBox_SurveyFigures.Location = new System.Drawing.Point(6, 19);
            this.checkBox_SurveyFigures.Name = "checkBox_SurveyFigures";
            this.checkBox_SurveyFigures.Size = new System.Drawing.Size(93, 17);
            this.checkBox_SurveyFigures.TabIndex = 0;
            this.checkBox_SurveyFigures.Text = "Survey figures";
            this.checkBox_SurveyFigures.UseVisualStyleBackColor = true;
            // 
            // groupBox_PropertiesToLabel
            // 
            this.groupBox_PropertiesToLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_SlopeArrows);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Slope);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Delta);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Direction);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Distance3D);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Distance2D);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Elevation);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Description);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Radius);
            this.groupBox_PropertiesToLabel.Controls.Add(this.checkBox_Name);
            this.groupBox_PropertiesToLabel.Location = new System.Drawing.Point(8, 136);
            this.groupBox_PropertiesToLabel.Name = "groupBox_PropertiesToLabel";
            this.groupBox_PropertiesToLabel.Size = new System.Drawing.Size(253, 134);
            this.groupBox_PropertiesToLabel.TabIndex = 0;
            this.groupBox_PropertiesToLabel.TabStop = false;
            this.groupBox_PropertiesToLabel.Text = "Properties to label";
            // 
            // checkBox_SlopeArrows
            // 
            this.checkBox_SlopeArrows.AutoSize = true;
            this.checkBox_SlopeArrows.Location = new System.Drawing.Point(135, 63);
            this.checkBox_SlopeArrows.Name = "checkBox_SlopeArrows";
            this.checkBox_SlopeArrows.Size = new System.Drawing.Size(87, 17);
            this.checkBox_SlopeArrows.TabIndex = 1;
            this.checkBox_SlopeArrows.Text = "Slope arrows";
            this.checkBox_SlopeArrows.UseVisualStyleBackColor = true;
            // 
            // checkBox_Slope
            // 
            this.checkBox_Slope.AutoSize = true;
            this.checkBox_Slope.Location = new System.Drawing.Point(135, 41);
            this.checkBox_Slope.Name = "checkBox_Slope";
            this.checkBox_Slope.Size = new System.Drawing.Size(53, 17);
            this.checkBox_Slope.TabIndex = 0;
            this.checkBox_Slope.Text = "Slope";
            this.checkBox_Slope.UseVisualStyleBackColor = true;
            // 
            // checkBox_Delta
            // 
            this.checkBox_Delta.AutoSize = true;
            this.checkBox_Delta.Location = new System.Drawing.Point(135, 107);
            this.checkBox_Delta.Name = "checkBox_Delta";
            this.checkBox_Delta.Size = new System.Drawing.Size(97, 17);
            this.checkBox_Delta.TabIndex = 0;
            this.checkBox_Delta.Text = "Arc delta angle";
            this.checkBox_Delta.UseVisualStyleBackColor = true;
            // 
            // checkBox_Direction
            // 
            this.checkBox_Direction.AutoSize = true;
            this.checkBox_Direction.Location = new System.Drawing.Point(135, 19);
            this.checkBox_Direction.Name = "checkBox_Direction";
            this.checkBox_Direction.Size = new System.Drawing.Size(68, 17);
            this.checkBox_Direction.TabIndex = 0;
            this.checkBox_Direction.Text = "Direction";
            this.checkBox_Direction.UseVisualStyleBackColor = true;
            // 
            // checkBox_Distance2D
            // 
            this.checkBox_Distance2D.AutoSize = true;
            this.checkBox_Distance2D.Location = new System.Drawing.Point(6, 85);
            this.checkBox_Distance2D.Name = "checkBox_Distance2D";
            this.checkBox_Distance2D.Size = new System.Drawing.Size(83, 17);
            this.checkBox_Distance2D.TabIndex = 0;
            this.checkBox_Distance2D.Text = "2D distance";
            this.checkBox_Distance2D.UseVisualStyleBackColor = true;
            // 
            // checkBox_Elevation
            // 
            this.checkBox_Elevation.AutoSize = true;
            this.checkBox_Elevation.Location = new System.Drawing.Point(6, 63);
            this.checkBox_Elevation.Name = "checkBox_Elevation";
            this.checkBox_Elevation.Size = new System.Drawing.Size(70, 17);
            this.checkBox_Elevation.TabIndex = 0;
            this.checkBox_Elevation.Text = "Elevation";
            this.checkBox_Elevation.UseVisualStyleBackColor = true;
            // 
            // checkBox_Description
            // 
            this.checkBox_Description.AutoSize = true;
            this.checkBox_Description.Location = new System.Drawing.Point(6, 41);
            this.checkBox_Description.Name = "checkBox_Description";
            this.checkBox_Description.Size = new System.Drawing.Size(79, 17);
            this.checkBox_Description.TabIndex = 0;
            this.checkBox_Description.Text = "Description";
            this.checkBox_Description.UseVisualStyleBackColor = true;
            // 
            // checkBox_Radius
            // 
            this.checkBox_Radius.AutoSize = true;
            this.checkBox_Radius.Location = new System.Drawing.Point(135, 85);
            this.checkBox_Radius.Name = "checkBox_Radius";
            this.checkBox_Radius.Size = new System.Drawing.Size(73, 17);
            this.checkBox_Radius.TabIndex = 0;
            this.checkBox_Radius.Text = "Arc radius";
            this.checkBox_Radius.UseVisualStyleBackColor = true;
            // 
            // checkBox_Name
            // 
            this.checkBox_Name.AutoSize = true;
            this.checkBox_Name.Location = new System.Drawing.Point(6, 19);
            this.checkBox_Name.Name = "checkBox_Name";
            this.checkBox_Name.Size = new System.Drawing.Size(54, 17);
            this.checkBox_Name.TabIndex = 0;
            this.checkBox_Name.Text = "Name";
            this.checkBox_Name.UseVisualStyleBackColor = true;
            // 
            // groupBox_TextHeight
            // 
            this.groupBox_TextHeight.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox_TextHeight.Controls.Add(this.comboBox_TextHeightOptions);
            this.groupBox_TextHeight.Controls.Add(this.textBox_TextHeight);
            this.groupBox_TextHeight.Location = new System.Drawing.Point(8, 276);
            this.groupBox_TextHeight.Name = "groupBox_TextHeight";
            this.groupBox_TextHeight.Size = new System.Drawing.Size(253, 51);
            this.groupBox_TextHeight.TabIndex = 0;
            this.groupBox_TextHeight.TabStop = false;
            this.groupBox_TextHeight.Text = "Text height";
            // 
            // comboBox_TextHeightOptions
            // 
            this.comboBox_TextHeightOptions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.comboBox_TextHeightOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TextHeightOptions.FormattingEnabled = true;
            this.comboBox_TextHeightOptions.Items.AddRange(new object[] {
            "Drawing scale",
            "Fixed scale",
            "Relative to screen"});
            this.comboBox_TextHeightOptions.Location = new System.Drawing.Point(80, 18);
            this.comboBox_TextHeightOptions.Name = "comboBox_TextHeightOptions";
            this.comboBox_TextHeightOptions.Size = new System.Drawing.Size(167, 21);
            this.comboBox_TextHeightOptions.TabIndex = 1;
            // 
            // textBox_TextHeight
            // 
            this.textBox_TextHeight.Location = new System.Drawing.Point(6, 19);
            this.textBox_TextHeight.Name = "textBox_TextHeight";
            this.textBox_TextHeight.Size = new System.Drawing.Size(68, 20);
            this.textBox_TextHeight.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(13, 335);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(59, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(76, 335);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(59, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Apply.Location = new System.Drawing.Point(139, 335);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(59, 23);
            this.button_Apply.TabIndex = 1;
            this.button_Apply.Text = "Apply";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Help
            // 
            this.button_Help.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Help.Location = new System.Drawing.Point(202, 335);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(59, 23);
            this.button_Help.TabIndex = 1;
            this.button_Help.Text = "Help";
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // checkBox_Distance3D
            // 
            this.checkBox_Distance3D.AutoSize = true;
            this.checkBox_Distance3D.Location = new System.Drawing.Point(6, 107);
            this.checkBox_Distance3D.Name = "checkBox_Distance3D";
            this.checkBox_Distance3D.Size = new System.Drawing.Size(83, 17);
            this.checkBox_Distance3D.TabIndex = 0;
            this.checkBox_Distance3D.Text = "3D distance";
            this.checkBox_Distance3D.UseVisualStyleBackColor = true;
            // 
            // Form_QuickLabels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 364);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.groupBox_PropertiesToLabel);
            this.Controls.Add(this.groupBox_TextHeight);
            this.Controls.Add(this.groupBox_ObjectsToLabel);
            this.Controls.Add(this.groupBox_QuickLabelDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_QuickLabels";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick Labels";
            this.groupBox_QuickLabelDisplay.ResumeLayout(false);
            this.groupBox_QuickLabelDisplay.PerformLayout();
            this.groupBox_ObjectsToLabel.ResumeLayout(false);
            this.groupBox_ObjectsToLabel.PerformLayout();
            this.groupBox_PropertiesToLabel.ResumeLayout(false);
            this.groupBox_PropertiesToLabel.PerformLayout();
            this.groupBox_TextHeight.ResumeLayout(false);
            this.groupBox_TextHeight.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
