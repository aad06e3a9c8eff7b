/*
 * Makes Enter act as Tab in a data grid by catching it on both of the grid's key paths and passing
 * it to ProcessTabKey with Tab as the key and the same modifiers.
 */
using System.Windows.Forms;

namespace AeccCoGoEditor
{
    /// <summary>A grid in which Enter moves to the next cell, as Tab does.</summary>
    public class EnterAsTabDataGrid : DataGridView
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Keeping the modifier bits means Shift+Enter moves back, as Shift+Tab does.
            if ((keyData & Keys.KeyCode) == Keys.Enter)
                return ProcessTabKey(keyData & ~Keys.KeyCode | Keys.Tab);
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                return ProcessTabKey(e.KeyData & ~Keys.KeyCode | Keys.Tab);
            return base.ProcessDataGridViewKey(e);
        }
    }
}
