/*
 * Holds one report row: a public station value and a cell list that starts empty and is filled
 * through Cells.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System.Collections.Generic;

    public class BaseRow
    {
        public double station;
        protected List<CellData> _cells = new List<CellData>();

        public List<CellData> Cells
        {
            get { return _cells; }
        }

        public BaseRow()
        {
        }
    }
}
