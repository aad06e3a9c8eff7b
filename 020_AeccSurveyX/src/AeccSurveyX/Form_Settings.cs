/*
 * Shows a chosen subset of the application's Settings.Default values in a categorized
 * PropertyGridEx, lets the user edit them, and writes them back. The constructor builds the
 * controls and then calls initProperties, which clears the grid and creates fresh CustomProperty
 * objects. Callers then switch categories on through the pShow* properties or show* methods and
 * call showCategories, which copies each current setting value into its property and adds it to
 * the grid. applySettings reads the edited values back under the same flags, casts each to its
 * setting's type, and saves. OK applies and closes, Apply applies and asks the parent set through
 * setParent to redraw, and Cancel closes without applying.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AeccSurveyX.Properties;
using PropertyGridEx;
using AeccSurveyX.GUI;

namespace AeccSurveyX;

/// <summary>
/// Settings dialog whose content depends on flags that must be set before showCategories runs and
/// left unchanged until the dialog closes, because applySettings checks the same flags again.
/// </summary>
public class Form_Settings : Form
{
    /// <summary>
    /// Designer container released in Dispose.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Grid that hosts every CustomProperty; its Item collection is cleared only by initProperties.
    /// </summary>
    private PropertyGridEx.PropertyGridEx m_pg;
    private ImageList m_il;
    /// <summary>
    /// Three display strings for the distance unit. Their index order (0 meters, 1 international
    /// foot, 2 US foot) is what addUnitsCategory and applySettings translate to and from the stored
    /// codes.
    /// </summary>
    private CustomChoices m_cpUnit_Distance_Choices;
    private CustomProperty m_cpUnit_Distance;
    /// <summary>
    /// Nine display strings whose index equals the stored distance precision, 0 through 8.
    /// </summary>
    private CustomChoices m_cpPrecision_Distance_Choices;
    private CustomProperty m_cpPrecision_Distance;
    /// <summary>
    /// Each CustomProperty below carries one setting. It is created in initProperties, filled and
    /// added by an add* method, and read back by applySettings.
    /// </summary>
    private CustomProperty m_cpBackground_Color;
    /// <summary>
    /// Base-point properties, each backed by the BasePt_* setting with the same suffix.
    /// </summary>
    private CustomProperty m_cpBP_ID_Show;
    private CustomProperty m_cpBP_ID_Font;
    private CustomProperty m_cpBP_ID_Loc;
    private CustomProperty m_cpBP_ID_Color;
    private CustomProperty m_cpBP_ID_LineWidth;
    private CustomProperty m_cpBP_Pt_Show;
    private CustomProperty m_cpBP_Pt_Glyph;
    private CustomProperty m_cpBP_Pt_Size;
    private CustomProperty m_cpBP_Pt_Color;
    private CustomProperty m_cpBP_Pt_LineWidth;
    /// <summary>
    /// Shared by the CP and KP categories. The values always come from and go to the CP_* settings,
    /// and only the category title differs.
    /// </summary>
    private CustomProperty m_cpCP_ID_Show;
    private CustomProperty m_cpCP_ID_Font;
    private CustomProperty m_cpCP_ID_Loc;
    private CustomProperty m_cpCP_ID_Color;
    private CustomProperty m_cpCP_Pt_Show;
    private CustomProperty m_cpCP_Pt_Glyph;
    private CustomProperty m_cpCP_Pt_Size;
    private CustomProperty m_cpCP_Pt_Color;
    /// <summary>
    /// Shared by the NCP and UP categories, backed by the NCP_* settings in the same way.
    /// </summary>
    private CustomProperty m_cpNCP_ID_Show;
    private CustomProperty m_cpNCP_ID_Font;
    private CustomProperty m_cpNCP_ID_Loc;
    private CustomProperty m_cpNCP_ID_Color;
    private CustomProperty m_cpNCP_Pt_Show;
    private CustomProperty m_cpNCP_Pt_Glyph;
    private CustomProperty m_cpNCP_Pt_Size;
    private CustomProperty m_cpNCP_Pt_Color;
    private CustomProperty m_cpBaseLine_Show;
    private CustomProperty m_cpBaseLine_Color;
    private CustomProperty m_cpBaseLine_LineWidth;
    private CustomProperty m_cpNetworkLine_Show;
    private CustomProperty m_cpNetworkLine_Color;
    private CustomProperty m_cpAngle_Show;
    private CustomProperty m_cpAngle_Color;
    private CustomProperty m_cpParcelSegment_Color;
    private CustomProperty m_cpParcelSegment_LineWidth;
    /// <summary>
    /// Category switches, all false after construction. Each one decides whether showCategories
    /// adds the matching properties and whether applySettings writes them back.
    /// </summary>
    private bool m_bShowBPCat;
    private bool m_bShowCPCat;
    private bool m_bShowNCPCat;
    /// <summary>
    /// Reuses the CP properties under the KP title; see addControlPointCategory.
    /// </summary>
    private bool m_bShowKPCat;
    /// <summary>
    /// Reuses the NCP properties under the UP title; see addNonControlPointCategory.
    /// </summary>
    private bool m_bShowUPCat;
    private bool m_bShowBaseLineCat;
    private bool m_bShowNetworkLineCat;
    private bool m_bShowSideshotLineCat;
    private bool m_bShowAngleCat;
    private bool m_bShowBackground_Category;
    /// <summary>
    /// The units category appears only when both this flag and m_bShowUnit_Distance are true.
    /// </summary>
    private bool m_bShowUnits_Category;
    private bool m_bShowUnit_Distance;
    /// <summary>
    /// Paired with m_bShowPrecision_Distance the same way; both must be true.
    /// </summary>
    private bool m_bShowPrecision_Category;
    private bool m_bShowPrecision_Distance;
    private bool m_bShowParcelSegment_Category;
    private Button m_btnOK;
    private Button m_btnCancel;
    private Panel panel1;
    private Button m_btnApply;
    /// <summary>
    /// Settings.Default, the single source the add* methods read from and the target applySettings
    /// writes to and saves.
    /// </summary>
    private Settings m_ps;
    /// <summary>
    /// Redraw target for Apply. It stays null unless setParent is called, and Apply checks for
    /// that.
    /// </summary>
    private Control_Custom m_parent;

    /// <summary>
    /// Builds the dialog with every category hidden, so nothing appears in the grid until flags are
    /// set and showCategories is called.
    /// </summary>
    public Form_Settings()
  {
    // Must run first: the button text assignments and initProperties below use controls that
    // InitializeComponent creates.
    this.InitializeComponent();
    this.m_ps = Settings.Default;
    this.m_il = UiResImageList.ImageList;
    this.Text = Resources.STRING_SETTINGS;
    // Sets every flag to false explicitly, matching the DefaultValue attributes on the public
    // properties.
    this.m_bShowBackground_Category = false;
    this.m_bShowBPCat = false;
    this.m_bShowCPCat = false;
    this.m_bShowNCPCat = false;
    this.m_bShowKPCat = false;
    this.m_bShowUPCat = false;
    this.m_bShowNetworkLineCat = false;
    this.m_bShowBaseLineCat = false;
    this.m_bShowSideshotLineCat = false;
    this.m_bShowAngleCat = false;
    this.m_bShowUnits_Category = false;
    this.m_bShowUnit_Distance = false;
    this.m_bShowPrecision_Category = false;
    this.m_bShowPrecision_Distance = false;
    this.m_bShowParcelSegment_Category = false;
    // Replaces the designer's placeholder captions with localized resource strings.
    this.m_btnOK.Text = Resources.STRING_OK;
    this.m_btnCancel.Text = Resources.STRING_CANCEL;
    this.m_btnApply.Text = Resources.STRING_APPLY;
    // Creates the CustomProperty objects. Without this step the add* methods would dereference
    // null fields.
    this.initProperties();
  }
    /// <summary>
    /// DefaultValue is metadata for designers and serializers only. The false start value itself
    /// comes from the constructor.
    /// </summary>
    [DefaultValue(false)]

    public bool pShowBackgroundCategory
  {
    get => this.m_bShowBackground_Category;
    set => this.m_bShowBackground_Category = value;
  }
    [DefaultValue(false)]

    public bool pShowAngleCategory
  {
    get => this.m_bShowAngleCat;
    set => this.m_bShowAngleCat = value;
  }
    [DefaultValue(false)]

    public bool pShowBasePointCategory
  {
    get => this.m_bShowBPCat;
    set => this.m_bShowBPCat = value;
  }
    [DefaultValue(false)]

    public bool pShowControlPointCategory
  {
    get => this.m_bShowCPCat;
    set => this.m_bShowCPCat = value;
  }
    /// <summary>
    /// Turning on either this or the known-point flag shows the same CP properties.
    /// </summary>
    [DefaultValue(false)]

    public bool pShowKnownPointCategory
  {
    get => this.m_bShowKPCat;
    set => this.m_bShowKPCat = value;
  }
    /// <summary>
    /// Turning on either this or the unknown-point flag shows the same NCP properties.
    /// </summary>
    [DefaultValue(false)]

    public bool pShowNonControlPointCategory
  {
    get => this.m_bShowNCPCat;
    set => this.m_bShowNCPCat = value;
  }
    [DefaultValue(false)]

    public bool pShowBaseLineCategory
  {
    get => this.m_bShowBaseLineCat;
    set => this.m_bShowBaseLineCat = value;
  }
    [DefaultValue(false)]

    public bool pShowNetworkLineCategory
  {
    get => this.m_bShowNetworkLineCat;
    set => this.m_bShowNetworkLineCat = value;
  }
    [DefaultValue(false)]

    public bool pShowSideshotLineCategory
  {
    get => this.m_bShowSideshotLineCat;
    set => this.m_bShowSideshotLineCat = value;
  }
    [DefaultValue(false)]

    public bool pShowUnknownPointCategory
  {
    get => this.m_bShowUPCat;
    set => this.m_bShowUPCat = value;
  }
    /// <summary>
    /// Has no effect unless pShowUnit_Distance is also true.
    /// </summary>
    [DefaultValue(false)]

    public bool pShowUnitsCategory
  {
    get => this.m_bShowUnits_Category;
    set => this.m_bShowUnits_Category = value;
  }
    /// <summary>
    /// Has no effect unless pShowPrecision_Distance is also true.
    /// </summary>
    [DefaultValue(false)]

    public bool pShowPrecisionCategory
  {
    get => this.m_bShowPrecision_Category;
    set => this.m_bShowPrecision_Category = value;
  }
    [DefaultValue(false)]

    public bool pShowUnit_Distance
  {
    get => this.m_bShowUnit_Distance;
    set => this.m_bShowUnit_Distance = value;
  }
    [DefaultValue(false)]

    public bool pShowPrecision_Distance
  {
    get => this.m_bShowPrecision_Distance;
    set => this.m_bShowPrecision_Distance = value;
  }
    [DefaultValue(false)]

    public bool pShowParcelSegment_Category
  {
    get => this.m_bShowParcelSegment_Category;
    set => this.m_bShowParcelSegment_Category = value;
  }

  /// <summary>
  /// Stores the control that Apply asks to redraw after saving.
  /// </summary>
  public void setParent(Control_Custom pal) => this.m_parent = pal;

  public void collapseAllCategories() => this.m_pg.CollapseAllGridItems();

  public void expandAllCategories() => this.m_pg.ExpandAllGridItems();

  /// <summary>
  /// Resets the grid. It clears all items, selects categorized sorting, and replaces every property
  /// and choice object with a new, empty one. Any values and categories set earlier are lost, so
  /// showCategories has to run again afterwards to fill the grid.
  /// </summary>
  public void initProperties()
  {
    this.Text = Resources.STRING_SETTINGS;
    this.m_pg.ShowCustomProperties = true;
    // showCategories only adds items and never removes them, so this is the one place the grid is
    // emptied.
    this.m_pg.Item.Clear();
    this.m_pg.PropertySort = PropertySort.Categorized;
    // Index order matters: addUnitsCategory picks entries by position and applySettings matches
    // the selected text against these same resource strings.
    this.m_cpUnit_Distance_Choices = new CustomChoices(new string[3]
    {
      Resources.STRING_DISTANCE_UNIT_METERS,
      Resources.STRING_DISTANCE_UNIT_INT_FOOT,
      Resources.STRING_DISTANCE_UNIT_US_FOOT
    });
    this.m_cpUnit_Distance = new CustomProperty();
    this.m_cpUnit_Distance.Choices = this.m_cpUnit_Distance_Choices;
    // Entry n stands for stored precision n, so the array length of 9 bounds the accepted values
    // to 0 through 8.
    this.m_cpPrecision_Distance_Choices = new CustomChoices(new string[9]
    {
      Resources.STRING_PREC_0,
      Resources.STRING_PREC_1,
      Resources.STRING_PREC_2,
      Resources.STRING_PREC_3,
      Resources.STRING_PREC_4,
      Resources.STRING_PREC_5,
      Resources.STRING_PREC_6,
      Resources.STRING_PREC_7,
      Resources.STRING_PREC_8
    });
    this.m_cpPrecision_Distance = new CustomProperty();
    this.m_cpPrecision_Distance.Choices = this.m_cpPrecision_Distance_Choices;
    this.m_cpBackground_Color = new CustomProperty();
    this.m_cpBP_ID_Show = new CustomProperty();
    this.m_cpBP_ID_Font = new CustomProperty();
    this.m_cpBP_ID_Loc = new CustomProperty();
    this.m_cpBP_ID_Color = new CustomProperty();
    this.m_cpBP_ID_LineWidth = new CustomProperty();
    this.m_cpBP_Pt_Show = new CustomProperty();
    this.m_cpBP_Pt_Glyph = new CustomProperty();
    this.m_cpBP_Pt_Size = new CustomProperty();
    this.m_cpBP_Pt_Color = new CustomProperty();
    this.m_cpBP_Pt_LineWidth = new CustomProperty();
    this.m_cpCP_ID_Show = new CustomProperty();
    this.m_cpCP_ID_Font = new CustomProperty();
    this.m_cpCP_ID_Loc = new CustomProperty();
    this.m_cpCP_ID_Color = new CustomProperty();
    this.m_cpCP_Pt_Show = new CustomProperty();
    this.m_cpCP_Pt_Glyph = new CustomProperty();
    this.m_cpCP_Pt_Size = new CustomProperty();
    this.m_cpCP_Pt_Color = new CustomProperty();
    this.m_cpNCP_ID_Show = new CustomProperty();
    this.m_cpNCP_ID_Font = new CustomProperty();
    this.m_cpNCP_ID_Loc = new CustomProperty();
    this.m_cpNCP_ID_Color = new CustomProperty();
    this.m_cpNCP_Pt_Show = new CustomProperty();
    this.m_cpNCP_Pt_Glyph = new CustomProperty();
    this.m_cpNCP_Pt_Size = new CustomProperty();
    this.m_cpNCP_Pt_Color = new CustomProperty();
    this.m_cpBaseLine_Show = new CustomProperty();
    this.m_cpBaseLine_Color = new CustomProperty();
    this.m_cpBaseLine_LineWidth = new CustomProperty();
    this.m_cpNetworkLine_Show = new CustomProperty();
    this.m_cpNetworkLine_Color = new CustomProperty();
    this.m_cpAngle_Show = new CustomProperty();
    this.m_cpAngle_Color = new CustomProperty();
    // Attaches a PointGlyphSelector as the editor for each of the three glyph properties, which
    // are created just above.
    this.m_cpBP_Pt_Glyph.CustomEditor = new PointGlyphSelector();
    this.m_cpCP_Pt_Glyph.CustomEditor = new PointGlyphSelector();
    this.m_cpNCP_Pt_Glyph.CustomEditor = new PointGlyphSelector();
    this.m_cpParcelSegment_Color = new CustomProperty();
    this.m_cpParcelSegment_LineWidth = new CustomProperty();
    this.m_pg.Refresh();
  }

  /// <summary>
  /// Adds every enabled category in a fixed order. Each add* method returns immediately when its
  /// flag is off, so calling this with all flags false leaves the grid empty.
  /// </summary>
  public void showCategories()
  {
    // Call this once after initProperties. A second call without clearing adds the same property
    // objects to the grid again.
    this.addPrecisionCategory();
    this.addUnitsCategory();
    this.addBackgroundCategory();
    this.addBasePointCategory();
    this.addBaseLineCategory();
    this.addControlPointCategory();
    this.addNonControlPointCategory();
    this.addNetworkLineCategory();
    this.addSideshotLineCategory();
    this.addAngleCategory();
    this.addParcelSegmentCategory();
    this.m_pg.Refresh();
    // Opens the dialog with every category collapsed.
    this.m_pg.CollapseAllGridItems();
  }

  /// <summary>
  /// One color property, seeded from Background_Color.
  /// </summary>
  private void addBackgroundCategory()
  {
    if (!this.m_bShowBackground_Category)
      return;
    this.m_cpBackground_Color.Category = Resources.STRING_SETTING_BACKGROUND;
    this.m_cpBackground_Color.Name = Resources.STRING_SETTING_BACKGROUND_COLOR;
    this.m_cpBackground_Color.Description = Resources.STRING_SETTING_BACKGROUND_COLOR_DESC;
    // The grid edits this copy. The setting changes only when applySettings writes the value back.
    this.m_cpBackground_Color.Value = (object) this.m_ps.Background_Color;
    this.m_pg.Item.Add(this.m_cpBackground_Color);
  }

  /// <summary>
  /// Fills all ten base-point properties with their category, name, description and current
  /// BasePt_* value, then adds them to the grid in ID-then-point order.
  /// </summary>
  private void addBasePointCategory()
  {
    if (!this.m_bShowBPCat)
      return;
    this.m_cpBP_ID_Show.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_ID_Show.Name = Resources.STRING_SETTING_PT_ID_SHOW;
    this.m_cpBP_ID_Show.Description = Resources.STRING_SETTING_PT_ID_SHOW_DESC;
    this.m_cpBP_ID_Show.Value = (object) this.m_ps.BasePt_ID_Show;
    this.m_cpBP_ID_Font.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_ID_Font.Name = Resources.STRING_SETTING_PT_FONT;
    this.m_cpBP_ID_Font.Description = Resources.STRING_SETTING_PT_FONT_DESC;
    this.m_cpBP_ID_Font.Value = (object) this.m_ps.BasePt_ID_Font;
    this.m_cpBP_ID_Loc.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_ID_Loc.Name = Resources.STRING_SETTING_PT_ID_LOC;
    this.m_cpBP_ID_Loc.Description = Resources.STRING_SETTING_PT_ID_LOC_DESC;
    this.m_cpBP_ID_Loc.Value = (object) this.m_ps.BasePt_ID_Loc;
    this.m_cpBP_ID_Color.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_ID_Color.Name = Resources.STRING_SETTING_PT_ID_COLOR;
    this.m_cpBP_ID_Color.Description = Resources.STRING_SETTING_PT_ID_COLOR_DESC;
    this.m_cpBP_ID_Color.Value = (object) this.m_ps.BasePt_ID_Color;
    this.m_cpBP_ID_LineWidth.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_ID_LineWidth.Name = Resources.STRING_SETTING_PT_ID_LINE_WIDTH;
    this.m_cpBP_ID_LineWidth.Description = Resources.STRING_SETTING_PT_ID_LINE_WIDTH_DESC;
    this.m_cpBP_ID_LineWidth.Value = (object) this.m_ps.BasePt_ID_LineWidth;
    this.m_cpBP_Pt_Show.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_Pt_Show.Name = Resources.STRING_SETTING_PT_SHOW;
    this.m_cpBP_Pt_Show.Description = Resources.STRING_SETTING_PT_SHOW_DESC;
    this.m_cpBP_Pt_Show.Value = (object) this.m_ps.BasePt_Pt_Show;
    this.m_cpBP_Pt_Glyph.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_Pt_Glyph.Name = Resources.STRING_SETTING_PT_GLYPH;
    this.m_cpBP_Pt_Glyph.Description = Resources.STRING_SETTING_PT_GLYPH_DESC;
    this.m_cpBP_Pt_Glyph.Value = (object) this.m_ps.BasePt_Pt_Glyph;
    this.m_cpBP_Pt_Size.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_Pt_Size.Name = Resources.STRING_SETTING_PT_SIZE;
    this.m_cpBP_Pt_Size.Description = Resources.STRING_SETTING_PT_SIZE_DESC;
    this.m_cpBP_Pt_Size.Value = (object) this.m_ps.BasePt_Pt_Size;
    this.m_cpBP_Pt_Color.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_Pt_Color.Name = Resources.STRING_SETTING_PT_COLOR;
    this.m_cpBP_Pt_Color.Description = Resources.STRING_SETTING_PT_COLOR_DESC;
    this.m_cpBP_Pt_Color.Value = (object) this.m_ps.BasePt_Pt_Color;
    this.m_cpBP_Pt_LineWidth.Category = Resources.STRING_SETTING_BP;
    this.m_cpBP_Pt_LineWidth.Name = Resources.STRING_SETTING_PT_LINE_WIDTH;
    this.m_cpBP_Pt_LineWidth.Description = Resources.STRING_SETTING_PT_LINE_WIDTH_DESC;
    this.m_cpBP_Pt_LineWidth.Value = (object) this.m_ps.BasePt_Pt_LineWidth;
    this.m_pg.Item.Add(this.m_cpBP_ID_Show);
    this.m_pg.Item.Add(this.m_cpBP_ID_Font);
    this.m_pg.Item.Add(this.m_cpBP_ID_Loc);
    this.m_pg.Item.Add(this.m_cpBP_ID_Color);
    this.m_pg.Item.Add(this.m_cpBP_ID_LineWidth);
    this.m_pg.Item.Add(this.m_cpBP_Pt_Show);
    this.m_pg.Item.Add(this.m_cpBP_Pt_Glyph);
    this.m_pg.Item.Add(this.m_cpBP_Pt_Size);
    this.m_pg.Item.Add(this.m_cpBP_Pt_Color);
    this.m_pg.Item.Add(this.m_cpBP_Pt_LineWidth);
  }

  /// <summary>
  /// Adds show, color and line-width properties for the base line, seeded from the BaseLine_*
  /// settings.
  /// </summary>
  private void addBaseLineCategory()
  {
    if (!this.m_bShowBaseLineCat)
      return;
    this.m_cpBaseLine_Show.Category = Resources.STRING_SETTING_BASE_LINE;
    this.m_cpBaseLine_Show.Name = Resources.STRING_SETTING_LINE_SHOW;
    this.m_cpBaseLine_Show.Description = Resources.STRING_SETTING_LINE_SHOW_DESC;
    this.m_cpBaseLine_Show.Value = (object) this.m_ps.BaseLine_Show;
    this.m_cpBaseLine_Color.Category = Resources.STRING_SETTING_BASE_LINE;
    this.m_cpBaseLine_Color.Name = Resources.STRING_SETTING_LINE_COLOR;
    this.m_cpBaseLine_Color.Description = Resources.STRING_SETTING_LINE_COLOR_DESC;
    this.m_cpBaseLine_Color.Value = (object) this.m_ps.BaseLine_Color;
    this.m_cpBaseLine_LineWidth.Category = Resources.STRING_SETTING_BASE_LINE;
    this.m_cpBaseLine_LineWidth.Name = Resources.STRING_SETTING_LINE_WIDTH;
    this.m_cpBaseLine_LineWidth.Description = Resources.STRING_SETTING_LINE_WIDTH_DESC;
    this.m_cpBaseLine_LineWidth.Value = (object) this.m_ps.BaseLine_LineWidth;
    this.m_pg.Item.Add(this.m_cpBaseLine_Show);
    this.m_pg.Item.Add(this.m_cpBaseLine_Color);
    this.m_pg.Item.Add(this.m_cpBaseLine_LineWidth);
  }

  /// <summary>
  /// Adds color and line width for parcel segments. It reuses the generic line name and description
  /// strings, so the category title is what sets these apart from the base-line entries.
  /// </summary>
  private void addParcelSegmentCategory()
  {
    if (!this.m_bShowParcelSegment_Category)
      return;
    this.m_cpParcelSegment_Color.Category = Resources.STRING_SETTING_PARCEL_SEGMENT;
    this.m_cpParcelSegment_Color.Name = Resources.STRING_SETTING_LINE_COLOR;
    this.m_cpParcelSegment_Color.Description = Resources.STRING_SETTING_LINE_COLOR_DESC;
    this.m_cpParcelSegment_Color.Value = (object) this.m_ps.ParcelSegment_Color;
    this.m_cpParcelSegment_LineWidth.Category = Resources.STRING_SETTING_PARCEL_SEGMENT;
    this.m_cpParcelSegment_LineWidth.Name = Resources.STRING_SETTING_LINE_WIDTH;
    this.m_cpParcelSegment_LineWidth.Description = Resources.STRING_SETTING_LINE_WIDTH_DESC;
    this.m_cpParcelSegment_LineWidth.Value = (object) this.m_ps.ParcelSegment_LineWidth;
    this.m_pg.Item.Add(this.m_cpParcelSegment_Color);
    this.m_pg.Item.Add(this.m_cpParcelSegment_LineWidth);
  }

  /// <summary>
  /// Builds the control-point group, which is entered when either the CP or KP flag is set. Every
  /// property gets its category title from those flags, and its value always comes from the CP_*
  /// settings.
  /// </summary>
  private void addControlPointCategory()
  {
    if (!this.m_bShowCPCat && !this.m_bShowKPCat)
      return;
    if (this.m_bShowCPCat)
      this.m_cpCP_ID_Show.Category = Resources.STRING_SETTING_CP;
    // When both flags are true, the KP assignment runs second and wins. For example, CP=true and
    // KP=true put all eight properties under the KP title and none under CP.
    if (this.m_bShowKPCat)
      this.m_cpCP_ID_Show.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_ID_Show.Name = Resources.STRING_SETTING_PT_ID_SHOW;
    this.m_cpCP_ID_Show.Description = Resources.STRING_SETTING_PT_ID_SHOW_DESC;
    this.m_cpCP_ID_Show.Value = (object) this.m_ps.CP_ID_Show;
    if (this.m_bShowCPCat)
      this.m_cpCP_ID_Font.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_ID_Font.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_ID_Font.Name = Resources.STRING_SETTING_PT_FONT;
    this.m_cpCP_ID_Font.Description = Resources.STRING_SETTING_PT_FONT_DESC;
    this.m_cpCP_ID_Font.Value = (object) this.m_ps.CP_ID_Font;
    if (this.m_bShowCPCat)
      this.m_cpCP_ID_Loc.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_ID_Loc.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_ID_Loc.Name = Resources.STRING_SETTING_PT_ID_LOC;
    this.m_cpCP_ID_Loc.Description = Resources.STRING_SETTING_PT_ID_LOC_DESC;
    this.m_cpCP_ID_Loc.Value = (object) this.m_ps.CP_ID_Loc;
    if (this.m_bShowCPCat)
      this.m_cpCP_ID_Color.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_ID_Color.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_ID_Color.Name = Resources.STRING_SETTING_PT_ID_COLOR;
    this.m_cpCP_ID_Color.Description = Resources.STRING_SETTING_PT_ID_COLOR_DESC;
    this.m_cpCP_ID_Color.Value = (object) this.m_ps.CP_ID_Color;
    if (this.m_bShowCPCat)
      this.m_cpCP_Pt_Show.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_Pt_Show.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_Pt_Show.Name = Resources.STRING_SETTING_PT_SHOW;
    this.m_cpCP_Pt_Show.Description = Resources.STRING_SETTING_PT_SHOW_DESC;
    this.m_cpCP_Pt_Show.Value = (object) this.m_ps.CP_Pt_Show;
    if (this.m_bShowCPCat)
      this.m_cpCP_Pt_Glyph.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_Pt_Glyph.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_Pt_Glyph.Name = Resources.STRING_SETTING_PT_GLYPH;
    this.m_cpCP_Pt_Glyph.Description = Resources.STRING_SETTING_PT_GLYPH_DESC;
    this.m_cpCP_Pt_Glyph.Value = (object) this.m_ps.CP_Pt_Glyph;
    if (this.m_bShowCPCat)
      this.m_cpCP_Pt_Size.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_Pt_Size.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_Pt_Size.Name = Resources.STRING_SETTING_PT_SIZE;
    this.m_cpCP_Pt_Size.Description = Resources.STRING_SETTING_PT_SIZE_DESC;
    this.m_cpCP_Pt_Size.Value = (object) this.m_ps.CP_Pt_Size;
    if (this.m_bShowCPCat)
      this.m_cpCP_Pt_Color.Category = Resources.STRING_SETTING_CP;
    if (this.m_bShowKPCat)
      this.m_cpCP_Pt_Color.Category = Resources.STRING_SETTING_KP;
    this.m_cpCP_Pt_Color.Name = Resources.STRING_SETTING_PT_COLOR;
    this.m_cpCP_Pt_Color.Description = Resources.STRING_SETTING_PT_COLOR_DESC;
    this.m_cpCP_Pt_Color.Value = (object) this.m_ps.CP_Pt_Color;
    // Point properties are added before ID properties, the reverse of the base-point order.
    this.m_pg.Item.Add(this.m_cpCP_Pt_Show);
    this.m_pg.Item.Add(this.m_cpCP_Pt_Glyph);
    this.m_pg.Item.Add(this.m_cpCP_Pt_Size);
    this.m_pg.Item.Add(this.m_cpCP_Pt_Color);
    this.m_pg.Item.Add(this.m_cpCP_ID_Show);
    this.m_pg.Item.Add(this.m_cpCP_ID_Font);
    this.m_pg.Item.Add(this.m_cpCP_ID_Loc);
    this.m_pg.Item.Add(this.m_cpCP_ID_Color);
  }

  /// <summary>
  /// Same pattern as addControlPointCategory, but uses the NCP and UP flags and titles and the
  /// NCP_* settings. UP wins when both flags are set.
  /// </summary>
  private void addNonControlPointCategory()
  {
    if (!this.m_bShowNCPCat && !this.m_bShowUPCat)
      return;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_ID_Show.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_ID_Show.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_ID_Show.Name = Resources.STRING_SETTING_PT_ID_SHOW;
    this.m_cpNCP_ID_Show.Description = Resources.STRING_SETTING_PT_ID_SHOW_DESC;
    this.m_cpNCP_ID_Show.Value = (object) this.m_ps.NCP_ID_Show;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_ID_Font.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_ID_Font.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_ID_Font.Name = Resources.STRING_SETTING_PT_FONT;
    this.m_cpNCP_ID_Font.Description = Resources.STRING_SETTING_PT_FONT_DESC;
    this.m_cpNCP_ID_Font.Value = (object) this.m_ps.NCP_ID_Font;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_ID_Loc.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_ID_Loc.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_ID_Loc.Name = Resources.STRING_SETTING_PT_ID_LOC;
    this.m_cpNCP_ID_Loc.Description = Resources.STRING_SETTING_PT_ID_LOC_DESC;
    this.m_cpNCP_ID_Loc.Value = (object) this.m_ps.NCP_ID_Loc;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_ID_Color.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_ID_Color.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_ID_Color.Name = Resources.STRING_SETTING_PT_ID_COLOR;
    this.m_cpNCP_ID_Color.Description = Resources.STRING_SETTING_PT_ID_COLOR_DESC;
    this.m_cpNCP_ID_Color.Value = (object) this.m_ps.NCP_ID_Color;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_Pt_Show.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_Pt_Show.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_Pt_Show.Name = Resources.STRING_SETTING_PT_SHOW;
    this.m_cpNCP_Pt_Show.Description = Resources.STRING_SETTING_PT_SHOW_DESC;
    this.m_cpNCP_Pt_Show.Value = (object) this.m_ps.NCP_Pt_Show;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_Pt_Glyph.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_Pt_Glyph.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_Pt_Glyph.Name = Resources.STRING_SETTING_PT_GLYPH;
    this.m_cpNCP_Pt_Glyph.Description = Resources.STRING_SETTING_PT_GLYPH_DESC;
    this.m_cpNCP_Pt_Glyph.Value = (object) this.m_ps.NCP_Pt_Glyph;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_Pt_Size.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_Pt_Size.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_Pt_Size.Name = Resources.STRING_SETTING_PT_SIZE;
    this.m_cpNCP_Pt_Size.Description = Resources.STRING_SETTING_PT_SIZE_DESC;
    this.m_cpNCP_Pt_Size.Value = (object) this.m_ps.NCP_Pt_Size;
    if (this.m_bShowNCPCat)
      this.m_cpNCP_Pt_Color.Category = Resources.STRING_SETTING_NCP;
    if (this.m_bShowUPCat)
      this.m_cpNCP_Pt_Color.Category = Resources.STRING_SETTING_UP;
    this.m_cpNCP_Pt_Color.Name = Resources.STRING_SETTING_PT_COLOR;
    this.m_cpNCP_Pt_Color.Description = Resources.STRING_SETTING_PT_COLOR_DESC;
    this.m_cpNCP_Pt_Color.Value = (object) this.m_ps.NCP_Pt_Color;
    this.m_pg.Item.Add(this.m_cpNCP_Pt_Show);
    this.m_pg.Item.Add(this.m_cpNCP_Pt_Glyph);
    this.m_pg.Item.Add(this.m_cpNCP_Pt_Size);
    this.m_pg.Item.Add(this.m_cpNCP_Pt_Color);
    this.m_pg.Item.Add(this.m_cpNCP_ID_Show);
    this.m_pg.Item.Add(this.m_cpNCP_ID_Font);
    this.m_pg.Item.Add(this.m_cpNCP_ID_Loc);
    this.m_pg.Item.Add(this.m_cpNCP_ID_Color);
  }

  /// <summary>
  /// Adds the shared CP properties only when the KP flag is set. showCategories reaches the same
  /// code directly through addControlPointCategory, which accepts either flag.
  /// </summary>
  private void addKnownPointCategory()
  {
    if (!this.m_bShowKPCat)
      return;
    this.addControlPointCategory();
  }

  /// <summary>
  /// Adds the shared NCP properties only when the UP flag is set, delegating to
  /// addNonControlPointCategory.
  /// </summary>
  private void addUnknownPointCategory()
  {
    if (!this.m_bShowUPCat)
      return;
    this.addNonControlPointCategory();
  }

  /// <summary>
  /// Adds show and color properties seeded from the NetworkLine_* settings.
  /// </summary>
  private void addNetworkLineCategory()
  {
    if (!this.m_bShowNetworkLineCat)
      return;
    this.m_cpNetworkLine_Show.Category = Resources.STRING_SETTING_NETWORK_LINE;
    this.m_cpNetworkLine_Show.Name = Resources.STRING_SETTING_LINE_SHOW;
    this.m_cpNetworkLine_Show.Description = Resources.STRING_SETTING_LINE_SHOW_DESC;
    this.m_cpNetworkLine_Show.Value = (object) this.m_ps.NetworkLine_Show;
    this.m_cpNetworkLine_Color.Category = Resources.STRING_SETTING_NETWORK_LINE;
    this.m_cpNetworkLine_Color.Name = Resources.STRING_SETTING_LINE_COLOR;
    this.m_cpNetworkLine_Color.Description = Resources.STRING_SETTING_LINE_COLOR_DESC;
    this.m_cpNetworkLine_Color.Value = (object) this.m_ps.NetworkLine_Color;
    this.m_pg.Item.Add(this.m_cpNetworkLine_Show);
    this.m_pg.Item.Add(this.m_cpNetworkLine_Color);
  }

  private void addSideshotLineCategory()
  {
    if (!this.m_bShowSideshotLineCat)
      return;
  }

  /// <summary>
  /// Reads the two angle settings through the string indexer, which returns object, so Value takes
  /// whatever type the setting holds. applySettings later unboxes them as bool and Color.
  /// </summary>
  private void addAngleCategory()
  {
    if (!this.m_bShowAngleCat)
      return;
    this.m_cpAngle_Show.Category = Resources.STRING_SETTING_ANGLE;
    this.m_cpAngle_Show.Name = Resources.STRING_SETTING_ANGLE_SHOW;
    this.m_cpAngle_Show.Description = Resources.STRING_SETTING_ANGLE_SHOW_DESC;
    this.m_cpAngle_Show.Value = this.m_ps["Angle_Show"];
    this.m_cpAngle_Color.Category = Resources.STRING_SETTING_ANGLE;
    this.m_cpAngle_Color.Name = Resources.STRING_SETTING_ANGLE_COLOR;
    this.m_cpAngle_Color.Description = Resources.STRING_SETTING_ANGLE_COLOR_DESC;
    this.m_cpAngle_Color.Value = this.m_ps["Angle_Color"];
    this.m_pg.Item.Add(this.m_cpAngle_Show);
    this.m_pg.Item.Add(this.m_cpAngle_Color);
  }

  /// <summary>
  /// Converts the stored distance-unit code into one of the three display strings.
  /// </summary>
  private void addUnitsCategory()
  {
    if (!this.m_bShowUnits_Category || !this.m_bShowUnit_Distance)
      return;
    this.m_cpUnit_Distance.Category = Resources.STRING_SETTING_UNITS;
    this.m_cpUnit_Distance.Name = Resources.STRING_SETTING_DISTANCE_UNIT;
    this.m_cpUnit_Distance.Description = Resources.STRING_SETTING_DISTANCE_UNIT_DESC;
    // Mapping: 2 gives index 0 (meters), 1 gives index 1 (international foot), and 3 gives index 2
    // (US foot). Any other code, such as 0 or 4, falls back to index 1, so the grid always shows a
    // valid choice.
    switch (this.m_ps.Unit_Distance)
    {
      case 2:
        this.m_cpUnit_Distance.Value = this.m_cpUnit_Distance_Choices.Items[0];
        break;
      case 1:
        this.m_cpUnit_Distance.Value = this.m_cpUnit_Distance_Choices.Items[1];
        break;
      case 3:
        this.m_cpUnit_Distance.Value = this.m_cpUnit_Distance_Choices.Items[2];
        break;
      default:
        this.m_cpUnit_Distance.Value = this.m_cpUnit_Distance_Choices.Items[1];
        break;
    }
    this.m_pg.Item.Add(this.m_cpUnit_Distance);
  }

  /// <summary>
  /// Converts the stored distance precision into its display string. Values 0 through 8 select the
  /// entry at that index.
  /// </summary>
  private void addPrecisionCategory()
  {
    if (!this.m_bShowPrecision_Category || !this.m_bShowPrecision_Distance)
      return;
    this.m_cpPrecision_Distance.Category = Resources.STRING_SETTING_PRECISION;
    this.m_cpPrecision_Distance.Name = Resources.STRING_SETTING_DISTANCE_PRECISION;
    this.m_cpPrecision_Distance.Description = Resources.STRING_SETTING_DISTANCE_PRECISION_DESC;
    // Any value outside 0 to 8 falls back to index 2. For example, a stored 12 or -1 is shown as
    // STRING_PREC_2, and saving without changing it would then store 2.
    switch (this.m_ps.Precision_Distance)
    {
      case 0:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[0];
        break;
      case 1:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[1];
        break;
      case 2:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[2];
        break;
      case 3:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[3];
        break;
      case 4:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[4];
        break;
      case 5:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[5];
        break;
      case 6:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[6];
        break;
      case 7:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[7];
        break;
      case 8:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[8];
        break;
      default:
        this.m_cpPrecision_Distance.Value = this.m_cpPrecision_Distance_Choices.Items[2];
        break;
    }
    this.m_pg.Item.Add(this.m_cpPrecision_Distance);
  }

  /// <summary>
  /// Each show* method only sets a flag. It takes effect when called before showCategories, and it
  /// also changes what applySettings writes.
  /// </summary>
  public void showControlPointCategory(bool bShow) => this.m_bShowCPCat = bShow;

  public void showNonControlPointCategory(bool bShow) => this.m_bShowNCPCat = bShow;

  public void showKnownPointCategory(bool bShow) => this.m_bShowKPCat = bShow;

  public void showUnknownPointCategory(bool bShow) => this.m_bShowUPCat = bShow;

  public void showNetworkLineCategory(bool bShow) => this.m_bShowNetworkLineCat = bShow;

  public void showSideShotLineCategory(bool bShow) => this.m_bShowSideshotLineCat = bShow;

  public void showAngleCategory(bool bShow) => this.m_bShowAngleCat = bShow;

  public void showUnitsCategory(bool bShow) => this.m_bShowUnits_Category = bShow;

  public void showPrecisionCategory(bool bShow) => this.m_bShowPrecision_Category = bShow;

  /// <summary>
  /// Disposes the designer container when called from Dispose(), and then lets the base Form
  /// release the controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Designer layout. The grid fills the client area above a 42-pixel panel docked to the bottom,
  /// which holds OK, Apply and Cancel anchored bottom-right. The captions set here are placeholders
  /// that the constructor overwrites.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new Container();
    this.m_btnOK = new Button();
    this.m_btnCancel = new Button();
    this.panel1 = new Panel();
    this.m_btnApply = new Button();
    this.m_pg = new PropertyGridEx.PropertyGridEx();
    this.panel1.SuspendLayout();
    this.SuspendLayout();
    this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.m_btnOK.Location = new Point(136, 13);
    this.m_btnOK.Name = "m_btnOK";
    this.m_btnOK.Size = new Size(75, 23);
    this.m_btnOK.TabIndex = 1;
    this.m_btnOK.Text = "btnOK";
    this.m_btnOK.UseVisualStyleBackColor = true;
    this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
    this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.m_btnCancel.Location = new Point(297, 13);
    this.m_btnCancel.Name = "m_btnCancel";
    this.m_btnCancel.Size = new Size(75, 23);
    this.m_btnCancel.TabIndex = 2;
    this.m_btnCancel.Text = "btnCancel";
    this.m_btnCancel.UseVisualStyleBackColor = true;
    this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
    this.panel1.Controls.Add(this.m_btnApply);
    this.panel1.Controls.Add(this.m_btnCancel);
    this.panel1.Controls.Add(this.m_btnOK);
    this.panel1.Dock = DockStyle.Bottom;
    this.panel1.Location = new Point(0, 419);
    this.panel1.Name = "panel1";
    this.panel1.Size = new Size(384, 42);
    this.panel1.TabIndex = 3;
    this.m_btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.m_btnApply.Location = new Point(217, 13);
    this.m_btnApply.Name = "m_btnApply";
    this.m_btnApply.Size = new Size(75, 23);
    this.m_btnApply.TabIndex = 3;
    this.m_btnApply.Text = "btnApply";
    this.m_btnApply.UseVisualStyleBackColor = true;
    this.m_btnApply.Click += new EventHandler(this.m_btnApply_Click);
    this.m_pg.DocCommentDescription.AutoEllipsis = true;
    this.m_pg.DocCommentDescription.Cursor = Cursors.Default;
    this.m_pg.DocCommentDescription.Location = new Point(3, 18);
    this.m_pg.DocCommentDescription.Name = "";
    this.m_pg.DocCommentDescription.Size = new Size(378, 37);
    this.m_pg.DocCommentDescription.TabIndex = 1;
    this.m_pg.DocCommentImage = null;
    this.m_pg.DocCommentTitle.Cursor = Cursors.Default;
    this.m_pg.DocCommentTitle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
    this.m_pg.DocCommentTitle.Location = new Point(3, 3);
    this.m_pg.DocCommentTitle.Name = "";
    this.m_pg.DocCommentTitle.Size = new Size(378, 15);
    this.m_pg.DocCommentTitle.TabIndex = 0;
    this.m_pg.DocCommentTitle.UseMnemonic = false;
    this.m_pg.Dock = DockStyle.Fill;
    this.m_pg.Location = new Point(0, 0);
    this.m_pg.Name = "m_pg";
    this.m_pg.Size = new Size(384, 419);
    this.m_pg.TabIndex = 0;
    this.m_pg.ToolStrip.AccessibleName = "ToolBar";
    this.m_pg.ToolStrip.AccessibleRole = AccessibleRole.ToolBar;
    this.m_pg.ToolStrip.AllowMerge = false;
    this.m_pg.ToolStrip.AutoSize = false;
    this.m_pg.ToolStrip.CanOverflow = false;
    this.m_pg.ToolStrip.Dock = DockStyle.None;
    this.m_pg.ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
    this.m_pg.ToolStrip.Location = new Point(0, 1);
    this.m_pg.ToolStrip.Name = "";
    this.m_pg.ToolStrip.Padding = new Padding(2, 0, 1, 0);
    this.m_pg.ToolStrip.Size = new Size(384, 25);
    this.m_pg.ToolStrip.TabIndex = 1;
    this.m_pg.ToolStrip.TabStop = true;
    this.m_pg.ToolStrip.Text = "PropertyGridToolBar";
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(384, 461);
    this.Controls.Add(this.m_pg);
    this.Controls.Add(this.panel1);
    this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.MinimumSize = new Size(400, 500);
    this.Name = "Form_Settings";
    this.SizeGripStyle = SizeGripStyle.Show;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Form_Settings";
    this.panel1.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Applies the settings and closes with OK. If applySettings throws, the exception text is shown
  /// and the form stays open, so the user can correct the value and try again.
  /// </summary>
  private void m_btnOK_Click(object sender, EventArgs e)
  {
    try
    {
      this.applySettings();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
    catch (Exception ex)
    {
      MessageBox.Show(ex.ToString());
    }
  }

  /// <summary>
  /// Writes each shown property back to its named setting and then saves. Every block is guarded by
  /// the same flags that decided what showCategories added. This keeps hidden categories' settings
  /// untouched, and it relies on the flags not changing in between, since a property that was never
  /// filled has a null Value and unboxing null throws.
  /// </summary>
  private void applySettings()
  {
    if (this.m_bShowParcelSegment_Category)
    {
      // Unboxing needs the exact type. If Value holds a boxed float rather than a double, the
      // (double) cast throws InvalidCastException, which the calling button handler catches and
      // displays.
      this.m_ps.PropertyValues["ParcelSegment_Color"].PropertyValue = (object) (Color) this.m_cpParcelSegment_Color.Value;
      this.m_ps.PropertyValues["ParcelSegment_LineWidth"].PropertyValue = (object) (double) this.m_cpParcelSegment_LineWidth.Value;
    }
    // The background color is written only when its category was shown.
    if (this.m_bShowBackground_Category)
      this.m_ps.PropertyValues["Background_Color"].PropertyValue = (object) (Color) this.m_cpBackground_Color.Value;
    if (this.m_bShowBPCat)
    {
      this.m_ps.PropertyValues["BasePt_ID_Show"].PropertyValue = (object) (bool) this.m_cpBP_ID_Show.Value;
      this.m_ps.PropertyValues["BasePt_ID_Font"].PropertyValue = (object) (Font) this.m_cpBP_ID_Font.Value;
      this.m_ps.PropertyValues["BasePt_ID_Loc"].PropertyValue = (object) (float) this.m_cpBP_ID_Loc.Value;
      this.m_ps.PropertyValues["BasePt_ID_Color"].PropertyValue = (object) (Color) this.m_cpBP_ID_Color.Value;
      this.m_ps.PropertyValues["BasePt_ID_LineWidth"].PropertyValue = (object) (float) this.m_cpBP_ID_LineWidth.Value;
      this.m_ps.PropertyValues["BasePt_Pt_Show"].PropertyValue = (object) (bool) this.m_cpBP_Pt_Show.Value;
      this.m_ps.PropertyValues["BasePt_Pt_Glyph"].PropertyValue = (object) (uint) this.m_cpBP_Pt_Glyph.Value;
      this.m_ps.PropertyValues["BasePt_Pt_Size"].PropertyValue = (object) (float) this.m_cpBP_Pt_Size.Value;
      this.m_ps.PropertyValues["BasePt_Pt_Color"].PropertyValue = (object) (Color) this.m_cpBP_Pt_Color.Value;
      this.m_ps.PropertyValues["BasePt_Pt_LineWidth"].PropertyValue = (object) (float) this.m_cpBP_Pt_LineWidth.Value;
    }
    if (this.m_bShowBaseLineCat)
    {
      this.m_ps.PropertyValues["BaseLine_Show"].PropertyValue = (object) (bool) this.m_cpBaseLine_Show.Value;
      this.m_ps.PropertyValues["BaseLine_Color"].PropertyValue = (object) (Color) this.m_cpBaseLine_Color.Value;
      this.m_ps.PropertyValues["BaseLine_LineWidth"].PropertyValue = (object) (float) this.m_cpBaseLine_LineWidth.Value;
    }
    // Either point flag writes the shared NCP_* settings, matching addNonControlPointCategory.
    if (this.m_bShowNCPCat || this.m_bShowUPCat)
    {
      this.m_ps.PropertyValues["NCP_ID_Show"].PropertyValue = (object) (bool) this.m_cpNCP_ID_Show.Value;
      this.m_ps.PropertyValues["NCP_ID_Font"].PropertyValue = (object) (Font) this.m_cpNCP_ID_Font.Value;
      this.m_ps.PropertyValues["NCP_ID_Loc"].PropertyValue = (object) (Size) this.m_cpNCP_ID_Loc.Value;
      this.m_ps.PropertyValues["NCP_ID_Color"].PropertyValue = (object) (Color) this.m_cpNCP_ID_Color.Value;
      this.m_ps.PropertyValues["NCP_Pt_Show"].PropertyValue = (object) (bool) this.m_cpNCP_Pt_Show.Value;
      this.m_ps.PropertyValues["NCP_Pt_Glyph"].PropertyValue = (object) (uint) this.m_cpNCP_Pt_Glyph.Value;
      this.m_ps.PropertyValues["NCP_Pt_Size"].PropertyValue = (object) (float) this.m_cpNCP_Pt_Size.Value;
      this.m_ps.PropertyValues["NCP_Pt_Color"].PropertyValue = (object) (Color) this.m_cpNCP_Pt_Color.Value;
    }
    // Either point flag writes the shared CP_* settings, matching addControlPointCategory.
    if (this.m_bShowKPCat || this.m_bShowCPCat)
    {
      this.m_ps.PropertyValues["CP_ID_Show"].PropertyValue = (object) (bool) this.m_cpCP_ID_Show.Value;
      this.m_ps.PropertyValues["CP_ID_Font"].PropertyValue = (object) (Font) this.m_cpCP_ID_Font.Value;
      this.m_ps.PropertyValues["CP_ID_Loc"].PropertyValue = (object) (Size) this.m_cpCP_ID_Loc.Value;
      this.m_ps.PropertyValues["CP_ID_Color"].PropertyValue = (object) (Color) this.m_cpCP_ID_Color.Value;
      this.m_ps.PropertyValues["CP_Pt_Show"].PropertyValue = (object) (bool) this.m_cpCP_Pt_Show.Value;
      this.m_ps.PropertyValues["CP_Pt_Glyph"].PropertyValue = (object) (uint) this.m_cpCP_Pt_Glyph.Value;
      this.m_ps.PropertyValues["CP_Pt_Size"].PropertyValue = (object) (float) this.m_cpCP_Pt_Size.Value;
      this.m_ps.PropertyValues["CP_Pt_Color"].PropertyValue = (object) (Color) this.m_cpCP_Pt_Color.Value;
    }
    // Writes back the two values read through the indexer in addAngleCategory, unboxing them as
    // bool and Color.
    if (this.m_bShowAngleCat)
    {
      this.m_ps.PropertyValues["Angle_Show"].PropertyValue = (object) (bool) this.m_cpAngle_Show.Value;
      this.m_ps.PropertyValues["Angle_Color"].PropertyValue = (object) (Color) this.m_cpAngle_Color.Value;
    }
    if (this.m_bShowNetworkLineCat)
    {
      this.m_ps.PropertyValues["NetworkLine_Show"].PropertyValue = (object) (bool) this.m_cpNetworkLine_Show.Value;
      this.m_ps.PropertyValues["NetworkLine_Color"].PropertyValue = (object) (Color) this.m_cpNetworkLine_Color.Value;
    }
    // Reverse of the addUnitsCategory mapping: meters stores 2u, international foot 1u, and US
    // foot 3u. The value is stored as uint.
    if (this.m_bShowUnits_Category && this.m_bShowUnit_Distance)
    {
      string metersString = Resources.STRING_DISTANCE_UNIT_METERS;
      string intString = Resources.STRING_DISTANCE_UNIT_INT_FOOT;
      string usString = Resources.STRING_DISTANCE_UNIT_US_FOOT;
      // If the selected text matches none of the three strings, or Value is null, Equals returns
      // false in every branch and Unit_Distance keeps its previous value.
      if (metersString.Equals((string) this.m_cpUnit_Distance.Value))
        this.m_ps.PropertyValues["Unit_Distance"].PropertyValue = (object) 2u;
      else if (intString.Equals((string) this.m_cpUnit_Distance.Value))
        this.m_ps.PropertyValues["Unit_Distance"].PropertyValue = (object) 1u;
      else if (usString.Equals((string) this.m_cpUnit_Distance.Value))
        this.m_ps.PropertyValues["Unit_Distance"].PropertyValue = (object) 3u;
    }
    // Reverse of the precision mapping. The text of entry n stores the int n, and text that
    // matches no entry leaves Precision_Distance unchanged.
    if (this.m_bShowPrecision_Category && this.m_bShowPrecision_Distance)
    {
      string prec0 = Resources.STRING_PREC_0;
      string prec1 = Resources.STRING_PREC_1;
      string prec2 = Resources.STRING_PREC_2;
      string prec3 = Resources.STRING_PREC_3;
      string prec4 = Resources.STRING_PREC_4;
      string prec5 = Resources.STRING_PREC_5;
      string prec6 = Resources.STRING_PREC_6;
      string prec7 = Resources.STRING_PREC_7;
      string prec8 = Resources.STRING_PREC_8;
      if (prec0.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 0;
      else if (prec1.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 1;
      else if (prec2.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 2;
      else if (prec3.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 3;
      else if (prec4.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 4;
      else if (prec5.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 5;
      else if (prec6.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 6;
      else if (prec7.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 7;
      else if (prec8.Equals((string) this.m_cpPrecision_Distance.Value))
        this.m_ps.PropertyValues["Precision_Distance"].PropertyValue = (object) 8;
    }
    // Reached only when no cast above has thrown. If a cast does fail, the assignments made before
    // it stay in the in-memory settings but are not persisted by this call.
    this.m_ps.Save();
  }

  /// <summary>
  /// Closes without calling applySettings, so edits made since the last Apply are not saved. Values
  /// already saved through Apply remain saved.
  /// </summary>
  private void m_btnCancel_Click(object sender, EventArgs e)
  {
    this.DialogResult = DialogResult.OK;
    this.Close();
  }

  /// <summary>
  /// Saves the settings, keeps the dialog open, and asks the parent control, if one was set, to
  /// redraw with the new values. Errors are shown in a message box, and the parent is not updated
  /// when applySettings throws.
  /// </summary>
  private void m_btnApply_Click(object sender, EventArgs e)
  {
    try
    {
      this.applySettings();
      if (this.m_parent != null)
        this.m_parent.updateGraphics();
    }
    catch (Exception ex)
    {
      MessageBox.Show(ex.ToString());
    }
  }
}
