/*
 * Builds and writes one mill-and-level row for a single station. BuildRowData clears its three
 * collections and refills them from the RehabInfoAtStation: edge and control points are numbered
 * per side and given level, mill, abs-level and abs-mill values at their offsets, then each of the
 * parent report's SamplingOffsets with a valid lookup is stored in a dictionary keyed by offset.
 * The region report builds one instance per station and rebuilds it after replacing
 * rehabInfoAtStation when an accepted slope changes. WriteXml needs the report's RegionHeader
 * already built, since it maps each sampled offset to a header column.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using AeccRehabReports.Properties;
    using Autodesk.AutoCAD.DatabaseServices;

    [XmlRoot("MillAndLevelSection")]
    public class RehabReportRegionMillandLevelRowData : IXmlSerializable
    {
        /// <summary>
        /// Public, and also exposed through rehabInfoAtStation; the region report replaces it there
        /// and then calls BuildRowData again, so a new value only takes effect after a rebuild.
        /// </summary>
        public RehabInfoAtStation _rehabInfoAtStation;
        /// <summary>
        /// Sampling-offset points keyed by the exact offset double; only offsets whose lookup
        /// succeeded are present, and the region report's ForceReadRows drops a row whose
        /// dictionary is empty after building.
        /// </summary>
        private readonly Dictionary<double, MillandLevelReportPoint> _millOrLevelPointsRowData = new Dictionary<double, MillandLevelReportPoint>();
        /// <summary>
        /// Edge and control points are kept in the order the station data lists them, invalid ones
        /// included, so their per-side numbering stays intact.
        /// </summary>
        private readonly List<MillandLevelReportPoint> _edgePointsData = new List<MillandLevelReportPoint>();
        private readonly List<MillandLevelReportPoint> _controlPointsData = new List<MillandLevelReportPoint>();
        /// <summary>
        /// Parent report; supplies SamplingOffsets for building, and RegionHeader and
        /// RehabBaselineRegion for writing.
        /// </summary>
        private RegionReportMillandLevel _report;
        /// <summary>
        /// Fixed after construction; the region report finds rows by comparing against it with
        /// EqualTo.
        /// </summary>
        private double station = 0;

        public RehabInfoAtStation rehabInfoAtStation
        {
            get { return _rehabInfoAtStation; }
            set { _rehabInfoAtStation = value; }
        }

        public double Station
        {
            get { return station; }
        }

        internal Dictionary<double, MillandLevelReportPoint> MillOrLevelPointsRowData
        {
            get { return _millOrLevelPointsRowData; }
        }

        internal List<MillandLevelReportPoint> EdgePointsData
        {
            get { return _edgePointsData; }
        }

        internal List<MillandLevelReportPoint> ControlPointsData
        {
            get { return _controlPointsData; }
        }

        /// <summary>
        /// MillandLevel row Data constructor.
        /// </summary>
        /// <param name="st">station in master baseline: raw station or regular station</param>
        /// <param name="report">the parent report</param>
        /// <param name="rehabInfoAtStation">cross slope correction data at the station</param>
        public RehabReportRegionMillandLevelRowData(double st, RegionReportMillandLevel report, RehabInfoAtStation rehabInfoAtStation)
        {
            // Rehab info at station
            this.station = st;
            this._report = report;
            this._rehabInfoAtStation = rehabInfoAtStation;
            // The fields are already assigned when this check runs, but a null report or station
            // data still aborts construction with ArgumentNullException.
            if (_rehabInfoAtStation == null || _report == null)
            {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Parameterless constructor that sets nothing beyond the field initializers; the three
        /// collections still start empty.
        /// </summary>
        private RehabReportRegionMillandLevelRowData()
        {

        }

        /// <summary>
        /// Build the mill, level points at samplingoffsets
        /// </summary>
        public void BuildRowData()
        {
            // clearing all sampled points
            _millOrLevelPointsRowData.Clear();
            // Clearing all three collections first makes BuildRowData repeatable, which the region
            // report relies on when it rebuilds a row after an accepted slope change.
            _edgePointsData.Clear();
            _controlPointsData.Clear();

            // sample the edge points of rehab lanes
            List<EdgePoint> edgePoints = _rehabInfoAtStation.GetEdgePointsAtStation();
            // With no edge points, null or empty, the method stops here, so control points and
            // sampling offsets are not built either and the row stays empty.
            if (edgePoints == null)
            {
                return;
            }
            if (edgePoints.Count == 0)
            {
                return;
            }
            int edgePointNumLeftSide = edgePoints.Count(p => p.Side == LaneSideType.LeftSide);
            // This counter runs over all edge points, left and right, in list
            // order.
            int pointIndex = 0;
            // Each edge point is added whether or not it is valid; an invalid one keeps a null
            // offset and null elevation values.
            foreach (var edgePoint in edgePoints)
            {
                double? levelElevation = null;
                double? millElevation = null;
                double? absLevelElevation = null;
                double? absMillElevation = null;

                bool isValid = edgePoint.IsValid;
                if (isValid)
                {
                    // The lookup's result replaces isValid, so a point that is valid itself but
                    // has no elevation data at its offset is treated as invalid.
                    isValid = rehabInfoAtStation.getDeltaElevationByOffset(edgePoint.SubAssemblyId, edgePoint.Offset, out levelElevation, out millElevation,
                        out absLevelElevation, out absMillElevation);
                }

                double? offset = null;
                if (isValid)
                {
                    offset = edgePoint.Offset;
                }

                if (edgePoint.Side == LaneSideType.LeftSide)
                {
                    // Left points are numbered as left count minus running index: with three left
                    // points listed first, indices 0, 1, 2 give numbers 3, 2, 1.
                    var mlReportPoint = new MillandLevelReportPoint(
                        MLReportCellDataType.EdgePoint,
                        edgePoint.Side,
                        edgePointNumLeftSide - pointIndex,
                        offset,
                        levelElevation,
                        millElevation,
                        absLevelElevation,
                        absMillElevation);
                    EdgePointsData.Add(mlReportPoint);
                    pointIndex++;
                }
                else
                {
                    // Right points use index minus left count plus one: after three left points,
                    // right points at indices 3 and 4 get numbers 1 and 2. This holds when every
                    // left point precedes the right ones in the list.
                    var mlReportPoint = new MillandLevelReportPoint(
                        MLReportCellDataType.EdgePoint,
                        edgePoint.Side,
                        pointIndex - edgePointNumLeftSide + 1,
                        offset,
                        levelElevation,
                        millElevation,
                        absLevelElevation,
                        absMillElevation);
                    EdgePointsData.Add(mlReportPoint);
                    pointIndex++;
                }
            }

            //sample the control points of rehab lanes
            // No control points adds no control point; the regular sampling offsets below are
            // still sampled.
            List<HighLowPoint> controlPoints = _rehabInfoAtStation.GetControlPointsAtStation() ?? new List<HighLowPoint>();

            // Control points are numbered the same way as edge points, with pointIndex restarted
            // so the count and index refer only to control points; e.g. two left then one right
            // give 2, 1, then 1.
            int controlPointNumLeftSide = controlPoints.Count(p => p.Side == LaneSideType.LeftSide);
            pointIndex = 0;
            foreach (var controlPoint in controlPoints)
            {
                double? levelElevation = null;
                double? millElevation = null;
                double? absLevelElevation = null;
                double? absMillElevation = null;

                // As with edge points, invalid control points are still added, with null offset
                // and values.
                bool isValid = controlPoint.IsValid;
                if (isValid)
                {
                    isValid = rehabInfoAtStation.getDeltaElevationByOffset(
                        controlPoint.SubAssemblyId,
                        controlPoint.Offset,
                        out levelElevation,
                        out millElevation,
                        out absLevelElevation,
                        out absMillElevation);
                }

                double? offset = null;
                if (isValid)
                {
                    offset = controlPoint.Offset;
                }

                if (controlPoint.Side == LaneSideType.LeftSide)
                {
                    var mlReportPoint = new MillandLevelReportPoint(
                        MLReportCellDataType.HighLowPoint,
                        controlPoint.Side,
                        controlPointNumLeftSide - pointIndex,
                        offset,
                        levelElevation,
                        millElevation,
                        absLevelElevation,
                        absMillElevation);
                    ControlPointsData.Add(mlReportPoint);
                    pointIndex++;
                }
                else
                {
                    var mlReportPoint = new MillandLevelReportPoint(
                        MLReportCellDataType.HighLowPoint,
                        controlPoint.Side,
                        pointIndex - controlPointNumLeftSide + 1,
                        offset,
                        levelElevation,
                        millElevation,
                        absLevelElevation,
                        absMillElevation);
                    ControlPointsData.Add(mlReportPoint);
                    pointIndex++;
                }
            }

            //sample the sampling points
            if (_report == null || _report.SamplingOffsets == null)
            {
                // Without sampling offsets, edge and control points are kept but the dictionary
                // stays empty, and ForceReadRows on the region report skips rows with an empty
                // dictionary.
                return;
            }

            // Offsets come from the report, computed in each ForceReadRows from the smallest first
            // and largest last edge-point offsets over all stations, together with the sampling
            // interval.
            var mlSamplingOffsets = _report.SamplingOffsets;

            foreach (var offset in mlSamplingOffsets)
            {
                MillandLevelReportPoint mlReportPoint = null;
                if (_millOrLevelPointsRowData.TryGetValue(offset, out mlReportPoint))
                {
                    _millOrLevelPointsRowData.Add(offset, mlReportPoint);
                }
                else
                {
                    double? levelElevation = null;
                    double? millElevation = null;
                    double? absLevelElevation = null;
                    double? absMillElevation = null;
                    // Sampling offsets are looked up with ObjectId.Null as the subassembly id,
                    // unlike edge and control points, which pass their own.
                    var isValid = rehabInfoAtStation.getDeltaElevationByOffset(ObjectId.Null, offset, out levelElevation, out millElevation,
                        out absLevelElevation, out absMillElevation);
                    // A failed lookup adds nothing, so offsets with no valid data leave gaps that
                    // WriteXml later writes as SamplePoint elements with empty values.
                    if (isValid)
                    {
                        // Sampling points use the shorter constructor, which takes no side, number
                        // or offset; the offset lives only as the dictionary key.
                        mlReportPoint = new MillandLevelReportPoint(MLReportCellDataType.SamplingPoint, levelElevation, millElevation,
                            absLevelElevation, absMillElevation);
                        _millOrLevelPointsRowData.Add(offset, mlReportPoint);
                    }
                }
            }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// must be implemented per IXmlSerializable interface. Don't use.
        /// </summary>
        /// <returns> always null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// must be implemented per IXmlSerializable interface; reading is not supported.
        /// </summary>
        /// <param name="reader"> not used </param>
        public void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Write mill and level section row as XML node.
        /// </summary>
        /// <param name="writer">the XMLWriter to write the XML node.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Everything is wrapped in one try: an exception, such as one from a null
            // RegionHeader, is logged and stops writing this row partway, leaving whatever was
            // already written.
            try
            {
                // Chapter 1 Raw Station
                var millAndLevelReportStationCellFormatter = new AeccReportStationCellFormatter(null);
                // Station is written formatted for display and as the raw double, then converted
                // through the region's station equations.
                writer.WriteAttributeString("RawStation", millAndLevelReportStationCellFormatter.AsString(station));
                writer.WriteAttributeString("RawStationDouble", station.ToString());

                // Chapter 2 Station
                writer.WriteAttributeString("Station", _report.RehabBaselineRegion.GetStationEquationStringByRawStation(station));

                // Chapter 3 Elevation
                var millAndLevelReportAbsElevationCellFormatter = new AeccReportAbsElevationCellFormatter("");
                // Elevation comes from the region by station, may be null, and is passed to the
                // formatter as is.
                double? elevation = _report.RehabBaselineRegion.GetElevationByStation(station);
                writer.WriteAttributeString("Elevation", millAndLevelReportAbsElevationCellFormatter.AsString(elevation));

                // Chapter 4 Mill Area
                AeccReportDistanceCellFormatter millAndLevelReportDistanceCellFormatter = new AeccReportDistanceCellFormatter("");
                AeccReportAreaCellFormatter millAndLevelReportAreaCellFormatter = new AeccReportAreaCellFormatter(null);
                // Mill, level and overlay areas are looked up per station from the region, not
                // from the sampled points.
                writer.WriteAttributeString("MillArea", millAndLevelReportAreaCellFormatter.AsString(_report.RehabBaselineRegion.GetMillAreaByStation(station)));
                writer.WriteAttributeString("LevelArea", millAndLevelReportAreaCellFormatter.AsString(_report.RehabBaselineRegion.GetLevelAreaByStation(station)));
                writer.WriteAttributeString("OverlayArea", millAndLevelReportAreaCellFormatter.AsString(_report.RehabBaselineRegion.GetOverlayAreaByStation(station)));

                // Chapter 5 The sampling points
                var sampledDataList = _report.RegionHeader.ReportOffsetSamplingList;
                // Maps header column index to the sampled offset key that
                // GetIndexOfSamplePointList places there; a position of -1 means no column matches
                // and that offset is not written.
                var sampledPointDic = new Dictionary<int, double>();
                foreach (KeyValuePair<double, MillandLevelReportPoint> pair in _millOrLevelPointsRowData)
                {
                    try
                    {
                        var postion = 0;
                        _report.RegionHeader.GetIndexOfSamplePointList(sampledDataList, pair.Key, out postion);
                        if (postion != -1)
                        {
                            // Dictionary.Add throws when two offsets land in the same column; the
                            // inner catch logs it, keeps the first offset and goes on with the
                            // next pair.
                            sampledPointDic.Add(postion, pair.Key);
                        }
                    }
                    catch(Exception err)
                    {
                        Utils.WriteExceptionLog("write xml for mill and leveling", err);
                    }
                }
                // One SamplePoint element is written per header column in column order, so rows
                // line up in the report; columns without a mapped offset get empty value
                // attributes.
                for (int i = 0; i < sampledDataList.Count; i++)
                {
                    if (sampledPointDic.Keys.Contains(i))
                    {
                        writer.WriteStartElement("SamplePoint");

                        double offsedValue;
                        // For regular interval columns the sampled offset that was mapped to this
                        // column is used as the key, which may differ slightly from the header's.
                        if (sampledDataList[i].Type == MLHeaderColumnDataType.SamplePoint)
                        {
                            offsedValue = sampledPointDic[i];
                        }
                        else
                        {
                            if (!sampledPointDic.TryGetValue(i, out offsedValue))
                            {
                                continue;
                            }
                        }

                        MillandLevelReportPoint reportPoint = null;
                        // The key came from this same dictionary, so the lookup finds the point
                        // stored by BuildRowData.
                        if (!_millOrLevelPointsRowData.TryGetValue(offsedValue, out reportPoint))
                        {
                            return;
                        }
                        // The Offset attribute uses the header column's text, not the row's key,
                        // so every row shows the same column label.
                        writer.WriteAttributeString("Offset", sampledDataList[i].ToString());
                        writer.WriteAttributeString("LevelValue", reportPoint.LevelString());
                        writer.WriteAttributeString("MillValue", reportPoint.MillString());
                        writer.WriteAttributeString("AbsLevelValue", reportPoint.AbsLevelString());
                        writer.WriteAttributeString("AbsMillValue", reportPoint.AbsMillString());
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("SamplePoint");
                        writer.WriteAttributeString("Offset", sampledDataList[i].ToString());
                        writer.WriteAttributeString("LevelValue", string.Empty);
                        writer.WriteAttributeString("MillValue", string.Empty);
                        writer.WriteAttributeString("AbsLevelValue", string.Empty);
                        writer.WriteAttributeString("AbsMillValue", string.Empty);
                        writer.WriteEndElement();
                    }
                }

                // Chapter 6 The edge points
                foreach (MillandLevelReportPoint reportPoint in _edgePointsData)
                {
                    // Edge points follow in BuildRowData order, each carrying side and per-side
                    // number; invalid points still get an element, built from their null offset
                    // and values.
                    writer.WriteStartElement("EdgePoint");
                    writer.WriteAttributeString("Side", reportPoint.SideString());
                    writer.WriteAttributeString("PointNumber", reportPoint.PointNumber.ToString());
                    writer.WriteAttributeString("Offset", reportPoint.OffsetString());
                    writer.WriteAttributeString("LevelValue", reportPoint.LevelString());
                    writer.WriteAttributeString("MillValue", reportPoint.MillString());
                    writer.WriteAttributeString("AbsLevelValue", reportPoint.AbsLevelString());
                    writer.WriteAttributeString("AbsMillValue", reportPoint.AbsMillString());
                    writer.WriteEndElement();
                }


                // Chapter 7 The control points
                foreach (MillandLevelReportPoint reportPoint in _controlPointsData)
                {
                    // Control points are written the same way as edge points, after all sample and
                    // edge elements.
                    writer.WriteStartElement("ControlPoint");
                    writer.WriteAttributeString("Side", reportPoint.SideString());
                    writer.WriteAttributeString("PointNumber", reportPoint.PointNumber.ToString());
                    writer.WriteAttributeString("Offset", reportPoint.OffsetString());
                    writer.WriteAttributeString("LevelValue", reportPoint.LevelString());
                    writer.WriteAttributeString("MillValue", reportPoint.MillString());
                    writer.WriteAttributeString("AbsLevelValue", reportPoint.AbsLevelString());
                    writer.WriteAttributeString("AbsMillValue", reportPoint.AbsMillString());
                    writer.WriteEndElement();
                }

            }catch(Exception err)
            {
                Utils.WriteExceptionLog("write xml", err);
            }
        }

        #endregion
    }
}
