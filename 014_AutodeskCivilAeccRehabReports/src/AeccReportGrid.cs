using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Civil.AeccRehabReports.ViewModel;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// The grid of a report: its columns are the report's headers (AeccReportHeaders), its rows the
    /// report's rows. With two header levels, the title of a span of columns is painted above theirs.
    /// </summary>
    public abstract class AeccReportGrid : DataGridView
    {
        protected AeccReportHeaders _headers;
        protected RegionReportBase _dataSource;

        protected AeccReportGrid()
        {
            RowHeadersVisible = false;
        }

        public AeccReportHeaders TableHeader
        {
            get { return _headers; }
        }

        /// <summary>
        /// Creates _headers for _dataSource.
        /// </summary>
        protected abstract void InitializeReportHeader();

        /// <summary>
        /// Fills the rows from _dataSource.
        /// </summary>
        public abstract void PopulateDataRows();

        /// <summary>
        /// Shows a report: its headers as the columns, then its rows. A null report leaves the grid empty.
        /// </summary>
        public void SetDataSource(RegionReportBase dataSource)
        {
            _dataSource = dataSource;
            Rows.Clear();
            Columns.Clear();
            _headers = null;
            if (dataSource == null)
            {
                return;
            }
            InitializeReportHeader();
            Columns.AddRange(_headers.Headers.ToArray());
            if (_headers.HeaderLevels > 1)
            {
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ColumnHeadersHeight = _headers.HeaderLevels * (Font.Height + 9);
            }
            PopulateDataRows();
        }

        /// <summary>
        /// With two levels, a column's own title takes the lower half of its header.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || _headers == null || _headers.HeaderLevels < 2)
            {
                return;
            }
            e.PaintBackground(e.CellBounds, false);
            Rectangle lower = new Rectangle(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height / 2, e.CellBounds.Width, e.CellBounds.Height - e.CellBounds.Height / 2);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font ?? Font, lower, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        /// <summary>
        /// With two levels, each span's title is painted across the upper half of its shown columns.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_headers == null || _headers.HeaderLevels < 2)
            {
                return;
            }
            foreach (AeccReportSpanInfo span in _headers.SpanColumns.Values.Where(s => s.Position == 1))
            {
                Rectangle area = Rectangle.Empty;
                for (int c = span.Left; c <= span.Right && c < Columns.Count; c++)
                {
                    Rectangle cell = Columns[c].Visible ? GetCellDisplayRectangle(c, -1, false) : Rectangle.Empty;
                    if (cell.Width > 0)
                    {
                        area = area.IsEmpty ? cell : Rectangle.Union(area, cell);
                    }
                }
                if (area.IsEmpty)
                {
                    continue;
                }
                Rectangle upper = new Rectangle(area.X, area.Y, area.Width, area.Height / 2);
                e.Graphics.FillRectangle(SystemBrushes.Control, upper);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, upper.X, upper.Y, upper.Width - 1, upper.Height - 1);
                TextRenderer.DrawText(e.Graphics, span.Title, Font, upper, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
