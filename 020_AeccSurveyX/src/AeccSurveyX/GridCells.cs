using System.Windows.Forms;

namespace AeccSurveyX
{
    /// <summary>
    /// Puts a new cell in a grid's row in place of the one in that column. Mono's grid inserts a
    /// cell set through the grid's indexer before the one there, shifting the row's later cells,
    /// so the cell that it pushed aside is taken out again.
    /// </summary>
    internal static class GridCells
    {
        public static void Set(DataGridView dgv, string sColumn, int iRow, DataGridViewCell cell)
        {
            int iCol = dgv.Columns[sColumn].Index;
            DataGridViewCellCollection cells = dgv.Rows[iRow].Cells;
            cells[iCol] = cell;
            if (cells.Count > dgv.Columns.Count)
                cells.RemoveAt(iCol + 1);
        }
    }
}
