/*
 * Builds a cross-slope correction report for one corridor baseline region and writes accepted
 * slope edits back to the corridor. ForceReadRows turns each matching rehab subassembly at each
 * station into a Lane and lays out each station's lanes, the breaks between them and one crown
 * entry as a SlopeCorrection row; AddSlopeCorrection then computes that row's relative gradients
 * against the row before it. CreateReportDataRows flattens those rows into grid cells in the same
 * order. The ValidateAndSetAcceptedSlope overloads update an edited value and its neighbouring
 * gradients. The lane overload also writes every lane's slope at that station to the corridor and
 * records the station for ClearOverrideAcceptedSlopeAtStation.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// Report for the cross slope correction type. Its rows are SlopeCorrection objects read lazily
    /// from the corridor, and the stations whose parameters it overrides are tracked so those
    /// overrides can be cleared together.
    /// </summary>
    [XmlRoot("CrossSlopeCorrectionRegion")]
    public class RegionReportCrossSlopeCorrection : RegionReportBase
    {
        #region property
        /// <summary>
        /// Parameter key names exposed as constants. ParamKeyDefaultSlope and its Left and Right
        /// forms name the default-slope parameter that OverrideAcceptedSlope writes and
        /// ClearOverrideAcceptedSlopeAtStation clears; the side-specific forms apply only to the
        /// three compound subassembly types handled there.
        /// </summary>
        public static readonly string ParamKeyCrownOffset = "CrownOffset";

        public static readonly string ParamKeyDefaultSlope = "DefaultSlope";
        public static readonly string ParamKeyDefaultLeftSlope = "LeftDefaultSlope";
        public static readonly string ParamKeyDefaultRightSlope = "RightDefaultSlope";

        public static readonly string ParamKeyEGSlope = "EG Slope";
        public static readonly string ParamKeyEGLeftSlope = "Left EG Slope";
        public static readonly string ParamKeyEGRightSlope = "Right EG Slope";

        public static readonly string ParamKeyCorrectedSlope = "Corrected Cross Slope";
        public static readonly string ParamKeyCorrectedLeftSlope = "Left Corrected Cross Slope";
        public static readonly string ParamKeyCorrectedRightSlope = "Right Corrected Cross Slope";

        public static readonly string ParamKeyUseProfileOptions = "UseProfileOptions";
        public static readonly string ParamKeyLeftLaneWidth = "LeftLaneWidth";
        public static readonly string ParamKeyRightLaneWidth = "RightLaneWidth";

        public static readonly string ParamKeySide = "Side";
        public static readonly string ParamKeyIEOLOffset = "IEOLOffset";
        public static readonly string ParamKeyLaneWidth = "LaneWidth";
        public static readonly string ParamKeySlopeTolerance = "SlopeTolerance";
        public static readonly string ParamKeyLeftSlopeTolerance = "LeftSlopeTolerance";
        public static readonly string ParamKeyRightSlopeTolerance = "RightSlopeTolerance";
        public static readonly string ParamKeyOverlayDepth = "OverlayDepth";

        /// <summary>
        /// Stations whose subassembly parameters ApplyAcceptedSlopeAtStation has written, each
        /// listed once. ClearOverrideAcceptedSlopeAtStation walks this list and then empties it,
        /// and ForceReadRows replaces it with an empty list.
        /// </summary>
        private List<double> _overriddenStations;

        /// <summary>
        /// One row per station that has at least one rehab lane, in the order the region's stations
        /// are returned. It stays null until the first read, and ReadRows treats null as not read
        /// yet. After any read it is non-null, even when empty.
        /// </summary>
        private List<SlopeCorrection> _slopeCorrections;

        /// <summary>
        /// Lane descriptions copied from the region in ForceReadRows: side, lane id, subassembly
        /// index and the parameter names used to read slopes. NewRehabInfoAtStation iterates this
        /// list, so it needs an earlier read that got past the station checks.
        /// </summary>
        private List<LaneInfo> _laneIndices;

        public List<SlopeCorrection> SlopeCorrections { get { return _slopeCorrections; } }

        public override ReportType ReportType { get { return ReportType.CrossSlopeCorrection; } }

        /// <summary>
        /// One entry per station read by ForceReadRows, including stations that got no
        /// SlopeCorrection row because no rehab lane was found there. It can therefore be longer
        /// than SlopeCorrections and must be matched by station, not by index.
        /// </summary>
        public List<RehabInfoAtStation> RehabInfoAtStationList = new List<RehabInfoAtStation>();
        #endregion

        public RegionReportCrossSlopeCorrection(RehabReportRegion rehabBaselineRegion)
            : base(rehabBaselineRegion)
        {
            
        }

        private RegionReportCrossSlopeCorrection()
        { }

        /// <summary>
        /// Reads only once: a non-null row list, even an empty one, skips the rebuild. Call
        /// ForceReadRows to pick up corridor changes.
        /// </summary>
        protected override void ReadRows()
        {
            if (_slopeCorrections != null)
                return;

            ForceReadRows();
        }

        public RehabInfoAtStation GetRehabInfoAtStation(double station)
        {
            // Uses the same EqualTo comparison as the rest of the class and returns null when no
            // entry matches. Only stations stored by ForceReadRows are searched, not ones built by
            // NewRehabInfoAtStation.
            return RehabInfoAtStationList.FirstOrDefault(p => p.AeccStationdata.Station.EqualTo(station));
        }

        /// <summary>
        /// Builds station data and lanes for one station the same way ForceReadRows does, but adds
        /// nothing to RehabInfoAtStationList or SlopeCorrections and sets no IsValidLaneOrBreak
        /// flag. It returns null when the alignment, target surface or profile is missing or
        /// erased, or when the region has fewer than two stations. The transaction is only read
        /// from and is disposed without commit.
        /// </summary>
        internal RehabInfoAtStation NewRehabInfoAtStation(double station)
        {
            using (var trans = AeccApi.CurDatabase.TransactionManager.StartTransaction())
            {
                
                ObjectId alignmentId = RehabManager.Instance.CurrentBaseline.getAlignmentID();
                ObjectId targetSurfaceId = RehabManager.Instance.CurrentRegionHasRehab.getTargetSurfaceId();
                ObjectId profileId = RehabManager.Instance.CurrentBaseline.getProfileID();
                Alignment alignment = null;
                TinSurface tinSurface = null;
                Profile profile = null;
                if ((alignmentId.InvalidOrErased()) || (targetSurfaceId.InvalidOrErased()) || (profileId.InvalidOrErased()))
                {
                    return null;
                }
                alignment = trans.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                tinSurface = trans.GetObject(targetSurfaceId, OpenMode.ForRead) as TinSurface;
                profile = trans.GetObject(profileId, OpenMode.ForRead) as Profile;

                // Called inside this transaction before the region's applied assemblies and
                // stations are read.
                RehabManager.Instance.ResetCurBaselineRegion(trans);

                var appliedAssemblies = _rehabBaselineRegion.BaselineRegion.AppliedAssemblies;
                var stations = _rehabBaselineRegion.GetStations();
                // stations[1] is read below, so at least two stations are needed.
                if (stations.Count <= 1)
                {
                    return null;
                }

                AeccRegionStationData aeccstddata = new AeccRegionStationData(station, _rehabBaselineRegion, tinSurface, alignment, profile);

                RehabInfoAtStation rehabInfoAtStation = new RehabInfoAtStation(aeccstddata);
                var appliedSubassemblyCollection = appliedAssemblies.GetItemAt(stations[1]).GetAppliedSubassemblies();

                var appliedAssembly = appliedAssemblies.GetItemAt(station);
                var appliedSubassemblyColl = appliedAssembly.GetAppliedSubassemblies();

                List<Lane> lanes = new List<Lane>();

                // Lanes are visited in _laneIndices order, and that order decides the PreviousLane
                // links built below.
                foreach (LaneInfo laneInfo in _laneIndices)
                {
                    // A lane whose subassembly index does not exist at this station is skipped,
                    // as in ForceReadRows.
                    if(appliedSubassemblyColl == null || laneInfo.SubAssemblyIndex >= appliedSubassemblyColl.Count)
                    {
                        continue;
                    }
                    var appliedSubassembly = appliedSubassemblyColl[laneInfo.SubAssemblyIndex];

                    ObjectId subassemblyId = appliedSubassembly.SubassemblyId;

                    // An applied subassembly whose subassembly object is missing or erased gives
                    // no lane.
                    if (!subassemblyId.InvalidOrErased())
                    {
                        Subassembly subassembly = (Subassembly)trans.GetObject(subassemblyId, OpenMode.ForRead);

                        SubAssemblyType type = new SubAssemblyType(subassembly);
                        // Only rehab subassembly types become lanes; all other types are passed
                        // over.
                        if (type.IsRehab)
                        {

                            // The last argument tells CreateSubassemblyData whether the lane lies
                            // on the left side.
                            RehabSubassemblyData subassemblyData = rehabInfoAtStation.CreateSubassemblyData(appliedSubassembly, type.Type, laneInfo.LaneInfoSide == LaneSideType.LeftSide);

                            rehabInfoAtStation.GenerateEdgePointsAndControlPoints(appliedSubassembly, subassemblyData, subassembly.ObjectId, laneInfo.LaneInfoSide);

                            // The lane and its subassembly data point at each other, so either one
                            // can be reached from the other.
                            Lane lane = new Lane();

                            subassemblyData.Lane = lane;

                            lane.RehabSubassemblyData = subassemblyData;
                            lane.LaneSide = laneInfo.LaneInfoSide;
                            lane.UseProfileOptions = laneInfo.UseProfileOptions;
                            lane.LaneIndex = laneInfo.LaneId;
                            lane.SlopeTolerance = laneInfo.SlopeTolerance;
                            lane.SubAssemblyIndex = laneInfo.SubAssemblyIndex;

                            var parames = appliedSubassembly.Parameters;

                            // Each slope is read from the applied subassembly parameter named in
                            // the lane description; a missing parameter leaves the Lane default in
                            // place. The unboxing casts need the parameter to hold a double, or
                            // for the option a value of the enum's underlying type, otherwise they
                            // throw InvalidCastException.
                            var idealSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.IdealSlopeParam);
                            if (idealSlopeParam != null)
                            {
                                lane.IdealSlope = (double)idealSlopeParam.ValueAsObject;
                            }

                            var overlayOptionSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.OverlaySlopeOptionsParamName);
                            if (overlayOptionSlopeParam != null)
                            {
                                lane.OverlaySlopeOption = (OverlaySlopeOptionType)overlayOptionSlopeParam.ValueAsObject;
                                // Superelevation at the station is looked up only for lanes that
                                // carry an overlay slope option parameter.
                                alignment.GetSuperelevationAtStation(lane, station);
                            }

                            var exSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.ExSlopeParam);
                            if (exSlopeParam != null)
                            {
                                lane.ExSlope = (double)exSlopeParam.ValueAsObject;
                            }

                            var correctedSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.CorrectedSlopeParam);
                            if (correctedSlopeParam != null)
                            {
                                lane.CorrectedCrossSlope = (double)correctedSlopeParam.ValueAsObject;
                            }
                            // Accepted slope starts equal to the corrected slope and changes only
                            // through later edits.
                            lane.AcceptedCrossSlope = lane.CorrectedCrossSlope;

                            // Links neighbouring lanes in list order. With previous index -1 and
                            // current -2, the -1 lane gets the -2 lane as its PreviousLane. With
                            // previous 0 and current 1, the 1 lane gets the 0 lane. Pairs that fit
                            // neither rule, such as -2 followed by -1, stay unlinked.
                            if (lanes.Count > 0)
                            {
                                var previousLane = lanes[lanes.Count - 1];
                                if (lane.LaneIndex <= 0 && previousLane.LaneIndex > lane.LaneIndex)
                                {
                                    previousLane.PreviousLane = lane;
                                }
                                else if (previousLane.LaneIndex >= 0 && previousLane.LaneIndex < lane.LaneIndex)
                                {
                                    lane.PreviousLane = previousLane;
                                }
                            }
                            lanes.Add(lane);
                        }
                    }
                }
                // The local lanes list is not returned. The links live on the Lane objects, which
                // are reached through each subassembly data's Lane.
                return rehabInfoAtStation;
            }
        }

        /// <summary>
        /// Delegates to every stored station. Stations built by NewRehabInfoAtStation are not in
        /// the list, so they are not reset.
        /// </summary>
        public void ResetRehabInfoLinks()
        {
            foreach (var rehabInfoAtStation in RehabInfoAtStationList)
            {
                rehabInfoAtStation.ResetRehabInfoLinks();
            }
        }

        /// <summary>
        /// Rebuilds every row from the corridor. The slope list, the stations' rehab data and the
        /// overridden-station list are reset first, so corrections recorded before the rebuild are
        /// no longer tracked.
        /// </summary>
        protected override void ForceReadRows()
        {
            _slopeCorrections = new List<SlopeCorrection>();
            RehabInfoAtStationList.Clear();

            if (_overriddenStations != null)
            {
                _overriddenStations.Clear();
            }
            _overriddenStations = new List<double>();

            using (var trans = AeccApi.CurDatabase.TransactionManager.StartTransaction())
            {
                ObjectId alignmentId = RehabManager.Instance.CurrentBaseline.getAlignmentID();
                ObjectId targetSurfaceId = RehabManager.Instance.CurrentRegionHasRehab.getTargetSurfaceId();
                ObjectId profileId = RehabManager.Instance.CurrentBaseline.getProfileID();
                Alignment alignment = null;
                TinSurface tinSurface = null;
                Profile profile = null;
                if ((alignmentId.InvalidOrErased()) || (targetSurfaceId.InvalidOrErased()) || (profileId.InvalidOrErased()))
                {
                    // Returning here, or at the checks below, leaves SlopeCorrections empty but
                    // non-null, so ReadRows will not retry until ForceReadRows is called again.
                    return;
                }
                alignment = trans.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                tinSurface = trans.GetObject(targetSurfaceId, OpenMode.ForRead) as TinSurface;
                profile = trans.GetObject(profileId, OpenMode.ForRead) as Profile;

                RehabManager.Instance.ResetCurBaselineRegion(trans);

                var appliedAssemblies = _rehabBaselineRegion.BaselineRegion.AppliedAssemblies;
                if(appliedAssemblies.Count == 0)
                {
                    return;
                }
                var stations = _rehabBaselineRegion.GetStations();
                if(stations.Count <= 1)
                {
                    return;
                }

                // Taken from the region on every rebuild; NewRehabInfoAtStation reuses this copy.
                _laneIndices = _rehabBaselineRegion.LaneIndices;

                var appliedSubassemblyCollection = appliedAssemblies.GetItemAt(stations[1]).GetAppliedSubassemblies();

                // Side presence is judged over all lane descriptions, not per station. At a
                // station that lacks one side's subassemblies, the one-sided crown placement below
                // is skipped and the crown entry may not be placed in the list at all.
                // SingleCrossSlope is still set on the row at the end.
                bool hasLeftLane = _laneIndices.Any(p => p.LaneInfoSide == LaneSideType.LeftSide);
                bool hasRightLane = _laneIndices.Any(p => p.LaneInfoSide == LaneSideType.RightSide);

                foreach (var station in stations)
                {
                    SlopeCorrection slopeCorrection = new SlopeCorrection();
                    slopeCorrection.Station = station;

                    var appliedAssembly = appliedAssemblies.GetItemAt(station);

                    //this Subassembly collection only for reading values
                    var appliedSubassemblyColl = appliedAssembly.GetAppliedSubassemblies();

                    AeccRegionStationData aeccstddata = new AeccRegionStationData(station, _rehabBaselineRegion, tinSurface, alignment, profile);

                    RehabInfoAtStation rehabInfoAtStation = new RehabInfoAtStation(aeccstddata);
                    // The list was cleared when the read began, so each station appears once.
                    RehabInfoAtStationList.Add(rehabInfoAtStation);

                    // One SingleCrossSlope object is shared by two places: the row's list, where
                    // it marks the crown position, and the row's SingleCrossSlope property, which
                    // is set after the lane loop.
                    SingleCrossSlope singleCrossSlope = new SingleCrossSlope();

                    foreach (LaneInfo laneInfo in _laneIndices)
                    {
                        if(appliedSubassemblyColl == null || laneInfo.SubAssemblyIndex >= appliedSubassemblyColl.Count)
                        {
                            continue;
                        }
                        var appliedSubassembly = appliedSubassemblyColl[laneInfo.SubAssemblyIndex];

                        // An applied subassembly with no links still makes a lane, but the lane is
                        // flagged invalid so the report shows blank cells for it.
                        bool hasLinks = true;
                        if(appliedSubassembly.Links.Count == 0)
                        {
                            hasLinks = false;
                        }

                        ObjectId subassemblyId = appliedSubassembly.SubassemblyId;

                        if (!subassemblyId.InvalidOrErased())
                        {
                            Subassembly subassembly = (Subassembly)trans.GetObject(subassemblyId, OpenMode.ForRead);

                            SubAssemblyType type = new SubAssemblyType(subassembly);
                            if (type.IsRehab)
                            {

                                RehabSubassemblyData subassemblyData = rehabInfoAtStation.CreateSubassemblyData(appliedSubassembly, type.Type, laneInfo.LaneInfoSide == LaneSideType.LeftSide);

                                rehabInfoAtStation.GenerateEdgePointsAndControlPoints(appliedSubassembly, subassemblyData, subassembly.ObjectId, laneInfo.LaneInfoSide);

                                Lane lane = new Lane();
                                lane.IsValidLaneOrBreak = hasLinks;

                                subassemblyData.Lane = lane;

                                lane.RehabSubassemblyData = subassemblyData;
                                lane.LaneSide = laneInfo.LaneInfoSide;
                                lane.UseProfileOptions = laneInfo.UseProfileOptions;
                                lane.LaneIndex = laneInfo.LaneId;
                                lane.SlopeTolerance = laneInfo.SlopeTolerance;
                                lane.SubAssemblyIndex = laneInfo.SubAssemblyIndex;

                                var parames = appliedSubassembly.Parameters;

                                var idealSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.IdealSlopeParam);
                                if (idealSlopeParam!=null)
                                {
                                    lane.IdealSlope = (double)idealSlopeParam.ValueAsObject;
                                }

                                var overlayOptionSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.OverlaySlopeOptionsParamName);
                                if (overlayOptionSlopeParam != null)
                                {
                                    lane.OverlaySlopeOption = (OverlaySlopeOptionType)overlayOptionSlopeParam.ValueAsObject;
                                    alignment.GetSuperelevationAtStation(lane, station);
                                }

                                var exSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.ExSlopeParam);
                                if (exSlopeParam != null)
                                {
                                    lane.ExSlope = (double)exSlopeParam.ValueAsObject;
                                }

                                var correctedSlopeParam = parames.FirstOrDefault(p => p.KeyName == laneInfo.CorrectedSlopeParam);
                                if (correctedSlopeParam != null)
                                {
                                    lane.CorrectedCrossSlope = (double)correctedSlopeParam.ValueAsObject;
                                }
                                lane.AcceptedCrossSlope = lane.CorrectedCrossSlope;

                                // A LaneBreakSlope is inserted between a lane and the entry before
                                // it. When both sides exist, the crown entry goes after the break
                                // that comes before right lane 0. For example, lanes left 0 then
                                // right 0 give [left 0, break, crown, right 0].
                                if (slopeCorrection.LaneAndBreaks.Count > 0)
                                {
                                    var previousLane = slopeCorrection.LaneAndBreaks[slopeCorrection.LaneAndBreaks.Count - 1] as Lane;

                                    var laneBreakSlope = new LaneBreakSlope(previousLane, lane);
                                    slopeCorrection.LaneAndBreaks.Add(laneBreakSlope);
                                    if(hasLeftLane && hasRightLane && lane.LaneSide == LaneSideType.RightSide && lane.LaneIndex == 0)
                                    {
                                        slopeCorrection.LaneAndBreaks.Add(singleCrossSlope);
                                    }

                                    // Same PreviousLane rule as in NewRehabInfoAtStation.
                                    if (lane.LaneIndex <= 0 && previousLane.LaneIndex > lane.LaneIndex)
                                    {
                                        previousLane.PreviousLane = lane;
                                    }
                                    else if (previousLane.LaneIndex >= 0 && previousLane.LaneIndex < lane.LaneIndex)
                                    {
                                        lane.PreviousLane = previousLane;
                                    }
                                }
                                // With only one side present, the crown entry sits on the open
                                // side of lane 0: before it when there are only right lanes, and
                                // after it when there are only left lanes.
                                if(lane.LaneIndex == 0)
                                {
                                    if (!hasLeftLane && lane.LaneSide == LaneSideType.RightSide)
                                    {
                                        slopeCorrection.LaneAndBreaks.Add(singleCrossSlope);
                                        slopeCorrection.LaneAndBreaks.Add(lane);
                                    }
                                    else if(!hasRightLane && lane.LaneSide == LaneSideType.LeftSide)
                                    {
                                        slopeCorrection.LaneAndBreaks.Add(lane);
                                        slopeCorrection.LaneAndBreaks.Add(singleCrossSlope);
                                    }
                                    else
                                    {
                                        slopeCorrection.LaneAndBreaks.Add(lane);
                                    }
                                }
                                else
                                {
                                    slopeCorrection.LaneAndBreaks.Add(lane);
                                }

                            }
                        }

                    }
                    // The single cross slope for each side is the largest accepted slope among
                    // that side's lanes. Breaks, the crown entry and the other side's lanes return
                    // negative infinity, so they never win the Max. A side with no lane at this
                    // station keeps no value.
                    if (hasLeftLane && slopeCorrection.LaneAndBreaks!=null && slopeCorrection.LaneAndBreaks.OfType<Lane>().Any(p => p.LaneSide == LaneSideType.LeftSide))
                    {
                        singleCrossSlope.LeftLaneCrossSlope = slopeCorrection.LaneAndBreaks.Max(p =>
                        {
                            Lane lane = p as Lane;
                            if(lane != null && lane.LaneSide == LaneSideType.LeftSide)
                            {
                                return lane.AcceptedCrossSlope;
                            }
                            return Double.NegativeInfinity;
                        });
                    }
                    if(hasRightLane && slopeCorrection.LaneAndBreaks != null && slopeCorrection.LaneAndBreaks.OfType<Lane>().Any(p => p.LaneSide == LaneSideType.RightSide))
                    {
                        singleCrossSlope.RightLaneCrossSlope = slopeCorrection.LaneAndBreaks.Max(p =>
                        {
                            Lane lane = p as Lane;
                            if(lane != null && lane.LaneSide == LaneSideType.RightSide)
                            {
                                return lane.AcceptedCrossSlope;
                            }
                            return Double.NegativeInfinity;
                        });
                    }

                    if (singleCrossSlope.LeftLaneCrossSlope.HasValue)
                    {
                        if (singleCrossSlope.RightLaneCrossSlope.HasValue)
                        {
                            // The crown break is the absolute sum of the two sides' slopes: left
                            // 0.02 and right -0.03 give |0.02 + (-0.03)| = 0.01. It stays unset
                            // when either side has no value.
                            singleCrossSlope.LaneBreakSlope = Math.Abs((double)singleCrossSlope.LeftLaneCrossSlope + (double)singleCrossSlope.RightLaneCrossSlope);
                        }
                    }

                    slopeCorrection.SingleCrossSlope = singleCrossSlope;
                    // A station with no rehab lane gets no row, so the next row's gradients in
                    // AddSlopeCorrection are measured across the skipped station.
                    if (slopeCorrection.LaneAndBreaks.Count > 0)
                    {
                        AddSlopeCorrection(slopeCorrection);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from SlopeCorrections. Each row starts with the station cell and
        /// then emits cells for each LaneAndBreaks entry in order: eight for a lane, one for a
        /// break and five for the crown entry. A row's columns therefore follow that station's
        /// layout.
        /// </summary>
        protected override void CreateReportDataRows()
        {
            ReportRows.Clear();
            if(SlopeCorrections.Count == 0)
            {
                return;
            }
            foreach (SlopeCorrection slopeCorrection in SlopeCorrections)
            {
                BaseRow row = new BaseRow();
                row.station = slopeCorrection.Station;
                row.Cells.Add(new CellData(row.station));
                foreach(var laneAndBreak in slopeCorrection.LaneAndBreaks)
                {
                    Lane lane = laneAndBreak as Lane;
                    LaneBreakSlope laneBreakSlope = laneAndBreak as LaneBreakSlope;
                    SingleCrossSlope singleCrossSlope = laneAndBreak as SingleCrossSlope;
                    if (lane != null)
                    {
                        if (lane.IsValidLaneOrBreak)
                        {
                            row.Cells.Add(new CellData(lane.ExSlope));
                            row.Cells.Add(new CellData(lane.IdealSlopeOrSuperelevationSlope));
                            row.Cells.Add(new CellData(lane.SlopeTolerance));
                            // Two-argument cells pair a value with a second one: difference with
                            // tolerance, corrected slope with ideal slope, accepted slope with
                            // corrected slope, and accepted gradient with computed gradient.
                            row.Cells.Add(new CellData(lane.Difference, lane.SlopeTolerance));
                            row.Cells.Add(new CellData(lane.CorrectedCrossSlope, lane.IdealSlopeOrSuperelevationSlope));
                            double? relGradientCell = null;
                            double? accptedRelGradientCell = null;
                            // The first row has nothing before it, so its gradient cells are null.
                            // On later rows, RelativeGradient comes from AddSlopeCorrection.
                            if (ReportRows.Count > 0)
                            {
                                relGradientCell = lane.RelativeGradient;
                                accptedRelGradientCell = lane.AcceptedRelGradient;
                            }
                            row.Cells.Add(new CellData(relGradientCell));
                            row.Cells.Add(new CellData(lane.AcceptedCrossSlope, lane.CorrectedCrossSlope));
                            row.Cells.Add(new CellData(accptedRelGradientCell, relGradientCell));
                        }
                        else
                        {
                            // An invalid lane still adds eight cells, the same count as a valid
                            // lane, so the columns after it stay aligned.
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null));
                            row.Cells.Add(new CellData(null, null));
                            row.Cells.Add(new CellData(null, null));
                        }
                    }
                    if (laneBreakSlope != null)
                    {
                        if (laneBreakSlope.IsValidLaneOrBreak)
                        {
                            // A valid break shows its value paired with OriginalValue; an invalid
                            // break gets one empty pair.
                            row.Cells.Add(new CellData(laneBreakSlope.LaneBreakSlopeValue, laneBreakSlope.OriginalValue));
                        }
                        else
                        {
                            row.Cells.Add(new CellData(null, null));
                        }
                    }
                    if(singleCrossSlope != null)
                    {
                        // The crown entry shows left slope, left gradient, break slope, right
                        // slope and right gradient, each paired with itself.
                        row.Cells.Add(new CellData(singleCrossSlope.LeftLaneCrossSlope, singleCrossSlope.LeftLaneCrossSlope));
                        row.Cells.Add(new CellData(singleCrossSlope.LeftLaneRelGradient, singleCrossSlope.LeftLaneRelGradient));
                        row.Cells.Add(new CellData(singleCrossSlope.LaneBreakSlope, singleCrossSlope.LaneBreakSlope));
                        row.Cells.Add(new CellData(singleCrossSlope.RightLaneCrossSlope, singleCrossSlope.RightLaneCrossSlope));
                        row.Cells.Add(new CellData(singleCrossSlope.RightLaneRelGradient, singleCrossSlope.RightLaneRelGradient));
                    }
                }
                ReportRows.Add(row);
            }
        }

        #region read rows
        /// <summary>
        /// Write-only switch that sets Effective on the SingleCrossSlope of every row. The rows
        /// must have been read first, since SlopeCorrections is null before the first read.
        /// </summary>
        public bool SingleCrossSlope
        {
            set
            {
                foreach (var slopeCorrection in SlopeCorrections)
                {
                    slopeCorrection.SingleCrossSlope.Effective = value;
                }
            }
        }

        /// <summary>
        /// Handles an edit of one lane's accepted slope. A null value is rejected with false;
        /// otherwise the method returns true, even when no row has the station. For a matching row
        /// it passes the value to the row, fills the changed-cell records and recomputes the
        /// accepted gradient into this row and out to the next. It then writes the slopes to the
        /// corridor.
        /// </summary>
        internal bool ValidateAndSetAcceptedSlope(double station, int laneIndexInput, double? formattedValue, AcceptedCrossSlopeChangeRelatedCells changedCells)
        {
            if (!formattedValue.HasValue)
            {
                return false;
            }
            double acceptedSlopeInput = formattedValue.Value;
            SlopeCorrection slopePrevious = null;
            for (int i = 0; i < SlopeCorrections.Count; ++i)
            {
                var slopeCorrection = SlopeCorrections[i];
                if (slopeCorrection.Station.EqualTo(station))
                {
                    // Returns the lane with this index, or null; a null lane leaves the gradients
                    // and the corridor untouched for this row. The two out arguments fill the
                    // changed-cell record's previous and next break entries.
                    Lane lane = slopeCorrection.GetLaneBreaksAndSetAcceptedCrossSlope(laneIndexInput, acceptedSlopeInput, out changedCells.previousLaneBreakSlope, out changedCells.nextLaneBreakSlope);
                    
                    if (lane != null)
                    {
                        // The old value shown for the accepted cell is the corrected slope, which
                        // is the value accepted slopes start from when rows are read.
                        changedCells.AcceptedCrossSlopeCell.OldCellValue = lane.CorrectedCrossSlope;
                        changedCells.AcceptedCrossSlopeCell.CellValue = acceptedSlopeInput;

                        // slopePrevious holds the row before the matching station. The gradient
                        // into this row uses the previous row's accepted slope for the same lane
                        // index.
                        if (slopePrevious != null)
                        {
                            // If the previous row has no lane with this index, laneLast is null
                            // and ReCalcAcceptedRelativeGradient leaves the cell unchanged.
                            var laneLast = slopePrevious.GetLaneByLaneIndex(laneIndexInput);

                            double stationGap = Math.Abs(slopePrevious.Station - station);

                            ReCalcAcceptedRelativeGradient(lane, laneLast, stationGap, changedCells.AcceptedRelGradientCell);
                        }

                        SlopeCorrection slopeNext = null;
                        if (i + 1 < SlopeCorrections.Count)
                            slopeNext = SlopeCorrections[i + 1];

                        if (slopeNext != null)
                        {
                            var laneNext = slopeNext.GetLaneByLaneIndex(laneIndexInput);

                            double stationGap = Math.Abs(slopeNext.Station - station);

                            // For the next row, this lane is the previous one: next accepted 0.03,
                            // this lane 0.02 and a gap of 20 give |0.03 - 0.02| / 20 = 0.0005.
                            ReCalcAcceptedRelativeGradient(laneNext, lane, stationGap, changedCells.AcceptedRelGradientCellNextRow);
                        }
                        
                        //set in the model the new slope value after parameters are calculated and changes are made in the grid
                        ApplyAcceptedSlopeAtStation(station, lane, acceptedSlopeInput);
                    }
                }
                // Updated after the match check, so it always holds the row before the one being
                // examined. The loop does not stop at a match.
                slopePrevious = slopeCorrection;
            }
            return true;
        }

        /// <summary>
        /// Handles an edit of the crown entry's left or right slope. Unlike the lane overload, it
        /// changes only the in-memory rows and changed-cell records and writes nothing to the
        /// corridor. It returns false on a null value and true otherwise, and stops after the first
        /// matching station.
        /// </summary>
        internal bool ValidateAndSetAcceptedSlope(double station, double? formattedValue, bool leftLaneEdited, AcceptedSingleCrossSlopeChangeRelatedCells changedCells)
        {
            if (!formattedValue.HasValue)
            {
                return false;
            }
            double acceptedSlopeInput = formattedValue.Value;
            SlopeCorrection slopePrevious = null;
            for (int i = 0; i < SlopeCorrections.Count; ++i)
            {
                var slopeCorrection = SlopeCorrections[i];
                if (slopeCorrection.Station.EqualTo(station))
                {
                    if (i > 0)
                    {
                        slopePrevious = SlopeCorrections[i-1];
                    }
                    var singleCrossSlope = slopeCorrection.SingleCrossSlope;
                    // A row without a crown entry ends the search with no change.
                    if(singleCrossSlope == null)
                    {
                        break;
                    }
                    // The old cell value comes from the crown entry's Origin value for the edited
                    // side.
                    changedCells.LaneCrossSlopeCell.OldCellValue = leftLaneEdited ? slopeCorrection.SingleCrossSlope.OriginLeftLaneCrossSlope : slopeCorrection.SingleCrossSlope.OriginRightLaneCrossSlope;
                    changedCells.LaneCrossSlopeCell.CellValue = acceptedSlopeInput;

                    if (leftLaneEdited)
                    {
                        singleCrossSlope.LeftLaneCrossSlope = acceptedSlopeInput;
                    }
                    else
                    {
                        singleCrossSlope.RightLaneCrossSlope = acceptedSlopeInput;
                    }

                    // The break slope is recomputed only when both sides have values, and its
                    // changed-cell record is created new each time.
                    if(singleCrossSlope.LeftLaneCrossSlope.HasValue  && singleCrossSlope.RightLaneCrossSlope.HasValue)
                    {
                        changedCells.LaneBreakSlopeCell = new ChangedCell();
                        changedCells.LaneBreakSlopeCell.OldCellValue = singleCrossSlope.OriginLaneBreakSlope;
                        singleCrossSlope.LaneBreakSlope = Math.Abs((double)singleCrossSlope.LeftLaneCrossSlope + (double)singleCrossSlope.RightLaneCrossSlope);
                        changedCells.LaneBreakSlopeCell.CellValue = singleCrossSlope.LaneBreakSlope;
                    }

                    if (slopePrevious != null)
                    {
                        var previouisSingleCrossSlope = slopePrevious.SingleCrossSlope;

                        double stationGap = Math.Abs(slopePrevious.Station - station);
                        // A side that the neighbouring station lacks gives no gradient.
                        if (leftLaneEdited && previouisSingleCrossSlope.LeftLaneCrossSlope.HasValue)
                        {
                            changedCells.LaneRelGradientCell.OldCellValue = singleCrossSlope.OriginLeftLaneRelGradient;
                            // The gradient is the absolute slope change over the station gap:
                            // 0.025 here and 0.020 at a station 10 units back give 0.0005.
                            singleCrossSlope.LeftLaneRelGradient = Math.Abs((double)singleCrossSlope.LeftLaneCrossSlope - (double)previouisSingleCrossSlope.LeftLaneCrossSlope) / stationGap;
                            changedCells.LaneRelGradientCell.CellValue = singleCrossSlope.LeftLaneRelGradient;
                        }
                        else if (!leftLaneEdited && previouisSingleCrossSlope.RightLaneCrossSlope.HasValue)
                        {
                            changedCells.LaneRelGradientCell.OldCellValue = singleCrossSlope.OriginRightLaneRelGradient;
                            singleCrossSlope.RightLaneRelGradient = Math.Abs((double)singleCrossSlope.RightLaneCrossSlope - (double)previouisSingleCrossSlope.RightLaneCrossSlope) / stationGap;
                            changedCells.LaneRelGradientCell.CellValue = singleCrossSlope.RightLaneRelGradient;
                        }
                    }

                    SlopeCorrection slopeNext = null;
                    if (i + 1 < SlopeCorrections.Count)
                        slopeNext = SlopeCorrections[i + 1];
                    
                    // The last row has no next row to update.
                    if (slopeNext == null) 
                    {
                        break;
                    }
                    var nextCrossSlope = slopeNext.SingleCrossSlope;
                    double stationGapNext = Math.Abs(slopeNext.Station - station);
                    if (leftLaneEdited && nextCrossSlope.LeftLaneCrossSlope.HasValue)
                    {
                        changedCells.LaneRelGradientCellNextRow.OldCellValue = nextCrossSlope.OriginLeftLaneRelGradient;
                        nextCrossSlope.LeftLaneRelGradient = Math.Abs((double)nextCrossSlope.LeftLaneCrossSlope - (double)singleCrossSlope.LeftLaneCrossSlope) / stationGapNext;
                        changedCells.LaneRelGradientCellNextRow.CellValue = nextCrossSlope.LeftLaneRelGradient;
                    }
                    else if (!leftLaneEdited && nextCrossSlope.RightLaneCrossSlope.HasValue)
                    {
                        changedCells.LaneRelGradientCellNextRow.OldCellValue = nextCrossSlope.OriginRightLaneRelGradient;
                        nextCrossSlope.RightLaneRelGradient = Math.Abs((double)nextCrossSlope.RightLaneCrossSlope - (double)singleCrossSlope.RightLaneCrossSlope) / stationGapNext;
                        changedCells.LaneRelGradientCellNextRow.CellValue = nextCrossSlope.RightLaneRelGradient;
                    }
                    // The next row's crown break is recomputed from its current values and
                    // recorded, even though this edit does not change its slopes.
                    if (nextCrossSlope.LeftLaneCrossSlope.HasValue && nextCrossSlope.RightLaneCrossSlope.HasValue)
                    {
                        changedCells.LaneBreakSlopeCellNextRow = new ChangedCell();
                        changedCells.LaneBreakSlopeCellNextRow.OldCellValue = nextCrossSlope.OriginLaneBreakSlope;
                        nextCrossSlope.LaneBreakSlope = Math.Abs((double)nextCrossSlope.LeftLaneCrossSlope + (double)nextCrossSlope.RightLaneCrossSlope);
                        changedCells.LaneBreakSlopeCellNextRow.CellValue = nextCrossSlope.LaneBreakSlope;
                    }
                    break;
                }
                slopePrevious = slopeCorrection;
            }
            return true;
        }

        /// <summary>
        /// Undoes the parameter overrides written for the stations in _overriddenStations. For
        /// every lane at each station it clears the default-slope and overlay-option overrides,
        /// then updates that station. It commits once and then empties the list. An exception
        /// before the commit leaves the list as it was.
        /// </summary>
        internal void ClearOverrideAcceptedSlopeAtStation()
        {
            // Writing to the drawing from outside a command needs the document locked, and the
            // lock covers the whole transaction.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Transaction tran = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    Corridor corridor = tran.GetObject(RehabManager.Instance.CurrentCorridor.CorridorId, OpenMode.ForWrite) as Corridor;

                    Baseline baseline = corridor.Baselines[RehabManager.Instance.CurrentBaseline.Name];

                    BaselineRegion baseLineRegion = baseline.BaselineRegions[RehabManager.Instance.CurrentRegionHasRehab.Name];

                    foreach (var station in _overriddenStations)
                    {
                        // First throws if the station has no row. Stations enter the list only
                        // from rows that exist, and ForceReadRows rebuilds both together.
                        SlopeCorrection slopeCorrection = SlopeCorrections.First(p => p.Station.EqualTo(station));

                        foreach (var laneAndBreak in slopeCorrection.LaneAndBreaks)
                        {
                            Lane lane = laneAndBreak as Lane;
                            if (lane != null)
                            {
                                string DefaultSlopeParamName = "DefaultSlope";
                                string OverlaySlopeOptionsParamName = "OverlaySlopeOptions";

                                var subAssemblyType = lane.RehabSubassemblyData.SubAssemblyType;
                                // The three compound types hold one parameter per side, so the
                                // names take the Left or Right form; all other types use the plain
                                // names.
                                if (subAssemblyType == SubAssemblyTypeEnum.STRIPCompoundSubassembly || subAssemblyType == SubAssemblyTypeEnum.IntegratedCurbGradeBreak || subAssemblyType == SubAssemblyTypeEnum.DaylightLaneShift)
                                {
                                    DefaultSlopeParamName = lane.LaneSide == LaneSideType.LeftSide ? ParamKeyDefaultLeftSlope : ParamKeyDefaultRightSlope;
                                    OverlaySlopeOptionsParamName = lane.LaneSide == LaneSideType.LeftSide ? "LeftOverlaySlopeOptions" : "RightOverlaySlopeOptions";
                                }

                                AppliedAssemblyCollection appliedAssemblyCol = baseLineRegion.AppliedAssemblies;
                                AppliedAssembly appliedAssembly = appliedAssemblyCol.GetItemAt(station);

                                var appliedSubassemblyCollection = appliedAssembly.GetAppliedSubassemblies();
                                // Indexing assumes the corridor still has the lane's subassembly
                                // index at this station.
                                var appliedSubassembly = appliedSubassemblyCollection[lane.SubAssemblyIndex];

                                AppliedSubassemblyParam<double> defaultSlopeParam = appliedSubassembly.GetParameter<double>(DefaultSlopeParamName);
                                if (defaultSlopeParam.IsOverriden)
                                {
                                    defaultSlopeParam.ClearOverride();
                                }

                                AppliedSubassemblyParam<int> overlaySlopeOptionsParam = appliedSubassembly.GetParameter<int>(OverlaySlopeOptionsParamName);
                                if (overlaySlopeOptionsParam.IsOverriden)
                                {
                                    overlaySlopeOptionsParam.ClearOverride();
                                }
                            }
                        }

                        // Each station is updated once, after the overrides of all its lanes are
                        // cleared.
                        baseline.UpdateStation(station);
                    }

                    tran.Commit();
                }
            }

            _overriddenStations.Clear();
        }

        /// <summary>
        /// Appends a row and, from the second row on, computes its gradients against the row
        /// appended before it.
        /// </summary>
        private void AddSlopeCorrection(SlopeCorrection slopeCorrection)
        {
            _slopeCorrections.Add(slopeCorrection);

            if (_slopeCorrections.Count > 1)
            {
                var currentIndex = _slopeCorrections.Count - 1;

                RecalculateSlopeCorrection(currentIndex);
            }
        }

        /// <summary>
        /// Computes relative gradients for the row at currentIndex against the row before it. Lanes
        /// are paired by position in LaneAndBreaks, so a pair is compared only when both rows hold
        /// a Lane at that position; only matching layouts pair the same lanes. Each gradient is the
        /// absolute change in corrected slope over the station gap: -0.020 and -0.025 twenty units
        /// apart give 0.00025. The accepted gradient starts equal to it.
        /// </summary>
        private void RecalculateSlopeCorrection(int currentIndex)
        {
            if (currentIndex > 0)
            {
                SlopeCorrection slopeCorrectionPrew = _slopeCorrections[currentIndex - 1];
                SlopeCorrection slopeCorrectionCurrent = _slopeCorrections[currentIndex];

                // Two rows with the same station give a zero gap, and the double division then
                // yields infinity or NaN rather than throwing.
                double gap = Math.Abs(slopeCorrectionPrew.Station - slopeCorrectionCurrent.Station);

                for (int i = 0; i < slopeCorrectionCurrent.LaneAndBreaks.Count && i < slopeCorrectionPrew.LaneAndBreaks.Count; ++i)
                {
                    var laneCurrent = slopeCorrectionCurrent.LaneAndBreaks[i] as Lane;
                    var lanePrew = slopeCorrectionPrew.LaneAndBreaks[i] as Lane;
                    if(laneCurrent != null && lanePrew != null)
                    {
                        laneCurrent.RelativeGradient = Math.Abs(laneCurrent.CorrectedCrossSlope - lanePrew.CorrectedCrossSlope) / gap;
                        laneCurrent.AcceptedRelGradient = laneCurrent.RelativeGradient;
                    }

                }

                // Crown gradients use each side's single slope and are set only when both rows
                // have a value for that side.
                var crossSlopePrew = slopeCorrectionPrew.SingleCrossSlope;
                var crossSlopeCurrent = slopeCorrectionCurrent.SingleCrossSlope;

                if (crossSlopePrew.LeftLaneCrossSlope.HasValue)
                {
                    if (crossSlopeCurrent.LeftLaneCrossSlope.HasValue)
                    {
                        crossSlopeCurrent.LeftLaneRelGradient = Math.Abs((double)crossSlopeCurrent.LeftLaneCrossSlope - (double)crossSlopePrew.LeftLaneCrossSlope) / gap;
                    }
                }
                if (crossSlopePrew.RightLaneCrossSlope.HasValue)
                {
                    if (crossSlopeCurrent.RightLaneCrossSlope.HasValue)
                    {
                        crossSlopeCurrent.RightLaneRelGradient = Math.Abs((double)crossSlopeCurrent.RightLaneCrossSlope - (double)crossSlopePrew.RightLaneCrossSlope) / gap;
                    }
                }
            }
        }

        /// <summary>
        /// Sets laneCurrent's accepted gradient from the two lanes' accepted slopes over the gap.
        /// It records that as the cell's new value, with the gradient computed from corrected
        /// slopes as the old value. If either lane is null, nothing changes.
        /// </summary>
        private void ReCalcAcceptedRelativeGradient(Lane laneCurrent, Lane lanePrevious, double stationGap, ChangedCell changedCells)
        {
            if (laneCurrent != null && lanePrevious != null)
            {
                laneCurrent.AcceptedRelGradient = Math.Abs(laneCurrent.AcceptedCrossSlope - lanePrevious.AcceptedCrossSlope) / stationGap;
                changedCells.CellValue = laneCurrent.AcceptedRelGradient;
                changedCells.OldCellValue = laneCurrent.RelativeGradient;
            }
        }

        /// <summary>
        /// Writes the edited lane's new slope together with the current accepted slope of every
        /// other lane at the station. OverrideAcceptedSlope therefore processes all lanes of that
        /// station in one transaction. The station is then recorded once for later clearing.
        /// </summary>
        private void ApplyAcceptedSlopeAtStation(double station, Lane laneInput, double acceptedSlope)
        {
            List<Tuple<Lane, double>> acceptedSlopes = new List<Tuple<Lane, double>>();
            acceptedSlopes.Add(new Tuple<Lane, double>(laneInput, acceptedSlope));

            //as we allow only shift manually, all other lanes should have same shift.
            SlopeCorrection slopeCorrection = SlopeCorrections.First(p => p.Station.EqualTo(station));
            foreach (var laneAndBreak in slopeCorrection.LaneAndBreaks)
            {
                Lane lane = laneAndBreak as Lane;
                if (lane != null && lane != laneInput)
                {
                    acceptedSlopes.Add(new Tuple<Lane, double>(lane, lane.AcceptedCrossSlope));
                }
            }

            OverrideAcceptedSlope(station, acceptedSlopes);

            if (!_overriddenStations.Contains(station))
            {
                _overriddenStations.Add(station);
            }
        }

        /// <summary>
        /// For each lane, writes its slope to the applied subassembly's default-slope parameter. If
        /// the lane was read with a different overlay slope option, it also sets that option to
        /// UseIdealCrossSlope. It then updates the station and commits. The log lines mark the
        /// start and the end.
        /// </summary>
        private void OverrideAcceptedSlope(double station, List<Tuple<Lane, double>> acceptedSlopes)
        {
            Utils.WriteLog("OverrideAcceptedSlope start!");

            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Transaction tran = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    Corridor corridor = tran.GetObject(RehabManager.Instance.CurrentCorridor.CorridorId, OpenMode.ForWrite) as Corridor;
                    Baseline baseline = corridor.Baselines[RehabManager.Instance.CurrentBaseline.Name];

                    BaselineRegion baseLineRegion = baseline.BaselineRegions[RehabManager.Instance.CurrentRegionHasRehab.Name];
                    AppliedAssemblyCollection appliedAssemblyCol = baseLineRegion.AppliedAssemblies;
                    AppliedAssembly appliedAssembly = appliedAssemblyCol.GetItemAt(station);

                    var appliedSubassemblyCollection = appliedAssembly.GetAppliedSubassemblies();
                    foreach (var acceptedslope in acceptedSlopes)
                    {
                        string DefaultSlopeParamName = ParamKeyDefaultSlope;
                        string OverlaySlopeOptionsParamName = "OverlaySlopeOptions";
                        var lane = acceptedslope.Item1;
                        var subAssemblyType = lane.RehabSubassemblyData.SubAssemblyType;

                        if (subAssemblyType == SubAssemblyTypeEnum.STRIPCompoundSubassembly || subAssemblyType == SubAssemblyTypeEnum.IntegratedCurbGradeBreak || subAssemblyType == SubAssemblyTypeEnum.DaylightLaneShift)
                        {
                            DefaultSlopeParamName = lane.LaneSide == LaneSideType.LeftSide ? ParamKeyDefaultLeftSlope : ParamKeyDefaultRightSlope;
                            OverlaySlopeOptionsParamName = lane.LaneSide == LaneSideType.LeftSide ? "LeftOverlaySlopeOptions" : "RightOverlaySlopeOptions";
                        }
                
                        // Indexing by the lane's subassembly index assumes the corridor still has
                        // that applied subassembly at this station.
                        var appliedSubassembly = appliedSubassemblyCollection[lane.SubAssemblyIndex];

                        var newAcceptedSlope = acceptedslope.Item2;

                        // The default slope is written when it differs from the lane's ideal slope or
                        // an earlier edit overrode it. A lane never edited and accepted at its ideal
                        // value keeps its parameter unchanged.
                        AppliedSubassemblyParam<double> defaultSlopeParam = appliedSubassembly.GetParameter<double>(DefaultSlopeParamName);
                        if (!lane.IdealSlope.EqualTo(newAcceptedSlope) || defaultSlopeParam.IsOverriden)
                        {
                            defaultSlopeParam.Value = newAcceptedSlope;
                        }

                        if (lane.OverlaySlopeOption != OverlaySlopeOptionType.UseIdealCrossSlope)
                        {
                            AppliedSubassemblyParam<int> overlaySlopeOptionsParam = appliedSubassembly.GetParameter<int>(OverlaySlopeOptionsParamName);
                            overlaySlopeOptionsParam.Value = (int)OverlaySlopeOptionType.UseIdealCrossSlope;
                        }
                    }
                    // Updating the station once, after every lane's parameters are set, applies
                    // all of them together before the commit.
                    baseline.UpdateStation(station);

                    tran.Commit();
                }
            }
            Utils.WriteLog("OverrideAcceptedSlope end!");
        }
        #endregion
        /// <summary>
        /// Writes the base region information, then serializes each row whose station lies within
        /// the region's range; rows outside the range are left out of the XML. Each row is
        /// serialized with its runtime type.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            WriteXmlBaseInfo(writer);
            foreach (var slopeCorrection in SlopeCorrections)
            {
                if(_rehabBaselineRegion.StationInRange(slopeCorrection.Station))
                {
                    XmlSerializer ser = new XmlSerializer(slopeCorrection.GetType());
                    ser.Serialize(writer, slopeCorrection);
                }
            }
        }
    }
}
