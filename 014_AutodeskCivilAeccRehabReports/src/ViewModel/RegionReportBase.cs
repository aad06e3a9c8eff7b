/*
 * Provides the shared base for a report on one rehab baseline region: it holds the region, keeps a
 * station window clamped inside the region's start and end stations, and loads rows through hooks
 * that derived classes override. The main constructor sets the window to the whole region and then
 * calls ForceReadData. Because a base constructor runs before the derived constructor body, the
 * derived ForceReadRows and CreateReportDataRows overrides run before any derived field set in
 * that body is assigned. ReadData and ForceReadData follow the same order: the derived class fills
 * its data first, then report rows are built. WriteXmlBaseInfo writes the header that a derived
 * WriteXml can emit before its own content.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    #region Base Class
    /// <summary>
    /// An abstract class to present the base data and operation for a report.
    /// </summary>
    public abstract class RegionReportBase : IXmlSerializable
    {
        /// <summary>
        /// The abstract member to be overrided by deriving class to get real data
        /// </summary>
        protected abstract void ReadRows();

        /// <summary>
        /// The abstract member to be overrided by deriving class to get real data
        /// </summary>
        protected abstract void ForceReadRows();
        public abstract ReportType ReportType { get;}

        public abstract void WriteXml(XmlWriter writer);

        protected RehabReportRegion _rehabBaselineRegion;
        public RehabReportRegion RehabBaselineRegion
        {
            get { return _rehabBaselineRegion; }
        }

        /// <summary>
        /// Always reads through to the region's name; the empty setter discards any assigned value.
        /// </summary>
        public string Name
        {
            get { return _rehabBaselineRegion.Name; }
            set { }
        }        

        /// <summary>
        /// The region must not be null, since it is dereferenced at once. The window starts as the
        /// full region, so StationInRange accepts every station of the region until SetStationRange
        /// narrows it.
        /// </summary>
        public RegionReportBase(RehabReportRegion rehabBaselineRegion)
        {
            _rehabBaselineRegion = rehabBaselineRegion;
            SetStationRange(_rehabBaselineRegion.BaselineRegion.StartStation, _rehabBaselineRegion.BaselineRegion.EndStation);
            ForceReadData();
        }
        /// <summary>
        /// Leaves _rehabBaselineRegion null, so SetStationRange throws and Name fails until a
        /// region is assigned.
        /// </summary>
        public RegionReportBase()
        {
        }

        public void ForceReadData()
        {
            ForceReadRows();
            CreateReportDataRows();
        }

        public void ReadData()
        {
            ReadRows();
            CreateReportDataRows();
        }

        /// <summary>
        /// Called after ReadRows or ForceReadRows. The base version adds nothing, so ReportRows
        /// stays empty unless a derived class overrides this.
        /// </summary>
        protected virtual void CreateReportDataRows()
        {
            // Abstract class doesn't have any rows now
        }

        /// <summary>
        /// Formats both ends with the station formatter and joins them with " ~ ".
        /// </summary>
        public string StationRange
        {
            get 
            {
                AeccReportStationCellFormatter f = new AeccReportStationCellFormatter("");
                return f.AsString(_stationRangeStart) + " ~ " + f.AsString(_stationRangeEnd);
            }
        }
        
        private double _stationRangeStart;

        /// <summary>
        /// Setting StationRangeStart or StationRangeEnd directly skips the clamping that
        /// SetStationRange applies.
        /// </summary>
        public double StationRangeStart
        {
            get { return _stationRangeStart; }
            set { _stationRangeStart = value; }
        }

        private double _stationRangeEnd;

        public double StationRangeEnd
        {
            get { return _stationRangeEnd; }
            set { _stationRangeEnd = value; }
        }

        /// <summary>
        /// Inclusive at both ends: a station equal to either bound counts as in range.
        /// </summary>
        public bool StationInRange(double station)
        {
            return station.StationGreaterEqualThan(_stationRangeStart) && _stationRangeEnd.StationGreaterEqualThan(station);
        }

        /// <summary>
        /// Clamps each end into the region and then rejects a reversed pair. With a region from 100
        /// to 500, (50, 800) becomes (100, 500), and (600, 700) becomes (500, 500). The pair (400,
        /// 200) stays reversed and throws.
        /// </summary>
        public void SetStationRange(double startStation, double endStation)
        {
            if (_rehabBaselineRegion == null)
                throw new Exception("_rehabBaselineRegion should not be null.");
            double regionStartStation = _rehabBaselineRegion.BaselineRegion.StartStation;
            double regionEndStation = _rehabBaselineRegion.BaselineRegion.EndStation;
            if (startStation.LessThan(regionStartStation))
                startStation = regionStartStation;
            if (startStation.GreaterThan(regionEndStation))
                startStation = regionEndStation;
            if (endStation.GreaterThan(regionEndStation))
                endStation = regionEndStation;
            if (endStation.LessThan(regionStartStation))
                endStation = regionStartStation;
            // After clamping, both ends lie inside the region, so only a start beyond the end
            // reaches this throw.
            if (startStation.GreaterThan(endStation))
                throw new Exception("startStation should be greater than endStation.");
            _stationRangeStart = startStation;
            _stationRangeEnd = endStation;
        }

        protected List<HeaderTitle> _headerTitle;
        public List<HeaderTitle> HeaderTitle
        {
            get { return this._headerTitle; }
            set { _headerTitle = value; }
        }

        /// <summary>
        /// Created once and exposed through a getter-only property, so callers share this one list
        /// instance.
        /// </summary>
        protected List<BaseRow> _reportRows = new List<BaseRow>();
        public List<BaseRow> ReportRows
        {
            get { return _reportRows; }
        }

        #region Implement IXmlSerializable members

        /// <summary>
        /// Reading XML is not supported; only the writing path is implemented.
        /// </summary>
        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The Name attribute must be written before any child element, because XmlWriter accepts
        /// attributes only while the element's start tag is still open. Call this right after the
        /// element is started.
        /// </summary>
        protected void WriteXmlBaseInfo(XmlWriter writer)
        {
            AeccReportElevationCellFormatter f = new AeccReportElevationCellFormatter("");
            writer.WriteAttributeString("Name", this.Name);
            writer.WriteElementString("Corridor", RehabBaselineRegion.CorridorName);
            writer.WriteElementString("Baseline", RehabBaselineRegion.BaselineName);
            writer.WriteElementString("AlignmentName", RehabBaselineRegion.RehabReportBaseline.getAlignmentName());
            writer.WriteElementString("ProfileName", RehabBaselineRegion.RehabReportBaseline.getProfileName());
            writer.WriteElementString("TargetSurfaceName", _rehabBaselineRegion.getTargetSurfaceName());
            writer.WriteElementString("StationRange", this.StationRange);
            // A varied overlay depth is written as fixed text; a single depth is formatted as an
            // elevation.
            if (_rehabBaselineRegion.AssemblyMlInfo.isOverlayDepthVaried)
                writer.WriteElementString("OverlayDepth", "Overlay depth varied");
            else
                writer.WriteElementString("OverlayDepth", f.AsString(_rehabBaselineRegion.AssemblyMlInfo.OverlayDepth));
        }
        #endregion
    }
    #endregion
}
