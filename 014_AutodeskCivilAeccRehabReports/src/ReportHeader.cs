using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Civil;
using Autodesk.Civil.Rehab;
using System.ComponentModel;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// This is the cell for span header
    /// </summary>
    public class AeccReportSpanInfo
    {
        /// <summary>
        /// Position is 1 for the first column of a span, 2 for a middle column and 3 for the last.
        /// A single-column span uses 1.
        /// </summary>
        public AeccReportSpanInfo(string title, int position, int left, int right)
        {
            Title = title;
            Position = position;
            Left = left;
            Right = right;
        }

        /// <summary>
        /// Span cell title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The Positions of cell in the span columns
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// The start index of the span columns
        /// </summary>
        public int Left{ get; set; }

        /// <summary>
        /// The end index of the span columns
        /// </summary>
        public int Right { get; set; }
    }

    /// <summary>
    /// Header of the Report DataGridView
    /// </summary>
    public class AeccReportHeader : DataGridViewColumn
    {
        /// <summary>
        /// Report columns are read-only text columns, can't be sorted and are at least 80 pixels
        /// wide.
        /// </summary>
        public AeccReportHeader()
            : base()
        {
            this.ReadOnly = true;
            this.Visible = true;
            SortMode = DataGridViewColumnSortMode.NotSortable;
            CellTemplate = new DataGridViewTextBoxCell();
            this.MinimumWidth = 80;
        }
        /// <summary>
        /// Formatter for generate string for cell or get double data from string of cell
        /// </summary>
        public AeccReportCellFormatter Formatter { get; set; }
         
    }

    /// <summary>
    /// Header information of the Report DataGridView
    /// </summary>
    public class AeccReportHeaders
    {
        public AeccReportHeaders()
        {
            Headers = new List<AeccReportHeader>();
            MergedColumnNames = new List<string>();
            SpanColumns = new Dictionary<int, AeccReportSpanInfo>();
        }

        /// <summary>
        /// The origin column names and index in the report table
        /// </summary>
        
        public List<string> MergedColumnNames { get; set; }

        /// <summary>
        /// Support span one column name while generating column title in headers
        /// </summary>
        
        public Dictionary<int, AeccReportSpanInfo> SpanColumns { get; set; }

        /// <summary>
        /// Covers columns colIndex to colIndex+colCount-1. For example (2, 4, "A") gives 2 at
        /// position 1, 3 and 4 at position 2, and 5 at position 3. Existing entries at those
        /// indexes are overwritten.
        /// </summary>
        public void AddSpanColumn(int colIndex, int colCount, string spanInfoTitle)
        {
            // Catches a one-column span, where the general path would write the same key as both
            // left and right.
            if (colCount == 1)
                SpanColumns[colIndex] = new AeccReportSpanInfo(spanInfoTitle, 1, colIndex, colIndex);
            else
            {
                int right = colIndex + colCount - 1;
                SpanColumns[colIndex] = new AeccReportSpanInfo(spanInfoTitle, 1, colIndex, right);
                SpanColumns[right] = new AeccReportSpanInfo(spanInfoTitle, 3, colIndex, right);
                for (int i = colIndex + 1; i < right; i++)
                    SpanColumns[i] = new AeccReportSpanInfo(spanInfoTitle, 2, colIndex, right);
            }
        }

        public void ClearSpanInfo()
        {
            SpanColumns.Clear();
        }

        public List<AeccReportHeader> Headers { get; private set; }

        /// <summary>
        /// An index outside Headers returns null instead of throwing.
        /// </summary>
        public AeccReportHeader GetColumn(int i)
        {
            if (i < 0 || i >= Headers.Count)
                return null;
            return Headers[i];
        }

        /// <summary>
        /// The level of the header rows
        /// </summary>
        public virtual int HeaderLevels
        {
            get { return 1; }
        }

        /// <summary>
        /// Create all header columns
        /// </summary>
        public virtual void CreateHeaders()
        {

        }
    }
}
