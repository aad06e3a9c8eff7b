/*
 * Builds and runs a palette that controls on-screen quick labels for feature lines, 3D polylines
 * and 2D polylines, drawn through a draw overrule, and lets the user choose which extended figure
 * properties of a survey database are labelled. The constructor loads stored user settings into
 * the menus and text-height controls. initSurveyProjectInfo then fills the survey database list
 * and adds one checkable menu item per extended property of the current database, restoring their
 * states from a per-database file in the temp folder. Apply writes the UI state back to the
 * application settings, saves the extended-property choices, passes the database to the overrule
 * and regenerates the drawing. The label toggle registers the overrule on first use and then flips
 * it on and off.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Properties = AeccSurveyX.Properties;

public partial class Pal_QuickLabels : UserControl
{
    /// <summary>
    /// Designer container that Dispose releases; it stays null here because InitializeComponent
    /// never assigns it.
    /// </summary>
    private IContainer components = null;

    private ToolStrip m_toolstrip2;

    private ToolStripDropDownButton m_ddObjTypes;

    private ToolStripMenuItem m_miObj_SvFig;

    private ToolStripMenuItem m_miObj_FeatureLine;

    private ToolStripMenuItem m_miObj_3DPoly;

    private ToolStripMenuItem m_miObj_2DPoly;

    private ToolStripSeparator toolStripSeparator2;

    private ToolStripDropDownButton m_ddProps;

    private ToolStrip m_toolstrip1;

    private ToolStripButton m_btnApply;

    private ToolStripButton m_btnToggleLabels;

    private ToolStripSeparator toolStripSeparator1;

    private ToolStripMenuItem m_miProp_Name;

    private ToolStripMenuItem m_miProp_Elev;

    private ToolStripMenuItem m_miProp_Dist;

    private ToolStripMenuItem m_miProp_Dir;

    private ToolStripMenuItem m_miProp_Rad;

    private ToolStripMenuItem m_miProp_Delta;

    private ToolStripMenuItem m_miProp_Slope;

    private ToolStripMenuItem m_miProp_SlopeArrows;

    private Panel m_panel1;

    private Panel m_panel3;

    private ToolStrip m_toolstrip3;

    private ToolStripComboBox m_cbTextHtOptions;

    private ToolStripTextBox m_txtTextHt;

    private Panel panel3;

    private Panel panel4;

    private ToolStripLabel m_lblTextHt;

    private ToolStripMenuItem m_miProp_Desc;

    private ToolStripButton m_btnRefresh;

    private Panel m_panel2;

    private Panel panel5;

    private ToolStrip toolStrip1;

    private ToolStripLabel m_lblSvDb;

    private ToolStripComboBox m_cbSvDb;

    /// <summary>
    /// Created on the first label toggle and reused after that, so the overrule is registered with
    /// AutoCAD only once per palette.
    /// </summary>
    private MyDrawOverrule m_drawOverrule;

    /// <summary>
    /// Name of the survey database the palette was last built for; an empty string means no
    /// database is open, which makes enableBuildFigDescUI clear the override checkbox.
    /// </summary>
    private string m_sCurrentSDB = string.Empty;

    /// <summary>
    /// Created lazily by initSurveyProjectInfo and kept across refreshes; it supplies the database
    /// names and the current database.
    /// </summary>
    private ProjectInfo.SurveyProjectInfo m_svpi;

    /// <summary>
    /// Current survey database, set only when a database name is current; the overrule and the
    /// settings-file name both read it.
    /// </summary>
    private ProjectInfo.SurveyDatabase m_sdb;

    private FileInfo m_fiXPropSettings;

    private XmlDocument m_xmlDoc_Temp = new XmlDocument();

    /// <summary>
    /// Menu items built for the current database's extended properties. They are removed from the
    /// properties drop-down before each rebuild, and their order is the order written to the
    /// settings file.
    /// </summary>
    private List<ToolStripMenuItem> m_tsmiXProps = new List<ToolStripMenuItem>();

    /// <summary>
    /// Single separator shared by every rebuild; it is added only when the database has extended
    /// properties and is removed again on each refresh.
    /// </summary>
    private ToolStripSeparator m_tss = new ToolStripSeparator();

    private Panel m_panel4;

    private Panel panel2;

    private Panel m_panelFigDesc;

    private ToolStrip toolStrip2;

    private ToolStripButton m_btnAddXp;

    private ComboBox m_cbXProps;

    private CheckBox m_chkBuildFigDesc;

    private ToolStripButton toolStripButton2;

    private ToolStripButton m_btnShowMore;

    private TextBox m_txtFigDesc;

    private ToolStripButton toolStripButton8;

    private ToolStripButton toolStripButton7;

    private ToolStripButton toolStripButton6;

    private ToolStripButton toolStripButton5;

    private ToolStripButton toolStripButton4;

    private ToolStripButton toolStripButton3;

    private ToolStripButton toolStripButton9;

    /// <summary>
    /// Palette set hosting this control; enableBuildFigDescUI resizes it when the description panel
    /// is shown or hidden.
    /// </summary>
    private PaletteSet m_psParent;

    /// <summary>
    /// Palette size with the figure-description panel expanded; it matches the control's designed
    /// Size.
    /// </summary>
    private Size m_sizeMax = new Size(410, 400);

    /// <summary>
    /// Palette size with the panel collapsed; it matches the control's MinimumSize.
    /// </summary>
    private Size m_sizeMin = new Size(410, 170);

    private GroupBox m_gbFigDesc;

    private CheckBox m_chkApplyFilter;

    private ComboBox m_cbXPropsFilter;

    private TextBox m_txtFilterValues;

    private ToolStripButton toolStripButton10;

    private ToolStripButton toolStripButton12;

    private ToolStripButton toolStripButton1;

    private ToolStripButton m_btnToggleLabelMask;

    private ToolStripButton toolStripButton11;

    /// <summary>
    /// Standard designer disposal; base.Dispose always runs, whether or not there are components to
    /// release.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if ((disposing) && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are added to the form bottom-first, because top docking stacks the last added
    /// control highest; the Locations 0, 25, 45, 70, 90, 115, 135, 160 and 180 follow that order.
    /// The 20-pixel panels each hold a 1-pixel bordered panel that draws a divider line. The
    /// disabled, image-less buttons only fill blank 23-pixel slots in the first toolbar.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pal_QuickLabels));
        this.m_toolstrip2 = new System.Windows.Forms.ToolStrip();
        this.m_ddObjTypes = new System.Windows.Forms.ToolStripDropDownButton();
        this.m_miObj_SvFig = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miObj_FeatureLine = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miObj_3DPoly = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miObj_2DPoly = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.m_ddProps = new System.Windows.Forms.ToolStripDropDownButton();
        this.m_miProp_Name = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Desc = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Elev = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Dist = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Dir = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Rad = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Delta = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_Slope = new System.Windows.Forms.ToolStripMenuItem();
        this.m_miProp_SlopeArrows = new System.Windows.Forms.ToolStripMenuItem();
        this.m_btnToggleLabelMask = new System.Windows.Forms.ToolStripButton();
        this.m_toolstrip1 = new System.Windows.Forms.ToolStrip();
        this.m_btnApply = new System.Windows.Forms.ToolStripButton();
        this.m_btnRefresh = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.m_btnToggleLabels = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
        this.m_btnShowMore = new System.Windows.Forms.ToolStripButton();
        this.m_panel1 = new System.Windows.Forms.Panel();
        this.panel3 = new System.Windows.Forms.Panel();
        this.m_panel3 = new System.Windows.Forms.Panel();
        this.panel4 = new System.Windows.Forms.Panel();
        this.m_toolstrip3 = new System.Windows.Forms.ToolStrip();
        this.m_lblTextHt = new System.Windows.Forms.ToolStripLabel();
        this.m_cbTextHtOptions = new System.Windows.Forms.ToolStripComboBox();
        this.m_txtTextHt = new System.Windows.Forms.ToolStripTextBox();
        this.m_panel2 = new System.Windows.Forms.Panel();
        this.panel5 = new System.Windows.Forms.Panel();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.m_lblSvDb = new System.Windows.Forms.ToolStripLabel();
        this.m_cbSvDb = new System.Windows.Forms.ToolStripComboBox();
        this.m_panel4 = new System.Windows.Forms.Panel();
        this.panel2 = new System.Windows.Forms.Panel();
        this.m_panelFigDesc = new System.Windows.Forms.Panel();
        this.m_chkBuildFigDesc = new System.Windows.Forms.CheckBox();
        this.m_gbFigDesc = new System.Windows.Forms.GroupBox();
        this.m_chkApplyFilter = new System.Windows.Forms.CheckBox();
        this.m_cbXPropsFilter = new System.Windows.Forms.ComboBox();
        this.m_txtFigDesc = new System.Windows.Forms.TextBox();
        this.toolStrip2 = new System.Windows.Forms.ToolStrip();
        this.m_btnAddXp = new System.Windows.Forms.ToolStripButton();
        this.m_cbXProps = new System.Windows.Forms.ComboBox();
        this.m_txtFilterValues = new System.Windows.Forms.TextBox();
        this.m_toolstrip2.SuspendLayout();
        this.m_toolstrip1.SuspendLayout();
        this.m_panel1.SuspendLayout();
        this.m_panel3.SuspendLayout();
        this.m_toolstrip3.SuspendLayout();
        this.m_panel2.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.m_panel4.SuspendLayout();
        this.m_panelFigDesc.SuspendLayout();
        this.m_gbFigDesc.SuspendLayout();
        this.toolStrip2.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_toolstrip2
        // 
        this.m_toolstrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.m_toolstrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ddObjTypes,
            this.toolStripSeparator2,
            this.m_ddProps,
            this.m_btnToggleLabelMask});
        this.m_toolstrip2.Location = new System.Drawing.Point(0, 90);
        this.m_toolstrip2.Name = "m_toolstrip2";
        this.m_toolstrip2.Size = new System.Drawing.Size(410, 25);
        this.m_toolstrip2.TabIndex = 10;
        this.m_toolstrip2.Text = "toolStrip1";
        // 
        // m_ddObjTypes
        // 
        this.m_ddObjTypes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miObj_SvFig,
            this.m_miObj_FeatureLine,
            this.m_miObj_3DPoly,
            this.m_miObj_2DPoly});
        this.m_ddObjTypes.Image = global::AeccSurveyX.Properties.Resources._object;
        this.m_ddObjTypes.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_ddObjTypes.Name = "m_ddObjTypes";
        this.m_ddObjTypes.Size = new System.Drawing.Size(176, 22);
        this.m_ddObjTypes.Text = "Select object types              ";
        this.m_ddObjTypes.ToolTipText = "Click this button menu to select the Quick Label object types";
        this.m_ddObjTypes.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_miObj_SvFig
        // 
        this.m_miObj_SvFig.CheckOnClick = true;
        this.m_miObj_SvFig.Image = global::AeccSurveyX.Properties.Resources.survey_figure;
        this.m_miObj_SvFig.Name = "m_miObj_SvFig";
        this.m_miObj_SvFig.Size = new System.Drawing.Size(152, 22);
        this.m_miObj_SvFig.Text = "Survey Figure";
        this.m_miObj_SvFig.Click += new System.EventHandler(this.ObjectType_Click);
        // 
        // m_miObj_FeatureLine
        // 
        this.m_miObj_FeatureLine.CheckOnClick = true;
        this.m_miObj_FeatureLine.Image = global::AeccSurveyX.Properties.Resources.feature_line;
        this.m_miObj_FeatureLine.Name = "m_miObj_FeatureLine";
        this.m_miObj_FeatureLine.Size = new System.Drawing.Size(152, 22);
        this.m_miObj_FeatureLine.Text = "Feature Line";
        this.m_miObj_FeatureLine.Click += new System.EventHandler(this.ObjectType_Click);
        // 
        // m_miObj_3DPoly
        // 
        this.m_miObj_3DPoly.CheckOnClick = true;
        this.m_miObj_3DPoly.Image = global::AeccSurveyX.Properties.Resources._3Dpolyline;
        this.m_miObj_3DPoly.Name = "m_miObj_3DPoly";
        this.m_miObj_3DPoly.Size = new System.Drawing.Size(152, 22);
        this.m_miObj_3DPoly.Text = "3D Polyline";
        this.m_miObj_3DPoly.Click += new System.EventHandler(this.ObjectType_Click);
        // 
        // m_miObj_2DPoly
        // 
        this.m_miObj_2DPoly.CheckOnClick = true;
        this.m_miObj_2DPoly.Image = global::AeccSurveyX.Properties.Resources.polyline;
        this.m_miObj_2DPoly.Name = "m_miObj_2DPoly";
        this.m_miObj_2DPoly.Size = new System.Drawing.Size(152, 22);
        this.m_miObj_2DPoly.Text = "2D Polyline";
        this.m_miObj_2DPoly.Click += new System.EventHandler(this.ObjectType_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // m_ddProps
        // 
        this.m_ddProps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miProp_Name,
            this.m_miProp_Desc,
            this.m_miProp_Elev,
            this.m_miProp_Dist,
            this.m_miProp_Dir,
            this.m_miProp_Rad,
            this.m_miProp_Delta,
            this.m_miProp_Slope,
            this.m_miProp_SlopeArrows});
        this.m_ddProps.Image = global::AeccSurveyX.Properties.Resources.generic_label_properties;
        this.m_ddProps.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_ddProps.Name = "m_ddProps";
        this.m_ddProps.Size = new System.Drawing.Size(165, 22);
        this.m_ddProps.Text = "Select properties              ";
        this.m_ddProps.ToolTipText = "Click this button menu to select the object properties to label";
        this.m_ddProps.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_miProp_Name
        // 
        this.m_miProp_Name.CheckOnClick = true;
        this.m_miProp_Name.Name = "m_miProp_Name";
        this.m_miProp_Name.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Name.Text = "Name";
        this.m_miProp_Name.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Desc
        // 
        this.m_miProp_Desc.CheckOnClick = true;
        this.m_miProp_Desc.Name = "m_miProp_Desc";
        this.m_miProp_Desc.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Desc.Text = "Description";
        this.m_miProp_Desc.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Elev
        // 
        this.m_miProp_Elev.CheckOnClick = true;
        this.m_miProp_Elev.Name = "m_miProp_Elev";
        this.m_miProp_Elev.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Elev.Text = "Elevation";
        this.m_miProp_Elev.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Dist
        // 
        this.m_miProp_Dist.CheckOnClick = true;
        this.m_miProp_Dist.Name = "m_miProp_Dist";
        this.m_miProp_Dist.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Dist.Text = "Distance";
        this.m_miProp_Dist.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Dir
        // 
        this.m_miProp_Dir.CheckOnClick = true;
        this.m_miProp_Dir.Name = "m_miProp_Dir";
        this.m_miProp_Dir.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Dir.Text = "Direction";
        this.m_miProp_Dir.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Rad
        // 
        this.m_miProp_Rad.CheckOnClick = true;
        this.m_miProp_Rad.Name = "m_miProp_Rad";
        this.m_miProp_Rad.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Rad.Text = "Radius";
        this.m_miProp_Rad.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Delta
        // 
        this.m_miProp_Delta.CheckOnClick = true;
        this.m_miProp_Delta.Name = "m_miProp_Delta";
        this.m_miProp_Delta.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Delta.Text = "Delta";
        this.m_miProp_Delta.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_Slope
        // 
        this.m_miProp_Slope.CheckOnClick = true;
        this.m_miProp_Slope.Name = "m_miProp_Slope";
        this.m_miProp_Slope.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_Slope.Text = "Slope";
        this.m_miProp_Slope.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_miProp_SlopeArrows
        // 
        this.m_miProp_SlopeArrows.CheckOnClick = true;
        this.m_miProp_SlopeArrows.Name = "m_miProp_SlopeArrows";
        this.m_miProp_SlopeArrows.Size = new System.Drawing.Size(152, 22);
        this.m_miProp_SlopeArrows.Text = "Slope Arrows";
        this.m_miProp_SlopeArrows.Click += new System.EventHandler(this.LabelProperty_Click);
        // 
        // m_btnToggleLabelMask
        // 
        this.m_btnToggleLabelMask.CheckOnClick = true;
        this.m_btnToggleLabelMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnToggleLabelMask.Image = global::AeccSurveyX.Properties.Resources.label_mask;
        this.m_btnToggleLabelMask.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnToggleLabelMask.Name = "m_btnToggleLabelMask";
        this.m_btnToggleLabelMask.Size = new System.Drawing.Size(23, 22);
        this.m_btnToggleLabelMask.ToolTipText = "Click here to toggle on/off label background masking for Polyline 2D and Polyline " +
    "3D objects.";
        this.m_btnToggleLabelMask.Click += new System.EventHandler(this.m_btnToggleLabelMask_Click);
        this.m_btnToggleLabelMask.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_toolstrip1
        // 
        this.m_toolstrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.m_toolstrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnApply,
            this.m_btnRefresh,
            this.toolStripSeparator1,
            this.m_btnToggleLabels,
            this.toolStripButton1,
            this.toolStripButton8,
            this.toolStripButton7,
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton9,
            this.toolStripButton2,
            this.toolStripButton11,
            this.toolStripButton10,
            this.toolStripButton12,
            this.m_btnShowMore});
        this.m_toolstrip1.Location = new System.Drawing.Point(0, 0);
        this.m_toolstrip1.Name = "m_toolstrip1";
        this.m_toolstrip1.Size = new System.Drawing.Size(410, 25);
        this.m_toolstrip1.TabIndex = 12;
        this.m_toolstrip1.Text = "toolStrip1";
        // 
        // m_btnApply
        // 
        this.m_btnApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnApply.Image = global::AeccSurveyX.Properties.Resources.generic_apply;
        this.m_btnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnApply.Name = "m_btnApply";
        this.m_btnApply.Size = new System.Drawing.Size(23, 22);
        this.m_btnApply.Text = "toolStripButton1";
        this.m_btnApply.ToolTipText = "Click this button to apply Quick Label settings";
        this.m_btnApply.Click += new System.EventHandler(this.m_btnApply_Click);
        this.m_btnApply.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_btnRefresh
        // 
        this.m_btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnRefresh.Image = global::AeccSurveyX.Properties.Resources.generic_refresh;
        this.m_btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnRefresh.Name = "m_btnRefresh";
        this.m_btnRefresh.Size = new System.Drawing.Size(23, 22);
        this.m_btnRefresh.ToolTipText = "Click this button to refresh the Quick Labels data and user-interface";
        this.m_btnRefresh.Click += new System.EventHandler(this.m_btnRefresh_Click);
        this.m_btnRefresh.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // m_btnToggleLabels
        // 
        this.m_btnToggleLabels.CheckOnClick = true;
        this.m_btnToggleLabels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnToggleLabels.Image = global::AeccSurveyX.Properties.Resources.label;
        this.m_btnToggleLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnToggleLabels.Name = "m_btnToggleLabels";
        this.m_btnToggleLabels.Size = new System.Drawing.Size(23, 22);
        this.m_btnToggleLabels.Text = "Toggle Labels";
        this.m_btnToggleLabels.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.m_btnToggleLabels.ToolTipText = "Click this button to toggle on/off Quick Labels";
        this.m_btnToggleLabels.Click += new System.EventHandler(this.m_btnToggleLabels_Click);
        this.m_btnToggleLabels.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // toolStripButton1
        // 
        this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton1.Enabled = false;
        this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
        this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton1.Name = "toolStripButton1";
        this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton1.Text = "toolStripButton1";
        // 
        // toolStripButton8
        // 
        this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton8.Enabled = false;
        this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
        this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton8.Name = "toolStripButton8";
        this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton8.Text = "toolStripButton1";
        // 
        // toolStripButton7
        // 
        this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton7.Enabled = false;
        this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
        this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton7.Name = "toolStripButton7";
        this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton7.Text = "toolStripButton1";
        // 
        // toolStripButton6
        // 
        this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton6.Enabled = false;
        this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
        this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton6.Name = "toolStripButton6";
        this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton6.Text = "toolStripButton1";
        // 
        // toolStripButton5
        // 
        this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton5.Enabled = false;
        this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
        this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton5.Name = "toolStripButton5";
        this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton5.Text = "toolStripButton1";
        // 
        // toolStripButton4
        // 
        this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton4.Enabled = false;
        this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
        this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton4.Name = "toolStripButton4";
        this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton4.Text = "toolStripButton1";
        // 
        // toolStripButton3
        // 
        this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton3.Enabled = false;
        this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
        this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton3.Name = "toolStripButton3";
        this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton3.Text = "toolStripButton1";
        // 
        // toolStripButton9
        // 
        this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton9.Enabled = false;
        this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
        this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton9.Name = "toolStripButton9";
        this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton9.Text = "toolStripButton1";
        // 
        // toolStripButton2
        // 
        this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
        this.toolStripButton2.Enabled = false;
        this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
        this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton2.Name = "toolStripButton2";
        this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton2.Text = "toolStripButton1";
        // 
        // toolStripButton11
        // 
        this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton11.Name = "toolStripButton11";
        this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton11.Text = "toolStripButton12";
        // 
        // toolStripButton10
        // 
        this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton10.Name = "toolStripButton10";
        this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton10.Text = "toolStripButton10";
        // 
        // toolStripButton12
        // 
        this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButton12.Name = "toolStripButton12";
        this.toolStripButton12.Size = new System.Drawing.Size(23, 22);
        this.toolStripButton12.Text = "toolStripButton12";
        // 
        // m_btnShowMore
        // 
        this.m_btnShowMore.CheckOnClick = true;
        this.m_btnShowMore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnShowMore.Image = global::AeccSurveyX.Properties.Resources.chevrons_expand;
        this.m_btnShowMore.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnShowMore.Name = "m_btnShowMore";
        this.m_btnShowMore.Size = new System.Drawing.Size(23, 22);
        this.m_btnShowMore.Text = "toolStripButton2";
        this.m_btnShowMore.ToolTipText = "Click this button to show options to build the Survey Figure Description";
        this.m_btnShowMore.CheckedChanged += new System.EventHandler(this.m_btnShowMore_CheckedChanged);
        this.m_btnShowMore.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_panel1
        // 
        this.m_panel1.Controls.Add(this.panel3);
        this.m_panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_panel1.Location = new System.Drawing.Point(0, 25);
        this.m_panel1.Name = "m_panel1";
        this.m_panel1.Size = new System.Drawing.Size(410, 20);
        this.m_panel1.TabIndex = 14;
        // 
        // panel3
        // 
        this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel3.Location = new System.Drawing.Point(0, 10);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(410, 1);
        this.panel3.TabIndex = 0;
        // 
        // m_panel3
        // 
        this.m_panel3.Controls.Add(this.panel4);
        this.m_panel3.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_panel3.Location = new System.Drawing.Point(0, 115);
        this.m_panel3.Name = "m_panel3";
        this.m_panel3.Size = new System.Drawing.Size(410, 20);
        this.m_panel3.TabIndex = 15;
        // 
        // panel4
        // 
        this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel4.Location = new System.Drawing.Point(0, 10);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(410, 1);
        this.panel4.TabIndex = 0;
        // 
        // m_toolstrip3
        // 
        this.m_toolstrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.m_toolstrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblTextHt,
            this.m_cbTextHtOptions,
            this.m_txtTextHt});
        this.m_toolstrip3.Location = new System.Drawing.Point(0, 135);
        this.m_toolstrip3.Name = "m_toolstrip3";
        this.m_toolstrip3.Size = new System.Drawing.Size(410, 25);
        this.m_toolstrip3.TabIndex = 16;
        this.m_toolstrip3.Text = "toolStrip1";
        // 
        // m_lblTextHt
        // 
        this.m_lblTextHt.Name = "m_lblTextHt";
        this.m_lblTextHt.Size = new System.Drawing.Size(66, 22);
        this.m_lblTextHt.Text = "Text height";
        // 
        // m_cbTextHtOptions
        // 
        this.m_cbTextHtOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.m_cbTextHtOptions.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
        this.m_cbTextHtOptions.Items.AddRange(new object[] {
            "Use drawing scale",
            "Use fixed scale",
            "Use size relative to screen"});
        this.m_cbTextHtOptions.Name = "m_cbTextHtOptions";
        this.m_cbTextHtOptions.Size = new System.Drawing.Size(220, 25);
        this.m_cbTextHtOptions.ToolTipText = "Click here to select text height option";
        this.m_cbTextHtOptions.SelectedIndexChanged += new System.EventHandler(this.m_cbTextHtOptions_SelectedIndexChanged);
        // 
        // m_txtTextHt
        // 
        this.m_txtTextHt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.m_txtTextHt.Name = "m_txtTextHt";
        this.m_txtTextHt.Size = new System.Drawing.Size(50, 25);
        this.m_txtTextHt.ToolTipText = "Enter the text height value for the current text height option";
        this.m_txtTextHt.TextChanged += new System.EventHandler(this.TextHeight_TextChanged);
        // 
        // m_panel2
        // 
        this.m_panel2.Controls.Add(this.panel5);
        this.m_panel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_panel2.Location = new System.Drawing.Point(0, 70);
        this.m_panel2.Name = "m_panel2";
        this.m_panel2.Size = new System.Drawing.Size(410, 20);
        this.m_panel2.TabIndex = 17;
        // 
        // panel5
        // 
        this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel5.Location = new System.Drawing.Point(0, 10);
        this.panel5.Name = "panel5";
        this.panel5.Size = new System.Drawing.Size(410, 1);
        this.panel5.TabIndex = 0;
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblSvDb,
            this.m_cbSvDb});
        this.toolStrip1.Location = new System.Drawing.Point(0, 45);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Size = new System.Drawing.Size(410, 25);
        this.toolStrip1.TabIndex = 18;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // m_lblSvDb
        // 
        this.m_lblSvDb.Name = "m_lblSvDb";
        this.m_lblSvDb.Size = new System.Drawing.Size(95, 22);
        this.m_lblSvDb.Text = "Survey database:";
        // 
        // m_cbSvDb
        // 
        this.m_cbSvDb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.m_cbSvDb.DropDownWidth = 200;
        this.m_cbSvDb.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
        this.m_cbSvDb.Name = "m_cbSvDb";
        this.m_cbSvDb.Size = new System.Drawing.Size(250, 25);
        this.m_cbSvDb.ToolTipText = "Select and open a Survey database";
        this.m_cbSvDb.SelectedIndexChanged += new System.EventHandler(this.m_cbSvDb_SelectedIndexChanged);
        this.m_cbSvDb.Click += new System.EventHandler(this.m_cbSvDb_Click);
        // 
        // m_panel4
        // 
        this.m_panel4.Controls.Add(this.panel2);
        this.m_panel4.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_panel4.Location = new System.Drawing.Point(0, 160);
        this.m_panel4.Name = "m_panel4";
        this.m_panel4.Size = new System.Drawing.Size(410, 20);
        this.m_panel4.TabIndex = 19;
        // 
        // panel2
        // 
        this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel2.Location = new System.Drawing.Point(0, 10);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(410, 1);
        this.panel2.TabIndex = 0;
        // 
        // m_panelFigDesc
        // 
        this.m_panelFigDesc.Controls.Add(this.m_chkBuildFigDesc);
        this.m_panelFigDesc.Controls.Add(this.m_gbFigDesc);
        this.m_panelFigDesc.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_panelFigDesc.Location = new System.Drawing.Point(0, 180);
        this.m_panelFigDesc.Name = "m_panelFigDesc";
        this.m_panelFigDesc.Size = new System.Drawing.Size(410, 220);
        this.m_panelFigDesc.TabIndex = 20;
        // 
        // m_chkBuildFigDesc
        // 
        this.m_chkBuildFigDesc.AutoSize = true;
        this.m_chkBuildFigDesc.Location = new System.Drawing.Point(3, 6);
        this.m_chkBuildFigDesc.Name = "m_chkBuildFigDesc";
        this.m_chkBuildFigDesc.Size = new System.Drawing.Size(278, 17);
        this.m_chkBuildFigDesc.TabIndex = 0;
        this.m_chkBuildFigDesc.Text = "Override Figure Description from Extended Properties:";
        this.m_chkBuildFigDesc.UseVisualStyleBackColor = true;
        this.m_chkBuildFigDesc.CheckedChanged += new System.EventHandler(this.m_chkBuildFigDesc_CheckedChanged);
        // 
        // m_gbFigDesc
        // 
        this.m_gbFigDesc.Controls.Add(this.m_chkApplyFilter);
        this.m_gbFigDesc.Controls.Add(this.m_cbXPropsFilter);
        this.m_gbFigDesc.Controls.Add(this.m_txtFigDesc);
        this.m_gbFigDesc.Controls.Add(this.toolStrip2);
        this.m_gbFigDesc.Controls.Add(this.m_cbXProps);
        this.m_gbFigDesc.Controls.Add(this.m_txtFilterValues);
        this.m_gbFigDesc.Location = new System.Drawing.Point(9, 10);
        this.m_gbFigDesc.Name = "m_gbFigDesc";
        this.m_gbFigDesc.Size = new System.Drawing.Size(388, 207);
        this.m_gbFigDesc.TabIndex = 4;
        this.m_gbFigDesc.TabStop = false;
        // 
        // m_chkApplyFilter
        // 
        this.m_chkApplyFilter.AutoSize = true;
        this.m_chkApplyFilter.Location = new System.Drawing.Point(16, 98);
        this.m_chkApplyFilter.Name = "m_chkApplyFilter";
        this.m_chkApplyFilter.Size = new System.Drawing.Size(179, 17);
        this.m_chkApplyFilter.TabIndex = 4;
        this.m_chkApplyFilter.Text = "Apply only to Figures that match:";
        this.m_chkApplyFilter.UseVisualStyleBackColor = true;
        this.m_chkApplyFilter.CheckedChanged += new System.EventHandler(this.m_chkApplyFilter_CheckedChanged);
        // 
        // m_cbXPropsFilter
        // 
        this.m_cbXPropsFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.m_cbXPropsFilter.FormattingEnabled = true;
        this.m_cbXPropsFilter.Location = new System.Drawing.Point(16, 121);
        this.m_cbXPropsFilter.Name = "m_cbXPropsFilter";
        this.m_cbXPropsFilter.Size = new System.Drawing.Size(315, 21);
        this.m_cbXPropsFilter.TabIndex = 6;
        // 
        // m_txtFigDesc
        // 
        this.m_txtFigDesc.AcceptsReturn = true;
        this.m_txtFigDesc.Location = new System.Drawing.Point(16, 47);
        this.m_txtFigDesc.Multiline = true;
        this.m_txtFigDesc.Name = "m_txtFigDesc";
        this.m_txtFigDesc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.m_txtFigDesc.Size = new System.Drawing.Size(315, 40);
        this.m_txtFigDesc.TabIndex = 3;
        // 
        // toolStrip2
        // 
        this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
        this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnAddXp});
        this.toolStrip2.Location = new System.Drawing.Point(334, 19);
        this.toolStrip2.Name = "toolStrip2";
        this.toolStrip2.Size = new System.Drawing.Size(26, 25);
        this.toolStrip2.TabIndex = 2;
        this.toolStrip2.Text = "toolStrip2";
        // 
        // m_btnAddXp
        // 
        this.m_btnAddXp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.m_btnAddXp.Image = global::AeccSurveyX.Properties.Resources.green_add;
        this.m_btnAddXp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.m_btnAddXp.Name = "m_btnAddXp";
        this.m_btnAddXp.Size = new System.Drawing.Size(23, 22);
        this.m_btnAddXp.Text = "toolStripButton1";
        this.m_btnAddXp.ToolTipText = "Click this button to add the selected Survey Extended Property to the description" +
    "";
        this.m_btnAddXp.Click += new System.EventHandler(this.m_btnAddXp_Click);
        this.m_btnAddXp.MouseEnter += new System.EventHandler(this.PaletteSet_MouseEnter);
        // 
        // m_cbXProps
        // 
        this.m_cbXProps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.m_cbXProps.FormattingEnabled = true;
        this.m_cbXProps.Location = new System.Drawing.Point(16, 19);
        this.m_cbXProps.Name = "m_cbXProps";
        this.m_cbXProps.Size = new System.Drawing.Size(315, 21);
        this.m_cbXProps.TabIndex = 1;
        // 
        // m_txtFilterValues
        // 
        this.m_txtFilterValues.AcceptsReturn = true;
        this.m_txtFilterValues.Location = new System.Drawing.Point(16, 148);
        this.m_txtFilterValues.Multiline = true;
        this.m_txtFilterValues.Name = "m_txtFilterValues";
        this.m_txtFilterValues.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.m_txtFilterValues.Size = new System.Drawing.Size(315, 40);
        this.m_txtFilterValues.TabIndex = 7;
        this.m_txtFilterValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtFilterValues_KeyDown);
        // 
        // Pal_QuickLabels
        // 
        this.Controls.Add(this.m_panelFigDesc);
        this.Controls.Add(this.m_panel4);
        this.Controls.Add(this.m_toolstrip3);
        this.Controls.Add(this.m_panel3);
        this.Controls.Add(this.m_toolstrip2);
        this.Controls.Add(this.m_panel2);
        this.Controls.Add(this.toolStrip1);
        this.Controls.Add(this.m_panel1);
        this.Controls.Add(this.m_toolstrip1);
        this.MinimumSize = new System.Drawing.Size(410, 170);
        this.Name = "Pal_QuickLabels";
        this.Size = new System.Drawing.Size(410, 400);
        this.m_toolstrip2.ResumeLayout(false);
        this.m_toolstrip2.PerformLayout();
        this.m_toolstrip1.ResumeLayout(false);
        this.m_toolstrip1.PerformLayout();
        this.m_panel1.ResumeLayout(false);
        this.m_panel3.ResumeLayout(false);
        this.m_toolstrip3.ResumeLayout(false);
        this.m_toolstrip3.PerformLayout();
        this.m_panel2.ResumeLayout(false);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.m_panel4.ResumeLayout(false);
        this.m_panelFigDesc.ResumeLayout(false);
        this.m_panelFigDesc.PerformLayout();
        this.m_gbFigDesc.ResumeLayout(false);
        this.m_gbFigDesc.PerformLayout();
        this.toolStrip2.ResumeLayout(false);
        this.toolStrip2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Assigning m_psParent before initSurveyProjectInfo is needed, because enableBuildFigDescUI
    /// resizes the palette set at the end of that call.
    /// </summary>
    public Pal_QuickLabels(ref PaletteSet psParent)
    {
        InitializeComponent();
        m_psParent = psParent;
        // Setting the text-height combo here fires its SelectedIndexChanged handler, and setting
        // the text box fires TextHeight_TextChanged, so both handlers already run during
        // construction.
        getDefaults();
        initSurveyProjectInfo();
    }

    /// <summary>
    /// Rebuilds every database-dependent part of the palette: the database list, the
    /// extended-property menu items, both property combos, and the description and filter inputs,
    /// which are reset to unchecked and empty. Any exception is shown in a message box, and the
    /// palette may then be left partly rebuilt.
    /// </summary>
    private void initSurveyProjectInfo()
    {
        try
        {
            if (m_svpi == null)
            {
                m_svpi = new ProjectInfo.SurveyProjectInfo();
            }

            //Clear out Survey Databases list for another redraw
            m_cbSvDb.Items.Clear();

            m_cbXProps.Items.Clear();

            m_cbXPropsFilter.Items.Clear();

            m_chkBuildFigDesc.Checked = false;

            m_chkApplyFilter.Checked = false;

            m_txtFigDesc.Text = string.Empty;

            m_txtFilterValues.Text = string.Empty;

            //Remove extended property Label Properties from the drop-down
            m_ddProps.DropDownItems.Remove(m_tss);
            // The old items are taken off the drop-down before m_tsmiXProps is replaced further
            // down; after replacement the old items could no longer be reached for removal.
            foreach (ToolStripMenuItem tsmi in m_tsmiXProps)
            {
                m_ddProps.DropDownItems.Remove(tsmi);
            }

            //Rebuild Survey Database list
            foreach (string sSDB in m_svpi.SurveyDatabaseNames)
            {
                m_cbSvDb.Items.Add(sSDB);
            }

            //If there is an SDB assigned to the drawing that has been opened...
            if (m_svpi.CurrentSvDbName != string.Empty)
            {
                // This programmatic selection fires m_cbSvDb_SelectedIndexChanged, but that
                // handler reopens only when the name differs, so no recursion happens here.
                m_cbSvDb.SelectedItem = m_svpi.CurrentSvDbName;
            }

            if (m_sCurrentSDB != m_svpi.CurrentSvDbName)
            {
                m_sCurrentSDB = m_svpi.CurrentSvDbName;
            }

            if (m_svpi.CurrentSvDbName != string.Empty)
            {
                // When no database is current, m_tsmiXProps is not reset, so its count still
                // reflects the last database. SetDefaults relies on that count to detect that the
                // database has closed.
                m_sdb = m_svpi.CurrentSvDb;

                //Reset Extended Properties Tools structures (Global)
                m_tsmiXProps = new List<ToolStripMenuItem>();

                // LandXML names come first, then user-defined ones. The same order is used in the
                // drop-down, in both combos and in the saved settings file.
                if (m_sdb.FigureLandXmlPropNames.Count > 0 || m_sdb.FigureUdpPropNames.Count > 0)
                {
                    // The separator goes in before the new items so it divides the built-in
                    // properties from the extended ones.
                    m_ddProps.DropDownItems.Add(m_tss);
                    foreach (string sXProp in m_sdb.FigureLandXmlPropNames)
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem(sXProp);
                        tsmi.CheckOnClick = true;
                        tsmi.CheckedChanged += new EventHandler(LabelProperty_CheckedChanged);
                        tsmi.Click += new EventHandler(LabelProperty_Click);
                        m_tsmiXProps.Add(tsmi);
                    }
                    foreach (string sXProp in m_sdb.FigureUdpPropNames)
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem(sXProp);
                        tsmi.CheckOnClick = true;
                        tsmi.CheckedChanged += new EventHandler(LabelProperty_CheckedChanged);
                        tsmi.Click += new EventHandler(LabelProperty_Click);
                        m_tsmiXProps.Add(tsmi);
                    }
                    foreach (ToolStripMenuItem tsmi in m_tsmiXProps)
                    {
                        m_ddProps.DropDownItems.Add(tsmi);
                        m_cbXProps.Items.Add(tsmi.Text);
                        m_cbXPropsFilter.Items.Add(tsmi.Text);
                    }
                    // The first property is preselected in both combos so that m_btnAddXp_Click
                    // always has a selection while the group is enabled.
                    if (m_cbXProps.Items.Count > 0)
                    {
                        m_chkBuildFigDesc.Enabled = true;
                        m_cbXProps.SelectedIndex = 0;
                        m_cbXPropsFilter.SelectedIndex = 0;
                    }
                    else
                    {
                        m_chkBuildFigDesc.Enabled = false;
                    }
                    // Runs after the items are in the drop-down, because readXPropSettings finds
                    // items by searching m_ddProps.
                    readXPropSettings();

                }

                // Loads the database's figure information for the open drawing so the overrule has
                // figure data to label.
                m_sdb.getSurveyFigureInfosInCurrentDwg();
            }
            enableBuildFigDescUI();
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
        }
    }

    /// <summary>
    /// Derives visibility, palette size and enabled states from the current checkbox and toggle
    /// states; every checkbox or toggle handler calls it, so the rules live only here.
    /// </summary>
    private void enableBuildFigDescUI()
    {
        m_txtFigDesc.Multiline = true;
        m_txtFigDesc.AcceptsReturn = true;


        // With no database open, the override checkbox is forced off. Because this raises its
        // CheckedChanged event, this method runs again once in that case.
        if (m_sCurrentSDB == string.Empty)
        {
            m_chkBuildFigDesc.Checked = false;
        }

        // The show-more toggle picks the chevron image and the palette height: collapsed is
        // 410x170 with both lower panels hidden, and expanded is 410x400.
        if (!m_btnShowMore.Checked)
        {
            m_btnShowMore.Image = global::AeccSurveyX.Properties.Resources.chevrons_expand;
            m_panel4.Hide();
            m_panelFigDesc.Hide();
            m_psParent.Size = m_sizeMin;
        }
        else
        {
            m_btnShowMore.Image = global::AeccSurveyX.Properties.Resources.chevrons_collapse;
            m_panelFigDesc.Show();
            m_panel4.Show();
            m_psParent.Size = m_sizeMax;
        }

        if (m_cbXProps.Items.Count > 0)
        {
            m_chkBuildFigDesc.Enabled = true;
            m_chkApplyFilter.Enabled = true;
        }
        else
        {
            m_chkBuildFigDesc.Enabled = false;
            m_chkApplyFilter.Enabled = false;
        }

        // The description group box is usable only when there are extended properties and the
        // override is checked.
        if (m_cbXProps.Items.Count > 0 && m_chkBuildFigDesc.Checked)
        {
            m_gbFigDesc.Enabled = true;
            m_chkApplyFilter.Enabled = true;
        }
        else
        {
            m_gbFigDesc.Enabled = false;
            m_chkApplyFilter.Enabled = true;
        }

        // The filter property combo and the filter values box follow the apply-filter checkbox
        // only.
        if (m_chkApplyFilter.Checked)
        {
            m_cbXPropsFilter.Enabled = true;
            m_txtFilterValues.Enabled = true;
        }
        else
        {
            m_cbXPropsFilter.Enabled = false;
            m_txtFilterValues.Enabled = false;
        }
    }

    /// <summary>
    /// Copies the persisted user settings into the menus and the mask toggle. It only reads
    /// settings and writes nothing back.
    /// </summary>
    private void getDefaults()
    {
        //Fetch default switch settings
        m_miObj_2DPoly.Checked = Properties.Settings.Default.Polyline2D;
        m_miObj_3DPoly.Checked = Properties.Settings.Default.Polyline3D;
        m_miObj_FeatureLine.Checked = Properties.Settings.Default.FeatureLine;
        m_miObj_SvFig.Checked = Properties.Settings.Default.SurveyFigure;

        m_miProp_Name.Checked = Properties.Settings.Default.Name;
        m_miProp_Desc.Checked = Properties.Settings.Default.Description;
        m_miProp_Elev.Checked = Properties.Settings.Default.Elevations;
        m_miProp_Slope.Checked = Properties.Settings.Default.Slope;
        m_miProp_SlopeArrows.Checked = Properties.Settings.Default.SlopeArrow;
        m_miProp_Dir.Checked = Properties.Settings.Default.Direction;
        m_miProp_Dist.Checked = Properties.Settings.Default.Distance2D;
        m_miProp_Rad.Checked = Properties.Settings.Default.Radius;
        m_miProp_Delta.Checked = Properties.Settings.Default.Delta;
        m_btnToggleLabelMask.Checked = Properties.Settings.Default.MaskLabels;

        // A stored SizeType outside 0 to 2 leaves no text-height option selected and the height
        // box empty.
        switch (Properties.Settings.Default.SizeType)
        {
            case 0:
                m_cbTextHtOptions.SelectedIndex = 0;
                m_txtTextHt.Text = Properties.Settings.Default.TextHeight.ToString();
                break;
            case 1:
                m_cbTextHtOptions.SelectedIndex = 1;
                m_txtTextHt.Text = Properties.Settings.Default.FixedHeight.ToString();
                break;
            case 2:
                m_cbTextHtOptions.SelectedIndex = 2;
                m_txtTextHt.Text = Properties.Settings.Default.ScreenHeight.ToString();
                break;
        }
    }

    /// <summary>
    /// Called by Apply. It first syncs the extended-property choices with the database, then copies
    /// every palette choice into the application settings, refreshes the overrule's settings, saves
    /// them and regenerates the drawing. Any exception is reported in a message box.
    /// </summary>
    public void SetDefaults()
    {
        //Set user options
        try
        {
            if (m_tsmiXProps.Count > 0)
            {
                // The database that supplied the extended-property items is no longer current, so
                // the user is warned, the palette is rebuilt and the overrule loses its database.
                if (m_svpi.CurrentSvDbName == string.Empty)
                {
                    string sCaption = Properties.Resources.Str_QuickLabels;
                    MessageBox.Show(Properties.Resources.Str_Msg_CurSdbClosed, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    initSurveyProjectInfo();
                    MyDrawOverrule.SvDb = null;
                }
                else
                {
                    // The choices are written to the temp file and copied onto the database's
                    // property infos before the figure information is reloaded and handed to the
                    // overrule.
                    saveXPropSettings();
                    m_sdb.getSurveyFigureInfosInCurrentDwg();
                    MyDrawOverrule.SvDb = m_sdb;
                }
            }

            // Settings are changed only in memory until Save runs below, so a failure before Save
            // leaves earlier values on disk.
            Properties.Settings.Default.MaskLabels = m_btnToggleLabelMask.Checked;
            //Object Types
            Properties.Settings.Default.Polyline2D = m_miObj_2DPoly.Checked;
            Properties.Settings.Default.Polyline3D = m_miObj_3DPoly.Checked;
            Properties.Settings.Default.FeatureLine = m_miObj_FeatureLine.Checked;
            Properties.Settings.Default.SurveyFigure = m_miObj_SvFig.Checked;

            //Label Properties
            Properties.Settings.Default.Name = m_miProp_Name.Checked;
            Properties.Settings.Default.Description = m_miProp_Desc.Checked;
            Properties.Settings.Default.Elevations = m_miProp_Elev.Checked;
            Properties.Settings.Default.Slope = m_miProp_Slope.Checked;
            Properties.Settings.Default.SlopeArrow = m_miProp_SlopeArrows.Checked;
            Properties.Settings.Default.Direction = m_miProp_Dir.Checked;
            Properties.Settings.Default.Distance2D = m_miProp_Dist.Checked;
            Properties.Settings.Default.Radius = m_miProp_Rad.Checked;
            Properties.Settings.Default.Delta = m_miProp_Delta.Checked;

            //Size Properties
            if (m_cbTextHtOptions.SelectedIndex == 0)
            {
                Properties.Settings.Default.SizeType = 0;
            }
            if (m_cbTextHtOptions.SelectedIndex == 1)
            {
                Properties.Settings.Default.SizeType = 1;
            }
            if (m_cbTextHtOptions.SelectedIndex == 2)
            {
                Properties.Settings.Default.SizeType = 2;
            }

            switch (Properties.Settings.Default.SizeType)
            {
                case 0: // Use Dwg scale
                    Properties.Settings.Default.TextHeight = Convert.ToDouble(m_txtTextHt.Text);
                    break;
                case 1: // Fixed Size
                    Properties.Settings.Default.FixedHeight = Convert.ToDouble(m_txtTextHt.Text);
                    break;
                case 2: // Size relative to screen
                    Properties.Settings.Default.ScreenHeight = Convert.ToDouble(m_txtTextHt.Text);
                    break;
            }

            // The overrule reads the settings after they have been updated in memory, so the
            // regeneration below draws with the new values.
            MyDrawOverrule.ReadSettings();

            //Save the settings!
            Properties.Settings.Default.Save();

            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor != null)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            }
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
        }
    }

    /// <summary>
    /// Each mode keeps its own stored height. For example, with a fixed height of 2.5 and a screen
    /// height of 5, switching to the screen option shows 5 and switching back shows 2.5.
    /// </summary>
    private void m_cbTextHtOptions_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Save Text-Size Options
        if (m_cbTextHtOptions.SelectedIndex == 0)
        {
            Properties.Settings.Default.SizeType = 0;
        }
        if (m_cbTextHtOptions.SelectedIndex == 1)
        {
            Properties.Settings.Default.SizeType = 1;
        }
        if (m_cbTextHtOptions.SelectedIndex == 2)
        {
            Properties.Settings.Default.SizeType = 2;
        }

        // Writing the text box fires TextHeight_TextChanged, which stores the same value back into
        // the setting for this mode.
        switch (Properties.Settings.Default.SizeType)
        {
            case 0:
                m_txtTextHt.Text = Properties.Settings.Default.TextHeight.ToString();
                break;
            case 1:
                m_txtTextHt.Text = Properties.Settings.Default.FixedHeight.ToString();
                break;
            case 2:
                m_txtTextHt.Text = Properties.Settings.Default.ScreenHeight.ToString();
                break;
        }
    }

    /// <summary>
    /// Parses the height on every keystroke and stores it, in memory only, under the setting for
    /// the selected mode. Text that does not parse, such as an empty box or "1.5x", leaves the
    /// stored height unchanged.
    /// </summary>
    private void TextHeight_TextChanged(object sender, System.EventArgs e)
    {
        string sTextNumber = string.Empty;
        double dTextNumber = 0;
        if (m_cbTextHtOptions.SelectedIndex == 0)
        {
            sTextNumber = m_txtTextHt.Text;
            try
            {
                dTextNumber = Convert.ToDouble(sTextNumber);
                Properties.Settings.Default.TextHeight = dTextNumber;
            }
            catch
            {
                m_txtTextHt.Text = sTextNumber;
            }

        }
        if (m_cbTextHtOptions.SelectedIndex == 1)
        {
            sTextNumber = m_txtTextHt.Text;
            try
            {
                dTextNumber = Convert.ToDouble(sTextNumber);
                Properties.Settings.Default.FixedHeight = dTextNumber;
            }
            catch
            {
                m_txtTextHt.Text = sTextNumber;
            }
        }
        if (m_cbTextHtOptions.SelectedIndex == 2)
        {
            sTextNumber = m_txtTextHt.Text;
            try
            {
                dTextNumber = Convert.ToDouble(sTextNumber);
                Properties.Settings.Default.ScreenHeight = dTextNumber;
            }
            catch
            {
                m_txtTextHt.Text = sTextNumber;
            }
        }
    }

    /// <summary>
    /// SetDefaults must run first so that the overrule has the current database and settings before
    /// the figure descriptions are updated.
    /// </summary>
    private void m_btnApply_Click(object sender, EventArgs e)
    {
        SetDefaults();
        updateFigureDescriptions();
    }

    private void LabelProperty_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The clicked item toggles itself through CheckOnClick, and reopening the drop-down lets
    /// several object types be checked without reopening the menu each time.
    /// </summary>
    private void ObjectType_Click(object sender, EventArgs e)
    {
        m_ddObjTypes.ShowDropDown();
    }

    /// <summary>
    /// Shared by the built-in and extended property items; it reopens the menu so several
    /// properties can be toggled in a row.
    /// </summary>
    private void LabelProperty_Click(object sender, EventArgs e)
    {
        m_ddProps.ShowDropDown();
    }

    private void m_btnToggleLabels_Click(object sender, EventArgs e)
    {
        toggleLabels();
    }

    /// <summary>
    /// The first call reads the settings, creates the overrule and registers it for feature lines,
    /// 3D polylines and lightweight polylines, then turns overruling on. Every call then flips the
    /// overrule flag and sets the static Overruling switch to match. The drawing is then
    /// regenerated so labels appear or disappear.
    /// </summary>
    private void toggleLabels()
    {
        if (m_drawOverrule == null)
        {
            MyDrawOverrule.ReadSettings();
            m_drawOverrule = new MyDrawOverrule();

            // Each registration has its own try block, so a class that fails to register does not
            // stop the others from being registered.
            try
            {
                Overrule.AddOverrule(RXClass.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)), m_drawOverrule, false);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            try
            {
                Overrule.AddOverrule(RXClass.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline3d)), m_drawOverrule, false);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            try
            {
                Overrule.AddOverrule(RXClass.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)), m_drawOverrule, false);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            Overrule.Overruling = true;
        }

        // The database is handed over on every toggle, so a database opened after the first toggle
        // is still picked up.
        if (m_svpi.CurrentSvDbName != string.Empty)
        {
            MyDrawOverrule.SvDb = m_sdb;
        }

        MyDrawOverrule.bOverrule = !MyDrawOverrule.bOverrule;
        Overrule.Overruling = MyDrawOverrule.bOverrule;

        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
    }

    /// <summary>
    /// Moves focus into this control when the pointer enters one of its toolbar items.
    /// </summary>
    private void PaletteSet_MouseEnter(object sender, EventArgs e)
    {
        this.Focus();
    }

    private void m_cbSvDb_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Only reopen when a different database is selected from the drop-down
        try
        {
            // Reopens only when the selection differs from the current database, which also makes
            // the programmatic selection during a rebuild a no-op. Any failure, including a null
            // selection, is ignored and the palette is left as it was.
            if (m_svpi.CurrentSvDbName != null && m_svpi.CurrentSvDbName != m_cbSvDb.SelectedItem.ToString())
            {
                m_svpi.openSvDb(m_cbSvDb.SelectedItem.ToString());
                initSurveyProjectInfo();
            }
        }
        catch
        {
        }
    }

    private void m_btnRefresh_Click(object sender, EventArgs e)
    {
        initSurveyProjectInfo();
    }

    private void m_chkBuildFigDesc_CheckedChanged(object sender, EventArgs e)
    {
        enableBuildFigDescUI();
    }

    private void m_btnShowMore_CheckedChanged(object sender, EventArgs e)
    {
        enableBuildFigDescUI();
    }

    private void m_cbSvDb_Click(object sender, EventArgs e)
    {
        enableBuildFigDescUI();
    }

    /// <summary>
    /// Appends the selected property name as a braced token; for example, "Lot " with "Owner"
    /// selected becomes "Lot {Owner}".
    /// </summary>
    private void m_btnAddXp_Click(object sender, EventArgs e)
    {
        m_txtFigDesc.Text = m_txtFigDesc.Text + "{" + m_cbXProps.SelectedItem.ToString() + "}";
    }

    private void m_chkApplyFilter_CheckedChanged(object sender, EventArgs e)
    {
        enableBuildFigDescUI();
    }

    /// <summary>
    /// On Enter the newline is always appended at the end of the text, not at the caret, and the
    /// caret and scroll position are then moved to the end.
    /// </summary>
    private void m_txtFilterValues_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            string s = m_txtFilterValues.Text;
            s = s + "\r\n";
            m_txtFilterValues.Text = s;
            m_txtFilterValues.Select(m_txtFilterValues.Text.Length, 0);
            m_txtFilterValues.ScrollToCaret();
        }
    }

    /// <summary>
    /// Writes one line per extended-property item, such as "Owner==True", to a file named from the
    /// database's project GUID and name in the temp folder, overwriting any earlier file. It also
    /// copies each item's checked state onto every property info whose display name or XML name
    /// equals the item text.
    /// </summary>
    private void saveXPropSettings()
    {
        try
        {
            string sFilename = m_sdb.ProjectGUID + "_" + m_sdb.Name + ".settings";
            string sTempPath = Path.GetTempPath();
            m_fiXPropSettings = new FileInfo(sTempPath + "\\" + sFilename);
            StreamWriter sw = new StreamWriter(m_fiXPropSettings.FullName, false);
            foreach (ToolStripMenuItem tsmi in m_tsmiXProps)
            {
                // Lines are written in m_tsmiXProps order, but readXPropSettings matches them by
                // text, so the order does not matter when reading.
                sw.WriteLine(tsmi.Text + "==" + tsmi.Checked.ToString());
                foreach (ProjectInfo.SurveyFigureXPropertyInfo loop_sfxpi in m_sdb.SvDbFigureLandXmlPropNames)
                {
                    if (loop_sfxpi.DisplayName == tsmi.Text)
                    {
                        loop_sfxpi.bLabel = tsmi.Checked;
                    }
                    else if (loop_sfxpi.XmlName == tsmi.Text)
                    {
                        loop_sfxpi.bLabel = tsmi.Checked;
                    }
                }
                foreach (ProjectInfo.SurveyFigureXPropertyInfo loop_sfxpi in m_sdb.SvDbFigureUdpPropNames)
                {
                    if (loop_sfxpi.DisplayName == tsmi.Text)
                    {
                        loop_sfxpi.bLabel = tsmi.Checked;
                    }
                    else if (loop_sfxpi.XmlName == tsmi.Text)
                    {
                        loop_sfxpi.bLabel = tsmi.Checked;
                    }
                }
            }

            sw.Close();
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
        }
    }

    /// <summary>
    /// Restores the checked states saved by saveXPropSettings and copies them onto the matching
    /// property infos in both lists. If the file is missing, it returns and the items stay
    /// unchecked.
    /// </summary>
    private void readXPropSettings()
    {
        try
        {
            string sFilename = m_sdb.ProjectGUID + "_" + m_sdb.Name + ".settings";
            string sTempPath = Path.GetTempPath();
            m_fiXPropSettings = new FileInfo(sTempPath + "\\" + sFilename);

            if (!m_fiXPropSettings.Exists)
            {
                return;
            }

            StreamReader sw = new StreamReader(m_fiXPropSettings.FullName);
            string sLine = string.Empty;
            string[] sArr = { "==" };

            for (; !sw.EndOfStream; )
            {
                sLine = sw.ReadLine();
                // The part before "==" is the item text and the part after it is the state; a line
                // whose left part matches no menu item is ignored.
                string[] sArrLr = sLine.Split(sArr, StringSplitOptions.None);
                ToolStripMenuItem tsmi = null;
                // Every menu item in the drop-down is searched, built-in ones included, so a saved
                // name equal to a built-in label would set that item too.
                for (int i = 0; i < m_ddProps.DropDownItems.Count; i++)
                {
                    if (m_ddProps.DropDownItems[i] is ToolStripMenuItem)
                    {
                        tsmi = (ToolStripMenuItem)m_ddProps.DropDownItems[i];
                        if (tsmi.Text == sArrLr[0])
                        {
                            // Only the exact text "True" checks the item; any other value unchecks
                            // it.
                            if (sArrLr[1] == "True")
                            {
                                tsmi.Checked = true;
                            }
                            else
                            {
                                tsmi.Checked = false;
                            }
                            foreach (ProjectInfo.SurveyFigureXPropertyInfo loop_sfxpi in m_sdb.SvDbFigureLandXmlPropNames)
                            {
                                if (loop_sfxpi.DisplayName == tsmi.Text)
                                {
                                    loop_sfxpi.bLabel = tsmi.Checked;
                                }
                                else if (loop_sfxpi.XmlName == tsmi.Text)
                                {
                                    loop_sfxpi.bLabel = tsmi.Checked;
                                }
                            }

                            foreach (ProjectInfo.SurveyFigureXPropertyInfo loop_sfxpi in m_sdb.SvDbFigureUdpPropNames)
                            {
                                if (loop_sfxpi.DisplayName == tsmi.Text)
                                {
                                    loop_sfxpi.bLabel = tsmi.Checked;
                                }
                                else if (loop_sfxpi.XmlName == tsmi.Text)
                                {
                                    loop_sfxpi.bLabel = tsmi.Checked;
                                }
                            }
                        }
                    }
                }
            }

            sw.Close();
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
        }
    }

    /// <summary>
    /// The mask flag takes effect on the overrule's next draw; it is stored in the settings only
    /// when SetDefaults runs.
    /// </summary>
    private void m_btnToggleLabelMask_Click(object sender, EventArgs e)
    {
        if (m_btnToggleLabelMask.Checked == true)
        {
            MyDrawOverrule.bMaskLabels = true;
        }
        else
        {
            MyDrawOverrule.bMaskLabels = false;
        }
    }
}
