/*
 * Runs a four-step dialog. The user picks a survey network, then an existing traverse or a new
 * one, then a survey figure whose point numbers seed the traverse stations, and finally edits and
 * saves the traverse properties through the Civil3dApi object. Each set...UI method shows exactly
 * one of the four list views, and Next, Back and New/Pick choose what to do by testing which list
 * view is visible, so that visibility is the step state. setCompletedTask records how far the user
 * has come, and the set...UI methods use it to enable the toolbar buttons for steps already
 * reached. On Finish, the editor texts are converted to point numbers and either written to the
 * current traverse or passed to createNewTraverse, and the form closes only if the initial
 * station, backsight and foresight all converted.
 */
using System;
using System.Security;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;

namespace AeccSurveyX
{
    /// <summary>
    /// Class to get or define a survey traverse.
    /// </summary>
    public class Form_DefineTraverse : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Replaced in initializeUI by UiResImageList.ImageList, so every image index used by the
        /// step methods and list rows refers to that list rather than the designer's empty one.
        /// </summary>
        private System.Windows.Forms.ImageList m_il;

        
        /// <summary>
        /// The survey API this form works through: network names and the current network, traverse
        /// names and descriptions, the current traverse, figures, figure point numbers and traverse
        /// creation.
        /// </summary>
        public Civil3dApi m_c3d;
        /// <summary>
        /// Read once from the API during setup.
        /// </summary>
        bool m_bIsSvDBOpen;
        /// <summary>
        /// Progress flags written only by setCompletedTask: a finished network step enables Select
        /// Traverse, a finished traverse step enables Select Figure, and a finished figure step
        /// enables Traverse Properties.
        /// </summary>
        bool m_bTaskNetwork;
        bool m_bTaskTraverse;
        bool m_bTaskFigure;
        /// <summary>
        /// Record which step's toolbar button the last set...UI call checked; each of those methods
        /// writes all four together.
        /// </summary>
        bool m_bSelectNetworkButton;
        bool m_bSelectTraverseButton;
        bool m_bTraversePropertiesButton;
        bool m_bSelectFigureButton;
        
        #region User Interface

        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// In-place editors laid over the Value column of the property list, one per row;
        /// initializeUI sets their data types and initializeTraverseProperties sets their positions
        /// and text.
        /// </summary>
        UserControl_PropertyValue m_pvFinalFS;
        UserControl_PropertyValue m_pvInitialSta;
        UserControl_PropertyValue m_pvStations;
        UserControl_PropertyValue m_pvDesc;
        UserControl_PropertyValue m_pvInitialBS;
        UserControl_PropertyValue m_pvName;

        private System.Windows.Forms.ListView m_lvNetworks;
        private System.Windows.Forms.ColumnHeader m_colNetworkName;
        
        private System.Windows.Forms.ListView m_lvTraverses;
        private System.Windows.Forms.ColumnHeader m_colTravName;
        private System.Windows.Forms.ColumnHeader m_colTravDesc;

        private System.Windows.Forms.ListView m_lvTravProps;
        private System.Windows.Forms.ColumnHeader m_colProperty;
        private System.Windows.Forms.ColumnHeader m_colValue;

        /// <summary>
        /// Property rows. Each row keeps its value subitem in a field so the matching editor can be
        /// placed from that subitem's Bounds.
        /// </summary>
        private System.Windows.Forms.ListViewItem m_lviName;
        ListViewItem.ListViewSubItem m_lviName_Value;
        
        private System.Windows.Forms.ListViewItem m_lviDesc;
        ListViewItem.ListViewSubItem m_lviDesc_Value;

        private System.Windows.Forms.ListViewItem m_lviInitialSta;
        ListViewItem.ListViewSubItem m_lviInitialSta_Value;
        
        private System.Windows.Forms.ListViewItem m_lviInitialBS;
        ListViewItem.ListViewSubItem m_lviInitialBS_Value;

        private System.Windows.Forms.ListViewItem m_lviStations;
        ListViewItem.ListViewSubItem m_lviStations_Value;
               
        private System.Windows.Forms.ListViewItem m_lviFinalFS;
        ListViewItem.ListViewSubItem m_lviFinalFS_Value;
               
        private System.Windows.Forms.ToolStripButton m_btnSelectNetwork;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_btnSelectTraverse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_btnTraverseProperties;
        private System.Windows.Forms.ToolStrip m_toolStrip;
        
        string m_sCurrentSvDB;
        /// <summary>
        /// Last network chosen in the list, kept so the list can be rebuilt and the same row
        /// reselected; it is compared case-insensitively with the API's current network.
        /// </summary>
        string m_sSelectedNetwork;
        bool m_bNetworkSelected;
        /// <summary>
        /// Name of the traverse picked on the traverse step; Finish makes it current again before
        /// writing the edited values.
        /// </summary>
        string m_sSelectedTraverse;
        private System.Windows.Forms.Button m_btnBack;
        private System.Windows.Forms.Button m_btnNext;
        private System.Windows.Forms.Button m_btnCancel;
        
        private System.Windows.Forms.Button m_btnNew_Pick;
        private System.Windows.Forms.ToolStripButton m_btnBlank;
        
        bool m_bTraverseSelected;
        /// <summary>
        /// True after Create Traverse. On Finish it chooses createNewTraverse over updating the
        /// current traverse, and Next from the traverse list sets it back to false.
        /// </summary>
        bool m_bIsNewTrav;
        
        private System.Windows.Forms.ListView m_lvFigures;
        private System.Windows.Forms.ColumnHeader m_colFigureName;
        /// <summary>
        /// Set true once a figure has supplied stations, and false on choosing a traverse or on
        /// going Back from properties; getIsDirty exposes it and setIsDirty bolds the editors to
        /// match.
        /// </summary>
        bool m_bIsDirty;
        string m_sSelectedFigure;
        private System.Windows.Forms.ToolStripButton m_btnSelectFigure;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        bool m_bFigureSelected;
        /// <summary>
        /// Figure names cached on the first visit to the figure step, in the database's index
        /// order; later visits and the pick-in-drawing path rebuild the list from this array.
        /// </summary>
        string[] m_sFigures;
        /// <summary>
        /// 0 until the figure names have been read from the survey database, then 1, so the
        /// progress dialog and the database read happen only on the first visit.
        /// </summary>
        int m_iFiguresState;
        /// <summary>
        /// Comma-separated station point numbers taken from the selected figure on Next. This value
        /// and the initial station below feed the property editors, and both are kept when the user
        /// goes Back.
        /// </summary>
        string m_sTravStations;
        string m_sTravInitialStation;
        #endregion

        /// <summary>
        /// Builds its own API object. initializeUI reads m_c3d, so the object must be assigned
        /// before that call.
        /// </summary>
        public Form_DefineTraverse()
        {
            InitializeComponent();
            m_c3d = new Civil3dApi();
            initializeUI();
        }

        /// <summary>
        /// Uses the API object passed in instead of constructing one; the setup order is the same
        /// as in the default constructor.
        /// </summary>
        public Form_DefineTraverse(ref Civil3dApi c3d)
        {
            InitializeComponent();
            m_c3d = c3d;
            initializeUI();
        }
        
        /// <summary>
        /// Sets up the initial display of the UI.
        /// </summary>
        private void initializeUI()
        {
            // Clears every selection and progress field, hides all four lists and the Back and
            // New/Pick buttons, and disables Next until a choice is made. The lists are docked to
            // Fill so whichever one is shown takes the whole area beside the toolbar.
            m_il = UiResImageList.ImageList;
            m_sTravInitialStation = "";
            m_sTravStations = "";
            m_iFiguresState = 0;

            m_sSelectedFigure = "";
            m_bFigureSelected = false;
            m_sSelectedNetwork = "";
            m_bNetworkSelected = false;

            m_sSelectedTraverse = "";
            m_bTraverseSelected = false;

            m_sCurrentSvDB = "";
            m_bTaskNetwork = false;
            m_bTaskTraverse = false;
            m_bTaskFigure = false;
            m_bSelectNetworkButton = false;
            m_bSelectTraverseButton = false;
            m_bSelectFigureButton = false;
            m_bTraversePropertiesButton = false;
            
            m_bIsSvDBOpen = m_c3d.pIsSurveyDatabaseOpen;

            m_lvNetworks.Dock = DockStyle.Fill;
            m_lvTraverses.Dock = DockStyle.Fill;
            m_lvFigures.Dock = DockStyle.Fill;
            m_lvTravProps.Dock = DockStyle.Fill;
            m_lvNetworks.Hide();
            m_lvTraverses.Hide();
            m_lvFigures.Hide();
            m_lvTravProps.Hide();

            m_btnBack.Hide();
            m_btnNew_Pick.Hide();
            m_btnNext.Enabled = false;

            
            m_btnSelectNetwork.Text = Properties.Resources.STRING_SELECT_SURVEY_NETWORK;
            m_btnSelectTraverse.Text = Properties.Resources.STRING_SELECT_TRAVERSE;
            m_btnSelectFigure.Text = Properties.Resources.STRING_SELECT_FIGURE;
            m_btnTraverseProperties.Text = Properties.Resources.STRING_TRAVERSE_PROPERTIES;

            m_btnBack.Text = Properties.Resources.STRING_BACK;
            m_btnCancel.Text = Properties.Resources.STRING_CANCEL;
            m_btnNext.Text = Properties.Resources.STRING_NEXT;
            m_btnNew_Pick.Text = Properties.Resources.STRING_CREATE_TRAVERSE;

            m_colNetworkName.Text = Properties.Resources.STRING_NAME;
            m_lvNetworks.SmallImageList = m_il;
            
            m_colTravName.Text = Properties.Resources.STRING_NAME;
            m_colTravDesc.Text = Properties.Resources.STRING_DESCRIPTION;
            m_lvTraverses.SmallImageList = m_il;

            m_colFigureName.Text = Properties.Resources.STRING_NAME;
            m_lvFigures.SmallImageList = m_il;

            // Each editor is text-only with no picker; the three point-number fields take unsigned
            // 32-bit values, while name, description and stations are strings.
            m_pvName.showPicker(false);
            m_pvName.setDataType(UserControl_PropertyValue.kString);

            m_pvDesc.showPicker(false);
            m_pvDesc.setDataType(UserControl_PropertyValue.kString);

            m_pvInitialSta.showPicker(false);
            m_pvInitialSta.setDataType(UserControl_PropertyValue.kUInt32);

            m_pvInitialBS.showPicker(false);
            m_pvInitialBS.setDataType(UserControl_PropertyValue.kUInt32);

            m_pvFinalFS.showPicker(false);
            m_pvFinalFS.setDataType(UserControl_PropertyValue.kUInt32);

            m_pvStations.showPicker(false);
            m_pvStations.setDataType(UserControl_PropertyValue.kString);

            m_colProperty.Text = Properties.Resources.STRING_PROPERTY;
            m_colValue.Text = Properties.Resources.STRING_VALUE;
            m_lvTravProps.SmallImageList = null;


            // The six rows are built here rather than in the designer, each with one value
            // subitem, and are added in the order name, description, initial station, initial
            // backsight, stations, final foresight.
            m_lviName = new System.Windows.Forms.ListViewItem(Properties.Resources.STRING_NAME);
            m_lviDesc = new System.Windows.Forms.ListViewItem(Properties.Resources.STRING_DESCRIPTION);
            m_lviInitialSta = new ListViewItem(Properties.Resources.STRING_INITIAL_STATION);
            m_lviInitialBS = new ListViewItem(Properties.Resources.STRING_INITIAL_BACKSIGHT);
            m_lviStations = new ListViewItem(Properties.Resources.STRING_STATIONS);
            m_lviFinalFS = new ListViewItem(Properties.Resources.STRING_FINAL_FORESIGHT);

            m_lviName_Value = new ListViewItem.ListViewSubItem();
            m_lviDesc_Value = new ListViewItem.ListViewSubItem();
            m_lviInitialSta_Value = new ListViewItem.ListViewSubItem();
            m_lviInitialBS_Value = new ListViewItem.ListViewSubItem();
            m_lviStations_Value = new ListViewItem.ListViewSubItem();
            m_lviFinalFS_Value = new ListViewItem.ListViewSubItem();

            m_lviName.SubItems.Add(m_lviName_Value);
            m_lviDesc.SubItems.Add(m_lviDesc_Value);
            m_lviInitialSta.SubItems.Add(m_lviInitialSta_Value);
            m_lviInitialBS.SubItems.Add(m_lviInitialBS_Value);
            m_lviStations.SubItems.Add(m_lviStations_Value);
            m_lviFinalFS.SubItems.Add(m_lviFinalFS_Value);

            m_lvTravProps.Items.Add(m_lviName);
            m_lvTravProps.Items.Add(m_lviDesc);
            m_lvTravProps.Items.Add(m_lviInitialSta);
            m_lvTravProps.Items.Add(m_lviInitialBS);
            m_lvTravProps.Items.Add(m_lviStations);
            m_lvTravProps.Items.Add(m_lviFinalFS);

            // Adding the editors as children of the property list makes their Location relative to
            // the list's client area, the same frame as the subitem Bounds used to place them.
            m_lvTravProps.Controls.Add(m_pvFinalFS);
            m_lvTravProps.Controls.Add(m_pvInitialSta);
            m_lvTravProps.Controls.Add(m_pvStations);
            m_lvTravProps.Controls.Add(m_pvDesc);
            m_lvTravProps.Controls.Add(m_pvInitialBS);
            m_lvTravProps.Controls.Add(m_pvName);
            
            m_btnSelectNetwork.Image = null;
            m_btnSelectTraverse.Image = null;
            toolStripSeparator3.Image = null;

            m_bIsDirty = false;
            m_bIsNewTrav = false;

            // The list view follows its columns' widths from here on: Mono raises the width events
            // as the designer sets the widths, before the editors exist.
            this.m_lvTravProps.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.m_lvTravProps_ColumnWidthChanged);
            this.m_lvTravProps.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.m_lvTravProps_ColumnWidthChanging);

            // Setup ends on the network step, which also fills the network list and decides
            // whether Next is enabled.
            setSelectNetworkUI();
        }

        /// <summary>
        /// Maps a progress level to the three task flags: 0 none, 1 network, 2 network and
        /// traverse, 3 all three; any other value leaves the flags as they were. The flags take
        /// effect the next time a set...UI method runs. For example, Next on the network list calls
        /// setCompletedTask(1) and then setSelectTraverseUI, which enables Select Traverse but not
        /// Select Figure.
        /// </summary>
        public void setCompletedTask(int iTask)
        {
            switch (iTask)
            {
                case (0): // no workflow tasks yet
                    m_bTaskNetwork = false;
                    m_bTaskTraverse = false;
                    m_bTaskFigure = false;

                    break;
                case (1):
                    m_bTaskNetwork = true;
                    m_bTaskTraverse = false;
                    m_bTaskFigure = false;

                    break;
                case (2): //select a traverse of list
                    m_bTaskNetwork = true;
                    m_bTaskTraverse = true;
                    m_bTaskFigure = false;

                    break;

                case (3):
                    m_bTaskNetwork = true;
                    m_bTaskTraverse = true;
                    m_bTaskFigure = true;

                    break;

            }
        }
        /// <summary>
        /// Initialises the UI for selecting or creating a Network.
        /// </summary>
        private void setSelectNetworkUI()
        {
            m_bSelectNetworkButton = true;
            m_bSelectTraverseButton = false;
            m_bSelectFigureButton = false;
            m_bTraversePropertiesButton = false;

            // The current step's button is checked and gets image 8; later steps get no image.
            this.m_btnSelectNetwork.Image = m_il.Images[8];
            this.m_btnSelectTraverse.Image = null;
            this.m_btnTraverseProperties.Image = null;
            this.m_btnSelectFigure.Image = null;

            this.m_btnSelectNetwork.Checked = true;
            this.m_btnSelectTraverse.Checked = false;
            this.m_btnTraverseProperties.Checked = false;
            this.m_btnSelectFigure.Checked = false;

            this.m_btnSelectNetwork.Enabled = true;
            // Select Network is always enabled, and each later button needs the task before it
            // finished. With level 1, only Select Traverse is added; Select Figure and Traverse
            // Properties stay disabled.
            if (m_bTaskNetwork)
                this.m_btnSelectTraverse.Enabled = true;
            else
                this.m_btnSelectTraverse.Enabled = false;

            if (m_bTaskTraverse)
                this.m_btnSelectFigure.Enabled = true;
            else
                this.m_btnSelectFigure.Enabled = false;

            if (m_bTaskFigure)
                this.m_btnTraverseProperties.Enabled = true;
            else
                this.m_btnTraverseProperties.Enabled = false;

            // Only the network list is visible, and Next and Back read this visibility to know the
            // step. No Back button is shown on the first step.
            m_lvNetworks.Show();
            m_lvTraverses.Hide();
            m_lvTravProps.Hide();
            m_lvFigures.Hide();

            m_btnBack.Hide();
            m_btnNext.Show();
            m_btnNew_Pick.Hide();

            m_btnNext.Text = Properties.Resources.STRING_NEXT;

            // Refilling the list also reselects the remembered network and sets Next accordingly.
            initializeNetworksList();
        }

        /// <summary>
        /// Initialises the UI for selectingExisting or Create New
        /// </summary>
        private void setSelectTraverseUI()
        {
            m_bSelectNetworkButton = false;
            m_bSelectTraverseButton = true;
            m_bSelectFigureButton = false;
            m_bTraversePropertiesButton = false;

            // Steps already passed get image 12, and the current step gets image 8.
            this.m_btnSelectNetwork.Image = m_il.Images[12];
            this.m_btnSelectTraverse.Image = m_il.Images[8];
            this.m_btnTraverseProperties.Image = null;
            this.m_btnSelectFigure.Image = null;

            this.m_btnSelectNetwork.Checked = false;
            this.m_btnSelectTraverse.Checked = true;
            this.m_btnTraverseProperties.Checked = false;
            this.m_btnSelectFigure.Checked = false;

            this.m_btnSelectNetwork.Enabled = true;
            if (m_bTaskNetwork)
                this.m_btnSelectTraverse.Enabled = true;
            else
                this.m_btnSelectTraverse.Enabled = false;
            if (m_bTaskTraverse)
                this.m_btnSelectFigure.Enabled = true;
            else
                this.m_btnSelectFigure.Enabled = false;

            if (m_bTaskFigure)
                this.m_btnTraverseProperties.Enabled = true;
            else
                this.m_btnTraverseProperties.Enabled = false;

            m_lvNetworks.Hide();
            m_lvTraverses.Show();
            m_lvTravProps.Hide();
            m_lvFigures.Hide();

            m_btnBack.Show();
            m_btnNext.Show();
            // New/Pick appears here as Create Traverse; the same button is relabelled Select In
            // Drawing on the figure step and hidden on the others.
            m_btnNew_Pick.Show();

            m_btnNext.Text = Properties.Resources.STRING_NEXT;
            m_btnNew_Pick.Text = Properties.Resources.STRING_CREATE_TRAVERSE;

            // Re-reads the traverses for the current network before filling the list.
            initializeTraversesList();
        }

        /// <summary>
        /// Figure step: Back, Next and the Pick button are shown and the figure list is filled;
        /// figure names are read from the database only on the first visit.
        /// </summary>
        private void setSelectFigureUI()
        {
            m_bSelectNetworkButton = false;
            m_bSelectTraverseButton = false;
            m_bSelectFigureButton = true;
            m_bTraversePropertiesButton = false;

            this.m_btnSelectNetwork.Image = m_il.Images[12];
            this.m_btnSelectTraverse.Image = m_il.Images[12];
            this.m_btnSelectFigure.Image = m_il.Images[8];
            this.m_btnTraverseProperties.Image = null;

            this.m_btnSelectNetwork.Checked = false;
            this.m_btnSelectTraverse.Checked = false;
            this.m_btnTraverseProperties.Checked = false;
            this.m_btnSelectFigure.Checked = true;

            this.m_btnSelectNetwork.Enabled = true;
            if (m_bTaskNetwork)
                this.m_btnSelectTraverse.Enabled = true;
            else
                this.m_btnSelectTraverse.Enabled = false;

            if (m_bTaskTraverse)
                this.m_btnSelectFigure.Enabled = true;
            else
                this.m_btnSelectFigure.Enabled = false;

            if (m_bTaskFigure)
                this.m_btnTraverseProperties.Enabled = true;
            else
                this.m_btnTraverseProperties.Enabled = false;

            m_lvNetworks.Hide();
            m_lvTraverses.Hide();
            m_lvFigures.Show();
            m_lvTravProps.Hide();

            m_btnBack.Show();
            m_btnNext.Show();
            m_btnNew_Pick.Show();

            m_btnNew_Pick.Text = Properties.Resources.STRING_SELECT_IN_DRAWING;
            m_btnNext.Text = Properties.Resources.STRING_NEXT;

            initializeFiguresList();
        }
        /// <summary>
        /// Last step: all earlier buttons get image 12, Next becomes Finish, New/Pick is hidden,
        /// and the editors are laid out and filled once the property list has been shown.
        /// </summary>
        private void setTraversePropertiesUI()
        {
            m_bSelectNetworkButton = false;
            m_bSelectTraverseButton = false;
            m_bSelectTraverseButton = false;
            m_bTraversePropertiesButton = true;

            this.m_btnSelectNetwork.Image = m_il.Images[12];
            this.m_btnSelectTraverse.Image = m_il.Images[12];
            this.m_btnSelectFigure.Image = m_il.Images[12];
            this.m_btnTraverseProperties.Image = m_il.Images[8];

            this.m_btnSelectNetwork.Checked = false;
            this.m_btnSelectTraverse.Checked = false;
            this.m_btnSelectFigure.Checked = false;
            this.m_btnTraverseProperties.Checked = true;

            this.m_btnSelectNetwork.Enabled = true;
            if (m_bTaskNetwork)
                this.m_btnSelectTraverse.Enabled = true;
            else
                this.m_btnSelectTraverse.Enabled = false;

            if (m_bTaskTraverse)
                this.m_btnSelectFigure.Enabled = true;
            else
                this.m_btnSelectFigure.Enabled = false;

            if (m_bTaskFigure)
                this.m_btnTraverseProperties.Enabled = true;
            else
                this.m_btnTraverseProperties.Enabled = false;

            m_lvNetworks.Hide();
            m_lvTraverses.Hide();
            m_lvFigures.Hide();
            m_lvTravProps.Show();

            m_btnNew_Pick.Hide();
            m_btnBack.Show();
            m_btnNext.Show();

            // Next's final branch, taken because m_lvTravProps is now visible, saves and closes.
            m_btnNext.Text = Properties.Resources.STRING_FINISH;
            
            initializeTraverseProperties();
        }

        /// <summary>
        /// Releases the designer's component container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout and event wiring. The positions and sizes given here for the four list
        /// views are overridden when initializeUI docks them to Fill, and the six editors are moved
        /// into the property list and placed from subitem bounds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DefineTraverse));
            this.m_il = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_btnNew_Pick = new System.Windows.Forms.Button();
            this.m_btnBack = new System.Windows.Forms.Button();
            this.m_btnNext = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_lvNetworks = new System.Windows.Forms.ListView();
            this.m_colNetworkName = new System.Windows.Forms.ColumnHeader();
            this.m_lvTraverses = new System.Windows.Forms.ListView();
            this.m_colTravName = new System.Windows.Forms.ColumnHeader();
            this.m_colTravDesc = new System.Windows.Forms.ColumnHeader();
            this.m_lvTravProps = new System.Windows.Forms.ListView();
            this.m_colProperty = new System.Windows.Forms.ColumnHeader();
            this.m_colValue = new System.Windows.Forms.ColumnHeader();
            this.m_btnSelectNetwork = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnSelectTraverse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnTraverseProperties = new System.Windows.Forms.ToolStripButton();
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_btnBlank = new System.Windows.Forms.ToolStripButton();
            this.m_btnSelectFigure = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_lvFigures = new System.Windows.Forms.ListView();
            this.m_colFigureName = new System.Windows.Forms.ColumnHeader();
            this.m_pvStations = new UserControl_PropertyValue();
            this.m_pvFinalFS = new UserControl_PropertyValue();
            this.m_pvInitialSta = new UserControl_PropertyValue();
            this.m_pvDesc = new UserControl_PropertyValue();
            this.m_pvInitialBS = new UserControl_PropertyValue();
            this.m_pvName = new UserControl_PropertyValue();
            this.panel1.SuspendLayout();
            this.m_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_il
            // 
            this.m_il.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_il.ImageSize = new System.Drawing.Size(16, 16);
            this.m_il.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_btnNew_Pick);
            this.panel1.Controls.Add(this.m_btnBack);
            this.panel1.Controls.Add(this.m_btnNext);
            this.panel1.Controls.Add(this.m_btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 389);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(634, 59);
            this.panel1.TabIndex = 5;
            // 
            // m_btnNew_Pick
            // 
            this.m_btnNew_Pick.Location = new System.Drawing.Point(10, 24);
            this.m_btnNew_Pick.Name = "m_btnNew_Pick";
            this.m_btnNew_Pick.Size = new System.Drawing.Size(121, 23);
            this.m_btnNew_Pick.TabIndex = 3;
            this.m_btnNew_Pick.Text = "m_btnNew_Pick";
            this.m_btnNew_Pick.UseVisualStyleBackColor = true;
            this.m_btnNew_Pick.Click += new System.EventHandler(this.m_btnNew_Pick_Click);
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
            this.m_lvNetworks.Location = new System.Drawing.Point(141, 273);
            this.m_lvNetworks.MultiSelect = false;
            this.m_lvNetworks.Name = "m_lvNetworks";
            this.m_lvNetworks.Size = new System.Drawing.Size(187, 93);
            this.m_lvNetworks.SmallImageList = this.m_il;
            this.m_lvNetworks.TabIndex = 6;
            this.m_lvNetworks.UseCompatibleStateImageBehavior = false;
            this.m_lvNetworks.View = System.Windows.Forms.View.Details;
            this.m_lvNetworks.Click += new System.EventHandler(this.m_lvNetworks_Click);
            // 
            // m_colNetworkName
            // 
            this.m_colNetworkName.Width = 258;
            // 
            // m_lvTraverses
            // 
            this.m_lvTraverses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colTravName,
            this.m_colTravDesc});
            this.m_lvTraverses.FullRowSelect = true;
            this.m_lvTraverses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvTraverses.Location = new System.Drawing.Point(368, 273);
            this.m_lvTraverses.MultiSelect = false;
            this.m_lvTraverses.Name = "m_lvTraverses";
            this.m_lvTraverses.Size = new System.Drawing.Size(254, 93);
            this.m_lvTraverses.SmallImageList = this.m_il;
            this.m_lvTraverses.TabIndex = 7;
            this.m_lvTraverses.UseCompatibleStateImageBehavior = false;
            this.m_lvTraverses.View = System.Windows.Forms.View.Details;
            this.m_lvTraverses.Click += new System.EventHandler(this.m_lvTraverses_Click);
            // 
            // m_colTravName
            // 
            this.m_colTravName.Width = 135;
            // 
            // m_colTravDesc
            // 
            this.m_colTravDesc.Width = 108;
            // 
            // m_lvTravProps
            // 
            this.m_lvTravProps.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_lvTravProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colProperty,
            this.m_colValue});
            this.m_lvTravProps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvTravProps.FullRowSelect = true;
            this.m_lvTravProps.GridLines = true;
            this.m_lvTravProps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvTravProps.Location = new System.Drawing.Point(198, 37);
            this.m_lvTravProps.MultiSelect = false;
            this.m_lvTravProps.Name = "m_lvTravProps";
            this.m_lvTravProps.Scrollable = false;
            this.m_lvTravProps.Size = new System.Drawing.Size(290, 217);
            this.m_lvTravProps.SmallImageList = this.m_il;
            this.m_lvTravProps.TabIndex = 9;
            this.m_lvTravProps.UseCompatibleStateImageBehavior = false;
            this.m_lvTravProps.View = System.Windows.Forms.View.Details;
            this.m_lvTravProps.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lvTravProps_MouseMove);
            this.m_lvTravProps.Click += new System.EventHandler(this.m_lvTravProps_Click);
            // 
            // m_colProperty
            // 
            this.m_colProperty.Width = 149;
            // 
            // m_colValue
            // 
            this.m_colValue.Width = 243;
            // 
            // m_btnSelectNetwork
            // 
            this.m_btnSelectNetwork.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectNetwork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnSelectNetwork.Name = "m_btnSelectNetwork";
            this.m_btnSelectNetwork.Size = new System.Drawing.Size(119, 19);
            this.m_btnSelectNetwork.Text = "xxSelect Network";
            this.m_btnSelectNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectNetwork.Click += new System.EventHandler(this.m_btnSelectNetwork_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(119, 6);
            // 
            // m_btnSelectTraverse
            // 
            this.m_btnSelectTraverse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectTraverse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnSelectTraverse.Name = "m_btnSelectTraverse";
            this.m_btnSelectTraverse.Size = new System.Drawing.Size(119, 19);
            this.m_btnSelectTraverse.Text = "xxSelect Traverse";
            this.m_btnSelectTraverse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectTraverse.Click += new System.EventHandler(this.m_btnSelectTraverse_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(119, 6);
            // 
            // m_btnTraverseProperties
            // 
            this.m_btnTraverseProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnTraverseProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnTraverseProperties.Name = "m_btnTraverseProperties";
            this.m_btnTraverseProperties.Size = new System.Drawing.Size(119, 19);
            this.m_btnTraverseProperties.Text = "xxTraverse Properties";
            this.m_btnTraverseProperties.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnTraverseProperties.Click += new System.EventHandler(this.m_btnTraverseProperties_Click);
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnBlank,
            this.m_btnSelectNetwork,
            this.toolStripSeparator2,
            this.m_btnSelectTraverse,
            this.toolStripSeparator3,
            this.m_btnSelectFigure,
            this.toolStripSeparator1,
            this.m_btnTraverseProperties});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(122, 389);
            this.m_toolStrip.TabIndex = 0;
            this.m_toolStrip.Text = "toolStrip1";
            this.m_toolStrip.Click += new System.EventHandler(this.m_btnSelectFigure_Click);
            // 
            // m_btnBlank
            // 
            this.m_btnBlank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_btnBlank.Enabled = false;
            this.m_btnBlank.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnBlank.Name = "m_btnBlank";
            this.m_btnBlank.Size = new System.Drawing.Size(119, 19);
            this.m_btnBlank.Text = "   ";
            // 
            // m_btnSelectFigure
            // 
            this.m_btnSelectFigure.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectFigure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnSelectFigure.Name = "m_btnSelectFigure";
            this.m_btnSelectFigure.Size = new System.Drawing.Size(119, 19);
            this.m_btnSelectFigure.Text = "xxSelect Figure";
            this.m_btnSelectFigure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnSelectFigure.Click += new System.EventHandler(this.m_btnSelectFigure_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(119, 6);
            // 
            // m_lvFigures
            // 
            this.m_lvFigures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colFigureName});
            this.m_lvFigures.FullRowSelect = true;
            this.m_lvFigures.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvFigures.Location = new System.Drawing.Point(494, 12);
            this.m_lvFigures.MultiSelect = false;
            this.m_lvFigures.Name = "m_lvFigures";
            this.m_lvFigures.Size = new System.Drawing.Size(100, 136);
            this.m_lvFigures.SmallImageList = this.m_il;
            this.m_lvFigures.TabIndex = 16;
            this.m_lvFigures.UseCompatibleStateImageBehavior = false;
            this.m_lvFigures.View = System.Windows.Forms.View.Details;
            this.m_lvFigures.Click += new System.EventHandler(this.m_lvFigures_Click);
            // 
            // m_colFigureName
            // 
            this.m_colFigureName.Width = 400;
            // 
            // m_pvStations
            // 
            this.m_pvStations.Location = new System.Drawing.Point(238, 184);
            this.m_pvStations.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvStations.Name = "m_pvStations";
            this.m_pvStations.Size = new System.Drawing.Size(188, 17);
            this.m_pvStations.TabIndex = 14;
            this.m_pvStations.Leave += new System.EventHandler(this.m_pvStations_Leave);
            // 
            // m_pvFinalFS
            // 
            this.m_pvFinalFS.Location = new System.Drawing.Point(238, 215);
            this.m_pvFinalFS.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvFinalFS.Name = "m_pvFinalFS";
            this.m_pvFinalFS.Size = new System.Drawing.Size(188, 16);
            this.m_pvFinalFS.TabIndex = 15;
            this.m_pvFinalFS.Leave += new System.EventHandler(this.m_pvFinalFS_Leave);
            // 
            // m_pvInitialSta
            // 
            this.m_pvInitialSta.Location = new System.Drawing.Point(238, 134);
            this.m_pvInitialSta.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvInitialSta.Name = "m_pvInitialSta";
            this.m_pvInitialSta.Size = new System.Drawing.Size(188, 16);
            this.m_pvInitialSta.TabIndex = 12;
            this.m_pvInitialSta.Leave += new System.EventHandler(this.m_pvInitialSta_Leave);
            // 
            // m_pvDesc
            // 
            this.m_pvDesc.Location = new System.Drawing.Point(238, 106);
            this.m_pvDesc.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvDesc.Name = "m_pvDesc";
            this.m_pvDesc.Size = new System.Drawing.Size(188, 16);
            this.m_pvDesc.TabIndex = 11;
            this.m_pvDesc.Leave += new System.EventHandler(this.m_pvDesc_Leave);
            // 
            // m_pvInitialBS
            // 
            this.m_pvInitialBS.Location = new System.Drawing.Point(238, 154);
            this.m_pvInitialBS.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvInitialBS.Name = "m_pvInitialBS";
            this.m_pvInitialBS.Size = new System.Drawing.Size(188, 16);
            this.m_pvInitialBS.TabIndex = 13;
            this.m_pvInitialBS.Leave += new System.EventHandler(this.m_pvInitialBS_Leave);
            // 
            // m_pvName
            // 
            this.m_pvName.Location = new System.Drawing.Point(238, 79);
            this.m_pvName.MinimumSize = new System.Drawing.Size(4, 14);
            this.m_pvName.Name = "m_pvName";
            this.m_pvName.Size = new System.Drawing.Size(188, 16);
            this.m_pvName.TabIndex = 10;
            this.m_pvName.Leave += new System.EventHandler(this.m_pvName_Leave);
            // 
            // Form_DefineTraverse
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(634, 448);
            this.Controls.Add(this.m_lvFigures);
            this.Controls.Add(this.m_pvStations);
            this.Controls.Add(this.m_pvFinalFS);
            this.Controls.Add(this.m_pvInitialSta);
            this.Controls.Add(this.m_pvDesc);
            this.Controls.Add(this.m_pvInitialBS);
            this.Controls.Add(this.m_pvName);
            this.Controls.Add(this.m_lvTravProps);
            this.Controls.Add(this.m_lvTraverses);
            this.Controls.Add(this.m_lvNetworks);
            this.Controls.Add(this.m_toolStrip);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_DefineTraverse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void Form_DefineTraverse_Load(object sender, System.EventArgs e)
        {
            this.Refresh();
        }

        #region UI
        /// <summary>
        /// Select network button click. Need to get the current network if there is one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnSelectNetwork_Click(object sender, System.EventArgs e)
        {
            // Always allowed, as Select Network is never disabled.
            setSelectNetworkUI();
        }

        /// <summary>
        /// Select traverse button click. Need to get the current traverse if there is one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnSelectTraverse_Click(object sender, System.EventArgs e)
        {
            // Ignores clicks while the button is disabled; its enabled state comes from the task
            // level through the last step method.
            if(m_btnSelectTraverse.Enabled)
                setSelectTraverseUI();
        }

        private void m_btnSelectFigure_Click(object sender, System.EventArgs e)
        {
            if (m_btnSelectFigure.Enabled)
                setSelectFigureUI();
        }

        /// <summary>
        /// Traverse properties button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnTraverseProperties_Click(object sender, System.EventArgs e)
        {
            // Same guard: the properties page opens from the toolbar only after the figure task is
            // done.
            if(m_btnTraverseProperties.Enabled)
                setTraversePropertiesUI();
        }

        /// <summary>
        /// Initializes the network ListView.
        /// </summary>
        public void initializeNetworksList()
        {
            // With no networks, the list is emptied and Next disabled, and the selection logic
            // below is skipped.
            if (m_c3d.pSvNetworkNames.Length == 0)
            {
                m_lvNetworks.Items.Clear();
                m_btnNext.Enabled = false;
                return;
            }
            
            // check if database has changed so reset network/selection values
            if (!m_sSelectedNetwork.ToLower().Equals(m_c3d.pSvCurrentNetwork.ToLower()))
            {
                // Reached only when the remembered name differs from the API's current network,
                // ignoring case; "Main" and "MAIN" count as the same and keep the selection.
                m_sSelectedNetwork = "";
                m_bNetworkSelected = false;
                m_lvNetworks.SelectedItems.Clear();
            }

            try
            {

                // The selection is captured before the rows are cleared, because clearing the
                // items also empties SelectedItems.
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

                // Rows are rebuilt from the API's names with image index 10.
                m_lvNetworks.Items.Clear();

                for (int aa = 0; aa < m_c3d.pSvNetworkNames.Length; aa++)
                {
                    m_lvNetworks.Items.Add(m_c3d.pSvNetworkNames[aa], 10);
                }

                if (m_bNetworkSelected)
                {
                    // FindItemWithText returns the first item whose text begins with the
                    // remembered name, so the row is matched by prefix; the row found is bolded,
                    // scrolled into view and selected.
                    ListViewItem lvi = m_lvNetworks.FindItemWithText(m_sSelectedNetwork);

                    if (lvi != null)
                    {
                        lvi.EnsureVisible();
                        lvi.Font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                        lvi.Selected = true;
                    }
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception e1)
            {
                // Only AutoCAD runtime exceptions are reported here; other exception types pass to
                // the caller.
                System.Windows.Forms.MessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Initializes the traverses ListView for the current Network.
        /// </summary>
        public void initializeTraversesList()
        {
            // getTraverses refreshes pSvTraverseNames and pSvTraverseDescriptions for the current
            // network; the two arrays are read at the same index below.
            m_c3d.getTraverses();

            if (m_c3d.pSvTraverseNames.Length == 0)
            {
                m_lvTraverses.Items.Clear();
                m_btnNext.Enabled = false;
                return;
            }

            try
            {
                if (m_lvTraverses.SelectedItems.Count > 0)
                {
                    for (int aa = 0; aa < m_lvTraverses.SelectedItems.Count; aa++)
                    {
                        if (m_lvTraverses.SelectedItems[aa].Selected)
                        {
                            m_sSelectedTraverse = m_lvTraverses.SelectedItems[aa].Text;
                            m_bTraverseSelected = true;
                            m_btnSelectTraverse.Enabled = true;
                            break;
                        }
                    }
                }
                else
                {
                    // With nothing selected, Next stays disabled until a row is clicked.
                    m_bTraverseSelected = false;
                    m_btnNext.Enabled = false;
                }

                m_lvTraverses.Items.Clear();

                for (int aa = 0; aa < m_c3d.pSvTraverseNames.Length; aa++)
                {
                    ListViewItem lvi = new ListViewItem(m_c3d.pSvTraverseNames[aa],11);    //The second parameter is the image index
                    // The description fills the second column, paired with the name at the same
                    // index.
                    ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi,m_c3d.pSvTraverseDescriptions[aa]);

                    lvi.SubItems.Add(lvsi);
                    m_lvTraverses.Items.Add(lvi);
                }

                if (m_bTraverseSelected)
                {
                    ListViewItem lvi = m_lvTraverses.FindItemWithText(m_sSelectedTraverse);

                    if (lvi != null)
                    {
                        lvi.EnsureVisible();
                        lvi.Font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                        lvi.Selected = true;
                    }
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Shows a progress dialog and reads figure names only while the state is 0; later calls
        /// skip straight to rebuilding the list from the cached array.
        /// </summary>
        public void initializeFiguresList()
        {
            if (m_iFiguresState == 0)
            {
                string sCaption = Properties.Resources.STRING_PROGRESS_DEFINE_TRAVERSE_STATIONS_FROM_FIGURE;
                string sTask = Properties.Resources.STRING_GETTING_FIGURES;

                ProgressDlg pgdlg = new ProgressDlg();
                pgdlg.setCaption(sCaption);
                pgdlg.showCancel(false);
                // The progress dialog is shown with this form's owner and no Cancel button, so the
                // read runs to the end of the figure collection.
                pgdlg.Show(this.Owner);

                try
                {
                    Autodesk.AECC.Interop.Survey.IAeccSurveyFigures iFigures = m_c3d.pSvDb.Figures;

                    pgdlg.setTaskText(sTask);
                    pgdlg.setMin(0);
                    // Progress runs from 0 to the figure count and advances once per figure, with
                    // the task text showing each figure's name.
                    pgdlg.setMax(iFigures.Count);
                    pgdlg.Refresh();


                    // One slot per figure, filled in the database's index order.
                    m_sFigures = new string[iFigures.Count];

                    for (int ii = 0; ii < iFigures.Count; ii++)
                    {
                        if (iFigures[ii] != null)
                            m_sFigures[ii] = iFigures[ii].Name;

                        pgdlg.setTaskText(sTask + iFigures[ii].Name);
                        pgdlg.increment();
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.ToString());
                    pgdlg.Close();
                }

                pgdlg.Close();
                // Marked as loaded after the dialog closes, so returning to this step does not
                // read the database again.
                m_iFiguresState = 1;
            }
            
            // An empty figure set empties the list and disables Next.
            if (m_sFigures.Length == 0)
            {
                m_lvFigures.Items.Clear();
                m_btnNext.Enabled = false;
                return;
            }
            
            try
            {
                // Same capture, refill and reselect pattern as the network list, keeping the
                // figure choice across visits.
                if (m_lvFigures.SelectedItems.Count > 0)
                {
                    for (int ii = 0; ii < m_lvFigures.SelectedItems.Count; ii++)
                    {
                        if (m_lvFigures.SelectedItems[ii].Selected)
                        {
                            m_sSelectedFigure = m_lvFigures.SelectedItems[ii].Text;
                            m_bFigureSelected = true;
                            m_btnNext.Enabled = true;
                            break;
                        }
                    }
                }
                else
                {
                    m_bFigureSelected = false;
                    m_btnNext.Enabled = false;
                }

                m_lvFigures.Items.Clear();

                for (int ii = 0; ii < m_sFigures.Length; ii++)
                {
                    // Image index 18 marks figure rows.
                    m_lvFigures.Items.Add( m_sFigures[ii], 18 );
                }

                if (m_bFigureSelected)
                {
                    ListViewItem lvi = m_lvFigures.FindItemWithText(m_sSelectedFigure);

                    if (lvi != null)
                    {
                        lvi.EnsureVisible();
                        lvi.Font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                        lvi.Selected = true;
                    }
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Lays each editor over its row's Value cell, then fills the editors either from the
        /// current traverse or with blanks for a new one. It runs from setIsNewTrav, from Create
        /// Traverse and from setTraversePropertiesUI; repeating it only re-lays and refills the
        /// editors.
        /// </summary>
        public void initializeTraverseProperties()
        {
            // get the dimensions of the text items in the listview and resize the picker usercontrols accordingly

            m_pvName.Location = new System.Drawing.Point(m_lviName_Value.Bounds.X + 2, m_lviName_Value.Bounds.Y + 2);
            // Each editor sits 2 pixels right of and below its cell and takes the cell's width and
            // height; a cell at (150, 20) places the editor at (152, 22).
            m_pvName.Width = m_lviName_Value.Bounds.Width;
            m_pvName.Height = m_lviName_Value.Bounds.Height;

            m_pvDesc.Location = new System.Drawing.Point(m_lviDesc_Value.Bounds.X + 2, m_lviDesc_Value.Bounds.Y + 2);
            m_pvDesc.Width = m_lviDesc_Value.Bounds.Width;
            m_pvDesc.Height = m_lviDesc_Value.Bounds.Height;

            m_pvInitialSta.Location = new System.Drawing.Point(m_lviInitialSta_Value.Bounds.X + 2, m_lviInitialSta_Value.Bounds.Y + 2);
            m_pvInitialSta.Width = m_lviInitialSta_Value.Bounds.Width;
            m_pvInitialSta.Height = m_lviInitialSta_Value.Bounds.Height;

            m_pvInitialBS.Location = new System.Drawing.Point(m_lviInitialBS_Value.Bounds.X + 2, m_lviInitialBS_Value.Bounds.Y + 2);
            m_pvInitialBS.Width = m_lviInitialBS_Value.Bounds.Width;
            m_pvInitialBS.Height = m_lviInitialBS_Value.Bounds.Height;

            m_pvStations.Location = new System.Drawing.Point(m_lviStations_Value.Bounds.X + 2, m_lviStations_Value.Bounds.Y + 2);
            m_pvStations.Width = m_lviStations_Value.Bounds.Width;
            m_pvStations.Height = m_lviStations_Value.Bounds.Height;
            m_pvStations.setReadOnly(true); //stations are changed by clicking on figure so need to prevent user changes

            m_pvFinalFS.Location = new System.Drawing.Point(m_lviFinalFS_Value.Bounds.X + 2, m_lviFinalFS_Value.Bounds.Y + 2);
            m_pvFinalFS.Width = m_lviFinalFS_Value.Bounds.Width;
            m_pvFinalFS.Height = m_lviFinalFS_Value.Bounds.Height;

            // For an existing traverse, the name, description and the two end point numbers come
            // from the API's current traverse. The initial station and the station list come from
            // the figure chosen on the previous step.
            if (!m_bIsNewTrav)
            {
                m_pvName.setText(m_c3d.getCurrentTraverse().Name);
                m_pvDesc.setText(m_c3d.getCurrentTraverse().Description);
                m_pvInitialSta.setText(m_sTravInitialStation);

                // A point number of 0 is shown as an empty field. The Leave and mouse-move checks
                // then keep Finish disabled until a number is entered.
                if (m_c3d.getCurrentTraverse().InitialBacksightPointNumber != 0)
                    m_pvInitialBS.setText(m_c3d.getCurrentTraverse().InitialBacksightPointNumber.ToString());
                else
                    m_pvInitialBS.setText("");


                m_pvStations.setText(m_sTravStations);

                if (m_c3d.getCurrentTraverse().FinalForesightPointNumber != 0)
                    m_pvFinalFS.setText(m_c3d.getCurrentTraverse().FinalForesightPointNumber.ToString());
                else
                    m_pvFinalFS.setText("");
            }

            // A new traverse keeps whatever name is already in the editor, which setTravName
            // supplies, and blanks the description and both end points. The stations still show
            // the values from the last figure step, if one ran.
            if (m_bIsNewTrav)
            {
                m_pvDesc.setText("");
                m_pvInitialSta.setText(m_sTravInitialStation);
                m_pvInitialBS.setText("");
                m_pvStations.setText(m_sTravStations);
                m_pvFinalFS.setText("");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Closes without calling Save; only the Finish branch of Next saves a traverse.
        /// </summary>
        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Records the highlighted network and enables Next once a network has been picked.
        /// </summary>
        private void m_lvNetworks_Click(object sender, System.EventArgs e)
        {
            for (int aa = 0; aa < m_lvNetworks.SelectedItems.Count; aa++)
            {
                if (m_lvNetworks.SelectedItems[aa].Selected)
                {
                    m_sSelectedNetwork = m_lvNetworks.SelectedItems[aa].Text;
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
        /// Records the highlighted traverse and enables Next once a traverse has been picked.
        /// </summary>
        private void m_lvTraverses_Click(object sender, System.EventArgs e)
        {
            for (int aa = 0; aa < m_lvTraverses.SelectedItems.Count; aa++)
            {
                if (m_lvTraverses.SelectedItems[aa].Selected)
                {
                    m_sSelectedTraverse = m_lvTraverses.SelectedItems[aa].Text;
                    m_bTraverseSelected = true;
                }
            }
            if (m_bTraverseSelected)
            {
                m_btnNext.Enabled = true;
            }
            else
            {
                m_btnNext.Enabled = false;
            }
        }

        private void m_lvTravProps_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Advances one step, choosing the branch by which list view is visible. Each branch sets
        /// the completed-task level before switching pages, so the new page's toolbar buttons are
        /// enabled to match.
        /// </summary>
        private void m_btnNext_Click(object sender, System.EventArgs e)
        {
            if (m_lvNetworks.Visible)
            {
                string sNetwork = m_sSelectedNetwork;
                // Setting pSvCurrentNetwork makes the following traverse step list that network's
                // traverses.
                m_c3d.pSvCurrentNetwork = sNetwork;
                setCompletedTask(1);
                setSelectTraverseUI();
                return;
            }


            if (m_lvTraverses.Visible)
            {
                string sTraverse = m_sSelectedTraverse;
                // Choosing an existing traverse makes it current, clears new-traverse mode and the
                // dirty flag, and moves on to the figure step.
                m_c3d.setCurrentTraverse(sTraverse);
                m_bIsNewTrav = false;
                setIsDirty(false);
                setCompletedTask(2);
                setSelectFigureUI();
                return;
            }


            if (m_lvFigures.Visible)
            {
                //now get station list, 0 is initial, 1 is traverse stations
                int[] iStas = m_c3d.getFigurePointNumbers(m_sSelectedFigure);

                // For point numbers {5, 6, 7, 8}, the loop sets the initial station to "5" and the
                // station text to "6,7,8". Index 1 replaces whatever index 0 appended, and each
                // later index adds a comma and its number.
                m_sTravStations = "";
                for (int ii = 0; ii < iStas.Length; ii++)
                {
                    if (ii == 0)
                    {
                        m_sTravInitialStation = iStas[ii].ToString();
                    }
                    if (ii == 1)
                    {
                        m_sTravStations = iStas[ii].ToString();
                    }
                    else
                    {
                        m_sTravStations = m_sTravStations + "," + iStas[ii].ToString();
                    }
                }
                
                // Reaching properties from a figure marks all three tasks as done and shows the
                // editors in bold as changed values.
                setCompletedTask(3);
                setIsDirty(true);
                setTraversePropertiesUI();

                return;
            }

            if (m_lvTravProps.Visible)
            {
                // bFine stays true only if the required point numbers convert. Convert.ToInt32
                // throws on text such as "" or "12a", and the form then stays open.
                bool bFine = true;

                if (!m_bIsNewTrav)
                {
                    // The traverse chosen on the traverse step is made current again, so the
                    // values below go to that traverse.
                    m_c3d.setCurrentTraverse(m_sSelectedTraverse);

                    // The description is assigned before any conversion, so it reaches the
                    // traverse object even when a later field fails and Save is skipped.
                    m_c3d.pSvCurrentTraverse.Description = m_pvDesc.getText();

                    try
                    {
                        m_c3d.pSvCurrentTraverse.InitialStationPointNumber = System.Convert.ToInt32(m_pvInitialSta.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    try
                    {
                        m_c3d.pSvCurrentTraverse.InitialBacksightPointNumber = System.Convert.ToInt32(m_pvInitialBS.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    try
                    {
                        // Splits the stations on commas without dropping empty pieces. If any
                        // piece fails to convert, the catch leaves StationPointNumbers unassigned
                        // and does not clear bFine.
                        string[] sPoints = m_pvStations.getText().Split(',');
                        int[] iPoints = new int[sPoints.Length];
                        for (int ii = 0; ii < sPoints.Length; ii++)
                            iPoints[ii] = System.Convert.ToInt32(sPoints[ii]);

                        m_c3d.pSvCurrentTraverse.StationPointNumbers = iPoints;
                    }
                    catch (System.Exception e1)
                    {
                        e1.ToString();
                    }

                    try
                    {
                        m_c3d.pSvCurrentTraverse.FinalForesightPointNumber = System.Convert.ToInt32(m_pvFinalFS.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    // Save runs only when the initial station, backsight and foresight all
                    // converted.
                    if(bFine)
                        m_c3d.pSvCurrentTraverse.Save();
                }

                if (m_bIsNewTrav)
                {
                    // Values are collected first, and the traverse is created only after the
                    // required numbers convert, so a failed conversion creates nothing.
                    string sName = m_pvName.getText();
                    string sDesc = m_pvDesc.getText();
                    int iIS=0;
                    int iIBS=0;
                    int[] iStations;
                    int iFS=0;

                    try
                    {
                        iIS = System.Convert.ToInt32(m_pvInitialSta.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    try
                    {
                        iIBS = System.Convert.ToInt32(m_pvInitialBS.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    // Empty pieces are dropped, so ",6,7" gives the stations {6, 7}.
                    string[] sPoints = m_pvStations.getText().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    iStations = new int[sPoints.Length];

                    for (int ii = 0; ii < sPoints.Length; ii++)
                        iStations[ii] = System.Convert.ToInt32(sPoints[ii]);

                    try
                    {
                        iFS = System.Convert.ToInt32(m_pvFinalFS.getText());
                    }
                    catch
                    {
                        bFine = false;
                    }

                    if (bFine)
                    {
                        // The description is set on pSvCurrentTraverse right after creation and
                        // saved with it.
                        m_c3d.createNewTraverse(sName, iIS, iIBS, iStations, iFS);
                        m_c3d.pSvCurrentTraverse.Description = sDesc;
                        m_c3d.pSvCurrentTraverse.Save();
                    }
                }

                // Any failed conversion in either branch keeps the form open with the entered
                // values still in the editors.
                if (bFine)
                    this.Close();
            }
        }

        /// <summary>
        /// Steps back one page using the same visibility test. Back is hidden on the network page,
        /// so that page has no branch here.
        /// </summary>
        private void m_btnBack_Click(object sender, System.EventArgs e)
        {

            if (m_lvTraverses.Visible)
            {
                setSelectNetworkUI();
                return;
            }

            if (m_lvFigures.Visible)
            {
                setSelectTraverseUI();
                return;
            }

            if (m_lvTravProps.Visible)
            {
                setSelectFigureUI();
                setIsDirty(false); //if we cancel all properties we'd better reset the properties as we got them from the database
                return;
            }
        }

        private void m_btnNew_Pick_Click(object sender, System.EventArgs e)
        {
            //create new survey traverse ... setup a number of items but don't create the new traverse in the database until all values are known.
            if (m_lvTraverses.Visible)
            {
                // The default name appends the traverse count plus one; with three traverses
                // listed, the suffix is "4". The count comes from the getTraverses call made when
                // the list was last filled.
                string sTravName = Properties.Resources.STRING_NEW_TRAVERSE_NAME + (m_c3d.pSvTraverseNames.Length + 1).ToString();
                // Switches to new-traverse mode, which refreshes the editors without touching the
                // name; setTravName then supplies the default name.
                setIsNewTrav(true);
                setTravName(sTravName);
                // Level 2 leaves the figure task undone, so the Traverse Properties toolbar button
                // stays disabled even though this jumps straight to the properties page.
                setCompletedTask(2);
                setIsDirty(false);
                this.initializeTraverseProperties();
                setTraversePropertiesUI();
                return;
            }
            else if (m_lvFigures.Visible) 
            {
                // The dialog is hidden while the user picks in the drawing and is shown again at
                // the end of this branch.
                this.Hide();
                string sMessage = Properties.Resources.STRING_PROMPT_SELECT_FIGURE_OBJECT;
                Autodesk.AutoCAD.DatabaseServices.ObjectId id;
                // GetEntity prompts in the active drawing, and its ObjectId is passed to
                // getSurveyFigure; an empty result is treated as no figure picked.
                id = AcApi.pDocument.Editor.GetEntity(sMessage).ObjectId;
                string sFigure = "";

                sFigure = m_c3d.getSurveyFigure(id);

                if (sFigure != "")
                {
                    m_sSelectedFigure = sFigure;
                    m_bFigureSelected = true;

                    m_lvFigures.Items.Clear();
                    for (int ii = 0; ii < m_sFigures.Length; ii++)
                    {
                        m_lvFigures.Items.Add(m_sFigures[ii], 18);
                    }

                    if (m_bFigureSelected)
                    {
                        ListViewItem lvi = m_lvFigures.FindItemWithText(m_sSelectedFigure);

                        if (lvi != null)
                        {
                            lvi.EnsureVisible();
                            lvi.Font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                            lvi.Selected = true;
                        }
                    }

                    m_btnNew_Pick.Enabled = true;
                }
                else
                {
                    // On an empty result, the user is told that no figure was selected and the
                    // remembered figure is cleared.
                    string sCaption1 = Properties.Resources.STRING_DEFINE_TRAVERSE;
                    MessageBox.Show(Properties.Resources.STRING_NO_FIGURE_SELECTED, sCaption1);
                    m_bFigureSelected = false;
                    m_sSelectedFigure = "";
                }

                // The list is rebuilt from the cached names, and a picked figure that is found is
                // bolded and selected.
                m_lvFigures.Items.Clear();
                for (int ii = 0; ii < m_sFigures.Length; ii++)
                {
                    m_lvFigures.Items.Add(m_sFigures[ii], 18);
                }

                if (m_bFigureSelected)
                {
                    ListViewItem lvi = m_lvFigures.FindItemWithText(m_sSelectedFigure);

                    if (lvi != null)
                    {
                        lvi.EnsureVisible();
                        lvi.Font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                        lvi.Selected = true;
                    }
                }

                this.Show();
            }
        }




        #endregion

        #region Session Functions
        public bool getIsDirty()
        {
            return m_bIsDirty;
        }

        /// <summary>
        /// Stores the dirty flag and shows it as bold or regular text in all six editors.
        /// </summary>
        public void setIsDirty(bool bIsDirty)
        {
            m_bIsDirty = bIsDirty;

            if (bIsDirty)
            {
                m_pvName.setBoldFont(true);
                m_pvDesc.setBoldFont(true);
                m_pvInitialSta.setBoldFont(true);
                m_pvInitialBS.setBoldFont(true);
                m_pvStations.setBoldFont(true);
                m_pvFinalFS.setBoldFont(true);
            }
            else
            {
                m_pvName.setBoldFont(false);
                m_pvDesc.setBoldFont(false);
                m_pvInitialSta.setBoldFont(false);
                m_pvInitialBS.setBoldFont(false);
                m_pvStations.setBoldFont(false);
                m_pvFinalFS.setBoldFont(false);
            }
        }

        /// <summary>
        /// Also refreshes the editors, so when bNew is true the description and end-point fields
        /// are blanked at once.
        /// </summary>
        public void setIsNewTrav(bool bNew)
        {
            m_bIsNewTrav = bNew;
            initializeTraverseProperties();
        }

        /// <summary>
        /// Only the editor text changes; on Finish for a new traverse, the name is read back from
        /// this editor.
        /// </summary>
        public void setTravName(string sName)
        {
            m_pvName.setText(sName);
        }

        /// <summary>
        /// Re-lays the editors over the Value cells whenever a column has finished resizing, using
        /// the same 2-pixel offset as initializeTraverseProperties.
        /// </summary>
        private void m_lvTravProps_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            // get the dimensions of the text items in the listview and resize the picker usercontrols accordingly

            m_pvName.Location = new System.Drawing.Point(m_lviName_Value.Bounds.X + 2, m_lviName_Value.Bounds.Y + 2);
            m_pvName.Width = m_lviName_Value.Bounds.Width;
            m_pvName.Height = m_lviName_Value.Bounds.Height;

            m_pvDesc.Location = new System.Drawing.Point(m_lviDesc_Value.Bounds.X + 2, m_lviDesc_Value.Bounds.Y + 2);
            m_pvDesc.Width = m_lviDesc_Value.Bounds.Width;
            m_pvDesc.Height = m_lviDesc_Value.Bounds.Height;

            m_pvInitialSta.Location = new System.Drawing.Point(m_lviInitialSta_Value.Bounds.X + 2, m_lviInitialSta_Value.Bounds.Y + 2);
            m_pvInitialSta.Width = m_lviInitialSta_Value.Bounds.Width;
            m_pvInitialSta.Height = m_lviInitialSta_Value.Bounds.Height;

            m_pvInitialBS.Location = new System.Drawing.Point(m_lviInitialBS_Value.Bounds.X + 2, m_lviInitialBS_Value.Bounds.Y + 2);
            m_pvInitialBS.Width = m_lviInitialBS_Value.Bounds.Width;
            m_pvInitialBS.Height = m_lviInitialBS_Value.Bounds.Height;

            m_pvStations.Location = new System.Drawing.Point(m_lviStations_Value.Bounds.X + 2, m_lviStations_Value.Bounds.Y + 2);
            m_pvStations.Width = m_lviStations_Value.Bounds.Width;
            m_pvStations.Height = m_lviStations_Value.Bounds.Height;
            m_pvStations.setReadOnly(true); //stations are changed by clicking on figure so need to prevent user changes

            m_pvFinalFS.Location = new System.Drawing.Point(m_lviFinalFS_Value.Bounds.X + 2, m_lviFinalFS_Value.Bounds.Y + 2);
            m_pvFinalFS.Width = m_lviFinalFS_Value.Bounds.Width;
            m_pvFinalFS.Height = m_lviFinalFS_Value.Bounds.Height;

        }

        /// <summary>
        /// Runs the same layout while a column is being resized, so the editors follow the column
        /// during the drag.
        /// </summary>
        private void m_lvTravProps_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
        {
            // get the dimensions of the text items in the listview and resize the picker usercontrols accordingly

            m_pvName.Location = new System.Drawing.Point(m_lviName_Value.Bounds.X + 2, m_lviName_Value.Bounds.Y + 2);
            m_pvName.Width = m_lviName_Value.Bounds.Width;
            m_pvName.Height = m_lviName_Value.Bounds.Height;

            m_pvDesc.Location = new System.Drawing.Point(m_lviDesc_Value.Bounds.X + 2, m_lviDesc_Value.Bounds.Y + 2);
            m_pvDesc.Width = m_lviDesc_Value.Bounds.Width;
            m_pvDesc.Height = m_lviDesc_Value.Bounds.Height;

            m_pvInitialSta.Location = new System.Drawing.Point(m_lviInitialSta_Value.Bounds.X + 2, m_lviInitialSta_Value.Bounds.Y + 2);
            m_pvInitialSta.Width = m_lviInitialSta_Value.Bounds.Width;
            m_pvInitialSta.Height = m_lviInitialSta_Value.Bounds.Height;

            m_pvInitialBS.Location = new System.Drawing.Point(m_lviInitialBS_Value.Bounds.X + 2, m_lviInitialBS_Value.Bounds.Y + 2);
            m_pvInitialBS.Width = m_lviInitialBS_Value.Bounds.Width;
            m_pvInitialBS.Height = m_lviInitialBS_Value.Bounds.Height;

            m_pvStations.Location = new System.Drawing.Point(m_lviStations_Value.Bounds.X + 2, m_lviStations_Value.Bounds.Y + 2);
            m_pvStations.Width = m_lviStations_Value.Bounds.Width;
            m_pvStations.Height = m_lviStations_Value.Bounds.Height;
            m_pvStations.setReadOnly(true); //stations are changed by clicking on figure so need to prevent user changes

            m_pvFinalFS.Location = new System.Drawing.Point(m_lviFinalFS_Value.Bounds.X + 2, m_lviFinalFS_Value.Bounds.Y + 2);
            m_pvFinalFS.Width = m_lviFinalFS_Value.Bounds.Width;
            m_pvFinalFS.Height = m_lviFinalFS_Value.Bounds.Height;
        }



        #endregion

        /// <summary>
        /// Same pattern as the other list clicks: it remembers the highlighted figure and enables
        /// Next.
        /// </summary>
        private void m_lvFigures_Click(object sender, EventArgs e)
        {
            for (int ii = 0; ii < m_lvFigures.SelectedItems.Count; ii++)
            {
                if (m_lvFigures.SelectedItems[ii].Selected)
                {
                    m_sSelectedFigure = m_lvFigures.SelectedItems[ii].Text;
                    m_bFigureSelected = true;
                }
            }
            if (m_bFigureSelected)
            {
                m_btnNext.Enabled = true;
            }
            else
            {
                m_btnNext.Enabled = false;
            }
        }


        private void doWaitCursor(System.Windows.Forms.Control control)
        {
            while (control.Enabled == false)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (control.Enabled == true)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default; break;
                }
            }
        }

        /// <summary>
        /// On each mouse movement over the property list, checks that the three required point
        /// numbers are filled and enables Finish only then. The name and station text are not part
        /// of the check.
        /// </summary>
        private void m_lvTravProps_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
        }

        /// <summary>
        /// Each editor's Leave handler applies the same check, so moving focus out of any field
        /// updates Finish.
        /// </summary>
        private void m_pvName_Leave(object sender, EventArgs e)
        {
            
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
            
        }

        private void m_pvDesc_Leave(object sender, EventArgs e)
        {
           
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
           
        }

        private void m_pvInitialSta_Leave(object sender, EventArgs e)
        {
           
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
           
        }

        private void m_pvInitialBS_Leave(object sender, EventArgs e)
        {
           
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
           
        }

        private void m_pvStations_Leave(object sender, EventArgs e)
        {
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
           
        }

        private void m_pvFinalFS_Leave(object sender, EventArgs e)
        {
           
            if (m_pvInitialSta.getText() == "" || m_pvInitialBS.getText() == "" || m_pvFinalFS.getText() == "")
                m_btnNext.Enabled = false;
            else
                m_btnNext.Enabled = true;
            
        }
    }
}
