using System;
using System.Linq;
using System.Windows.Forms;

namespace IxmeLin
{
    /// <summary>
    /// Grid where Enter acts as Tab, and moving the cursor or selection skips greyed-out cells,
    /// wrapping to the next or previous row.
    /// </summary>
    public class BelretecDataGridView : DataGridView
    {
        /// <summary>
        /// Holds iLastColumn, which is compared with the target column to tell whether the cursor
        /// is moving right or left.
        /// </summary>
        private DataGridPage m_dataGridPage;

        /// <summary>
        /// Must be called before the grid moves its current cell; the skip logic reads
        /// m_dataGridPage.
        /// </summary>
        public void SetDataGridPage(DataGridPage dataGridPage)
        {
            m_dataGridPage = dataGridPage;
        }

        /// <summary>
        /// Enter is handled both here and in ProcessDataGridViewKey, so it acts as Tab whichever
        /// key path delivers it.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                ProcessTabKey(Keys.Tab);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Under Mono, clearing the rows keeps the new-row placeholder and reports no row added,
        /// where .NET adds the placeholder again and reports it; the page makes the placeholder's
        /// traverse side when a row is added, so the rows report it here as .NET does.
        /// </summary>
        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new RowCollection(this);
        }

        /// <summary>
        /// Mono's grid rebuilds its rows whenever its binding context changes, bound or not, and
        /// there edits a cell of the new row that it takes out again; this grid is never bound.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null && DataSource == null)
                return;
            base.OnBindingContextChanged(e);
        }

        /// <summary>
        /// Mono's grid edits a cell as soon as it becomes current, even one that the code then
        /// fills, and its editor keeps the old value, which ending the edit would write back; the
        /// editor takes up the value set here.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null && IsCurrentCellInEditMode
                && CurrentCellAddress.X == e.ColumnIndex && CurrentCellAddress.Y == e.RowIndex)
                RefreshEdit();
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// Mono's grid keeps no dirty state of the current cell and reports no change of it; here
        /// the cell becomes dirty as its editor's text changes or as the page says so, and clean
        /// once its edit ends, and each change is reported as .NET does.
        /// </summary>
        public new bool IsCurrentCellDirty
        {
            get { return Type.GetType("Mono.Runtime") != null ? m_dirty : base.IsCurrentCellDirty; }
        }

        private bool m_dirty;

        public new void NotifyCurrentCellDirty(bool dirty)
        {
            base.NotifyCurrentCellDirty(dirty);
            if (Type.GetType("Mono.Runtime") != null && m_dirty != dirty)
            {
                m_dirty = dirty;
                OnCurrentCellDirtyStateChanged(EventArgs.Empty);
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                e.Control.TextChanged -= EditingControl_TextChanged;
                e.Control.TextChanged += EditingControl_TextChanged;
                ComboBox combo = e.Control as ComboBox;
                if (combo != null)
                {
                    combo.SelectedIndexChanged -= EditingControl_TextChanged;
                    combo.SelectedIndexChanged += EditingControl_TextChanged;
                }
            }
            base.OnEditingControlShowing(e);
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            if (IsCurrentCellInEditMode && sender == EditingControl)
                NotifyCurrentCellDirty(true);
        }

        /// <summary>Mono's grid validates a cell only when it commits an edit; .NET also does as the cell is left.</summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellLeave(e);
            if (Type.GetType("Mono.Runtime") != null)
                OnCellValidated(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            m_dirty = false;
            base.OnCellEndEdit(e);
        }

        private class RowCollection : DataGridViewRowCollection
        {
            private readonly BelretecDataGridView m_grid;

            public RowCollection(BelretecDataGridView grid) : base(grid) { m_grid = grid; }

            public override void Clear()
            {
                bool mono = Type.GetType("Mono.Runtime") != null;
                // Mono also keeps the current cell of a row that it takes out.
                if (mono)
                    m_grid.CurrentCell = null;
                base.Clear();
                if (mono && Count == 1 && SharedRow(0).IsNewRow)
                    m_grid.OnRowsAdded(new DataGridViewRowsAddedEventArgs(0, 1));
            }
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ProcessTabKey(Keys.Tab);
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            try
            {
                DataGridViewCell cell = Rows[rowIndex].Cells[columnIndex];
                // A cell is treated as greyed out, and skipped, only when its own style BackColor
                // equals the grid's BackgroundColor.
                if (cell.Style.BackColor == BackgroundColor)
                {
                    // If we are moving to the right
                    int columnIndexLocal = columnIndex;
                    // A target column past iLastColumn counts as a move to the right; anything
                    // else counts as a move to the left.
                    if (columnIndex > m_dataGridPage.iLastColumn)
                    {
                        // Scan right from the target column until a cell that is not greyed out is
                        // found, or the row ends.
                        do
                        {
                            cell = Rows[rowIndex].Cells[columnIndexLocal];
                            columnIndexLocal++;
                        } while ((columnIndexLocal < Columns.Count) && (cell.Style.BackColor == BackgroundColor));

                        if (ColumnCount != 0)
                        {
                            if (cell.Style.BackColor != BackgroundColor)
                            {
                                return base.SetCurrentCellAddressCore(cell.ColumnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                            }
                            // The scan reached the end of the row, so the cursor wraps to column 0
                            // of the next row.
                            return base.SetCurrentCellAddressCore(0, rowIndex + 1, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                        }
                    }
                    else // if we are moving to the left
                    {
                        do
                        {
                            cell = Rows[rowIndex].Cells[columnIndexLocal];
                            columnIndexLocal--;
                        } while ((columnIndexLocal >= 0) && (cell.Style.BackColor == BackgroundColor));

                        if (ColumnCount != 0)
                        {
                            if (cell.Style.BackColor != BackgroundColor)
                            {
                                return base.SetCurrentCellAddressCore(cell.ColumnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                            }
                            else
                            {
                                // When wrapping left, iLastColumn is updated so the next move is
                                // judged against the new column. With 5 columns, the cursor goes
                                // to column 3 of the previous row.
                                m_dataGridPage.iLastColumn = ColumnCount - 2;
                                return base.SetCurrentCellAddressCore(ColumnCount - 2, rowIndex - 1, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are only logged; execution falls through to a plain move to the requested
                // cell.
                Utils.WriteDebugLog(ex);
            }

            // Reached when the target cell is not greyed out, or when an error occurred above.
            try
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            catch(Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Same skip and wrap rules as SetCurrentCellAddressCore, applied to selection, so
        /// greyed-out cells are not highlighted.
        /// </summary>
        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            try
            {
                DataGridViewCell cell = Rows[rowIndex].Cells[columnIndex];
                if (cell.Style.BackColor == BackgroundColor)
                {
                    // If we are moving to the right
                    int columnIndexLocal = columnIndex;
                    if (columnIndex > m_dataGridPage.iLastColumn)
                    {
                        do
                        {
                            cell = Rows[rowIndex].Cells[columnIndexLocal];
                            columnIndexLocal++;
                        } while ((columnIndexLocal < Columns.Count) && (cell.Style.BackColor == BackgroundColor));

                        if (ColumnCount != 0)
                        {
                            if (cell.Style.BackColor != BackgroundColor)
                            {
                                base.SetSelectedCellCore(cell.ColumnIndex, rowIndex, selected);
                            }
                            else
                            {
                                base.SetSelectedCellCore(0, rowIndex + 1, selected);
                            }
                        }
                    }
                    else // if we are moving to the left
                    {
                        do
                        {
                            cell = Rows[rowIndex].Cells[columnIndexLocal];
                            columnIndexLocal--;
                        } while ((columnIndexLocal >= 0) && (cell.Style.BackColor == BackgroundColor));

                        if (ColumnCount != 0)
                        {
                            if (cell.Style.BackColor != BackgroundColor)
                            {
                                base.SetSelectedCellCore(cell.ColumnIndex, rowIndex, selected);
                            }
                            else
                            {
                                // Unlike the cursor wrap, selection wraps to the last column of
                                // the previous row, and iLastColumn is left unchanged.
                                base.SetSelectedCellCore(ColumnCount - 1, rowIndex - 1, selected);
                            }
                        }
                    }
                }
                else
                {
                    base.SetSelectedCellCore(columnIndex, rowIndex, selected);
                }
            }
            catch(Exception ex)
            {
                // On error, the requested cell is selected anyway so the selection request is not
                // dropped.
                Utils.WriteDebugLog(ex);
                base.SetSelectedCellCore(columnIndex, rowIndex, selected);
            }
        }
    }
}
