/*
 * Fills a WinForms DataGridView with one row per mill-and-level report data row, keyed by station,
 * and keeps single rows in step with the report data afterwards. PopulateDataRows builds every row
 * from scratch: a formatted station cell, then empty cells for edge points, high/low points and
 * sampled offsets, which FillDataGridViewRow and FillInRowCellsValue fill by column arithmetic.
 * UpdateDataGridViewRowAtStation rewrites one existing row in place, and SetRowsVisiability hides
 * rows whose stations fall outside the report's range. Both of these match grid rows to data rows
 * by position, so the two must keep the same order and count.
 */
using Autodesk.Civil.AeccRehabReports.ViewModel;
using Autodesk.Civil.Rehab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Civil.AeccRehabReports.View
{
    public class AeccReportMillLevelGrid
        :AeccReportGrid
    {
        public AeccReportMillLevelGrid() : base()
        {
        }

        protected override void InitializeReportHeader()
        {
            _headers = new AeccReportMLHeaders(_dataSource as RegionReportMillandLevel);
            _headers.CreateHeaders();
        }

        /// <summary>
        /// Finds the first grid row whose station cell parses to the given station and refills its
        /// cells from the data row at the same position, leaving all other rows untouched. If no
        /// row matches, nothing changes.
        /// </summary>
        public void UpdateDataGridViewRowAtStation(double station)
        {
            foreach(DataGridViewRow row in this.Rows)
            {
                string stationString = row.Cells[0].Value.ToString();
                double stationValue = 0.0;
                // Rows whose station text does not parse are skipped rather than being treated as
                // station 0.
                if (AeccRehabUtils.ParseStationRehab(stationString, out stationValue) &&
                    station.EqualTo(stationValue))
                {
                    int rowIndex = Rows.IndexOf(row);
                    var millLevelData = _dataSource as RegionReportMillandLevel;
                    var data = millLevelData.Rows[rowIndex];
                    var regionHeader = millLevelData.RegionHeader;
                    //one side control lane and style columns count.
                    var offsetSampleList = regionHeader.ReportOffsetSamplingList;
                    int leftEdgeNumber = regionHeader.ReportEdgePointsList.Count(p => p.Side == LaneSideType.LeftSide);
                    int sampleOffsetNumber = offsetSampleList.Count;
                    int highLowNumber = regionHeader.ReportHLPointsList.Count;
                    int leftControlNumber = regionHeader.ReportHLPointsList.Count(p => p.Side == LaneSideType.LeftSide);

                    // Falls back to 5 color ranges only when there is no settings object; the heat
                    // map is rebuilt from MaxCut and MaxFill, so colors follow the same scale as a
                    // full repopulate.
                    int colorRangeNumber = 5; //default;
                    Autodesk.Civil.AeccRehabReports.Properties.Settings settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
                    if (settings != null)
                    {
                        colorRangeNumber = settings.NumOfColorRanges;
                    }
                    
                    AeccMLHeatMapManager _heatMapManager = new AeccMLHeatMapManager();
                    _heatMapManager.ColorSamples = Autodesk.Civil.AeccRehabReports.View.AeccRehabColorRange.GetColorSamples(millLevelData.MaxCut, millLevelData.MaxFill, colorRangeNumber);
                    _heatMapManager.DefaultColor = BackgroundColor;
                    FillDataGridViewRow(regionHeader, offsetSampleList, _heatMapManager, 
                        data, row, leftEdgeNumber, sampleOffsetNumber, highLowNumber, leftControlNumber);
                    // Stops at the first match, so with duplicate stations only the earliest row
                    // is updated.
                    return;
                }
            }
        }


        /// <summary>
        /// Rebuilds all rows, each with a station cell formatted by column 0's formatter followed
        /// by blank value cells, then fills and adds it. Returns before clearing when the source is
        /// missing or has no rows, so any existing rows stay.
        /// </summary>
        public override void PopulateDataRows()
        {
            var dataSource = _dataSource as RegionReportMillandLevel;
            if (dataSource == null || (dataSource.Rows.Count == 0))
                return;

            Rows.Clear();

            var regionHeader = dataSource.RegionHeader;
            //one side control lane and style columns count.
            var offsetSampleList = regionHeader.ReportOffsetSamplingList;
            int colorRangeNumber = 5; //default;
            Autodesk.Civil.AeccRehabReports.Properties.Settings settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
            if (settings != null)
            {
                colorRangeNumber = settings.NumOfColorRanges;
            }
            AeccMLHeatMapManager _heatMapManager = new AeccMLHeatMapManager();
            _heatMapManager.ColorSamples = Autodesk.Civil.AeccRehabReports.View.AeccRehabColorRange.GetColorSamples(dataSource.MaxCut, dataSource.MaxFill, colorRangeNumber);
            _heatMapManager.DefaultColor = BackgroundColor;
            foreach (var data in dataSource.Rows)
            {
                // Without a header for the station column the data row gets no grid row at all.
                AeccReportHeader header = _headers.GetColumn(0);
                if (header != null)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    header.Formatter.FormatDataGridViewCell(cell, data.Station, null);
                    row.Cells.Add(cell);

                    int edgeNumber = dataSource.RegionHeader.ReportEdgePointsList.Count;


                    int leftEdgeNumber = dataSource.RegionHeader.ReportEdgePointsList.Count(p => p.Side == LaneSideType.LeftSide);
                    int sampleOffsetNumber = offsetSampleList.Count;
                    int highLowNumber = dataSource.RegionHeader.ReportHLPointsList.Count;
                    int leftHLNumber = dataSource.RegionHeader.ReportHLPointsList.Count(p => p.Side == LaneSideType.LeftSide);

                    // Edge and high/low points take two cells each (offset and elevation), and
                    // each sampled offset takes one. For example 2 edge points, 2 high/low points
                    // and 3 samples add (2 + 2) * 2 + 3 = 11 cells after the station cell.
                    for (int index = 0; index < (edgeNumber + highLowNumber) * 2 + sampleOffsetNumber; index++)
                    {
                        if (header != null)
                        {
                            DataGridViewTextBoxCell offsetCell = new DataGridViewTextBoxCell();                           
                            row.Cells.Add(offsetCell);
                        }
                    }

                    FillDataGridViewRow(regionHeader,offsetSampleList,_heatMapManager, 
                        data, row, leftEdgeNumber, sampleOffsetNumber, highLowNumber, leftHLNumber);
                    Rows.Add(row);
                }

            }
            // Leaves no row selected once the rebuild is done.
            this.ClearSelection();
        }
        //row.Cell of index:0 is station and it has been filled in via function PopulateDataRows
        //fill in row.Cells according to the sampled station.
        private void FillDataGridViewRow(RegionReportMLHeaderDataList regionHeader, 
            List<MLHeaderColumnData> offsetSampleList,
            AeccMLHeatMapManager heatMapManager, RehabReportRegionMillandLevelRowData row, 
            DataGridViewRow dr, int leftEdgePointsCount, int sampleOffsetNumber, int controlPointsCount, int leftControlPointsCount)
        {
            // Column layout after station cell 0: left edge pairs, left high/low pairs, one cell
            // per sampled offset, right high/low pairs, right edge pairs. Sample values sit in the
            // middle block, so their list index is shifted past all left pairs.
            int index = 0;
            foreach (var key in row.MillOrLevelPointsRowData.Keys)
            {
                regionHeader.GetIndexOfSamplePointList(offsetSampleList,key, out index);
                MillandLevelReportPoint p = null;
                if (row.MillOrLevelPointsRowData.TryGetValue(key, out p))
                {
                    // A null point leaves its cell as it was.
                    if(p==null)
                        continue;
                    // Example: 1 left edge and 1 left high/low point shift sample 0 by (1 + 1) * 2
                    // = 4, and the +1 below skips the station cell, giving cell 5.
                    index += (leftEdgePointsCount + leftControlPointsCount) * 2;//column for one cell, two columns count for one records.
                    dr.Cells[index + 1].Value = p.ToString();
                    // The background comes from the heat map color for the point's elevation
                    // difference.
                    dr.Cells[index + 1].Style.BackColor = heatMapManager.GetColor(p.DeltaElevation);
                }
            }

            // Edge and control point lists are each passed twice, once per side, and each call
            // writes only the points of that side.
            FillInRowCellsValue(dr, row.EdgePointsData, leftEdgePointsCount, leftControlPointsCount, controlPointsCount, 
                sampleOffsetNumber, LaneSideType.LeftSide);
            FillInRowCellsValue(dr, row.EdgePointsData, leftEdgePointsCount, leftControlPointsCount, controlPointsCount,
                sampleOffsetNumber, LaneSideType.RightSide);
            FillInRowCellsValue(dr, row.ControlPointsData, leftEdgePointsCount, leftControlPointsCount, controlPointsCount,
                sampleOffsetNumber, LaneSideType.LeftSide);
            FillInRowCellsValue(dr, row.ControlPointsData, leftEdgePointsCount, leftControlPointsCount, controlPointsCount,
                sampleOffsetNumber, LaneSideType.RightSide);
        }

        /// <summary>
        /// fill in row.Cells according to the edge data in each row.
        /// </summary>
        private void FillInRowCellsValue(DataGridViewRow dr, List<MillandLevelReportPoint> points,
            int leftEdgePointsCount, int leftControlPointsCount, int controlPointsCount, int samplePointsCount, LaneSideType side)
        {
            // index1 counts only points of the requested side, so the list order within one side
            // decides which column pair a point gets.
            int index1 = 0;
            foreach (MillandLevelReportPoint p in points) //edge points on the same side, using the orders in the list.
            {
                if (p.Side == side)
                {
                    if (index1 < points.Count)
                    {
                        int index2 = 0;
                        if (p.Type == MLReportCellDataType.EdgePoint && p.Side == LaneSideType.LeftSide)
                        {
                            index2 = 2 * index1;//column for one cell, two columns count for one records.
                        }
                        else if (p.Type == MLReportCellDataType.EdgePoint && p.Side == LaneSideType.RightSide)
                        {
                            // Right edge pairs follow all left pairs, all samples and every
                            // high/low pair on both sides. With 1 left edge, 2 high/low points in
                            // total and 3 samples, the first right edge gets index2 = 2 + 4 + 3 =
                            // 9, which is cells 10 and 11.
                            index2 = 2 * index1 + 2 * leftEdgePointsCount + 2 * controlPointsCount + samplePointsCount;
                        }
                        else if(p.Type == MLReportCellDataType.HighLowPoint && p.Side == LaneSideType.LeftSide)
                        {
                            index2 = 2 * index1 + 2 * leftEdgePointsCount;
                        }
                        else if (p.Type == MLReportCellDataType.HighLowPoint && p.Side == LaneSideType.RightSide)
                        {
                            // Right high/low pairs follow the left pairs and the samples: with 1
                            // left edge, 1 left high/low point and 3 samples, the first one gets
                            // index2 = 3 + 2 + 2 = 7, which is cells 8 and 9.
                            index2 = 2 * index1 + samplePointsCount + 2 * leftEdgePointsCount + 2 * leftControlPointsCount;
                        }
                        // The +1 and +2 step over the station cell at index 0.
                        dr.Cells[index2 + 1].Value = p.OffsetString();
                        dr.Cells[index2 + 2].Value = p.UICellElevationString();
                        // Edge points are shown in red and high/low points in blue; other types
                        // keep the cell's default fore color.
                        if (p.Type == MLReportCellDataType.EdgePoint)
                        {
                            dr.Cells[index2 + 1].Style.ForeColor = System.Drawing.Color.Red;
                            dr.Cells[index2 + 2].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        else if(p.Type == MLReportCellDataType.HighLowPoint)
                        {
                            dr.Cells[index2 + 1].Style.ForeColor = System.Drawing.Color.Blue;
                            dr.Cells[index2 + 2].Style.ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                    index1++;
                }
            }
        }

        /// <summary>
        /// Throws when grid and data row counts differ, because visibility is assigned by index. A
        /// failure on one row is logged, and that row keeps its current visibility.
        /// </summary>
        internal void SetRowsVisiability(RegionReportMillandLevel millAndLevelRegionReportData)
        {
            int dataRowCount = millAndLevelRegionReportData.Rows.Count;
            //check the rows count is equal, since the data has changed;
            if (dataRowCount != Rows.Count)
            {
                throw new Exception("Rows UI/Data counts are not aligned.");
            }
            for (int rowIndex = 0; rowIndex < Rows.Count; rowIndex++)
            {
                try
                {
                    //hide un-calculated stations
                    Rows[rowIndex].Visible = millAndLevelRegionReportData.StationInRange(millAndLevelRegionReportData.Rows[rowIndex].Station);
                }
                catch (Exception ex)
                {
                    Utils.WriteExceptionLog("SetRowsVisiability", ex);
                }
            }
        }

        /// <summary>
        /// Changes the report data first and refreshes the grid row afterwards, so the row shows
        /// the data as it is after the change.
        /// </summary>
        internal void AcceptedSlopeChangedAtStation(double station)
        {
            var regionReportData = _dataSource as RegionReportMillandLevel;
            regionReportData.AcceptedSlopeChangedAtStation(station);
            UpdateDataGridViewRowAtStation(station);
        }
    }
}
