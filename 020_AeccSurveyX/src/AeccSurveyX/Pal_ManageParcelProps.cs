/*
 * Shows the current drawing's parcels in a grid on a palette and writes edited description, style,
 * area label style and user-defined property values back through Civil3dApi. Loading runs through
 * initializeUI: m_c3d fills m_pIs, addParcelDataToGridView adds one row per parcel in the nine
 * fixed columns, and addUdpDataToGridView then appends one text column per user-defined property.
 * Any edit outside the check column sets m_bIsDirty, and both save paths rebuild m_pIs from the
 * grid rows before handing it back to m_c3d. Reload and document changes clear the rows, restore
 * the fixed columns and load again, while the check column only chooses which rows the CSV export
 * writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using AeccSurveyX.Properties;
using Autodesk.AutoCAD.Windows;

namespace AeccSurveyX
{
    public partial class Pal_ManageParcelProps : UserControl
    {
        private ImageList m_il;
        private PaletteSet m_psParent;
        /// <summary>
        /// Shared Civil3dApi used for every read and write; the second constructor stores the
        /// instance the caller passes in.
        /// </summary>
        public Civil3dApi m_c3d;
        /// <summary>
        /// Parcel records from the last load or save; row i of the grid is filled from entry i.
        /// </summary>
        private List<xParcelInfo> m_pIs;
        /// <summary>
        /// Set when a cell outside the check column is edited; cleared by reload, document change
        /// and toolbar save.
        /// </summary>
        private bool m_bIsDirty;

        public Pal_ManageParcelProps()
        {
            // Only builds the controls and a new Civil3dApi; unlike the other constructor it loads
            // no data and sets no localized headers.
            InitializeComponent();
            m_c3d = new Civil3dApi();
        }

        public Pal_ManageParcelProps( ref Civil3dApi c3d )
        {
            InitializeComponent();
            m_bIsDirty = false;
            m_il = UiResImageList.ImageList;
            m_c3d = c3d;
            // Loads parcels at once, so m_c3d must be set before this call.
            initializeUI();
        }

        private void initializeUI()
        {
            m_pIs = new List<xParcelInfo>();
            m_colSelect.HeaderText = Resources.STRING_SELECT;
            m_colName.HeaderText = Resources.STRING_NAME;
            m_colNumber.HeaderText = Resources.STRING_NUMBER;
            m_colDescription.HeaderText = Resources.STRING_DESCRIPTION;
            m_colArea.HeaderText = Resources.STRING_AREA;
            m_colPerimeter.HeaderText = Resources.STRING_PERIMETER;
            m_colSite.HeaderText = Resources.STRING_SITE;
            m_colStyle.HeaderText = Resources.STRING_STYLE;
            // The area and perimeter headers set here are replaced in updateColumnHeaderText with
            // versions that carry a unit suffix.
            m_colAreaLabelStyle.HeaderText = Resources.STRING_AREA_LABEL_STYLE;

            m_tbReload.ToolTipText = Resources.STRING_TOOL_TIP_RELOAD;
            m_tbExport.ToolTipText = Resources.STRING_TOOL_TIP_EXPORT;
            m_tbSave.ToolTipText = Resources.STRING_TOOL_TIP_SAVE_PARCEL_PROPS;
            m_tbCheckSelected.ToolTipText = Resources.STRING_TOOL_TIP_CHECK_SELECTED;
            m_tbCheckAll.ToolTipText = Resources.STRING_TOOL_TIP_CHECK_ALL;
            m_tbUncheckSelected.ToolTipText = Resources.STRING_TOOL_TIP_UNCHECK_SELECTED;
            m_tbUncheckAll.ToolTipText = Resources.STRING_TOOL_TIP_UNCHECK_ALL;
            
            m_miCheckSelected.Text = Resources.STRING_CHECK_SELECTED;
            m_miUncheckSelected.Text = Resources.STRING_UNCHECK_SELECTED;

            m_dlgSaveFile.Title = Resources.STRING_EXPORT_TO_FILE;

            updateColumnHeaderText();

            // Parcel rows must exist before addUdpDataToGridView runs, because it fills values by
            // walking m_dgv.Rows.
            m_c3d.getParcelUserDefinedProperties( ref m_pIs );
            addParcelDataToGridView();
            addUdpDataToGridView();
        }

        private void updateColumnHeaderText()
        {
            string strAreaSuffix = m_c3d.getParcelAreaSuffix();
            string strDistanceSuffix = m_c3d.getParcelDistanceSuffix();

            // The suffix comes from m_c3d, so a suffix of "m" gives the perimeter header followed
            // by " (m)".
            m_colArea.HeaderText = Resources.STRING_AREA + " (" + strAreaSuffix + ")";
            m_colPerimeter.HeaderText = Resources.STRING_PERIMETER + " (" + strDistanceSuffix + ")";
        }

        /// <summary>
        /// Parses the stored area, converts it into the ambient parcel area unit, then rounds it
        /// with the ambient precision and rounding type; any failure, such as text that does not
        /// parse as a number, yields "" and leaves the cell blank.
        /// </summary>
        private string convertParcelAreaUnit(string strArea)
        {
            try
            {
                double dArea = System.Convert.ToDouble(strArea);
                Autodesk.AECC.Interop.Land.AeccAreaUnitType type = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Unit.Value;
                double dConvert = FormatUtilities.ConvertAreaUnit(dArea, type);
                int iPrecision = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Precision.Value;
                Autodesk.AECC.Interop.Land.AeccRoundingType roundingType = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Rounding.Value;
                return FormatUtilities.RoundVal( dConvert, iPrecision, roundingType );
            }
            catch ( System.Exception )
            { return ""; }
        }

        /// <summary>
        /// Same steps as convertParcelAreaUnit but with the ambient distance unit, precision and
        /// rounding settings.
        /// </summary>
        private string convertParcelPerimeterUnit(string strPerimeter)
        {
            try
            {
                double dPerimeter = System.Convert.ToDouble(strPerimeter);
                Autodesk.AECC.Interop.Land.AeccDistanceUnitType type = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Unit.Value;
                double dConvert = FormatUtilities.ConvertDistanceUnit(dPerimeter, type);
                int iPrecision = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Precision.Value;
                Autodesk.AECC.Interop.Land.AeccRoundingType roundingType = C3DCOM.AeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Rounding.Value;

                return FormatUtilities.RoundVal( dConvert, iPrecision, roundingType );
            }
            catch ( System.Exception )
            { return ""; }
        }

        private void addParcelDataToGridView()
        {
            if ( (m_pIs.Count == 0) || (m_pIs == null) )
            { return; }

            xParcelInfo pI = new xParcelInfo();
            Color cReadOnly = Color.LightGray;
            DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
            DataGridViewTextBoxCell txtCell = new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell cmbCell = new DataGridViewComboBoxCell();
            // Both style lists are sorted once and shared by every row's combo cell, so each
            // dropdown lists names alphabetically.
            System.Collections.Generic.List<string> lStyleNames = m_c3d.getParcelStyleNames().ToList();
            System.Collections.Generic.List<string> lLabelStyleNames = m_c3d.getParcelAreaLabelStyleNames().ToList();
            lStyleNames.Sort();
            lLabelStyleNames.Sort();
            string[] strStyleNames = lStyleNames.ToArray();
            string[] strAreaLabelStyleNames = lLabelStyleNames.ToArray();
            for ( int i = 0; i < m_pIs.Count; i++ )
            {
                if ( m_pIs[ i ] != null )
                {
                    pI = m_pIs[ i ];
                    m_dgv.Rows.Add();
                    chkCell = new DataGridViewCheckBoxCell();
                    chkCell.Value = false;
                    // The check column starts unchecked for every row; the export handler casts
                    // this value to bool.
                    GridCells.Set( m_dgv, "m_colSelect", i, chkCell );

                    txtCell = new DataGridViewTextBoxCell();
                    // Light gray only marks the column as read-only; the ReadOnly flag itself is
                    // set on the column in the designer.
                    txtCell.Style.BackColor = cReadOnly;
                    txtCell.Value = pI.Properties.Name;
                    GridCells.Set( m_dgv, "m_colName", i, txtCell );

                    txtCell = new DataGridViewTextBoxCell();
                    txtCell.Style.BackColor = cReadOnly;
                    txtCell.Value = pI.Properties.Number;
                    GridCells.Set( m_dgv, "m_colNumber", i, txtCell );

                    txtCell = new DataGridViewTextBoxCell();
                    // Description is the one text column left white, since it is the only editable
                    // text field.
                    txtCell.Value = pI.Properties.Description;
                    GridCells.Set( m_dgv, "m_colDescription", i, txtCell );

                    txtCell = new DataGridViewTextBoxCell();
                    txtCell.Style.BackColor = cReadOnly;
                    txtCell.Value = convertParcelAreaUnit( pI.Properties.Area );
                    GridCells.Set( m_dgv, "m_colArea", i, txtCell );

                    txtCell = new DataGridViewTextBoxCell();
                    txtCell.Style.BackColor = cReadOnly;
                    txtCell.Value = pI.Properties.Site;
                    GridCells.Set( m_dgv, "m_colSite", i, txtCell );

                    txtCell = new DataGridViewTextBoxCell();
                    txtCell.Style.BackColor = cReadOnly;
                    txtCell.Value = convertParcelPerimeterUnit( pI.Properties.Perimeter );
                    GridCells.Set( m_dgv, "m_colPerimeter", i, txtCell );

                    cmbCell = new DataGridViewComboBoxCell();
                    cmbCell.Items.AddRange( strStyleNames );
                    // The combo value is the parcel's current style name; a name missing from the
                    // item list raises the grid's DataError event.
                    cmbCell.Value = m_pIs[ i ].Properties.Style;
                    GridCells.Set( m_dgv, "m_colStyle", i, cmbCell );

                    cmbCell = new DataGridViewComboBoxCell();
                    cmbCell.Items.AddRange( strAreaLabelStyleNames );
                    cmbCell.Value = m_pIs[ i ].Properties.AreaLabelStyle;
                    GridCells.Set( m_dgv, "m_colAreaLabelStyle", i, cmbCell );
                }
            }
        }

        /// <summary>
        /// Column names and tooltips come from the first parcel only, so every parcel is expected
        /// to carry the same properties in the same order.
        /// </summary>
        private void addUdpDataToGridView()
        {
            if ( (m_pIs.Count == 0) || (m_pIs == null) )
            { return; }

            DataGridViewTextBoxCell txtCol = new DataGridViewTextBoxCell();
            xParcelInfo pI = m_pIs[ 0 ];
            string[] udpNames = pI.getUDP_Names();
            string[] udpDescriptions = pI.getUDP_Descriptions();

            for ( int udpIndex = 0; udpIndex < udpNames.Length; udpIndex++ )
            {
                string udpName = udpNames[ udpIndex ];
                string udptoolTip = udpDescriptions[ udpIndex ];
                // Appended after the nine fixed columns, so property k lands at column index 9 +
                // k.
                addTextBoxColumn( udpName, udptoolTip );
            }

            for ( int j = 0; j < m_dgv.Rows.Count; j++ )
            {
                pI = new xParcelInfo();
                pI = m_pIs[ j ];
                for ( int udpIndex = 0; udpIndex < pI.UDPs.Items.Count; udpIndex++ )
                {
                    xUserDefinedProperty udp = (xUserDefinedProperty) pI.UDPs.Items[udpIndex];
                    // Values are placed by position: with two properties, the second property of
                    // row 3 goes to m_dgv[10, 3].
                    m_dgv[ 9 + udpIndex, j ].Value = udp.Value;
                }
            }
        }

        /// <summary>
        /// Clearing drops the user-defined property columns added during the last load;
        /// re-inserting the nine designer columns at indices 0 to 8 keeps the fixed offsets that
        /// the save, UDP and export code rely on.
        /// </summary>
        private void resetColumns()
        {
            m_dgv.Columns.Clear();
            m_dgv.Columns.Insert(0, m_colSelect);
            m_dgv.Columns.Insert(1, m_colName);
            m_dgv.Columns.Insert(2, m_colNumber);
            m_dgv.Columns.Insert(3, m_colDescription);
            m_dgv.Columns.Insert(4, m_colArea);
            m_dgv.Columns.Insert(5, m_colPerimeter);
            m_dgv.Columns.Insert(6, m_colSite);
            m_dgv.Columns.Insert(7, m_colStyle);
            m_dgv.Columns.Insert(8, m_colAreaLabelStyle);
        }

        private void addTextBoxColumn( string sColumn, string sToolTip )
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            // The header text doubles as the property key, because the save code reads it back and
            // passes it to setUDP.
            col.HeaderText = sColumn;
            col.ToolTipText = sToolTip;
            m_dgv.Columns.Add(col);
        }

        /// <summary>
        /// Stores the palette set that pal_MouseEnter focuses, so it has to be called before the
        /// pointer reaches a toolbar button.
        /// </summary>
        public void setParent( ref PaletteSet ps )
        {
            m_psParent = ps;
        }

        /// <summary>
        /// Each ArrayList entry must be a string[], and each becomes one line. Fields holding a
        /// comma, quote or line break are quoted; all are joined by commas. The file is created or
        /// overwritten.
        /// </summary>
        public void writeCsvFile( string sFile, System.Collections.ArrayList alLines )
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);
            string[] strLine = new string[0];
            for ( int i = 0; i < alLines.Count; i++ )
            {
                strLine = (string[]) alLines[ i ];
                for ( int j = 0; j < strLine.Length; j++ )
                {
                    string sField = strLine[j] ?? "";
                    // Example: the field a,"b" is written as "a,""b""" with inner quotes doubled.
                    if ( sField.IndexOfAny( new char[] { ',', '"', '\r', '\n' } ) >= 0 )
                    { sField = "\"" + sField.Replace( "\"", "\"\"" ) + "\""; }
                    sw.Write(sField);
                    
                    // The separator is written only between fields, so no line ends with a comma.
                    if ( j < (strLine.Length - 1) )
                    { sw.Write(","); } 
                }
                sw.WriteLine();
            }
            sw.Close();
        }

        private void m_tbReload_Click(object sender, EventArgs e)
        {
            bool bReload = true;

            // With no unsaved edits the grid reloads without asking; a No answer keeps the current
            // edits and skips the reload.
            if ( m_bIsDirty )
            {
                string sCaption = Resources.STRING_SAVE_PARCEL_PROPS;
                if ( MessageBox.Show( Resources.STRING_DISCARD_PARCEL_PROPS, sCaption, MessageBoxButtons.YesNo ) == DialogResult.No )
                { bReload = false; }
            }

            if ( bReload )
            {
                m_dgv.Rows.Clear();
                // Restoring the columns before initializeUI keeps the property columns from being
                // appended a second time.
                resetColumns();
                initializeUI();
                m_bIsDirty = false;
            }
        }

        /// <summary>
        /// Callable from outside the palette. Writes every row back, unless there are unsaved edits
        /// and the user answers Yes to the discard prompt. Unlike m_tbSave_Click, it writes even
        /// with no edits and leaves m_bIsDirty unchanged.
        /// </summary>
        public void saveChanges()
        {
            bool bSave = true;

            if ( m_bIsDirty )
            {
                string sCaption = Resources.STRING_SAVE_PARCEL_PROPS;
                if ( MessageBox.Show( Resources.STRING_DISCARD_PARCEL_PROPS, sCaption, MessageBoxButtons.YesNo ) == DialogResult.Yes )
                { bSave = false; }
            }

            if ( bSave )
            {
                // The list is rebuilt from the grid, so values edited in rows replace the loaded
                // records; number, area and perimeter are not copied back.
                m_pIs = new List<xParcelInfo>();

                xParcelInfo pI = new xParcelInfo();
                for ( int i = 0; i < m_dgv.Rows.Count; i++ )
                {
                    pI = new xParcelInfo();
                    pI.Properties.Name = m_dgv[ "m_colName", i ].Value.ToString();
                    pI.Properties.Site = m_dgv[ "m_colSite", i ].Value.ToString();
                    // A description cell with a null value makes ToString throw; the catch stores
                    // "" instead.
                    try
                    { pI.Properties.Description = m_dgv[ "m_colDescription", i ].Value.ToString(); }
                    catch (System.Exception) { pI.Properties.Description = ""; }
                    pI.Properties.Style = m_dgv[ "m_colStyle", i ].Value.ToString();
                    pI.Properties.AreaLabelStyle = m_dgv[ "m_colAreaLabelStyle", i ].Value.ToString();

                    // Every column from index 9 on is a user-defined property, keyed by its header
                    // text; a null cell value is sent as "".
                    for ( int j = 9; j < m_dgv.Columns.Count; j++ )
                    {
                        string header = "";
                        string value = "";
                        header = m_dgv[ j, i ].OwningColumn.HeaderText;

                        try
                        { value = m_dgv[ j, i ].Value.ToString(); }
                        catch { }

                        pI.setUDP( header, value );
                    }
                    m_pIs.Add( pI );
                }

                m_c3d.setParcelUserDefinedProperties( ref m_pIs );
            }
        }

        /// <summary>
        /// Reloads like the reload button but without the prompt, so unsaved edits are dropped.
        /// </summary>
        public void updateDocumentChanged()
        {
            m_dgv.Rows.Clear();
            resetColumns();
            initializeUI();
            m_bIsDirty = false;
        }

        private void m_tbExport_Click(object sender, EventArgs e)
        {
            string[] strLine = new string[0];
            bool bRowSelected = false;
            for ( int iRow = 0; iRow < m_dgv.Rows.Count; iRow++ )
            {
                // Only looks for at least one checked row; a run with nothing checked shows a
                // message and writes no file.
                if ( (bool) m_dgv["m_colSelect", iRow].Value == true )
                { bRowSelected = true; }
            }

            System.Collections.ArrayList alLines = new ArrayList();
            if (bRowSelected == false)
            {
                string sMessage = Resources.STRING_NO_ROWS_SELECTED;
                string sCaption = Resources.STRING_EXPORT_TO_FILE;
                MessageBox.Show(sMessage, sCaption);
            }

            if ( bRowSelected )
            {
                DialogResult dr = m_dlgSaveFile.ShowDialog();
                string sFile = m_dlgSaveFile.FileName;

                // A cancelled dialog writes nothing.
                if ( dr == DialogResult.OK )
                {
                    for ( int i = 0; i < m_dgv.Rows.Count; i++ )
                    {
                        // The header line is added once, on the first pass; it skips column 0, so
                        // the check column never appears in the file.
                        if (i == 0)
                        {
                            // create header line
                            strLine = new string[m_dgv.Columns.Count - 1];
                            for ( int j = 0; j < m_dgv.Columns.Count - 1; j++ )
                            {
                                // Columns are taken by index rather than display position, so
                                // reordering columns on screen does not change the file layout.
                                strLine[ j ] = m_dgv[ 1 + j, 0 ].OwningColumn.HeaderText;
                            }
                            alLines.Add( strLine );
                        }

                        if ( (bool) m_dgv["m_colSelect", i].Value )
                        {
                            strLine = new string[m_dgv.Columns.Count - 1];
                            for ( int j = 0; j < m_dgv.Columns.Count - 1; j++ )
                            {
                                // Convert.ToString turns a null cell value into "", so blank cells
                                // export as empty fields.
                                strLine[ j ] = System.Convert.ToString( m_dgv[ 1 + j, i ].Value );
                            }
                            alLines.Add( strLine );
                        }
                    }

                    writeCsvFile( sFile, alLines );
                }
            }
        }

        /// <summary>
        /// Commits each change at once so checkbox clicks and combo picks reach the cell value
        /// immediately instead of waiting for the cell to be left.
        /// </summary>
        private void m_dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if ( m_dgv.IsCurrentCellDirty )
            {
                // Toggling the check column changes no parcel data, so it does not mark the grid
                // as edited.
                if (m_dgv.CurrentCell.OwningColumn.Name != "m_colSelect")
                { m_bIsDirty = true; }

                m_dgv.CommitEdit( DataGridViewDataErrorContexts.Commit );
            }
        }

        private void m_dgv_MultiSelectChanged(object sender, EventArgs e)
        {

        }

        private void m_dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Checks the row of every selected cell; several selected cells on one row just set the
        /// same value again.
        /// </summary>
        private void m_miCheckSelected_Click(object sender, EventArgs e)
        {
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                int iRowSelected = m_dgv.SelectedCells[i].OwningRow.Index;
                m_dgv[ "m_colSelect", iRowSelected ].Value = true;
            }
            
            // Selected cell positions are captured before the current cell is cleared and selected
            // again afterwards, so the user's selection is kept.
            int[] iCol = new int[m_dgv.SelectedCells.Count];
            int[] iRow = new int[m_dgv.SelectedCells.Count];
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                iCol[ i ] = m_dgv.SelectedCells[ i ].OwningColumn.Index;
                iRow[ i ] = m_dgv.SelectedCells[ i ].OwningRow.Index;
            }

            // Clearing the current cell ends any edit in progress, so the new check values show in
            // place.
            m_dgv.CurrentCell = null;
            for ( int i = 0; i < iCol.Length; i++ )
            {
                m_dgv[ iCol[ i ], iRow[ i ] ].Selected = true;
            }
        }

        private void m_miUncheckSelected_Click(object sender, EventArgs e)
        {
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                int iRowSelected = m_dgv.SelectedCells[ i ].OwningRow.Index;
                m_dgv[ "m_colSelect", iRowSelected ].Value = false;
            }

            int[] iCol = new int[m_dgv.SelectedCells.Count];
            int[] iRow = new int[m_dgv.SelectedCells.Count];
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                iCol[ i ] = m_dgv.SelectedCells[ i ].OwningColumn.Index;
                iRow[ i ] = m_dgv.SelectedCells[ i ].OwningRow.Index;
            }

            m_dgv.CurrentCell = null;
            for ( int i = 0; i < iCol.Length; i++ )
            {
                m_dgv[ iCol[ i ], iRow[ i ] ].Selected = true;
            }
        }

        /// <summary>
        /// Shares the context menu's logic, so the button and the menu item behave the same.
        /// </summary>
        private void m_tbCheckSelected_Click(object sender, EventArgs e)
        {
            m_miCheckSelected_Click( sender, e );
        }

        /// <summary>
        /// Checks every row regardless of selection, then restores the selection the same way as
        /// the menu handlers.
        /// </summary>
        private void m_tbCheckAll_Click(object sender, EventArgs e)
        {
            for ( int i = 0; i < m_dgv.Rows.Count; i++ )
            {
                m_dgv[ "m_colSelect", i ].Value = true;
            }

            int[] iCol = new int[m_dgv.SelectedCells.Count];
            int[] iRow = new int[m_dgv.SelectedCells.Count];
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                iCol[ i ] = m_dgv.SelectedCells[ i ].OwningColumn.Index;
                iRow[ i ] = m_dgv.SelectedCells[ i ].OwningRow.Index;
            }

            m_dgv.CurrentCell = null;
            for ( int i = 0; i < iCol.Length; i++ )
            {
                m_dgv[ iCol[ i ], iRow[ i ] ].Selected = true;
            }
        }

        private void m_tbUncheckSelected_Click(object sender, EventArgs e)
        {
            m_miUncheckSelected_Click( sender, e );
        }

        /// <summary>
        /// Unchecks every row, then restores the selection the same way as the menu handlers.
        /// </summary>
        private void m_tbUncheckAll_Click(object sender, EventArgs e)
        {
            for ( int i = 0; i < m_dgv.Rows.Count; i++ )
            {
                m_dgv[ "m_colSelect", i ].Value = false;
            }

            int[] iCol = new int[m_dgv.SelectedCells.Count];
            int[] iRow = new int[m_dgv.SelectedCells.Count];
            for ( int i = 0; i < m_dgv.SelectedCells.Count; i++ )
            {
                iCol[ i ] = m_dgv.SelectedCells[ i ].OwningColumn.Index;
                iRow[ i ] = m_dgv.SelectedCells[ i ].OwningRow.Index;
            }

            m_dgv.CurrentCell = null;
            for ( int i = 0; i < iCol.Length; i++ )
            {
                m_dgv[ iCol[ i ], iRow[ i ] ].Selected = true;
            }
        }

        /// <summary>
        /// Does nothing without edits; otherwise rebuilds m_pIs from the grid exactly like
        /// saveChanges, writes it back and clears the dirty flag.
        /// </summary>
        private void m_tbSave_Click(object sender, EventArgs e)
        {
            if ( m_bIsDirty )
            {
                m_pIs = new List<xParcelInfo>();

                xParcelInfo pI = new xParcelInfo();
                for ( int i = 0; i < m_dgv.Rows.Count; i++ )
                {
                    pI = new xParcelInfo();
                    pI.Properties.Name = m_dgv["m_colName", i].Value.ToString();
                    pI.Properties.Site = m_dgv["m_colSite", i].Value.ToString();
                    try
                    { pI.Properties.Description = m_dgv[ "m_colDescription", i ].Value.ToString(); }
                    catch (System.Exception) { pI.Properties.Description = ""; }
                    pI.Properties.Style = m_dgv["m_colStyle", i].Value.ToString();
                    pI.Properties.AreaLabelStyle = m_dgv["m_colAreaLabelStyle", i].Value.ToString();

                    for ( int j = 9; j < m_dgv.Columns.Count; j++ )
                    {
                        string header = "";
                        string value = "";
                        header = m_dgv[ j, i ].OwningColumn.HeaderText;

                        try
                        { value = m_dgv[ j, i ].Value.ToString(); }
                        catch { }

                        pI.setUDP( header, value );
                    }
                    m_pIs.Add( pI );
                }

                m_c3d.setParcelUserDefinedProperties( ref m_pIs );

                m_bIsDirty = false;
            }
        }

        /// <summary>
        /// An attached handler, even an empty one, stops the grid from showing its own error
        /// dialog, such as for combo values that are not in the item list.
        /// </summary>
        private void m_dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Each of the seven toolbar buttons is wired here, so hovering over one focuses the parent
        /// palette set stored by setParent.
        /// </summary>
        private void pal_MouseEnter(object sender, EventArgs e)
        {
            m_psParent.Focus();
        }
    }
}
