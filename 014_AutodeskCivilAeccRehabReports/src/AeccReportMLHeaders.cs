/*
 * Builds the header layout of the mill-and-level report from the model's region header. The
 * station column comes first, then an offset and depth pair for each left edge point and each left
 * control point, then one elevation column per offset sample, then the right control points and
 * the right edge points. Each pair, and the whole sampling block, gets a spanning caption whose
 * start index is computed from point counts. The order of the calls in CreateHeaders must
 * therefore match those formulas.
 */
namespace Autodesk.Civil.AeccRehabReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Civil.AeccRehabReports.Properties;
    using Autodesk.Civil.AeccRehabReports.ViewModel;

    public class AeccReportMLHeaders : AeccReportHeaders
    {
        private RegionReportMillandLevel _model;
        
        public AeccReportMLHeaders(RegionReportMillandLevel dataSource)
        {
            this._model = dataSource;
        }

        public override void CreateHeaders()
        {
            // With no rows, no headers are created at all, not even the station column.
            if (_model == null || _model.Rows.Count == 0)
                return;

            // create stations column
            AeccReportHeader stationColumn = new AeccReportHeader()
            {
                HeaderText = Resources.Station,
                Formatter = new AeccReportStationCellFormatter(null)
            };
            this.Headers.Add(stationColumn);

            var edgePoints = _model.RegionHeader.ReportEdgePointsList;
            var controlPoints = _model.RegionHeader.ReportHLPointsList;

            // get left points count
            var leftEdgePointsCount = edgePoints.Count(p => p.Side == LaneSideType.LeftSide);
            var leftControlPointsCount = controlPoints.Count(p => p.Side == LaneSideType.LeftSide);
            // Counts control points on both sides; the right edge-point offset skips past all of
            // them.
            var controlPointsCount = controlPoints.Count;

            // create points headers
            CreatePointsHeaders(edgePoints, LaneSideType.LeftSide, leftEdgePointsCount, leftControlPointsCount, controlPointsCount);
            // Example: with one left edge point, one left control point, three samples, one right
            // control point and one right edge point, the columns are station 0, left edge 1-2,
            // left control 3-4, samples 5-7, right control 8-9, right edge 10-11.
            CreatePointsHeaders(controlPoints, LaneSideType.LeftSide, leftEdgePointsCount, leftControlPointsCount, controlPointsCount);

            // add offset sampling
            foreach (var os in _model.RegionHeader.ReportOffsetSamplingList)
            {
                AeccReportHeader h = new AeccReportHeader()
                {
                    HeaderText = os.ToString()
                };

                h.Formatter = new AeccReportElevationCellFormatter("");

                Headers.Add(h);
            }

            // The sampling span starts after the station and all left pairs: 2 + 2 + 1 = 5 in the
            // example.
            AddSpanColumn(leftControlPointsCount * 2 + leftEdgePointsCount * 2+1, _model.RegionHeader.ReportOffsetSamplingList.Count, Resources.SpanInfoTitle);
            
            CreatePointsHeaders(controlPoints, LaneSideType.RightSide, leftEdgePointsCount, leftControlPointsCount, controlPointsCount);
            CreatePointsHeaders(edgePoints, LaneSideType.RightSide, leftEdgePointsCount, leftControlPointsCount, controlPointsCount);
        }        

        /// <summary>
        /// i counts only points of the requested side, so it gives the pair's position among that
        /// side's points in this list; each caption spans two columns starting at offset.
        /// </summary>
        private void CreatePointsHeaders(List<MLHeaderColumnData> points, LaneSideType side, int leftEdgePointsCount, int leftControlPointsCount, int controlPointsCount)
        {
            int i = 0;
            foreach (var ep in points)
            {
                if (ep.Side == side)
                {
                    CreatePointHeaders();

                    var text = "";
                    if(ep.Type == MLHeaderColumnDataType.EdgePoint)
                    {
                        text = Resources.EdgePoint;
                    }
                    else if (ep.Type == MLHeaderColumnDataType.HighLowPoint)
                    {
                        text = Resources.ControlPoint;
                    }

                    int offset = 0;

                    // get side column in the report
                    if (side == LaneSideType.LeftSide && ep.Type == MLHeaderColumnDataType.EdgePoint)
                    {
                        offset = i * 2 + 1;
                    }
                    else if (side == LaneSideType.RightSide && ep.Type == MLHeaderColumnDataType.EdgePoint)
                    {
                        // Right edge pairs start after the station, left edge pairs, all control
                        // pairs and the samples: 0 + 2 + 4 + 1 + 3 = 10 in the example.
                        offset = i * 2 + leftEdgePointsCount * 2 + controlPointsCount * 2 + 1 + _model.RegionHeader.ReportOffsetSamplingList.Count;
                    }
                    else if (side == LaneSideType.LeftSide && ep.Type == MLHeaderColumnDataType.HighLowPoint)
                    {
                        offset = i * 2 + leftEdgePointsCount * 2 + 1;
                    }
                    else if (side == LaneSideType.RightSide && ep.Type == MLHeaderColumnDataType.HighLowPoint)
                    {
                        // Right control pairs start after the left edge pairs, left control pairs,
                        // station and samples: 0 + 2 + 2 + 1 + 3 = 8 in the example.
                        offset = i * 2 + leftEdgePointsCount * 2 + leftControlPointsCount * 2 + 1 + _model.RegionHeader.ReportOffsetSamplingList.Count;
                    }

                    // The caption fills the point number into the resource text chosen by point
                    // type.
                    AddSpanColumn(offset, 2, String.Format(text, ep.PointNumber));

                    i++;
                }
            }
        }

        /// <summary>
        /// Adds the offset column before the depth column, the pair order that every two-column
        /// span assumes.
        /// </summary>
        private void CreatePointHeaders()
        {
            AeccReportHeader offsetHeader = new AeccReportHeader()
            {
                HeaderText = Resources.Offset
            };
            offsetHeader.Formatter = new AeccReportDistanceCellFormatter("");
            this.Headers.Add(offsetHeader);

            AeccReportHeader elevationHeader = new AeccReportHeader()
            {
                HeaderText = Resources.MillOrLevelDepth
            };
            elevationHeader.Formatter = new AeccReportElevationCellFormatter("");
            this.Headers.Add(elevationHeader);
        }
      
        public override int HeaderLevels => 2;
    }
}
