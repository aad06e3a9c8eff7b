using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace AeccCoGoEditor
{
    public partial class DialogBase : Form
    {
        internal virtual ToolStripButton GridDownButton
        {
            get
            {
                return _GridDownButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridDownButton_Click;
                ToolStripButton gridDownButton = _GridDownButton;
                if (gridDownButton != null)
                {
                    gridDownButton.Click -= value2;
                }

                _GridDownButton = value;
                gridDownButton = _GridDownButton;
                if (gridDownButton != null)
                {
                    gridDownButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton GridReverseButton
        {
            get
            {
                return _GridReverseButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridReverseButton_Click;
                ToolStripButton gridReverseButton = _GridReverseButton;
                if (gridReverseButton != null)
                {
                    gridReverseButton.Click -= value2;
                }

                _GridReverseButton = value;
                gridReverseButton = _GridReverseButton;
                if (gridReverseButton != null)
                {
                    gridReverseButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton GridUpButton
        {
            get
            {
                return _GridUpButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridUpButton_Click;
                ToolStripButton gridUpButton = _GridUpButton;
                if (gridUpButton != null)
                {
                    gridUpButton.Click -= value2;
                }

                _GridUpButton = value;
                gridUpButton = _GridUpButton;
                if (gridUpButton != null)
                {
                    gridUpButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton GridCalculatorButton
        {
            get
            {
                return _GridCalculatorButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridCalculatorButton_Click;
                ToolStripButton gridCalculatorButton = _GridCalculatorButton;
                if (gridCalculatorButton != null)
                {
                    gridCalculatorButton.Click -= value2;
                }

                _GridCalculatorButton = value;
                gridCalculatorButton = _GridCalculatorButton;
                if (gridCalculatorButton != null)
                {
                    gridCalculatorButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton GridPickPointsButton
        {
            get
            {
                return _GridPickPointsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridPickPointsButton_Click;
                ToolStripButton gridPickPointsButton = _GridPickPointsButton;
                if (gridPickPointsButton != null)
                {
                    gridPickPointsButton.Click -= value2;
                }

                _GridPickPointsButton = value;
                gridPickPointsButton = _GridPickPointsButton;
                if (gridPickPointsButton != null)
                {
                    gridPickPointsButton.Click += value2;
                }
            }
        }

        internal virtual ToolStrip GridToolStrip
        {
            get
            {
                return _GridToolStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GridToolStrip = value;
            }
        }

        internal virtual ToolStripButton GridPickLocationsButton
        {
            get
            {
                return _GridPickLocationsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = GridPickLocationsButton_Click;
                ToolStripButton gridPickLocationsButton = _GridPickLocationsButton;
                if (gridPickLocationsButton != null)
                {
                    gridPickLocationsButton.Click -= value2;
                }

                _GridPickLocationsButton = value;
                gridPickLocationsButton = _GridPickLocationsButton;
                if (gridPickLocationsButton != null)
                {
                    gridPickLocationsButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripSplitButton ZoomDropDownList
        {
            get
            {
                return _ZoomDropDownList;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ZoomDropDownList = value;
            }
        }

        internal virtual ToolStripMenuItem ZoomRowToolStripMenuItem
        {
            get
            {
                return _ZoomRowToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ZoomRowToolStripMenuItem_Click;
                ToolStripMenuItem zoomRowToolStripMenuItem = _ZoomRowToolStripMenuItem;
                if (zoomRowToolStripMenuItem != null)
                {
                    zoomRowToolStripMenuItem.Click -= value2;
                }

                _ZoomRowToolStripMenuItem = value;
                zoomRowToolStripMenuItem = _ZoomRowToolStripMenuItem;
                if (zoomRowToolStripMenuItem != null)
                {
                    zoomRowToolStripMenuItem.Click += value2;
                }
            }
        }

        internal virtual ToolStripMenuItem ZoomExtentsToolStripMenuItem
        {
            get
            {
                return _ZoomExtentsToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ZoomExtentsToolStripMenuItem_Click;
                ToolStripMenuItem zoomExtentsToolStripMenuItem = _ZoomExtentsToolStripMenuItem;
                if (zoomExtentsToolStripMenuItem != null)
                {
                    zoomExtentsToolStripMenuItem.Click -= value2;
                }

                _ZoomExtentsToolStripMenuItem = value;
                zoomExtentsToolStripMenuItem = _ZoomExtentsToolStripMenuItem;
                if (zoomExtentsToolStripMenuItem != null)
                {
                    zoomExtentsToolStripMenuItem.Click += value2;
                }
            }
        }

        internal virtual EnterAsTabDataGrid dataGridPoints
        {
            get
            {
                return _dataGridPoints;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellEventHandler value2 = dataGridPoints_CellContentClick;
                DataGridViewCellEventHandler value3 = dataGridPoints_CellEnter;
                DataGridViewCellEventHandler value4 = dataGridPoints_CellValidated;
                DataGridViewCellEventHandler value5 = dataGridPoints_CellValueChanged;
                MouseEventHandler value6 = dataGridPoints_MouseClick;
                MouseEventHandler value7 = dataGridPoints_MouseDown;
                EnterAsTabDataGrid enterAsTabDataGrid = _dataGridPoints;
                if (enterAsTabDataGrid != null)
                {
                    enterAsTabDataGrid.CellContentClick -= value2;
                    enterAsTabDataGrid.CellEnter -= value3;
                    enterAsTabDataGrid.CellValidated -= value4;
                    enterAsTabDataGrid.CellValueChanged -= value5;
                    enterAsTabDataGrid.MouseClick -= value6;
                    enterAsTabDataGrid.MouseDown -= value7;
                }

                _dataGridPoints = value;
                enterAsTabDataGrid = _dataGridPoints;
                if (enterAsTabDataGrid != null)
                {
                    enterAsTabDataGrid.CellContentClick += value2;
                    enterAsTabDataGrid.CellEnter += value3;
                    enterAsTabDataGrid.CellValidated += value4;
                    enterAsTabDataGrid.CellValueChanged += value5;
                    enterAsTabDataGrid.MouseClick += value6;
                    enterAsTabDataGrid.MouseDown += value7;
                }
            }
        }

        internal virtual DataGridViewImageColumn DataGridViewImageColumn1
        {
            get
            {
                return _DataGridViewImageColumn1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _DataGridViewImageColumn1 = value;
            }
        }

        internal virtual DataGridViewImageColumn DataGridViewImageColumn2
        {
            get
            {
                return _DataGridViewImageColumn2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _DataGridViewImageColumn2 = value;
            }
        }

        internal virtual DataGridViewImageColumn DataGridViewImageColumn3
        {
            get
            {
                return _DataGridViewImageColumn3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _DataGridViewImageColumn3 = value;
            }
        }

        internal virtual NumberedDataGrid gridTraverseData
        {
            get
            {
                return _gridTraverseData;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellEventHandler value2 = gridTraverseData_CellEnter;
                DataGridViewCellEventHandler value3 = gridTraverseData_CellLeave;
                DataGridViewCellEventHandler value4 = gridTraverseData_RowEnter;
                DataGridViewCellEventHandler value5 = gridTraverseData_RowLeave;
                DataGridViewRowsAddedEventHandler value6 = gridTraverseData_RowsAdded;
                DataGridViewCellEventHandler value7 = gridTraverseData_CellValueChanged;
                DataGridViewEditingControlShowingEventHandler value8 = gridTraverseData_EditingControlShowing;
                DataGridViewCellEventHandler value9 = gridTraverseData_CellValidated;
                NumberedDataGrid numberedDataGrid = _gridTraverseData;
                if (numberedDataGrid != null)
                {
                    numberedDataGrid.CellEnter -= value2;
                    numberedDataGrid.CellLeave -= value3;
                    numberedDataGrid.RowEnter -= value4;
                    numberedDataGrid.RowLeave -= value5;
                    numberedDataGrid.RowsAdded -= value6;
                    numberedDataGrid.CellValueChanged -= value7;
                    numberedDataGrid.EditingControlShowing -= value8;
                    numberedDataGrid.CellValidated -= value9;
                }

                _gridTraverseData = value;
                numberedDataGrid = _gridTraverseData;
                if (numberedDataGrid != null)
                {
                    numberedDataGrid.CellEnter += value2;
                    numberedDataGrid.CellLeave += value3;
                    numberedDataGrid.RowEnter += value4;
                    numberedDataGrid.RowLeave += value5;
                    numberedDataGrid.RowsAdded += value6;
                    numberedDataGrid.CellValueChanged += value7;
                    numberedDataGrid.EditingControlShowing += value8;
                    numberedDataGrid.CellValidated += value9;
                }
            }
        }

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            get
            {
                return _ContextMenuStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual ToolStripMenuItem InsertMenuItem
        {
            get
            {
                return _InsertMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = InsertMenuItem_Click;
                ToolStripMenuItem insertMenuItem = _InsertMenuItem;
                if (insertMenuItem != null)
                {
                    insertMenuItem.Click -= value2;
                }

                _InsertMenuItem = value;
                insertMenuItem = _InsertMenuItem;
                if (insertMenuItem != null)
                {
                    insertMenuItem.Click += value2;
                }
            }
        }

        internal virtual ToolStripMenuItem DeleteMenuItem
        {
            get
            {
                return _DeleteMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = DeleteMenuItem_Click;
                ToolStripMenuItem deleteMenuItem = _DeleteMenuItem;
                if (deleteMenuItem != null)
                {
                    deleteMenuItem.Click -= value2;
                }

                _DeleteMenuItem = value;
                deleteMenuItem = _DeleteMenuItem;
                if (deleteMenuItem != null)
                {
                    deleteMenuItem.Click += value2;
                }
            }
        }

        internal virtual ToolStripMenuItem DuplicateMenuItem
        {
            get
            {
                return _DuplicateMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = DuplicateMenuItem_Click;
                ToolStripMenuItem duplicateMenuItem = _DuplicateMenuItem;
                if (duplicateMenuItem != null)
                {
                    duplicateMenuItem.Click -= value2;
                }

                _DuplicateMenuItem = value;
                duplicateMenuItem = _DuplicateMenuItem;
                if (duplicateMenuItem != null)
                {
                    duplicateMenuItem.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton OpenButton
        {
            get
            {
                return _OpenButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = OpenButton_Click;
                ToolStripButton openButton = _OpenButton;
                if (openButton != null)
                {
                    openButton.Click -= value2;
                }

                _OpenButton = value;
                openButton = _OpenButton;
                if (openButton != null)
                {
                    openButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton CreateFromPolyline
        {
            get
            {
                return _CreateFromPolyline;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CreateFromPolyline_Click;
                ToolStripButton createFromPolyline = _CreateFromPolyline;
                if (createFromPolyline != null)
                {
                    createFromPolyline.Click -= value2;
                }

                _CreateFromPolyline = value;
                createFromPolyline = _CreateFromPolyline;
                if (createFromPolyline != null)
                {
                    createFromPolyline.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton NewButton
        {
            get
            {
                return _NewButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = NewButton_Click;
                ToolStripButton newButton = _NewButton;
                if (newButton != null)
                {
                    newButton.Click -= value2;
                }

                _NewButton = value;
                newButton = _NewButton;
                if (newButton != null)
                {
                    newButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator3
        {
            get
            {
                return _ToolStripSeparator3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator3 = value;
            }
        }

        internal virtual ToolStripButton SaveButton
        {
            get
            {
                return _SaveButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = SaveButton_Click;
                ToolStripButton saveButton = _SaveButton;
                if (saveButton != null)
                {
                    saveButton.Click -= value2;
                }

                _SaveButton = value;
                saveButton = _SaveButton;
                if (saveButton != null)
                {
                    saveButton.Click += value2;
                }
            }
        }

        internal virtual ToolStrip TraverseToolStrip
        {
            get
            {
                return _TraverseToolStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TraverseToolStrip = value;
            }
        }

        internal virtual ToolStripButton SaveAsButton
        {
            get
            {
                return _SaveAsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = SaveAsButton_Click;
                ToolStripButton saveAsButton = _SaveAsButton;
                if (saveAsButton != null)
                {
                    saveAsButton.Click -= value2;
                }

                _SaveAsButton = value;
                saveAsButton = _SaveAsButton;
                if (saveAsButton != null)
                {
                    saveAsButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton SettingsButton
        {
            get
            {
                return _SettingsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = SettingsButton_Click;
                ToolStripButton settingsButton = _SettingsButton;
                if (settingsButton != null)
                {
                    settingsButton.Click -= value2;
                }

                _SettingsButton = value;
                settingsButton = _SettingsButton;
                if (settingsButton != null)
                {
                    settingsButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton CheckButton
        {
            get
            {
                return _CheckButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckButton_Click;
                ToolStripButton checkButton = _CheckButton;
                if (checkButton != null)
                {
                    checkButton.Click -= value2;
                }

                _CheckButton = value;
                checkButton = _CheckButton;
                if (checkButton != null)
                {
                    checkButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripComboBox AdjustementDropDownList
        {
            get
            {
                return _AdjustementDropDownList;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = AdjustementDropDownList_Click;
                EventHandler value3 = AdjustementDropDownList_SelectedIndexChanged;
                ToolStripComboBox adjustementDropDownList = _AdjustementDropDownList;
                if (adjustementDropDownList != null)
                {
                    adjustementDropDownList.Click -= value2;
                    adjustementDropDownList.SelectedIndexChanged -= value3;
                }

                _AdjustementDropDownList = value;
                adjustementDropDownList = _AdjustementDropDownList;
                if (adjustementDropDownList != null)
                {
                    adjustementDropDownList.Click += value2;
                    adjustementDropDownList.SelectedIndexChanged += value3;
                }
            }
        }

        internal virtual ToolStripButton AddTraverseAsPolylineButton
        {
            get
            {
                return _AddTraverseAsPolylineButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = AddTraverseAsPolylineButton_Click;
                ToolStripButton addTraverseAsPolylineButton = _AddTraverseAsPolylineButton;
                if (addTraverseAsPolylineButton != null)
                {
                    addTraverseAsPolylineButton.Click -= value2;
                }

                _AddTraverseAsPolylineButton = value;
                addTraverseAsPolylineButton = _AddTraverseAsPolylineButton;
                if (addTraverseAsPolylineButton != null)
                {
                    addTraverseAsPolylineButton.Click += value2;
                }
            }
        }

        internal virtual SaveFileDialog SaveFileDialog1
        {
            get
            {
                return _SaveFileDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SaveFileDialog1 = value;
            }
        }

        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                return _OpenFileDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _OpenFileDialog1 = value;
            }
        }

        internal virtual EnterAsTabDataGrid ScaleRotateDataGridView
        {
            get
            {
                return _ScaleRotateDataGridView;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellEventHandler value2 = ScaleRotateDataGridView_CellContentClick;
                DataGridViewCellEventHandler value3 = ScaleRotateDataGridView_CellValueChanged;
                DataGridViewCellEventHandler value4 = ScaleRotateDataGridView_CellValidated;
                MouseEventHandler value5 = ScaleRotateDataGridView_MouseClick;
                MouseEventHandler value6 = ScaleRotateDataGridView_MouseDown;
                DataGridViewCellEventHandler value7 = ScaleRotateDataGridView_CellEnter;
                DataGridViewCellEventHandler value8 = ScaleRotateDataGridView_CellEndEdit;
                EventHandler value9 = ScaleRotateDataGridView_CurrentCellDirtyStateChanged;
                EnterAsTabDataGrid enterAsTabDataGrid = _ScaleRotateDataGridView;
                if (enterAsTabDataGrid != null)
                {
                    enterAsTabDataGrid.CellContentClick -= value2;
                    enterAsTabDataGrid.CellValueChanged -= value3;
                    enterAsTabDataGrid.CellValidated -= value4;
                    enterAsTabDataGrid.MouseClick -= value5;
                    enterAsTabDataGrid.MouseDown -= value6;
                    enterAsTabDataGrid.CellEnter -= value7;
                    enterAsTabDataGrid.CellEndEdit -= value8;
                    enterAsTabDataGrid.CurrentCellDirtyStateChanged -= value9;
                }

                _ScaleRotateDataGridView = value;
                enterAsTabDataGrid = _ScaleRotateDataGridView;
                if (enterAsTabDataGrid != null)
                {
                    enterAsTabDataGrid.CellContentClick += value2;
                    enterAsTabDataGrid.CellValueChanged += value3;
                    enterAsTabDataGrid.CellValidated += value4;
                    enterAsTabDataGrid.MouseClick += value5;
                    enterAsTabDataGrid.MouseDown += value6;
                    enterAsTabDataGrid.CellEnter += value7;
                    enterAsTabDataGrid.CellEndEdit += value8;
                    enterAsTabDataGrid.CurrentCellDirtyStateChanged += value9;
                }
            }
        }

        internal virtual SplitContainer SplitContainer1
        {
            get
            {
                return _SplitContainer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SplitContainer1 = value;
            }
        }

        internal virtual Button ExpandCollapseButton
        {
            get
            {
                return _ExpandCollapseButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ExpandCollapseButton_Click;
                Button expandCollapseButton = _ExpandCollapseButton;
                if (expandCollapseButton != null)
                {
                    expandCollapseButton.Click -= value2;
                }

                _ExpandCollapseButton = value;
                expandCollapseButton = _ExpandCollapseButton;
                if (expandCollapseButton != null)
                {
                    expandCollapseButton.Click += value2;
                }
            }
        }

        internal virtual Button CloseButton
        {
            get
            {
                return _CloseButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CloseButton_Click;
                Button closeButton = _CloseButton;
                if (closeButton != null)
                {
                    closeButton.Click -= value2;
                }

                _CloseButton = value;
                closeButton = _CloseButton;
                if (closeButton != null)
                {
                    closeButton.Click += value2;
                }
            }
        }

        internal virtual ToolStripButton AddCOGOPointsButton
        {
            get
            {
                return _AddCOGOPointsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = AddCOGOPointsButton_Click;
                ToolStripButton addCOGOPointsButton = _AddCOGOPointsButton;
                if (addCOGOPointsButton != null)
                {
                    addCOGOPointsButton.Click -= value2;
                }

                _AddCOGOPointsButton = value;
                addCOGOPointsButton = _AddCOGOPointsButton;
                if (addCOGOPointsButton != null)
                {
                    addCOGOPointsButton.Click += value2;
                }
            }
        }

        internal virtual ProgressBar ProgressBar1
        {
            get
            {
                return _ProgressBar1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ProgressBar1 = value;
            }
        }

        internal virtual DataGridViewTextBoxColumn TraverseControlLabel
        {
            get
            {
                return _TraverseControlLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TraverseControlLabel = value;
            }
        }

        internal virtual DataGridViewTextBoxColumn PointNameColumn
        {
            get
            {
                return _PointNameColumn;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PointNameColumn = value;
            }
        }

        internal virtual DataGridViewImageColumn PointPoint
        {
            get
            {
                return _PointPoint;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PointPoint = value;
            }
        }

        internal virtual DataGridViewTextBoxColumn EastingColumn
        {
            get
            {
                return _EastingColumn;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _EastingColumn = value;
            }
        }
    }
}
