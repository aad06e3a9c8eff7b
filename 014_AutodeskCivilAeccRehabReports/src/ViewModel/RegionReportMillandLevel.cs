namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;
    using AeccRehabReports.Properties;

    /// <summary>
    /// A region's report: the shared sampling offsets, the header and the per-station rows.
    /// </summary>
    [XmlRoot("MillAndLevelRegion")]
    public class RegionReportMillandLevel : RegionReportBase
    {
        private int _leftLaneNumber;
        private int _rightLaneNumber;
        /// <summary>
        /// Default spacing between regular sampling offsets, in drawing distance units.
        /// </summary>
        private double _samplingInterval = 5.0;
        private RegionReportMLHeaderDataList _regionHeader;
        private List<double> _samplingOffsets;
        private List<RehabReportRegionMillandLevelRowData> _mlRows;

        public int LeftLaneNumber
        {
            get { return _leftLaneNumber; }
        }

        public int RightLaneNumber
        {
            get { return _rightLaneNumber; }
        }

        /// <summary>
        /// Header part : holds offset sampling list and edge points list, control points list
        /// </summary>
        public RegionReportMLHeaderDataList RegionHeader 
        {
            get { return _regionHeader; }
            set { _regionHeader = value; }
        }

        public List<double> SamplingOffsets
        {
            get { return _samplingOffsets; }
            set { _samplingOffsets = value; }
        }

        /// <summary>
        /// The report rows.
        /// </summary>
        public List<RehabReportRegionMillandLevelRowData> Rows
        {
            get { return _mlRows; }
        }

        /// <summary>
        /// ReoportType : MillingAndLeveling
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MillingAndLeveling; }
        }

        /// <summary>
        /// SamplingInterval
        /// </summary>
        public double SamplingInterval
        {
            get { return _samplingInterval; }
            set { _samplingInterval = value; }
        }

        /// <summary>
        /// RegionReportMillandLevel construsctor
        /// </summary>
        /// <param name="rehabBaselineRegion">the parent baseline s region</param>
        public RegionReportMillandLevel(RehabReportRegion rehabBaselineRegion) : base(rehabBaselineRegion)
        {
            // Do nothing:
        }

        private RegionReportMillandLevel()
            : base()
        {
        }

        /// <summary>
        /// Initialize the sampling offset list at regular intervals
        /// </summary>
        private void InitalizeRegionSamplingList()
        {
            // Offsets span the outermost left and right edge points over all stations, so every
            // row is sampled on one common grid.
            var stations = _rehabBaselineRegion.GetStations();
            if (stations == null)
            {
                return;
            }

            double minOffset = double.MaxValue;
            double maxOffset = double.MinValue;
            foreach (double sampleStation in stations)
            {
                var stationEdgePointList = _rehabBaselineRegion.GetEdgePointsListAtStation(sampleStation);
                if (stationEdgePointList == null)
                {
                    continue;
                }
                double offsetLeft = 0.0;
                double offsetRight = 0.0;
                // Takes the first and last edge-point entries as the leftmost and rightmost
                // offsets; stations missing either are skipped.
                if (stationEdgePointList.TryGetValue(0, out offsetLeft) && stationEdgePointList.TryGetValue(stationEdgePointList.Count - 1, out offsetRight))
                {
                    if (minOffset.GreaterThan(offsetLeft))
                    {
                        minOffset = offsetLeft;
                    }
                    if (maxOffset.LessThan(offsetRight))
                    {
                        maxOffset = offsetRight;
                    }
                }
            }

            // Still true when no station gave edge points (MaxValue > MinValue), leaving
            // _samplingOffsets unset and rows without sampling points.
            if (minOffset.GreaterThan(maxOffset))
            {
                return;
            }
            
            var offsetSamplingList = new MLOffsetSamplingList(_samplingInterval, minOffset, maxOffset);
            _samplingOffsets = offsetSamplingList.InitializeSamplingList();
        }

        /// <summary>
        /// Build row table
        /// </summary>
        protected override void ReadRows()
        {
            // Rows are built once and cached; use ForceReadRows to rebuild.
            if (_mlRows != null)
            {
                return;
            }

            ForceReadRows();
        }

        private RegionReportCrossSlopeCorrection regionReportCrossSlopeCorrection
        {
            get { return RehabBaselineRegion.RegionReportCrossSlopeCorrection; }
        }

        /// <summary>
        /// Force building a new row table
        ///   Step 1: Read RegionCrossSlopeCorrection Data
        ///   Step 2: Initialize the offset sampling list at the regular intervals
        ///   Step 3: Build rows
        ///   Step 4: Get the max cur and fill
        ///   Step 5: Get lane numbers
        ///   Step 6: Build the header
        /// </summary>
        protected override void ForceReadRows()
        {
            // Step 1. 
            regionReportCrossSlopeCorrection.ReadData();

            // Links are reset after reading so the rehab info used below reflects the freshly read
            // data.
            regionReportCrossSlopeCorrection.ResetRehabInfoLinks();
            
            _mlRows = new List<RehabReportRegionMillandLevelRowData>();

            // Step 2: Initialize the offset sampling list at the regular intervals
            InitalizeRegionSamplingList();

            // Step 3: Build rows
            foreach (double station in _rehabBaselineRegion.GetStations())
            {
                // Read the RehabInfoAtStation from the regionReportCrossSlopeCorrection
                RehabInfoAtStation rehabInfoAtStation = regionReportCrossSlopeCorrection.GetRehabInfoAtStation(station);
                if (rehabInfoAtStation == null)
                {
                    continue;
                }

                // RowData at station needs mill or level
                var mlRowData = new RehabReportRegionMillandLevelRowData(station, this, rehabInfoAtStation);

                mlRowData.BuildRowData();
                // A station with no sampled offsets is left out of the report, even if it has edge
                // or control points.
                if (mlRowData.MillOrLevelPointsRowData.Count == 0)
                {
                    continue;
                }
                _mlRows.Add(mlRowData);
            }

            // With no rows, MaxCut, MaxFill, lane numbers and the header keep their previous
            // values; the header may stay null.
            if (_mlRows.Count == 0)
            {
                return;
            }

            //Step 4: Get the max cut and fill
            double maxCut;
            double maxFill;
            GetMaxAndMinValue(Rows, out maxCut, out maxFill);
            MaxCut = maxCut;
            MaxFill = maxFill;

            // Step 5: Get lane numbers
            double firstRehabStation = _rehabBaselineRegion.GetStations()[1];
            RehabInfoAtStation firstStationData = regionReportCrossSlopeCorrection.GetRehabInfoAtStation(firstRehabStation);
            _leftLaneNumber = firstStationData.GetRehabLaneNumber(true);
            _rightLaneNumber = firstStationData.GetRehabLaneNumber(false);

            // Step 6: Build the header
            _regionHeader = new RegionReportMLHeaderDataList(this);
            _regionHeader.BuildOffsetSamplingListData();
            _regionHeader.BuildEdgePointsListData(firstStationData);
            _regionHeader.BuildControlPointsListData(firstStationData);
        }

        /// <summary>
        /// Find the max cut and fill from the given rows
        /// </summary>
        /// <param name="rows">row data of a region</param>
        /// <param name="maxCutOut">max cut of the rows</param>
        /// <param name="maxFillOut">max fill of the rows; its value may be positive.</param>
        private void GetMaxAndMinValue(List<RehabReportRegionMillandLevelRowData> rows, out double maxCutOut, out double maxFillOut)
        {
            maxCutOut = 0.0;
            maxFillOut = 0.0;

            // True until the first non-null delta is seen; both outputs stay 0.0 if no point has a
            // delta.
            bool isFirstDelta = true;
            foreach (var row in rows)
            {
                var pointRowData = row.MillOrLevelPointsRowData;
                foreach (var point in pointRowData.Values)
                {
                    if (point.DeltaElevation != null)
                    {
                        if (isFirstDelta)
                        {
                            isFirstDelta = false;
                            maxCutOut = point.DeltaElevation.Value;
                            maxFillOut = point.DeltaElevation.Value;
                        }
                        else
                        {
                            maxCutOut = Math.Min(maxCutOut, point.DeltaElevation.Value);
                            maxFillOut = Math.Max(maxFillOut, point.DeltaElevation.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write Mill and Level Report as XML node.
        /// </summary>
        /// <param name="writer">The XMLWriter to write the XML node.</param>
        public override void WriteXml(XmlWriter writer)
        {
            try
            {

                WriteXmlBaseInfo(writer);
                var settings = Autodesk.Civil.AeccRehabReports.Properties.Settings.Default;
                if (settings != null)
                {
                    writer.WriteElementString("ColorRangeNumber", settings.NumOfColorRanges.ToString());
                }
                var distanceformatter = new AeccReportDistanceCellFormatter("");
                var elevationformatter = new AeccReportElevationCellFormatter("");

                writer.WriteElementString("SamplingInterval", distanceformatter.AsString(_samplingInterval));
                // Rows outside the region's station range are kept in memory but not written.
                foreach (RehabReportRegionMillandLevelRowData row in _mlRows)
                {
                    if (!_rehabBaselineRegion.StationInRange(row.Station))
                    {
                        continue;
                    }
                    var serializer = new XmlSerializer(row.GetType());
                    serializer.Serialize(writer, row);
                }
            }catch(System.Exception err)
            {
                Utils.WriteExceptionLog("write xml", err);
            }
        }

        /// <summary>
        /// MaxCut of the report
        /// </summary>
        public double MaxCut { get; private set; }

        /// <summary>
        /// MaxFill of the report
        /// </summary>
        public double MaxFill { get; private set; }

        /// <summary>
        /// Accepted CrossSlope is different at the station, so we need to update the row data if the data is valid at the station.
        /// </summary>
        /// <param name="station">the given station</param>
        internal void AcceptedSlopeChangedAtStation(double station)
        {
            //row data
            var rowData = _mlRows.Find(p => p.Station.EqualTo(station));
            if (rowData != null)
            {
                //new rehabInfoAtStation for rowData
                rowData.rehabInfoAtStation =
                    regionReportCrossSlopeCorrection.NewRehabInfoAtStation(station);
                // Links must be reset on the new info before BuildRowData reads from it.
                rowData.rehabInfoAtStation.ResetRehabInfoLinks();

                rowData.BuildRowData();
            }
        }
    }
}
