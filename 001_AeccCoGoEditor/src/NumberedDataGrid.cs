/*
 * Writes each row's 1-based number into its row header whenever rows are added or removed; the
 * new-entry row gets an empty header.
 */
using System.Windows.Forms;

namespace AeccCoGoEditor
{
    /// <summary>A grid whose row headers show the rows' numbers (the traverse's side numbers).</summary>
    public class NumberedDataGrid : EnterAsTabDataGrid
    {
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            Renumber();
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            Renumber();
        }

        public void Renumber()
        {
            // Every row is renumbered, because adding or removing a row shifts the indexes of all
            // the rows after it.
            foreach (DataGridViewRow row in Rows)
                row.HeaderCell.Value = row.IsNewRow ? "" : (row.Index + 1).ToString();
        }
    }
}
