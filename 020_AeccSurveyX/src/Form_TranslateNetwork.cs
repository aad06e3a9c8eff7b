/*
 * Runs a four-page dialog that moves a survey network in the drawing: the user picks a network, a
 * base point, a rotation angle and a destination point, then Finish passes these to
 * m_c3d.translateSurveyNetwork. Only one of the four list views is visible at a time, and which
 * one is visible is how Next, Back and Pick decide what to do. The m_bTask* flags record how far
 * the user has got, and they decide which toolbar buttons are enabled. Each value cell is edited
 * through a UserControl_PropertyValue laid over the list view's value column. Mouse-move and Leave
 * events re-read those editors to keep the stored points and the Next button in step.
 */
using System;
using AeccSurveyX;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;

using Properties = AeccSurveyX.Properties;


public class Form_TranslateNetwork : System.Windows.Forms.Form
{
	// Required designer variable.
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Gives access to the survey database for network names, the current network, point lookups,
	/// coordinate conversion and the final translation.
	/// </summary>
	public Civil3dApi m_c3d;

	/// <summary>
	/// Replaced in initializeUI by the shared UiResImageList.ImageList, which supplies the toolbar
	/// and list images 8, 10 and 12 used below.
	/// </summary>
	private ImageList m_il;

	/// <summary>
	/// Taken from pIsSurveyDatabaseOpen once, when the form is built, and not refreshed after that.
	/// </summary>
	private bool m_bIsSvDBOpen;

	/// <summary>
	/// Progress flags, always set together by setCompletedTask so that a later step is never marked
	/// done while an earlier one is not.
	/// </summary>
	private bool m_bTaskNetwork;
	private bool m_bTaskBasePoint;
	private bool m_bTaskRotationAngle;

	/// <summary>
	/// Record which page the last set*UI call showed. Navigation itself reads the list views'
	/// Visible state, not these flags.
	/// </summary>
	private bool m_bSelectNetworkButton;
	private bool m_bBasePointButton;
	private bool m_bRotationAngleButton;
	private bool m_bDestinationPointButton;

	private Panel m_panel;

	/// <summary>
	/// Base-point editors. Each is moved into m_lvBasePoint and laid over the value cell of the
	/// matching row.
	/// </summary>
	private UserControl_PropertyValue m_pvBP_PointNumber;
	private UserControl_PropertyValue m_pvBP_Name;
	private UserControl_PropertyValue m_pvBP_Easting;
	private UserControl_PropertyValue m_pvBP_Northing;

	private ListView m_lvNetworks;
	private ColumnHeader m_colNetworkName;
	private ListView m_lvBasePoint;
	private ColumnHeader m_colBP_Property;
	private ColumnHeader m_colBP_Value;
	private ListViewItem m_lviNetworkName;
	/// <summary>
	/// Value cells whose Bounds give the position and size for each editor laid over them.
	/// </summary>
	private ListViewItem.ListViewSubItem m_lviNetworkName_Value;
	private ListViewItem m_lviBP_PointNumber;
	private ListViewItem.ListViewSubItem m_lviBP_PointNumber_Value;
	private ListViewItem m_lviBP_Name;
	private ListViewItem.ListViewSubItem m_lviBP_Name_Value;
	private ListViewItem m_lviBP_Easting;
	private ListViewItem.ListViewSubItem m_lviBP_Easting_Value;
	private ListViewItem m_lviBP_Northing;
	private ListViewItem.ListViewSubItem m_lviBP_Northing_Value;
	private ListViewItem m_lviBP_Elevation;
	private ListViewItem.ListViewSubItem m_lviBP_Elevation_Value;
	private ListViewItem m_lviBP_Desc;
	private ListViewItem.ListViewSubItem m_lviBP_Desc_Value;
	private ListViewItem m_lviBP_Latitude;
	private ListViewItem.ListViewSubItem m_lviBP_Latitude_Value;
	private ListViewItem m_lviBP_Longitude;
	private ListViewItem.ListViewSubItem m_lviBP_Longitude_Value;
	private ListViewItem m_lviRA_RotationAngle;
	private ListViewItem.ListViewSubItem m_lviRA_RotationAngle_Value;
	private ListViewItem m_lviDP_Easting;
	private ListViewItem.ListViewSubItem m_lviDP_Easting_Value;
	private ListViewItem m_lviDP_Northing;
	private ListViewItem.ListViewSubItem m_lviDP_Northing_Value;
	private ListViewItem m_lviDP_DatumShift;
	private ListViewItem.ListViewSubItem m_lviDP_DatumShift_Value;
	private ListViewItem m_lviDP_Latitude;
	private ListViewItem.ListViewSubItem m_lviDP_Latitude_Value;
	private ListViewItem m_lviDP_Longitude;
	private ListViewItem.ListViewSubItem m_lviDP_Longitude_Value;

	private ToolStripButton m_btnSelectNetwork;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripButton m_btnBasePoint;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripButton m_btnDestinationPoint;
	private ToolStrip m_toolStrip;

	/// <summary>
	/// Name chosen in m_lvNetworks. Next stores it as the current network and Finish passes it to
	/// the translation.
	/// </summary>
	private string m_sCurrentSvDB;

	private string m_sSelectedNetwork;
	/// <summary>
	/// True once a row in the network list has been clicked. initializeNetworksList clears it when
	/// the saved name no longer matches the current network.
	/// </summary>
	private bool m_bNetworkSelected;

	private Button m_btnBack;
	private Button m_btnNext;
	private Button m_btnCancel;

	private Button m_btnPick;

	private ToolStripButton m_btnBlank;

	/// <summary>
	/// Set to false in initializeUI and not changed anywhere else in this class.
	/// </summary>
	private bool m_bBasePointSelected;
	private ToolStripButton m_btnRotationAngle;
	private ToolStripSeparator toolStripSeparator1;
	private ListView m_lvDestinationPoint;
	private ColumnHeader m_colDP_Property;
	private ColumnHeader m_colDP_Value;
	private ListView m_lvRotationAngle;
	private ColumnHeader m_colRA_Property;
	private ColumnHeader m_colRA_Value;
	private UserControl_PropertyValue m_pvDP_Easting;
	private UserControl_PropertyValue m_pvDP_Northing;
	private UserControl_PropertyValue m_pvDP_DatumShift;
	private UserControl_PropertyValue m_pvBP_Elevation;
	private UserControl_PropertyValue m_pvBP_Desc;
	private UserControl_PropertyValue m_pvBP_Latitude;
	private UserControl_PropertyValue m_pvBP_Longitude;
	private UserControl_PropertyValue m_pvDP_Latitude;
	private UserControl_PropertyValue m_pvDP_Longitude;
	private UserControl_PropertyValue m_pvRA_RotationAngle;

	/// <summary>
	/// Base and destination points. They are filled from a picked point, from typed coordinates, or
	/// (for the base point only) from a point-number lookup. Finish reads easting and northing from
	/// these points, not from the editors' text.
	/// </summary>
	private SurveyPoint m_sptBP;
	private SurveyPoint m_sptDP;

	/// <summary>
	/// Point number whose lookup last succeeded; 0 means none. validatePointNumber puts this number
	/// back into the editor when a new number cannot be found.
	/// </summary>
	private uint m_iCurrentPN;

	/// <summary>
	/// Creates its own Civil3dApi instance for when no caller supplies one.
	/// </summary>
	public Form_TranslateNetwork()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		m_c3d = new Civil3dApi();

		initializeUI();
	}


	/// <summary>
	/// Stores the caller's Civil3dApi, so every database call this form makes goes through that
	/// instance.
	/// </summary>
	public Form_TranslateNetwork(ref Civil3dApi c3d)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		this.m_c3d = c3d;

		initializeUI();
	}


	/// <summary>
	/// Puts the form into its first state. It resets progress and selection, docks and hides all
	/// four lists, sets localized captions, configures the editors, builds the rows, and finally
	/// shows the network page. setSelectNetworkUI must run last because it uses the image list, the
	/// lists and the buttons prepared here.
	/// </summary>
	private void initializeUI()
	{
		this.m_il = UiResImageList.ImageList;

		this.m_sSelectedNetwork = "";
		this.m_bNetworkSelected = false;

		this.m_bBasePointSelected = false;

		this.m_sCurrentSvDB = "";

		this.m_bTaskNetwork = false;
		this.m_bTaskBasePoint = false;
		this.m_bTaskRotationAngle = false;

		this.m_bSelectNetworkButton = false;
		this.m_bBasePointButton = false;
		this.m_bRotationAngleButton = false;
		this.m_bDestinationPointButton = false;

		// Only recorded here; the form does not read it again.
		this.m_bIsSvDBOpen = m_c3d.pIsSurveyDatabaseOpen;

		// All four lists fill the same area, so Show and Hide alone decide which page is on
		// screen.
		this.m_lvNetworks.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lvBasePoint.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lvRotationAngle.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lvDestinationPoint.Dock = System.Windows.Forms.DockStyle.Fill;

		this.m_lvNetworks.Hide();
		this.m_lvBasePoint.Hide();
		this.m_lvRotationAngle.Hide();
		this.m_lvDestinationPoint.Hide();

		this.m_btnBack.Hide();
		this.m_btnPick.Hide();

		this.m_btnNext.Enabled = false;

		// Starts with no confirmed point number, so the first non-empty entry always triggers a
		// lookup.
		this.m_iCurrentPN = 0;

		this.m_sptBP = new SurveyPoint();
		this.m_sptDP = new SurveyPoint();



		// --- String Literals --- //

		this.m_btnSelectNetwork.Text = Properties.Resources.STRING_SELECT_SURVEY_NETWORK;
		this.m_btnBasePoint.Text = Properties.Resources.STRING_BASE_POINT;
		this.m_btnRotationAngle.Text = Properties.Resources.STRING_ROTATION_ANGLE;
		this.m_btnDestinationPoint.Text = Properties.Resources.STRING_DESTINATION_POINT;

		this.m_btnBack.Text = Properties.Resources.STRING_BACK;
		this.m_btnCancel.Text = Properties.Resources.STRING_CANCEL;
		this.m_btnNext.Text = Properties.Resources.STRING_NEXT;
		this.m_btnPick.Text = Properties.Resources.STRING_PICK_IN_DRAWING;

		this.m_colNetworkName.Text = Properties.Resources.STRING_NAME;

		this.m_lvNetworks.SmallImageList = m_il;
		this.m_lviNetworkName = new ListViewItem(Properties.Resources.STRING_NAME);

		this.m_btnSelectNetwork.Image = null;
		this.m_btnBasePoint.Image = null;
		this.toolStripSeparator3.Image = null;

		this.m_colBP_Property.Text = Properties.Resources.STRING_PROPERTY;
		this.m_colBP_Property.Width = 200;
		this.m_colBP_Value.Text = Properties.Resources.STRING_VALUE;
		this.m_colBP_Value.Width = 200;

		// kUInt32 limits point numbers to unsigned values, matching the uint cast in the lookup.
		this.m_pvBP_PointNumber.setDataType(UserControl_PropertyValue.kUInt32);
		this.m_pvBP_PointNumber.showPicker(false);
		this.m_pvBP_PointNumber.setTextAlign(1);
		this.m_pvBP_PointNumber.setBoldFont(true);

		this.m_pvBP_Name.setDataType(UserControl_PropertyValue.kString);
		this.m_pvBP_Name.showPicker(false);
		this.m_pvBP_Name.setTextAlign(0);
		// The name is read-only because the form only fills it and never reads it back.
		this.m_pvBP_Name.setReadOnly(true);
		this.m_pvBP_Name.setBoldFont(true);

		this.m_pvBP_Easting.setDataType(UserControl_PropertyValue.kDouble);
		this.m_pvBP_Easting.showPicker(false);
		this.m_pvBP_Easting.setTextAlign(1);
		this.m_pvBP_Easting.setBoldFont(true);

		this.m_pvBP_Northing.setDataType(UserControl_PropertyValue.kDouble);
		this.m_pvBP_Northing.showPicker(false);
		this.m_pvBP_Northing.setTextAlign(1);
		this.m_pvBP_Northing.setBoldFont(true);

		// Elevation, description, latitude and longitude get no data type. They are display-only
		// and filled from database results.
		this.m_pvBP_Elevation.showPicker(false);
		this.m_pvBP_Elevation.setTextAlign(1);
		this.m_pvBP_Elevation.setReadOnly(true);
		this.m_pvBP_Elevation.setBoldFont(true);

		this.m_pvBP_Desc.showPicker(false);
		this.m_pvBP_Desc.setDataType(UserControl_PropertyValue.kString);
		this.m_pvBP_Desc.setTextAlign(0);
		this.m_pvBP_Desc.setReadOnly(true);
		this.m_pvBP_Desc.setBoldFont(true);

		this.m_pvBP_Latitude.showPicker(false);
		this.m_pvBP_Latitude.setTextAlign(1);
		this.m_pvBP_Latitude.setReadOnly(true);
		this.m_pvBP_Latitude.setBoldFont(true);

		this.m_pvBP_Longitude.showPicker(false);
		this.m_pvBP_Longitude.setTextAlign(1);
		this.m_pvBP_Longitude.setReadOnly(true);
		this.m_pvBP_Longitude.setBoldFont(true);

		// Each row is a label item plus one empty subitem. The editor, not the subitem text, shows
		// the value.
		this.m_lviBP_PointNumber = new ListViewItem(Properties.Resources.STRING_POINT_NUMBER);
		this.m_lviBP_PointNumber_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Name = new ListViewItem(Properties.Resources.STRING_NAME);
		this.m_lviBP_Name_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Easting = new ListViewItem(Properties.Resources.STRING_EASTING);
		this.m_lviBP_Easting_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Northing = new ListViewItem(Properties.Resources.STRING_NORTHING);
		this.m_lviBP_Northing_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Elevation = new ListViewItem(Properties.Resources.STRING_ELEVATION);
		this.m_lviBP_Elevation_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Desc = new ListViewItem(Properties.Resources.STRING_DESCRIPTION);
		this.m_lviBP_Desc_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Latitude = new ListViewItem(Properties.Resources.STRING_LATITUDE);
		this.m_lviBP_Latitude_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_Longitude = new ListViewItem(Properties.Resources.STRING_LONGITUDE);
		this.m_lviBP_Longitude_Value = new ListViewItem.ListViewSubItem();

		this.m_lviBP_PointNumber.SubItems.Add(m_lviBP_PointNumber_Value);
		this.m_lviBP_Name.SubItems.Add(m_lviBP_Name_Value);
		this.m_lviBP_Easting.SubItems.Add(m_lviBP_Easting_Value);
		this.m_lviBP_Northing.SubItems.Add(m_lviBP_Northing_Value);
		this.m_lviBP_Elevation.SubItems.Add(m_lviBP_Elevation_Value);
		this.m_lviBP_Desc.SubItems.Add(m_lviBP_Desc_Value);
		this.m_lviBP_Latitude.SubItems.Add(m_lviBP_Latitude_Value);
		this.m_lviBP_Longitude.SubItems.Add(m_lviBP_Longitude_Value);

		this.m_lvBasePoint.Items.Add(m_lviBP_PointNumber);
		this.m_lvBasePoint.Items.Add(m_lviBP_Name);
		this.m_lvBasePoint.Items.Add(m_lviBP_Easting);
		this.m_lvBasePoint.Items.Add(m_lviBP_Northing);
		this.m_lvBasePoint.Items.Add(m_lviBP_Elevation);
		this.m_lvBasePoint.Items.Add(m_lviBP_Desc);
		this.m_lvBasePoint.Items.Add(m_lviBP_Latitude);
		this.m_lvBasePoint.Items.Add(m_lviBP_Longitude);

		// Adding an editor to the list view's Controls moves it out of the form's Controls, where
		// the designer placed it. Its Location is then relative to the list view, which is the
		// coordinate space the subitem Bounds use.
		this.m_lvBasePoint.Controls.Add(m_pvBP_PointNumber);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Name);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Easting);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Northing);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Elevation);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Desc);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Latitude);
		this.m_lvBasePoint.Controls.Add(m_pvBP_Longitude);

		this.m_colRA_Property.Text = Properties.Resources.STRING_PROPERTY;
		this.m_colRA_Property.Width = 200;
		this.m_colRA_Value.Text = Properties.Resources.STRING_VALUE;
		this.m_colRA_Value.Width = 200;

		this.m_pvRA_RotationAngle.setDataType(UserControl_PropertyValue.kAngle);
		// The rotation editor uses the drawing's angle unit, which is the unit the Pick handler
		// converts into.
		this.m_pvRA_RotationAngle.setAngleUnit(m_c3d.getAngleUnit());
		this.m_pvRA_RotationAngle.showPicker(false);
		this.m_pvRA_RotationAngle.setTextAlign(1);
		this.m_pvRA_RotationAngle.setBoldFont(true);

		this.m_lviRA_RotationAngle = new ListViewItem(Properties.Resources.STRING_ROTATION_ANGLE);
		this.m_lviRA_RotationAngle_Value = new ListViewItem.ListViewSubItem();

		this.m_lviRA_RotationAngle.SubItems.Add(m_lviRA_RotationAngle_Value);

		this.m_lvRotationAngle.Items.Add(m_lviRA_RotationAngle);

		this.m_lvRotationAngle.Controls.Add(m_pvRA_RotationAngle);

		this.m_colDP_Property.Text = Properties.Resources.STRING_PROPERTY;
		this.m_colDP_Property.Width = 200;
		this.m_colDP_Value.Text = Properties.Resources.STRING_VALUE;
		this.m_colDP_Value.Width = 200;

		this.m_pvDP_Easting.setDataType(UserControl_PropertyValue.kDouble);
		this.m_pvDP_Easting.showPicker(false);
		this.m_pvDP_Easting.setTextAlign(1);
		this.m_pvDP_Easting.setBoldFont(true);

		this.m_pvDP_Northing.setDataType(UserControl_PropertyValue.kDouble);
		this.m_pvDP_Northing.showPicker(false);
		this.m_pvDP_Northing.setTextAlign(1);
		this.m_pvDP_Northing.setBoldFont(true);

		this.m_pvDP_Latitude.showPicker(false);
		this.m_pvDP_Latitude.setTextAlign(1);
		this.m_pvDP_Latitude.setReadOnly(true);
		this.m_pvDP_Latitude.setBoldFont(true);

		this.m_pvDP_Longitude.showPicker(false);
		this.m_pvDP_Longitude.setTextAlign(1);
		this.m_pvDP_Longitude.setReadOnly(true);
		this.m_pvDP_Longitude.setBoldFont(true);

		this.m_pvDP_DatumShift.setDataType(UserControl_PropertyValue.kDouble);
		this.m_pvDP_DatumShift.showPicker(false);
		this.m_pvDP_DatumShift.setTextAlign(1);
		this.m_pvDP_DatumShift.setBoldFont(true);

		this.m_lviDP_Easting = new ListViewItem(Properties.Resources.STRING_EASTING);
		this.m_lviDP_Easting_Value = new ListViewItem.ListViewSubItem();

		this.m_lviDP_Northing = new ListViewItem(Properties.Resources.STRING_NORTHING);
		this.m_lviDP_Northing_Value = new ListViewItem.ListViewSubItem();

		this.m_lviDP_Latitude = new ListViewItem(Properties.Resources.STRING_LATITUDE);
		this.m_lviDP_Latitude_Value = new ListViewItem.ListViewSubItem();

		this.m_lviDP_Longitude = new ListViewItem(Properties.Resources.STRING_LONGITUDE);
		this.m_lviDP_Longitude_Value = new ListViewItem.ListViewSubItem();

		this.m_lviDP_DatumShift = new ListViewItem(Properties.Resources.STRING_DATUM_SHIFT);
		this.m_lviDP_DatumShift_Value = new ListViewItem.ListViewSubItem();

		this.m_lviDP_Easting.SubItems.Add(m_lviDP_Easting_Value);
		this.m_lviDP_Northing.SubItems.Add(m_lviDP_Northing_Value);
		this.m_lviDP_DatumShift.SubItems.Add(m_lviDP_DatumShift_Value);
		this.m_lviDP_Latitude.SubItems.Add(m_lviDP_Latitude_Value);
		this.m_lviDP_Longitude.SubItems.Add(m_lviDP_Longitude_Value);

		// The order rows are added decides the on-screen order: latitude and longitude come before
		// datum shift, unlike the order the subitems were attached.
		this.m_lvDestinationPoint.Items.Add(m_lviDP_Easting);
		this.m_lvDestinationPoint.Items.Add(m_lviDP_Northing);
		this.m_lvDestinationPoint.Items.Add(m_lviDP_Latitude);
		this.m_lvDestinationPoint.Items.Add(m_lviDP_Longitude);
		this.m_lvDestinationPoint.Items.Add(m_lviDP_DatumShift);

		this.m_lvDestinationPoint.Controls.Add(m_pvDP_Easting);
		this.m_lvDestinationPoint.Controls.Add(m_pvDP_Northing);
		this.m_lvDestinationPoint.Controls.Add(m_pvDP_Latitude);
		this.m_lvDestinationPoint.Controls.Add(m_pvDP_Longitude);
		this.m_lvDestinationPoint.Controls.Add(m_pvDP_DatumShift);

		this.m_lviNetworkName = new ListViewItem(Properties.Resources.STRING_NAME);



		// The list views follow their columns' widths from here on: Mono raises the width events
		// as the designer and the lines above set the widths, before the editors exist.
		this.m_lvBasePoint.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.m_lvBasePoint_ColumnWidthChanged);
		this.m_lvBasePoint.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.m_lvBasePoint_ColumnWidthChanging);
		this.m_lvDestinationPoint.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.m_lvDestinationPoint_ColumnWidthChanged);
		this.m_lvDestinationPoint.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.m_lvDestinationPoint_ColumnWidthChanging);
		this.m_lvRotationAngle.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.m_lvRotationAngle_ColumnWidthChanged);
		this.m_lvRotationAngle.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.m_lvRotationAngle_ColumnWidthChanging);

		setSelectNetworkUI();
	}


	/// <summary>
	/// Sets progress as a cumulative level: 0 clears all steps, 1 marks the network, 2 adds the
	/// base point, 3 adds the rotation angle. For example, setCompletedTask(2) leaves the rotation
	/// step false even if it was true before. Any other value changes nothing.
	/// </summary>
	public void setCompletedTask(int iTask)
	{
		switch (iTask)
		{
			case 0:
				m_bTaskNetwork = false;
				m_bTaskBasePoint = false;
				m_bTaskRotationAngle = false;
				break;
			case 1:
				m_bTaskNetwork = true;
				m_bTaskBasePoint = false;
				m_bTaskRotationAngle = false;
				break;
			case 2:
				m_bTaskNetwork = true;
				m_bTaskBasePoint = true;
				m_bTaskRotationAngle = false;
				break;
			case 3:
				m_bTaskNetwork = true;
				m_bTaskBasePoint = true;
				m_bTaskRotationAngle = true;
				break;
			default:
				break;
		}
	}


	/// <summary>
	/// Shows the network page. The current step gets image 8, and each toolbar button after it is
	/// enabled only when the step before it is done. The network list is rebuilt from the database
	/// on every visit.
	/// </summary>
	private void setSelectNetworkUI()
	{
		m_bSelectNetworkButton = true;
		m_bBasePointButton = false;
		m_bRotationAngleButton = false;
		m_bDestinationPointButton = false;

		m_btnSelectNetwork.Image = m_il.Images[8];
		m_btnBasePoint.Image = null;
		m_btnRotationAngle.Image = null;
		m_btnDestinationPoint.Image = null;

		m_btnSelectNetwork.Checked = true;
		m_btnBasePoint.Checked = false;
		m_btnRotationAngle.Checked = false;
		m_btnDestinationPoint.Checked = false;

		// The first step is always reachable, so the user can go back and choose another network
		// at any time.
		m_btnSelectNetwork.Enabled = true;

		if (m_bTaskNetwork)
		{
			m_btnBasePoint.Enabled = true;
		}
		else
		{
			m_btnBasePoint.Enabled = false;
		}

		if (m_bTaskBasePoint)
		{
			m_btnRotationAngle.Enabled = true;
		}
		else
		{
			m_btnRotationAngle.Enabled = false;
		}

		if (m_bTaskRotationAngle)
		{
			m_btnDestinationPoint.Enabled = true;
		}
		else
		{
			m_btnDestinationPoint.Enabled = false;
		}

		m_lvNetworks.Show();
		m_lvBasePoint.Hide();
		m_lvRotationAngle.Hide();
		m_lvDestinationPoint.Hide();

		m_btnBack.Hide();
		m_btnNext.Show();
		m_btnPick.Hide();

		m_btnNext.Text = Properties.Resources.STRING_NEXT;

		// Called last because it decides whether Next is enabled, based on what is still selected
		// in the list.
		initializeNetworksList();
	}


	/// <summary>
	/// Shows the base-point page. Earlier steps get image 12 and this step gets image 8. Next is
	/// allowed only when both easting and northing hold text, so returning to a filled page keeps
	/// Next enabled.
	/// </summary>
	private void setBasePointUI()
	{
		m_bSelectNetworkButton = false;
		m_bBasePointButton = true;
		m_bRotationAngleButton = false;
		m_bDestinationPointButton = false;

		m_btnSelectNetwork.Image = m_il.Images[12];
		m_btnBasePoint.Image = m_il.Images[8];
		m_btnRotationAngle.Image = null;
		m_btnDestinationPoint.Image = null;

		m_btnSelectNetwork.Checked = false;
		m_btnBasePoint.Checked = true;
		m_btnRotationAngle.Checked = false;
		m_btnDestinationPoint.Checked = false;

		m_btnSelectNetwork.Enabled = true;

		if (m_bTaskNetwork)
		{
			m_btnBasePoint.Enabled = true;
		}
		else
		{
			m_btnBasePoint.Enabled = false;
		}

		if (m_bTaskBasePoint)
		{
			m_btnRotationAngle.Enabled = true;
		}
		else
		{
			m_btnRotationAngle.Enabled = false;
		}

		if (m_bTaskRotationAngle)
		{
			m_btnDestinationPoint.Enabled = true;
		}
		else
		{
			m_btnDestinationPoint.Enabled = false;
		}

		m_lvNetworks.Hide();
		m_lvBasePoint.Show();
		m_lvRotationAngle.Hide();
		m_lvDestinationPoint.Hide();

		m_btnBack.Show();
		m_btnNext.Show();
		m_btnPick.Show();

		m_btnNext.Text = Properties.Resources.STRING_NEXT;
		m_btnPick.Text = Properties.Resources.STRING_PICK_IN_DRAWING;

		if (m_pvBP_Northing.getText() == "" || m_pvBP_Easting.getText() == "")
		{
			m_btnNext.Enabled = false;
		}
		else
		{
			m_btnNext.Enabled = true;
		}

		// The editors are positioned again each time the page is shown, because cell bounds are
		// only meaningful once the list is visible.
		layoutBasePointListView();
	}


	/// <summary>
	/// Shows the rotation page, with Next enabled only when an angle has been entered or picked.
	/// </summary>
	private void setRotationAngleUI()
	{
		m_bSelectNetworkButton = false;
		m_bBasePointButton = false;
		m_bRotationAngleButton = true;
		m_bDestinationPointButton = false;

		m_btnSelectNetwork.Image = m_il.Images[12];
		m_btnBasePoint.Image = m_il.Images[12];
		m_btnRotationAngle.Image = m_il.Images[8];
		m_btnDestinationPoint.Image = null;

		m_btnSelectNetwork.Checked = false;
		m_btnBasePoint.Checked = false;
		m_btnRotationAngle.Checked = true;
		m_btnDestinationPoint.Checked = false;

		m_btnSelectNetwork.Enabled = true;

		if (m_bTaskNetwork)
		{
			m_btnBasePoint.Enabled = true;
		}
		else
		{
			m_btnBasePoint.Enabled = false;
		}

		if (m_bTaskBasePoint)
		{
			m_btnRotationAngle.Enabled = true;
		}
		else
		{
			m_btnRotationAngle.Enabled = false;
		}

		if (m_bTaskRotationAngle)
		{
			m_btnDestinationPoint.Enabled = true;
		}
		else
		{
			m_btnDestinationPoint.Enabled = false;
		}

		m_lvNetworks.Hide();
		m_lvBasePoint.Hide();
		m_lvRotationAngle.Show();
		m_lvDestinationPoint.Hide();

		m_btnBack.Show();
		m_btnNext.Show();
		m_btnPick.Show();

		m_btnPick.Text = Properties.Resources.STRING_PICK_IN_DRAWING;
		m_btnNext.Text = Properties.Resources.STRING_NEXT;

		if (m_pvRA_RotationAngle.getText() == "")
		{
			m_btnNext.Enabled = false;
		}
		else
		{
			m_btnNext.Enabled = true;
		}

		layoutRotationAngleListView();
	}


	/// <summary>
	/// Shows the final page. Next becomes Finish, and it is enabled only when both destination
	/// coordinates hold text.
	/// </summary>
	private void setDestinationPointUI()
	{
		m_bSelectNetworkButton = false;
		m_bBasePointButton = false;
		m_bRotationAngleButton = false;
		m_bDestinationPointButton = true;

		m_btnSelectNetwork.Image = m_il.Images[12];
		m_btnBasePoint.Image = m_il.Images[12];
		m_btnRotationAngle.Image = m_il.Images[12];
		m_btnDestinationPoint.Image = m_il.Images[8];

		m_btnSelectNetwork.Checked = false;
		m_btnBasePoint.Checked = false;
		m_btnRotationAngle.Checked = false;
		m_btnDestinationPoint.Checked = true;

		m_btnSelectNetwork.Enabled = true;

		if (m_bTaskNetwork)
		{
			m_btnBasePoint.Enabled = true;
		}
		else
		{
			m_btnBasePoint.Enabled = false;
		}

		if (m_bTaskBasePoint)
		{
			m_btnRotationAngle.Enabled = true;
		}
		else
		{
			m_btnRotationAngle.Enabled = false;
		}

		if (m_bTaskRotationAngle)
		{
			m_btnDestinationPoint.Enabled = true;
		}
		else
		{
			m_btnDestinationPoint.Enabled = false;
		}

		m_lvNetworks.Hide();
		m_lvBasePoint.Hide();
		m_lvRotationAngle.Hide();
		m_lvDestinationPoint.Show();

		m_btnPick.Show();
		m_btnBack.Show();
		m_btnNext.Show();

		m_btnPick.Text = Properties.Resources.STRING_PICK_IN_DRAWING;
		m_btnNext.Text = Properties.Resources.STRING_FINISH;

		if (m_pvDP_Northing.getText() == "" || m_pvDP_Easting.getText() == "")
		{
			m_btnNext.Enabled = false;
		}
		else
		{
			m_btnNext.Enabled = true;
		}

		layoutDestinationPointListView();
	}


	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TranslateNetwork));
		this.m_il = new System.Windows.Forms.ImageList(components);
		this.m_panel = new System.Windows.Forms.Panel();
		this.m_btnPick = new System.Windows.Forms.Button();
		this.m_btnBack = new System.Windows.Forms.Button();
		this.m_btnNext = new System.Windows.Forms.Button();
		this.m_btnCancel = new System.Windows.Forms.Button();
		this.m_lvNetworks = new System.Windows.Forms.ListView();
		this.m_colNetworkName = new System.Windows.Forms.ColumnHeader();
		this.m_lvBasePoint = new System.Windows.Forms.ListView();
		this.m_colBP_Property = new System.Windows.Forms.ColumnHeader();
		this.m_colBP_Value = new System.Windows.Forms.ColumnHeader();
		this.m_btnSelectNetwork = new System.Windows.Forms.ToolStripButton();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.m_btnBasePoint = new System.Windows.Forms.ToolStripButton();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.m_btnDestinationPoint = new System.Windows.Forms.ToolStripButton();
		this.m_toolStrip = new System.Windows.Forms.ToolStrip();
		this.m_btnBlank = new System.Windows.Forms.ToolStripButton();
		this.m_btnRotationAngle = new System.Windows.Forms.ToolStripButton();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.m_lvDestinationPoint = new System.Windows.Forms.ListView();
		this.m_colDP_Property = new System.Windows.Forms.ColumnHeader();
		this.m_colDP_Value = new System.Windows.Forms.ColumnHeader();
		this.m_lvRotationAngle = new System.Windows.Forms.ListView();
		this.m_colRA_Property = new System.Windows.Forms.ColumnHeader();
		this.m_colRA_Value = new System.Windows.Forms.ColumnHeader();
		this.m_pvRA_RotationAngle = new UserControl_PropertyValue();
		this.m_pvDP_Longitude = new UserControl_PropertyValue();
		this.m_pvDP_Latitude = new UserControl_PropertyValue();
		this.m_pvDP_DatumShift = new UserControl_PropertyValue();
		this.m_pvDP_Northing = new UserControl_PropertyValue();
		this.m_pvDP_Easting = new UserControl_PropertyValue();
		this.m_pvBP_Easting = new UserControl_PropertyValue();
		this.m_pvBP_Name = new UserControl_PropertyValue();
		this.m_pvBP_Longitude = new UserControl_PropertyValue();
		this.m_pvBP_Latitude = new UserControl_PropertyValue();
		this.m_pvBP_Desc = new UserControl_PropertyValue();
		this.m_pvBP_Elevation = new UserControl_PropertyValue();
		this.m_pvBP_Northing = new UserControl_PropertyValue();
		this.m_pvBP_PointNumber = new UserControl_PropertyValue();
		this.m_panel.SuspendLayout();
		this.m_toolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// m_il
		// 
		this.m_il.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		this.m_il.ImageSize = new System.Drawing.Size(16, 16);
		this.m_il.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// m_panel
		// 
		this.m_panel.Controls.Add(this.m_btnPick);
		this.m_panel.Controls.Add(this.m_btnBack);
		this.m_panel.Controls.Add(this.m_btnNext);
		this.m_panel.Controls.Add(this.m_btnCancel);
		this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.m_panel.Location = new System.Drawing.Point(0, 389);
		this.m_panel.Name = "m_panel";
		this.m_panel.Size = new System.Drawing.Size(634, 59);
		this.m_panel.TabIndex = 5;
		// 
		// m_btnPick
		// 
		this.m_btnPick.Location = new System.Drawing.Point(10, 24);
		this.m_btnPick.Name = "m_btnPick";
		this.m_btnPick.Size = new System.Drawing.Size(121, 23);
		this.m_btnPick.TabIndex = 3;
		this.m_btnPick.Text = "m_btnPick";
		this.m_btnPick.UseVisualStyleBackColor = true;
		this.m_btnPick.Click += new System.EventHandler(this.m_btnPick_Click);
		// 
		// m_btnBack
		// 
		this.m_btnBack.Location = new System.Drawing.Point(228, 24);
		this.m_btnBack.Name = "m_btnBack";
		this.m_btnBack.Size = new System.Drawing.Size(121, 23);
		this.m_btnBack.TabIndex = 2;
		this.m_btnBack.Text = "m_btnBack";
		this.m_btnBack.UseVisualStyleBackColor = true;
		this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
		// 
		// m_btnNext
		// 
		this.m_btnNext.Location = new System.Drawing.Point(355, 24);
		this.m_btnNext.Name = "m_btnNext";
		this.m_btnNext.Size = new System.Drawing.Size(121, 23);
		this.m_btnNext.TabIndex = 1;
		this.m_btnNext.Text = "m_btnNext";
		this.m_btnNext.UseVisualStyleBackColor = true;
		this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
		// 
		// m_btnCancel
		// 
		this.m_btnCancel.Location = new System.Drawing.Point(504, 24);
		this.m_btnCancel.Name = "m_btnCancel";
		this.m_btnCancel.Size = new System.Drawing.Size(121, 23);
		this.m_btnCancel.TabIndex = 0;
		this.m_btnCancel.Text = "m_btnCancel";
		this.m_btnCancel.UseVisualStyleBackColor = true;
		this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
		// 
		// m_lvNetworks
		// 
		this.m_lvNetworks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colNetworkName});
		this.m_lvNetworks.FullRowSelect = true;
		this.m_lvNetworks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.m_lvNetworks.Location = new System.Drawing.Point(108, 250);
		this.m_lvNetworks.MultiSelect = false;
		this.m_lvNetworks.Name = "m_lvNetworks";
		this.m_lvNetworks.Size = new System.Drawing.Size(247, 103);
		this.m_lvNetworks.TabIndex = 6;
		this.m_lvNetworks.UseCompatibleStateImageBehavior = false;
		this.m_lvNetworks.View = System.Windows.Forms.View.Details;
		this.m_lvNetworks.Click += new System.EventHandler(this.m_lvNetworks_Click);
		// 
		// m_colNetworkName
		// 
		this.m_colNetworkName.Width = 258;
		// 
		// m_lvBasePoint
		// 
		this.m_lvBasePoint.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
		this.m_lvBasePoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colBP_Property,
            this.m_colBP_Value});
		this.m_lvBasePoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.m_lvBasePoint.FullRowSelect = true;
		this.m_lvBasePoint.GridLines = true;
		this.m_lvBasePoint.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.m_lvBasePoint.Location = new System.Drawing.Point(108, 12);
		this.m_lvBasePoint.MultiSelect = false;
		this.m_lvBasePoint.Name = "m_lvBasePoint";
		this.m_lvBasePoint.Scrollable = false;
		this.m_lvBasePoint.Size = new System.Drawing.Size(247, 232);
		this.m_lvBasePoint.TabIndex = 9;
		this.m_lvBasePoint.UseCompatibleStateImageBehavior = false;
		this.m_lvBasePoint.View = System.Windows.Forms.View.Details;
		this.m_lvBasePoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lvBasePoint_MouseMove);
		// 
		// m_colBP_Property
		// 
		this.m_colBP_Property.Width = 149;
		// 
		// m_colBP_Value
		// 
		this.m_colBP_Value.Width = 243;
		// 
		// m_btnSelectNetwork
		// 
		this.m_btnSelectNetwork.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnSelectNetwork.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_btnSelectNetwork.Name = "m_btnSelectNetwork";
		this.m_btnSelectNetwork.Size = new System.Drawing.Size(110, 19);
		this.m_btnSelectNetwork.Text = "xxSelect Network";
		this.m_btnSelectNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnSelectNetwork.Click += new System.EventHandler(this.m_btnSelectNetwork_Click);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(110, 6);
		// 
		// m_btnBasePoint
		// 
		this.m_btnBasePoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnBasePoint.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_btnBasePoint.Name = "m_btnBasePoint";
		this.m_btnBasePoint.Size = new System.Drawing.Size(110, 19);
		this.m_btnBasePoint.Text = "xxBase Point";
		this.m_btnBasePoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnBasePoint.Click += new System.EventHandler(this.m_btnBasePoint_Click);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(110, 6);
		// 
		// m_btnDestinationPoint
		// 
		this.m_btnDestinationPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnDestinationPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_btnDestinationPoint.Name = "m_btnDestinationPoint";
		this.m_btnDestinationPoint.Size = new System.Drawing.Size(110, 19);
		this.m_btnDestinationPoint.Text = "xxDestination Point";
		this.m_btnDestinationPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnDestinationPoint.Click += new System.EventHandler(this.m_btnDestinationPoint_Click);
		// 
		// m_toolStrip
		// 
		this.m_toolStrip.Dock = System.Windows.Forms.DockStyle.Left;
		this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnBlank,
            this.m_btnSelectNetwork,
            this.toolStripSeparator2,
            this.m_btnBasePoint,
            this.toolStripSeparator3,
            this.m_btnRotationAngle,
            this.toolStripSeparator1,
            this.m_btnDestinationPoint});
		this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
		this.m_toolStrip.Name = "m_toolStrip";
		this.m_toolStrip.Size = new System.Drawing.Size(113, 389);
		this.m_toolStrip.TabIndex = 0;
		this.m_toolStrip.Text = "toolStrip1";
		this.m_toolStrip.Click += new System.EventHandler(this.m_btnRotationAngle_Click);
		// 
		// m_btnBlank
		// 
		this.m_btnBlank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.m_btnBlank.Enabled = false;
		this.m_btnBlank.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_btnBlank.Name = "m_btnBlank";
		this.m_btnBlank.Size = new System.Drawing.Size(110, 19);
		this.m_btnBlank.Text = "   ";
		// 
		// m_btnRotationAngle
		// 
		this.m_btnRotationAngle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnRotationAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_btnRotationAngle.Name = "m_btnRotationAngle";
		this.m_btnRotationAngle.Size = new System.Drawing.Size(110, 19);
		this.m_btnRotationAngle.Text = "xxRotation Angle";
		this.m_btnRotationAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.m_btnRotationAngle.Click += new System.EventHandler(this.m_btnRotationAngle_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(110, 6);
		// 
		// m_lvDestinationPoint
		// 
		this.m_lvDestinationPoint.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
		this.m_lvDestinationPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colDP_Property,
            this.m_colDP_Value});
		this.m_lvDestinationPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.m_lvDestinationPoint.FullRowSelect = true;
		this.m_lvDestinationPoint.GridLines = true;
		this.m_lvDestinationPoint.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.m_lvDestinationPoint.Location = new System.Drawing.Point(390, 12);
		this.m_lvDestinationPoint.MultiSelect = false;
		this.m_lvDestinationPoint.Name = "m_lvDestinationPoint";
		this.m_lvDestinationPoint.Scrollable = false;
		this.m_lvDestinationPoint.Size = new System.Drawing.Size(222, 232);
		this.m_lvDestinationPoint.TabIndex = 17;
		this.m_lvDestinationPoint.UseCompatibleStateImageBehavior = false;
		this.m_lvDestinationPoint.View = System.Windows.Forms.View.Details;
		this.m_lvDestinationPoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lvDestinationPoint_MouseMove);
		// 
		// m_colDP_Property
		// 
		this.m_colDP_Property.Width = 108;
		// 
		// m_colDP_Value
		// 
		this.m_colDP_Value.Width = 243;
		// 
		// m_lvRotationAngle
		// 
		this.m_lvRotationAngle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
		this.m_lvRotationAngle.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colRA_Property,
            this.m_colRA_Value});
		this.m_lvRotationAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.m_lvRotationAngle.FullRowSelect = true;
		this.m_lvRotationAngle.GridLines = true;
		this.m_lvRotationAngle.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.m_lvRotationAngle.Location = new System.Drawing.Point(390, 250);
		this.m_lvRotationAngle.MultiSelect = false;
		this.m_lvRotationAngle.Name = "m_lvRotationAngle";
		this.m_lvRotationAngle.Scrollable = false;
		this.m_lvRotationAngle.Size = new System.Drawing.Size(222, 103);
		this.m_lvRotationAngle.TabIndex = 18;
		this.m_lvRotationAngle.UseCompatibleStateImageBehavior = false;
		this.m_lvRotationAngle.View = System.Windows.Forms.View.Details;
		this.m_lvRotationAngle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lvRotationAngle_MouseMove);
		// 
		// m_colRA_Property
		// 
		this.m_colRA_Property.Width = 120;
		// 
		// m_colRA_Value
		// 
		this.m_colRA_Value.Width = 243;
		// 
		// m_pvRA_RotationAngle
		// 
		this.m_pvRA_RotationAngle.Location = new System.Drawing.Point(404, 305);
		this.m_pvRA_RotationAngle.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvRA_RotationAngle.Name = "m_pvRA_RotationAngle";
		this.m_pvRA_RotationAngle.Size = new System.Drawing.Size(188, 16);
		this.m_pvRA_RotationAngle.TabIndex = 12;
		// 
		// m_pvDP_Longitude
		// 
		this.m_pvDP_Longitude.Location = new System.Drawing.Point(404, 140);
		this.m_pvDP_Longitude.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvDP_Longitude.Name = "m_pvDP_Longitude";
		this.m_pvDP_Longitude.Size = new System.Drawing.Size(188, 16);
		this.m_pvDP_Longitude.TabIndex = 12;
		this.m_pvDP_Longitude.Leave += new System.EventHandler(this.m_pvDP_Longitude_Leave);
		// 
		// m_pvDP_Latitude
		// 
		this.m_pvDP_Latitude.Location = new System.Drawing.Point(404, 118);
		this.m_pvDP_Latitude.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvDP_Latitude.Name = "m_pvDP_Latitude";
		this.m_pvDP_Latitude.Size = new System.Drawing.Size(188, 16);
		this.m_pvDP_Latitude.TabIndex = 12;
		this.m_pvDP_Latitude.Leave += new System.EventHandler(this.m_pvDP_Latitude_Leave);
		// 
		// m_pvDP_DatumShift
		// 
		this.m_pvDP_DatumShift.Location = new System.Drawing.Point(404, 96);
		this.m_pvDP_DatumShift.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvDP_DatumShift.Name = "m_pvDP_DatumShift";
		this.m_pvDP_DatumShift.Size = new System.Drawing.Size(188, 16);
		this.m_pvDP_DatumShift.TabIndex = 12;
		this.m_pvDP_DatumShift.Leave += new System.EventHandler(this.m_pvDP_DatumShift_Leave);
		// 
		// m_pvDP_Northing
		// 
		this.m_pvDP_Northing.Location = new System.Drawing.Point(404, 73);
		this.m_pvDP_Northing.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvDP_Northing.Name = "m_pvDP_Northing";
		this.m_pvDP_Northing.Size = new System.Drawing.Size(188, 16);
		this.m_pvDP_Northing.TabIndex = 11;
		this.m_pvDP_Northing.Leave += new System.EventHandler(this.m_pvDP_Northing_Leave);
		// 
		// m_pvDP_Easting
		// 
		this.m_pvDP_Easting.Location = new System.Drawing.Point(404, 50);
		this.m_pvDP_Easting.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvDP_Easting.Name = "m_pvDP_Easting";
		this.m_pvDP_Easting.Size = new System.Drawing.Size(188, 16);
		this.m_pvDP_Easting.TabIndex = 10;
		this.m_pvDP_Easting.Leave += new System.EventHandler(this.m_pvDP_Easting_Leave);
		// 
		// m_pvBP_Easting
		// 
		this.m_pvBP_Easting.Location = new System.Drawing.Point(124, 96);
		this.m_pvBP_Easting.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Easting.Name = "m_pvBP_Easting";
		this.m_pvBP_Easting.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Easting.TabIndex = 12;
		this.m_pvBP_Easting.Leave += new System.EventHandler(this.m_pvBP_Easting_Leave);
		// 
		// m_pvBP_Name
		// 
		this.m_pvBP_Name.Location = new System.Drawing.Point(124, 73);
		this.m_pvBP_Name.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Name.Name = "m_pvBP_Name";
		this.m_pvBP_Name.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Name.TabIndex = 11;
		// 
		// m_pvBP_Longitude
		// 
		this.m_pvBP_Longitude.Location = new System.Drawing.Point(124, 210);
		this.m_pvBP_Longitude.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Longitude.Name = "m_pvBP_Longitude";
		this.m_pvBP_Longitude.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Longitude.TabIndex = 13;
		// 
		// m_pvBP_Latitude
		// 
		this.m_pvBP_Latitude.Location = new System.Drawing.Point(124, 188);
		this.m_pvBP_Latitude.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Latitude.Name = "m_pvBP_Latitude";
		this.m_pvBP_Latitude.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Latitude.TabIndex = 13;
		// 
		// m_pvBP_Desc
		// 
		this.m_pvBP_Desc.Location = new System.Drawing.Point(124, 165);
		this.m_pvBP_Desc.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Desc.Name = "m_pvBP_Desc";
		this.m_pvBP_Desc.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Desc.TabIndex = 13;
		// 
		// m_pvBP_Elevation
		// 
		this.m_pvBP_Elevation.Location = new System.Drawing.Point(124, 142);
		this.m_pvBP_Elevation.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Elevation.Name = "m_pvBP_Elevation";
		this.m_pvBP_Elevation.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Elevation.TabIndex = 13;
		// 
		// m_pvBP_Northing
		// 
		this.m_pvBP_Northing.Location = new System.Drawing.Point(124, 119);
		this.m_pvBP_Northing.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_Northing.Name = "m_pvBP_Northing";
		this.m_pvBP_Northing.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_Northing.TabIndex = 13;
		this.m_pvBP_Northing.Leave += new System.EventHandler(this.m_pvBP_Northing_Leave);
		// 
		// m_pvBP_PointNumber
		// 
		this.m_pvBP_PointNumber.Location = new System.Drawing.Point(124, 50);
		this.m_pvBP_PointNumber.MinimumSize = new System.Drawing.Size(4, 14);
		this.m_pvBP_PointNumber.Name = "m_pvBP_PointNumber";
		this.m_pvBP_PointNumber.Size = new System.Drawing.Size(188, 16);
		this.m_pvBP_PointNumber.TabIndex = 10;
		this.m_pvBP_PointNumber.Leave += new System.EventHandler(this.m_pvBP_PointNumber_Leave);
		// 
		// Form_TranslateNetwork
		// 
		this.AutoScroll = true;
		this.ClientSize = new System.Drawing.Size(634, 448);
		this.Controls.Add(this.m_pvRA_RotationAngle);
		this.Controls.Add(this.m_pvDP_Longitude);
		this.Controls.Add(this.m_pvDP_Latitude);
		this.Controls.Add(this.m_pvDP_DatumShift);
		this.Controls.Add(this.m_pvDP_Northing);
		this.Controls.Add(this.m_pvDP_Easting);
		this.Controls.Add(this.m_pvBP_Easting);
		this.Controls.Add(this.m_pvBP_Name);
		this.Controls.Add(this.m_pvBP_Longitude);
		this.Controls.Add(this.m_pvBP_Latitude);
		this.Controls.Add(this.m_pvBP_Desc);
		this.Controls.Add(this.m_pvBP_Elevation);
		this.Controls.Add(this.m_pvBP_Northing);
		this.Controls.Add(this.m_pvBP_PointNumber);
		this.Controls.Add(this.m_lvRotationAngle);
		this.Controls.Add(this.m_lvDestinationPoint);
		this.Controls.Add(this.m_lvBasePoint);
		this.Controls.Add(this.m_lvNetworks);
		this.Controls.Add(this.m_toolStrip);
		this.Controls.Add(this.m_panel);
		this.Cursor = System.Windows.Forms.Cursors.Default;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "Form_TranslateNetwork";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "xxTranslate Survey Network";
		this.m_panel.ResumeLayout(false);
		this.m_toolStrip.ResumeLayout(false);
		this.m_toolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	/// <summary>
	/// Repaints the form when it loads.
	/// </summary>
	private void Form_TranslateNetwork_Load(object sender, System.EventArgs e)
	{
		Refresh();
		return;
	}

	private void m_btnSelectNetwork_Click(object sender, EventArgs e)
	{
		setSelectNetworkUI();
	}

	private void m_btnBasePoint_Click(object sender, EventArgs e)
	{
		// Enabled is checked because the tool strip's own Click event is also routed to the
		// rotation handler. The guard keeps a page from opening through an indirect call before it
		// is unlocked.
		if (m_btnBasePoint.Enabled)
		{
			setBasePointUI();
		}
	}

	private void m_btnRotationAngle_Click(object sender, EventArgs e)
	{
		if (m_btnRotationAngle.Enabled)
		{
			setRotationAngleUI();
		}
	}

	private void m_btnDestinationPoint_Click(object sender, EventArgs e)
	{
		if (m_btnDestinationPoint.Enabled)
		{
			setDestinationPointUI();
		}
	}


	/// <summary>
	/// Rebuilds the network list from pSvNetworkNames and keeps the user's selection only if it
	/// still names the current network. The comparison ignores case, so "Net1" and "NET1" count as
	/// the same.
	/// </summary>
	public void initializeNetworksList()
	{
		// With no networks there is nothing to select, so the list is emptied and Next disabled.
		if (m_c3d.pSvNetworkNames.Length <= 0)
		{
			m_lvNetworks.Items.Clear();
			m_btnNext.Enabled = false;
			return;
		}

		if (!m_sSelectedNetwork.ToLower().Equals(m_c3d.pSvCurrentNetwork.ToLower()))
		{
			m_sSelectedNetwork = "";
			m_bNetworkSelected = false;
			m_lvNetworks.SelectedItems.Clear();
		}

		try
		{
			// The selection is read before Items.Clear, because clearing drops it. The saved name
			// is then used to find the row again in the rebuilt list.
			if (m_lvNetworks.SelectedItems.Count > 0)
			{
				for (int i = 0; i < m_lvNetworks.SelectedItems.Count; i++)
				{
					if (m_lvNetworks.SelectedItems[i].Selected)
					{
						m_sSelectedNetwork = m_lvNetworks.SelectedItems[i].Text;
						m_bNetworkSelected = true;
						m_btnNext.Enabled = true;
						break;
					}
				}
			}
			else
			{
				m_bNetworkSelected = false;
				m_btnNext.Enabled = false;
			}
			
			m_lvNetworks.Items.Clear();
			for (int i = 0; i < m_c3d.pSvNetworkNames.Length; i++)
			{
				// Image index 10 is given to every network row.
				m_lvNetworks.Items.Add(m_c3d.pSvNetworkNames[i], 10);
			}

			if (m_bNetworkSelected)
			{
				// FindItemWithText matches the first row whose text begins with the saved name.
				// The matched row is bolded, scrolled into view and selected.
				ListViewItem lvi = m_lvNetworks.FindItemWithText(m_sSelectedNetwork);
				if (lvi != null)
				{
					lvi.EnsureVisible();
					lvi.Font = new Font(lvi.Font, FontStyle.Bold);
					lvi.Selected = true;
				}
			}
		}
		catch (Autodesk.AutoCAD.Runtime.Exception e)
		{
			MessageBox.Show(e.ToString());
		}
	}

	private void m_btnCancel_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	private void m_lvNetworks_Click(object sender, System.EventArgs e)
	{
		// Nothing in this handler sets m_bNetworkSelected back to false. After one successful
		// pick, a click that leaves no row selected still leaves Next enabled.
		for (int i = 0; i < m_lvNetworks.SelectedItems.Count; i++)
		{
			if (m_lvNetworks.SelectedItems[i].Selected)
			{
				m_sSelectedNetwork = m_lvNetworks.SelectedItems[i].Text;
				m_bNetworkSelected = true;
			}
		}

		if (m_bNetworkSelected)
		{
			m_btnNext.Enabled = true;
		}
		else
		{
			m_btnNext.Enabled = false;
		}
	}

	/// <summary>
	/// Acts on whichever page is visible. The branches are checked in page order, and only one list
	/// is ever visible at a time.
	/// </summary>
	private void m_btnNext_Click(object sender, System.EventArgs e)
	{
		if (m_lvNetworks.Visible)
		{
			m_c3d.pSvCurrentNetwork = m_sSelectedNetwork;

			// Progress is set only when this step was not done yet. Calling setCompletedTask(1)
			// after the user has gone further would clear the later steps.
			if (!m_bTaskNetwork)
			{
				setCompletedTask(1);
			}

			setBasePointUI();
		}
		else if (m_lvBasePoint.Visible)
		{
			if (!m_bTaskBasePoint)
			{
				setCompletedTask(2);
			}
			setRotationAngleUI();
		}
		else if (m_lvRotationAngle.Visible)
		{
			if (!m_bTaskRotationAngle)
			{
				setCompletedTask(3);
			}
			setDestinationPointUI();
		}
		else if (m_lvDestinationPoint.Visible)
		{
			// The form is hidden before the database work, and it is closed once the translation
			// returns.
			Hide();

			// Coordinates come from the stored points. Those are updated by picks and by the
			// UpdateUI handlers, not directly from the editor text.
			double bpEasting = m_sptBP.pEasting;
			double bpNorthing = m_sptBP.pNorthing;

			double dpEasting = m_sptDP.pEasting;
			double dpNorthing = m_sptDP.pNorthing;

			// An empty editor means no rotation and no datum shift. Text is parsed with the
			// current culture, so it must use the same decimal format that ToString produced.
			double rotationAngle = 0.0;
			double datumShift = 0.0;

			if (m_pvRA_RotationAngle.getText() != "")
			{
				rotationAngle = Convert.ToDouble(m_pvRA_RotationAngle.getText());
			}

			if (m_pvDP_DatumShift.getText() != "")
			{
				datumShift = Convert.ToDouble(m_pvDP_DatumShift.getText());
			}

			m_c3d.translateSurveyNetwork(m_sSelectedNetwork, bpEasting, bpNorthing, dpEasting, dpNorthing, rotationAngle, datumShift);


			Close();
		}
	}

	/// <summary>
	/// Goes back one page. The network page has no Back button, so it has no branch here.
	/// </summary>
	private void m_btnBack_Click(object sender, System.EventArgs e)
	{
		if (m_lvBasePoint.Visible)
		{
			setSelectNetworkUI();
		}
		else if (m_lvRotationAngle.Visible)
		{
			setBasePointUI();
		}
		else if (m_lvDestinationPoint.Visible)
		{
			setRotationAngleUI();
		}
	}

	/// <summary>
	/// Completes m_sptBP from its easting and northing through getLatLongFromNorthEast. The
	/// point-number, name, elevation and description fields are cleared because a point given by
	/// coordinates has no database record behind it.
	/// </summary>
	private void setBasePointProperties()
	{
		m_sptBP = m_c3d.getLatLongFromNorthEast(m_sptBP);

		m_pvBP_PointNumber.setValue("");
		m_pvBP_Name.setValue("");
		m_pvBP_Easting.setValue(m_sptBP.pEasting.ToString());
		m_pvBP_Easting.setReadOnly(false);
		m_pvBP_Northing.setValue(m_sptBP.pNorthing.ToString());
		m_pvBP_Northing.setReadOnly(false);
		m_pvBP_Elevation.setValue("");
		m_pvBP_Desc.setValue("");

		// Latitude is shown only when it is above the survey null value and the point is geodetic;
		// otherwise the field is left blank. The same test is applied to longitude.
		if (m_sptBP.pLatitude > m_c3d.pSvDb.SurveyNullValue && m_sptBP.pIsGeodetic)
		{
			m_pvBP_Latitude.setValue(m_sptBP.pLatitude.ToString());
		}
		else
		{
			m_pvBP_Latitude.setValue("");
		}

		if (m_sptBP.pLongitude > m_c3d.pSvDb.SurveyNullValue && m_sptBP.pIsGeodetic)
		{
			m_pvBP_Longitude.setValue(m_sptBP.pLongitude.ToString());
		}
		else
		{
			m_pvBP_Longitude.setValue("");
		}
	}

	/// <summary>
	/// Fills the destination point's editors from its easting and northing in the same way. The
	/// datum-shift editor is left as the user typed it.
	/// </summary>
	private void setDestinationPointProperties()
	{
		m_sptDP = m_c3d.getLatLongFromNorthEast(m_sptDP);

		m_pvDP_Easting.setValue(m_sptDP.pEasting.ToString());
		m_pvDP_Northing.setValue(m_sptDP.pNorthing.ToString());

		if (m_sptDP.pLatitude > m_c3d.pSvDb.SurveyNullValue && m_sptDP.pIsGeodetic)
		{
			m_pvDP_Latitude.setValue(m_sptDP.pLatitude.ToString());
		}
		else
		{
			m_pvDP_Latitude.setValue("");
		}

		if (m_sptDP.pLongitude > m_c3d.pSvDb.SurveyNullValue && m_sptDP.pIsGeodetic)
		{
			m_pvDP_Longitude.setValue(m_sptDP.pLongitude.ToString());
		}
		else
		{
			m_pvDP_Longitude.setValue("");
		}
	}

	/// <summary>
	/// Hides the form so the user can reach the drawing, asks for input on the visible page's
	/// behalf, and shows the form again whether or not the prompt was cancelled.
	/// </summary>
	private void m_btnPick_Click(object sender, System.EventArgs e)
	{
		if (m_lvBasePoint.Visible)
		{
			Hide();

			string sPrompt = Properties.Resources.STRING_SPECIFY_BASE_POINT;

			Autodesk.AutoCAD.EditorInput.PromptPointOptions ppo = new Autodesk.AutoCAD.EditorInput.PromptPointOptions(sPrompt);
			Autodesk.AutoCAD.EditorInput.PromptPointResult ppr = AcApi.pDocument.Editor.GetPoint(ppo);

			// A cancelled prompt leaves the stored point and the editors unchanged.
			if (ppr.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
			{
				m_sptBP.pEasting = ppr.Value.X;
				m_sptBP.pNorthing = ppr.Value.Y;
				setBasePointProperties();
			}

			Show();
		}
		else if (m_lvRotationAngle.Visible)
		{
			Hide();

			string sPrompt1 = Properties.Resources.STRING_SPECIFY_EXISTING_DIRECTION;
			string sPrompt2 = Properties.Resources.STRING_SPECIFY_NEW_DIRECTION;

			double dFirstAngle = 0.0;

			Autodesk.AutoCAD.EditorInput.PromptAngleOptions pao1 = new Autodesk.AutoCAD.EditorInput.PromptAngleOptions(sPrompt1);
			Autodesk.AutoCAD.EditorInput.PromptAngleOptions pao2 = new Autodesk.AutoCAD.EditorInput.PromptAngleOptions(sPrompt2);
			// Both angle prompts are shown before either result is checked, so cancelling the
			// first still brings up the second.
			Autodesk.AutoCAD.EditorInput.PromptDoubleResult pao1r = AcApi.pDocument.Editor.GetAngle(pao1);
			Autodesk.AutoCAD.EditorInput.PromptDoubleResult pao2r = AcApi.pDocument.Editor.GetAngle(pao2);

			if (pao1r.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel && pao2r.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
			{
				dFirstAngle = pao1r.Value;
				// The rotation is the first direction minus the second. For example, 0.5 rad then
				// 0.8 rad gives -(0.8 - 0.5) = -0.3 rad. The result is then converted to the
				// drawing's angle unit before being shown.
				double dDelta = pao2r.Value - dFirstAngle;

				dDelta = -1.0 * dDelta;
				dDelta = m_c3d.convertAngleFromRadians(dDelta);

				m_pvRA_RotationAngle.setValue(dDelta.ToString());
			}

			Show();


		}
		else if (m_lvDestinationPoint.Visible)
		{
			Hide();

			string sPrompt = Properties.Resources.STRING_SPECIFY_DESTINATION_POINT;

			Autodesk.AutoCAD.EditorInput.PromptPointOptions ppo = new Autodesk.AutoCAD.EditorInput.PromptPointOptions(sPrompt);
			Autodesk.AutoCAD.EditorInput.PromptPointResult ppr = AcApi.pDocument.Editor.GetPoint(ppo);

			if (ppr.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
			{
				m_sptDP.pEasting = ppr.Value.X;
				m_sptDP.pNorthing = ppr.Value.Y;
				setDestinationPointProperties();
			}

			Show();
		}
	}

	/// <summary>
	/// The width events keep each editor aligned with its cell while a column is being resized and
	/// after the resize ends.
	/// </summary>
	private void m_lvBasePoint_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
	{
		layoutBasePointListView();
	}

	private void m_lvBasePoint_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
	{
		layoutBasePointListView();
	}

	private void m_lvRotationAngle_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
	{
		layoutRotationAngleListView();
	}

	private void m_lvRotationAngle_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
	{
		layoutRotationAngleListView();
	}

	private void m_lvDestinationPoint_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
	{
		layoutDestinationPointListView();
	}

	private void m_lvDestinationPoint_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
	{
		layoutDestinationPointListView();
	}

	/// <summary>
	/// Places each editor 2 pixels right of and below its value cell's corner, with the same width
	/// and height as the cell. The editors therefore cover the cell text and follow column resizes.
	/// </summary>
	private void layoutBasePointListView()
	{
		m_pvBP_PointNumber.Location = new Point(m_lviBP_PointNumber_Value.Bounds.X + 2, m_lviBP_PointNumber_Value.Bounds.Y + 2);
		m_pvBP_PointNumber.Width = m_lviBP_PointNumber_Value.Bounds.Width;
		m_pvBP_PointNumber.Height = m_lviBP_PointNumber_Value.Bounds.Height;

		m_pvBP_Name.Location = new Point(m_lviBP_Name_Value.Bounds.X + 2, m_lviBP_Name_Value.Bounds.Y + 2);
		m_pvBP_Name.Width = m_lviBP_Name_Value.Bounds.Width;
		m_pvBP_Name.Height = m_lviBP_Name_Value.Bounds.Height;

		m_pvBP_Easting.Location = new Point(m_lviBP_Easting_Value.Bounds.X + 2, m_lviBP_Easting_Value.Bounds.Y + 2);
		m_pvBP_Easting.Width = m_lviBP_Easting_Value.Bounds.Width;
		m_pvBP_Easting.Height = m_lviBP_Easting_Value.Bounds.Height;

		m_pvBP_Northing.Location = new Point(m_lviBP_Northing_Value.Bounds.X + 2, m_lviBP_Northing_Value.Bounds.Y + 2);
		m_pvBP_Northing.Width = m_lviBP_Northing_Value.Bounds.Width;
		m_pvBP_Northing.Height = m_lviBP_Northing_Value.Bounds.Height;

		m_pvBP_Elevation.Location = new Point(m_lviBP_Elevation_Value.Bounds.X + 2, m_lviBP_Elevation_Value.Bounds.Y + 2);
		m_pvBP_Elevation.Width = m_lviBP_Elevation_Value.Bounds.Width;
		m_pvBP_Elevation.Height = m_lviBP_Elevation_Value.Bounds.Height;

		m_pvBP_Desc.Location = new Point(m_lviBP_Desc_Value.Bounds.X + 2, m_lviBP_Desc_Value.Bounds.Y + 2);
		m_pvBP_Desc.Width = m_lviBP_Desc_Value.Bounds.Width;
		m_pvBP_Desc.Height = m_lviBP_Desc_Value.Bounds.Height;

		m_pvBP_Latitude.Location = new Point(m_lviBP_Latitude_Value.Bounds.X + 2, m_lviBP_Latitude_Value.Bounds.Y + 2);
		m_pvBP_Latitude.Width = m_lviBP_Latitude_Value.Bounds.Width;
		m_pvBP_Latitude.Height = m_lviBP_Latitude_Value.Bounds.Height;

		m_pvBP_Longitude.Location = new Point(m_lviBP_Longitude_Value.Bounds.X + 2, m_lviBP_Longitude_Value.Bounds.Y + 2);
		m_pvBP_Longitude.Width = m_lviBP_Longitude_Value.Bounds.Width;
		m_pvBP_Longitude.Height = m_lviBP_Longitude_Value.Bounds.Height;
	}

	private void layoutRotationAngleListView()
	{
		m_pvRA_RotationAngle.Location = new Point(m_lviRA_RotationAngle_Value.Bounds.X + 2, m_lviRA_RotationAngle_Value.Bounds.Y + 2);
		m_pvRA_RotationAngle.Width = m_lviRA_RotationAngle_Value.Bounds.Width;
		m_pvRA_RotationAngle.Height = m_lviRA_RotationAngle_Value.Bounds.Height;
	}

	private void layoutDestinationPointListView()
	{
		m_pvDP_Easting.Location = new Point(m_lviDP_Easting_Value.Bounds.X + 2, m_lviDP_Easting_Value.Bounds.Y + 2);
		m_pvDP_Easting.Width = m_lviDP_Easting_Value.Bounds.Width;
		m_pvDP_Easting.Height = m_lviDP_Easting_Value.Bounds.Height;

		m_pvDP_Northing.Location = new Point(m_lviDP_Northing_Value.Bounds.X + 2, m_lviDP_Northing_Value.Bounds.Y + 2);
		m_pvDP_Northing.Width = m_lviDP_Northing_Value.Bounds.Width;
		m_pvDP_Northing.Height = m_lviDP_Northing_Value.Bounds.Height;

		m_pvDP_Latitude.Location = new Point(m_lviDP_Latitude_Value.Bounds.X + 2, m_lviDP_Latitude_Value.Bounds.Y + 2);
		m_pvDP_Latitude.Width = m_lviDP_Latitude_Value.Bounds.Width;
		m_pvDP_Latitude.Height = m_lviDP_Latitude_Value.Bounds.Height;

		m_pvDP_Longitude.Location = new Point(m_lviDP_Longitude_Value.Bounds.X + 2, m_lviDP_Longitude_Value.Bounds.Y + 2);
		m_pvDP_Longitude.Width = m_lviDP_Longitude_Value.Bounds.Width;
		m_pvDP_Longitude.Height = m_lviDP_Longitude_Value.Bounds.Height;

		m_pvDP_DatumShift.Location = new Point(m_lviDP_DatumShift_Value.Bounds.X + 2, m_lviDP_DatumShift_Value.Bounds.Y + 2);
		m_pvDP_DatumShift.Width = m_lviDP_DatumShift_Value.Bounds.Width;
		m_pvDP_DatumShift.Height = m_lviDP_DatumShift_Value.Bounds.Height;
	}

	/// <summary>
	/// Looks up a typed point number in the selected network. When the lookup succeeds, the point's
	/// stored coordinates and details are copied in and easting and northing are locked. When it
	/// fails, the last good number is put back. For example, with 12 confirmed, typing 99 that is
	/// not in the network reverts the field to "12". Typing 12 again skips the lookup and restores
	/// the same text.
	/// </summary>
	private void validatePointNumber()
	{
		int iPN = 0;
		string sName = "";
		bool bFound = false;

		// Clearing the number unlocks easting and northing for typing and blanks the details that
		// came from the old point.
		if (m_pvBP_PointNumber.getText() == "")
		{
			m_iCurrentPN = 0;
			m_pvBP_Easting.setReadOnly(false);
			m_pvBP_Northing.setReadOnly(false);
			m_pvBP_Elevation.setText("");
			m_pvBP_Desc.setValue("");
			m_pvBP_Latitude.setValue("");
			m_pvBP_Longitude.setValue("");
		}

		if ((m_pvBP_PointNumber.getValue_int() != m_iCurrentPN) && (m_pvBP_PointNumber.getText() != ""))
		{
			// The form is disabled while the lookup runs. Enabled is set back to true at the end
			// on every path.
			Enabled = false;

			iPN = m_pvBP_PointNumber.getValue_int();
			// The lookup result is kept in m_sptBP only when the point is found.
			SurveyPoint sptFound;
			bFound = m_c3d.getSurveyPointData(m_sSelectedNetwork, (uint)iPN, out sptFound);
			if (bFound)
			{
				m_sptBP = sptFound;
			}
		}

		if (bFound)
		{
			// Only a successful lookup updates m_iCurrentPN, so it always names a number that was
			// found.
			m_iCurrentPN = (uint)m_pvBP_PointNumber.getValue_int();
			m_pvBP_Easting.setReadOnly(true);
			m_pvBP_Northing.setReadOnly(true);
			// sName stays empty throughout, so a found point always shows a blank name.
			m_pvBP_Name.setValue(sName);
			m_pvBP_Easting.setValue(m_sptBP.pEasting.ToString());
			m_pvBP_Northing.setValue(m_sptBP.pNorthing.ToString());
			m_pvBP_Elevation.setValue(m_sptBP.pElevation.ToString());
			m_pvBP_Desc.setValue(m_sptBP.pDescription);
			if (m_sptBP.pLatitude > m_c3d.pSvDb.SurveyNullValue && m_sptBP.pIsGeodetic)
			{
				m_pvBP_Latitude.setValue(m_sptBP.pLatitude.ToString());
			}
			else
			{
				m_pvBP_Latitude.setValue("");
			}
			if (m_sptBP.pLongitude > m_c3d.pSvDb.SurveyNullValue && m_sptBP.pIsGeodetic)
			{
				m_pvBP_Longitude.setValue(m_sptBP.pLongitude.ToString());
			}
			else
			{
				m_pvBP_Longitude.setValue("");
			}
		}
		else
		{
			if (m_iCurrentPN != 0)
			{
				m_pvBP_PointNumber.setText(m_iCurrentPN.ToString());
			}
			else
			{
				m_pvBP_PointNumber.setText("");
			}
		}

		Enabled = true;
	}

	private void m_pvBP_PointNumber_Leave(object sender, System.EventArgs e)
	{
		m_lvBasePoint_UpdateUI();
	}

	/// <summary>
	/// Runs the full base-point check on every mouse move over the list. This keeps the buttons in
	/// step with edits that have not yet raised a Leave event.
	/// </summary>
	private void m_lvBasePoint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		m_lvBasePoint_UpdateUI();
	}

	/// <summary>
	/// Checks the point number first, then decides from easting and northing whether later steps
	/// can be unlocked. A number lookup may have just filled those two fields, which is why the
	/// check comes first.
	/// </summary>
	private void m_lvBasePoint_UpdateUI()
	{
		validatePointNumber();

		// Without both coordinates there is no base point, so the later steps and Next are locked
		// even if they were reached before.
		if (m_pvBP_Northing.getText() == "" || m_pvBP_Easting.getText() == "")
		{
			m_btnDestinationPoint.Enabled = false;
			m_btnRotationAngle.Enabled = false;
			m_btnNext.Enabled = false;
		}
		else
		{
			// With no point number, the typed coordinates define the base point. They are parsed,
			// the step is marked done, and latitude and longitude are derived from them.
			if (m_pvBP_PointNumber.getText() == "")
			{
				m_sptBP.pEasting = Convert.ToDouble(m_pvBP_Easting.getText());
				m_sptBP.pNorthing = Convert.ToDouble(m_pvBP_Northing.getText());

				if (!m_bTaskBasePoint)
				{
					setCompletedTask(2);
				}
				setBasePointProperties();

				if (m_bTaskBasePoint)
				{
					m_btnRotationAngle.Enabled = true;
				}

				if (m_bTaskRotationAngle)
				{
					m_btnDestinationPoint.Enabled = true;
				}

				m_btnNext.Enabled = true;
			}
			else if (m_pvBP_PointNumber.getText() != "")
			{
				if (m_bTaskBasePoint)
				{
					m_btnRotationAngle.Enabled = true;
				}

				if (m_bTaskRotationAngle)
				{
					m_btnDestinationPoint.Enabled = true;
				}

				m_btnNext.Enabled = true;
			}
		}
	}

	private void m_pvBP_Easting_Leave(object sender, System.EventArgs e)
	{
		m_lvBasePoint_UpdateUI();
	}

	private void m_pvBP_Northing_Leave(object sender, System.EventArgs e)
	{
		m_lvBasePoint_UpdateUI();
	}

	/// <summary>
	/// Stores the typed destination coordinates and derives latitude and longitude from them. If
	/// either coordinate is empty, only Next is disabled and the stored point keeps its old values.
	/// </summary>
	private void m_lvDestinationPoint_UpdateUI()
	{
		if (m_pvDP_Northing.getText() == "" || m_pvDP_Easting.getText() == "")
		{
			m_btnNext.Enabled = false;
			return;
		}

		m_sptDP.pEasting = Convert.ToDouble(m_pvDP_Easting.getText());
		m_sptDP.pNorthing = Convert.ToDouble(m_pvDP_Northing.getText());

		setDestinationPointProperties();

		m_btnNext.Enabled = true;
	}

	private void m_lvDestinationPoint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}

	private void m_pvDP_Easting_Leave(object sender, System.EventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}

	private void m_pvDP_Northing_Leave(object sender, System.EventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}

	/// <summary>
	/// Keeps Next and the destination button in step with the angle text. It never marks the
	/// rotation step done; only Next does that.
	/// </summary>
	private void m_lvRotationAngle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (m_pvRA_RotationAngle.getText() == "")
		{
			m_btnDestinationPoint.Enabled = false;
			m_btnNext.Enabled = false;
		}
		else
		{
			if (m_bTaskRotationAngle)
			{
				m_btnDestinationPoint.Enabled = true;
				
			}

			m_btnNext.Enabled = true;
		}
	}

	private void m_pvDP_DatumShift_Leave(object sender, System.EventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}

	/// <summary>
	/// Latitude and longitude are read-only, so leaving them just recomputes everything from
	/// easting and northing.
	/// </summary>
	private void m_pvDP_Latitude_Leave(object sender, System.EventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}

	private void m_pvDP_Longitude_Leave(object sender, System.EventArgs e)
	{
		m_lvDestinationPoint_UpdateUI();
	}
}
