/*
 * Builds the header column lists for one mill-and-level region report. There is one list of
 * sampling offsets, one of edge points and one of high/low control points, each made of
 * MLHeaderColumnData. The sampling list is cleared and rebuilt on every call. The edge and control
 * point builders append to their lists, so calling them again adds more entries.
 * GetIndexOfSamplePointList maps a measured offset back to its column position in a sampling list.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RegionReportMLHeaderDataList
    {
        private RegionReportMillandLevel _report = null;

        private List<MLHeaderColumnData> _reportOffsetSamplingList = new List<MLHeaderColumnData>();
        public List<MLHeaderColumnData> ReportOffsetSamplingList
        {
            get { return _reportOffsetSamplingList;  }
        }

        private List<MLHeaderColumnData> _reportEdgePointsList = new List<MLHeaderColumnData>();
        public List<MLHeaderColumnData> ReportEdgePointsList
        {
            get { return _reportEdgePointsList; }
        }

        private List<MLHeaderColumnData> _reportHLPointsList = new List<MLHeaderColumnData>();
        public List<MLHeaderColumnData> ReportHLPointsList
        {
            get { return _reportHLPointsList; }
        }

        public RegionReportMLHeaderDataList(RegionReportMillandLevel report)
        {
            _report = report;
        }

        /// <summary>
        /// Keeps the report's SamplingOffsets in their stored order. First() throws on an empty
        /// list, so the report must already hold at least one offset.
        /// </summary>
        internal void BuildOffsetSamplingListData()
        {
            _reportOffsetSamplingList.Clear();

            List<double> samplingOffsets = _report.SamplingOffsets;
            double fromValue = samplingOffsets.First();

            foreach (double offset in samplingOffsets)
            {
                MLHeaderColumnData headerData = new MLHeaderColumnData(MLHeaderColumnDataType.SamplePoint, offset);
                _reportOffsetSamplingList.Add(headerData);
                fromValue = offset;
            }
        }

        /// <summary>
        /// Numbers points counting down across left-side entries and up across right-side ones. For
        /// example, two left points followed by three right ones are labelled Left 2, Left 1, Right
        /// 1, Right 2, Right 3. The labels match the positions only when every left point comes
        /// before the right points in the returned list.
        /// </summary>
        internal void BuildEdgePointsListData(RehabInfoAtStation rehabInfo)
        {
            List<EdgePoint> edgePointsAtStation = rehabInfo.GetEdgePointsAtStation();
            int leftCount = edgePointsAtStation.Count(p => p.Side == LaneSideType.LeftSide);
            int edgeIndex = 0;

            foreach (EdgePoint edgePoint in edgePointsAtStation)
            {
                if (edgePoint.Side == LaneSideType.LeftSide)
                {
                    MLHeaderColumnData headerData = new MLHeaderColumnData(MLHeaderColumnDataType.EdgePoint, leftCount - edgeIndex, edgePoint.Side);
                    _reportEdgePointsList.Add(headerData);
                    edgeIndex++;
                }
                else
                {
                    MLHeaderColumnData headerData = new MLHeaderColumnData(MLHeaderColumnDataType.EdgePoint, edgeIndex - leftCount + 1, edgePoint.Side);
                    _reportEdgePointsList.Add(headerData);
                    edgeIndex++;
                }
            }
        }
        
        /// <summary>
        /// Returns without adding anything when the baseline region has no station list or only one
        /// station. Otherwise it numbers control points in the same way as the edge points. For
        /// example, three left points and one right point give Left 3, Left 2, Left 1, Right 1.
        /// </summary>
        internal void BuildControlPointsListData(RehabInfoAtStation rehabInfo)
        {
            RehabReportRegion reportRegion = _report.RehabBaselineRegion;
            List<double> stations = reportRegion.GetStations();

            if (stations == null)
            {
                return;
            }

            if (stations.Count <= 1)
            {
                return;
            }

            List<HighLowPoint> controlPointsAtStation = rehabInfo.GetControlPointsAtStation();
            int leftCount = controlPointsAtStation.Count(p => p.Side == LaneSideType.LeftSide);
            int index = 0;

            foreach (HighLowPoint controlPoint in controlPointsAtStation)
            {
                if (controlPoint.Side == LaneSideType.LeftSide)
                {
                    MLHeaderColumnData headerData = new MLHeaderColumnData(MLHeaderColumnDataType.HighLowPoint, leftCount - index, controlPoint.Side);
                    _reportHLPointsList.Add(headerData);
                    index++;
                }
                else
                {
                    MLHeaderColumnData headerData = new MLHeaderColumnData(MLHeaderColumnDataType.HighLowPoint, index - leftCount + 1, controlPoint.Side);
                    _reportHLPointsList.Add(headerData);
                    index++;
                }
            }
        }

        /// <summary>
        /// Linear search that compares offsets with the EqualTo extension rather than ==. It
        /// returns true with the position of the first match, or false with index -1 when nothing
        /// matches or the list is empty.
        /// </summary>
        public bool GetIndexOfSamplePointList(List<MLHeaderColumnData> samplingList, double dOffset, out int index)
        {
            index = 0;

            foreach (MLHeaderColumnData headerData in samplingList)
            {
                if (dOffset.EqualTo(headerData.Offset))
                {
                    return true;
                }

                index++;
            }

            index = -1;
            return false;
        }
    }
}
