/*
 * Wraps one corridor baseline region for rehabilitation reporting. The constructor first caches,
 * for each station of the region that lies inside the baseline profile, the profile elevation, the
 * station equation text and the summed Mill, Level and Overlay shape areas. It then reads the
 * parameters of the region's rehab subassemblies into a list of lane descriptions, sorted by
 * offset and numbered outward from the centre on each side. Report objects are created on demand
 * by GetRegionReport, one per supported report type, and kept in a list. SetReportsRange pushes a
 * new station range to every report created so far and makes each one re-read its data. XML output
 * is write-only: the region name followed by each report, serialized by its runtime type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using System.Xml.Serialization;
using Autodesk.Civil;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    [XmlRoot("RehabReportRegion")]
    public class RehabReportRegion : IXmlSerializable
    {
        #region Fields
        /// <summary>
        /// Parent baseline; it supplies the alignment and profile ids and the profile station range
        /// that filters every per-station lookup.
        /// </summary>
        private RehabReportBaseline _rehabReportBaseline;
        private int _index;

        private string _name;
        private BaselineRegion _baselineRegion;
        private double _startStation;
        private double _endStation;
        /// <summary>
        /// When false, GetStations drops the region's first sorted station, so no cached values
        /// exist for it.
        /// </summary>
        private bool _includeStart;

        /// <summary>
        /// Per-station caches filled once by BuildRegionInfos and keyed by the exact station values
        /// that GetStations returned. SetReportsRange does not rebuild them.
        /// </summary>
        private Dictionary<double, double> _elevations;
        private Dictionary<double, string> _stationEquations;
        private Dictionary<double, double> _millAreaDict;
        private Dictionary<double, double> _levelAreaDict;
        private Dictionary<double, double> _overlayAreaDict;
        /// <summary>
        /// Receives the overlay depth of the first rehab subassembly that has one, plus a flag
        /// telling whether the depths differ, from the end of ParseAssemblyLaneInfos.
        /// </summary>
        private AssemblyMillAndLevelInfo _assemblyMlInfo;
        /// <summary>
        /// Set by ParseAssemblyLaneInfos as soon as any subassembly is classified as rehab; it
        /// stays false if that method returns early on an invalid id.
        /// </summary>
        private bool _hasRehab;

        #endregion

        public AssemblyMillAndLevelInfo AssemblyMlInfo
        {
            get { return _assemblyMlInfo; }
        }
        /// <summary>
        /// Lanes built by ParseAssemblyLaneInfos, sorted by ascending Offset (left lanes first) and
        /// given a LaneId per side. The public setter replaces the list without re-sorting or
        /// renumbering it.
        /// </summary>
        private List<LaneInfo> _laneIndices = new List<LaneInfo>();
        public List<LaneInfo> LaneIndices
        {
            set { _laneIndices = value; }
            get { return _laneIndices; }
        }

        #region Properties
        public RehabReportBaseline RehabReportBaseline
        {
            get
            {
                return _rehabReportBaseline;
            }
        }

        public string BaselineName { get { return _rehabReportBaseline.Name; } }
        public string CorridorName { get { return _rehabReportBaseline.RehabReportCorridor.Name; } }

        public BaselineRegion BaselineRegion
        {
            get
            {
                return _baselineRegion;
            }
            set
            {
                _baselineRegion = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
        }
        public double StartStation
        {
            get
            {
                return _startStation;
            }
        }
        public double EndStation
        {
            get
            {
                return _endStation;
            }
        }
        //Get cross slope correction report instance.
        public RegionReportCrossSlopeCorrection RegionReportCrossSlopeCorrection
        {
            get
            {
                // Creates and registers the cross slope correction report on first access, so
                // reading this property changes RegionReports.
                return GetRegionReport(ReportType.CrossSlopeCorrection) as RegionReportCrossSlopeCorrection;
            }
        }
        //Get AppliedAssembly by station.
        AppliedAssembly GetAppliedAssemblyAtStation(double station)
        {
            // Goes through the cross slope correction report, so the first call creates that
            // report. Returns null when the report has no rehab information at the station.
            RehabInfoAtStation rehabInfo = RegionReportCrossSlopeCorrection.GetRehabInfoAtStation(station);
            if (rehabInfo != null)
                return rehabInfo.AeccStationdata.AppliedAssembly;
            else
                return null;
        }
        public Autodesk.Civil.DatabaseServices.AppliedAssemblyCollection RegionAppliedAssemblies
        {
            get
            {
                return _baselineRegion.AppliedAssemblies;
            }
        }
        #endregion
        private List<RegionReportBase> _regionReports = new List<RegionReportBase>();

        /// <summary>
        /// The fields must be set before BuildRegionInfos runs, because GetStations reads
        /// _includeStart, _baselineRegion and the parent profile. Build then fills the lane list
        /// and the overlay depth information.
        /// </summary>
        public RehabReportRegion(RehabReportBaseline rehabReportBaseline, BaselineRegion baselineRegion, int index, bool bInculdStart)
        {
            _rehabReportBaseline = rehabReportBaseline;
            _index = index;
            _baselineRegion = baselineRegion;
            _name = _baselineRegion.Name;
            _startStation = baselineRegion.StartStation;
            _endStation = baselineRegion.EndStation;
            _includeStart = bInculdStart;
            BuildRegionInfos();
            Build();
        }
        /// <summary>
        /// Leaves every field at its default: no baseline, no region and no cached dictionaries.
        /// </summary>
        private RehabReportRegion()
        {

        }

        public List<RegionReportBase> RegionReports { get { return _regionReports; } }
        /// <summary>
        /// Changes only the region's reported range and the ranges of reports that already exist,
        /// then makes each of them re-read. Reports created later by GetRegionReport do not receive
        /// this range from here.
        /// </summary>
        public void SetReportsRange(double startStation, double endStation)
        {
            _startStation = startStation;
            _endStation = endStation;
            foreach (RegionReportBase report in _regionReports)
            {
                report.StationRangeStart = startStation;
                report.StationRangeEnd = endStation;
            }
            ReloadReportsAndReadData();
        }
        public ObjectId getTargetSurfaceId()
        {
            // Returns the first surface target that holds at least one id, and the first id in
            // that target. ObjectId.Null means the region has no surface target.
            SubassemblyTargetInfoCollection targetInfos = _baselineRegion.GetTargets();
            foreach (SubassemblyTargetInfo info in targetInfos)
            {
                if (info.TargetType == SubassemblyLogicalNameType.Surface &&
                    info.TargetIds.Count != 0)
                {
                    return info.TargetIds[0];
                }
            }
            return ObjectId.Null;
        }
        public string getTargetSurfaceName()
        {
            ObjectId id = getTargetSurfaceId();
            if (id.IsNull)
                return string.Empty;
            // Opens the surface read-only for its name. Returns an empty string when the id is
            // null or the object is not a TinSurface.
            using (Transaction trans = AeccApi.CurDatabase.TransactionManager.StartTransaction())
            {
                TinSurface srf = trans.GetObject(id, OpenMode.ForRead) as TinSurface;
                return srf != null ? srf.Name : string.Empty;
            }
        }
        //get stations of start and end point of area fill polylines.
        public List<double> GetStations()
        {
            List<double> stList = new List<double>();
            // Skips every station equal to the first sorted one, so duplicates of that station are
            // dropped too. With an empty array the loop body never runs, so stations[0] is never
            // read. Stations outside the baseline profile's start and end stations are also
            // dropped.
            double[] stations = _baselineRegion.SortedStations();

            foreach (double st in stations)
            {
                if ((_includeStart || !st.EqualTo(stations[0])) && StationInProfileRange(st)) //stations[0] is the StartStation of PBPGS.
                    stList.Add(st);
            }
            return stList;
        }
        #region Get Cumullative Report Data
        /// <summary>
        /// These lookups need the exact double key produced by GetStations. A station outside the
        /// profile range or never cached gives 0, or an empty string for the equation text, rather
        /// than an error.
        /// </summary>
        public double GetElevationByStation(double st)
        {
            double elevation;
            if (StationInProfileRange(st) && _elevations.TryGetValue(st, out elevation))
                return elevation;
            return 0;
        }
        public string GetStationEquationStringByRawStation(double st)
        {
            string stString;
            if (StationInProfileRange(st) && _stationEquations.TryGetValue(st, out stString))
                return stString;
            return "";
        }
        public double GetMillAreaByStation(double st)
        {
            double area;
            if (StationInProfileRange(st) && _millAreaDict.TryGetValue(st, out area))
                return area;
            return 0;
        }
         public double GetLevelAreaByStation(double st)
        {
            double area;
            if (StationInProfileRange(st) && _levelAreaDict.TryGetValue(st, out area))
                return area;
            return 0;
        }
         public double GetOverlayAreaByStation(double st)
         {
             double area;
             if (StationInProfileRange(st) && _overlayAreaDict.TryGetValue(st, out area))
                 return area;
             return 0;
         }
        /// <summary>
        /// Runs once from the constructor. Dictionary.Add throws if GetStations yields the same
        /// station twice, so the station list must have distinct values.
        /// </summary>
        private void BuildRegionInfos()
        {
            _elevations = new Dictionary<double, double>();
            _stationEquations = new Dictionary<double, string>();

            _millAreaDict = new Dictionary<double, double>();
            _levelAreaDict = new Dictionary<double, double>();
            _overlayAreaDict = new Dictionary<double, double>();
            using (Transaction trans = AeccApi.CurDatabase.TransactionManager.StartTransaction())
            {
                Alignment alignment = trans.GetObject(_rehabReportBaseline.getAlignmentID(), OpenMode.ForRead) as Alignment;
                Profile profile = trans.GetObject(_rehabReportBaseline.getProfileID(), OpenMode.ForRead) as Profile;
                AppliedAssemblyCollection appliedAssemblies = _baselineRegion.AppliedAssemblies;
                List<double> stations = GetStations();
                foreach (double station in stations)
                {

                    double elevation = profile.ElevationAt(station);
                    _elevations.Add(station, elevation);

                    string stationEquation = alignment.GetStationStringWithEquations(station);
                    _stationEquations.Add(station, stationEquation);

                    // The applied assembly in effect at this station; its shapes coded Mill, Level
                    // and Overlay give the three areas.
                    Autodesk.Civil.DatabaseServices.AppliedAssembly assembly = appliedAssemblies.GetItemAt(station);
                    double millArea = GetAssemblyAreaByCode(assembly, "Mill");
                    double levelArea = GetAssemblyAreaByCode(assembly, "Level");
                    double overlayArea = GetAssemblyAreaByCode(assembly, "Overlay");
                    _millAreaDict.Add(station, millArea);
                    _levelAreaDict.Add(station, levelArea);
                    _overlayAreaDict.Add(station, overlayArea);
                }
            }
        }
        private double GetAssemblyAreaByCode(Autodesk.Civil.DatabaseServices.AppliedAssembly assembly, string sCode)
        {
            // Sums the Area of every calculated shape carrying the code. Example: two Mill shapes
            // of 1.2 and 0.8 give 2.0. A null or empty collection gives 0.
            CalculatedShapeCollection shapes = assembly.get_ShapesByCode(sCode);
            if (shapes == null)
                return 0;
            if (shapes.Count == 0)
                return 0;
            return shapes.Select(p => p.Area).Sum();
        }
        #endregion

        public bool StationInRange(double st)
        {
            // Inclusive at both ends, compared with the station-aware StationGreaterEqualThan
            // helper rather than plain operators. Note this checks the region's own range, while
            // the area and elevation lookups check the profile range.
            return st.StationGreaterEqualThan(_startStation) && _endStation.StationGreaterEqualThan(st);
        }
        #region Extraction
        /// <summary>
        /// Only parses lane information. The constructor calls it after BuildRegionInfos.
        /// </summary>
        public void Build()
        {
            ParseAssemblyLaneInfos();
        }

        //Reload reports on the range changed.
        internal void ReloadReportsAndReadData()
        {
            foreach (RegionReportBase reportBase in _regionReports)
            {
                reportBase.ReadData();
            }
        }
        /// <summary>
        /// At most one report per type is kept. A missing type is created and registered.
        /// VerticalAdjustment and unknown types give null and are not stored, so every call for
        /// them returns null again.
        /// </summary>
        internal RegionReportBase GetRegionReport(ReportType reportType)
        {
            foreach (RegionReportBase reportBase in _regionReports)
            {
                if (reportBase.ReportType == reportType)
                    return reportBase;
            }
            return CreateRegionReport(reportType);
        }
        //Get Edge points list at station.
        internal Dictionary<int, double> GetEdgePointsListAtStation(double st)
        {
            List<double> edgePoints = new List<double>();
            Dictionary<int, double> dictEdgePoints = new Dictionary<int, double>();
            Autodesk.Civil.DatabaseServices.AppliedAssembly aa = GetAppliedAssemblyAtStation(st);
            if (aa == null)
                return null;
            CalculatedPointCollection eov = aa.GetPointsByCode("EOV_Overlay");
            CalculatedPointCollection crown = aa.GetPointsByCode("Crown_Overlay");
            foreach (CalculatedPoint calculatedPoint in eov)
            {
                Point3d stoToBl = calculatedPoint.StationOffsetElevationToBaseline;
                if (!(edgePoints.Count == 0))
                {
                    if (!IsExisted(edgePoints, stoToBl.Y))
                        edgePoints.Add(stoToBl.Y);
                }
                else
                    edgePoints.Add(stoToBl.Y);
            }
            foreach (CalculatedPoint calculatedPoint in crown)
            {
                Point3d stoToBl = calculatedPoint.StationOffsetElevationToBaseline;
                if (!(edgePoints.Count == 0))
                {
                    if (!IsExisted(edgePoints, stoToBl.Y))
                        edgePoints.Add(stoToBl.Y);
                }
                else
                    edgePoints.Add(stoToBl.Y);
            }
            edgePoints.Sort();
            for (int i = 0; i < edgePoints.Count; i++)
            {
                double dOffset = edgePoints[i];
                dictEdgePoints.Add(i, dOffset);

            }
            return dictEdgePoints;
        }
        internal double GetMaxLaneWidth()
        {
            // An empty lane list gives 0 instead of letting Max throw.
            if (_laneIndices.Count == 0)
                return 0;
            return _laneIndices.Max(p => p.LaneWidth);
        }
        #endregion
        #region Private Methods
        private void ParseAssemblyLaneInfos()
        {
            // Returns without touching lanes, _hasRehab or _assemblyMlInfo if the alignment,
            // target surface, profile or assembly id is invalid or erased. A region with no
            // surface target therefore gets no lanes.
            using (Transaction trans = AeccApi.CurDatabase.TransactionManager.StartTransaction())
            {
                ObjectId alignmentId = _rehabReportBaseline.getAlignmentID();
                ObjectId surfId = getTargetSurfaceId();
                ObjectId profileId = _rehabReportBaseline.getProfileID();
                ObjectId assemblyId = _baselineRegion.AssemblyId;
                if (alignmentId.InvalidOrErased() || surfId.InvalidOrErased() ||
                    profileId.InvalidOrErased() || assemblyId.InvalidOrErased())
                    return;
                Assembly assembly = trans.GetObject(assemblyId, OpenMode.ForRead) as Assembly;
                AssemblyGroupCollection groups = assembly.Groups;
                // Flattens the subassemblies of all groups in group order. A LaneInfo's
                // SubAssemblyIndex is a position in this flattened list, not in any single group.
                ObjectIdCollection ids = new ObjectIdCollection();
                foreach (AssemblyGroup ag in groups)
                {
                    foreach (ObjectId objId in ag.GetSubassemblyIds())
                    {
                        ids.Add(objId);
                    }
                }
                bool bFoundCrownLaneWidth = false;
                List<double> overlayDepthArray= new List<double>();
                for (int i = 0; i < ids.Count; i++)
                {
                    Subassembly subAssembly = (Subassembly)trans.GetObject(ids[i], OpenMode.ForRead);
                    SubAssemblyType subAssemblyType = new SubAssemblyType(subAssembly);
                    if (subAssemblyType.IsRehab)
                    {
                        _hasRehab = true;
                        ParamDoubleCollection doubleCollection = subAssembly.ParamsDouble;
                        ParamLongCollection longCollection = subAssembly.ParamsLong;
                        if (!bFoundCrownLaneWidth)
                        {
                            bFoundCrownLaneWidth = doubleCollection.Any(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCrownOffset) == 0);
                        }
                        // A subassembly with a crown offset parameter describes a crowned section,
                        // so it yields two lanes. The left lane's Offset is crown minus left width
                        // and the right lane's is crown plus right width. Example: crown 0, widths
                        // 3.6 and 3.3 give -3.6 and 3.3. A missing width leaves that lane's Offset
                        // and LaneWidth at their defaults.
                        if (doubleCollection.Any(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCrownOffset) == 0))//Left laneinfo
                        {
                            ParamDouble paramDouble = doubleCollection.First(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCrownOffset) == 0);
                            LaneInfo leftInfo = new LaneInfo();
                            leftInfo.SubAssemblyIndex = i;
                            leftInfo.LaneInfoSide = LaneSideType.LeftSide; //Left LaneInfo.
                            ParamDouble paramDoubleLeftLaneWidth = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyLeftLaneWidth) == 0);
                             if (paramDoubleLeftLaneWidth != null)
                             {
                                 leftInfo.Offset = paramDouble.Value - paramDoubleLeftLaneWidth.Value;
                                 leftInfo.LaneWidth = paramDoubleLeftLaneWidth.Value;
                             }
                            ParamDouble paramDoubleLeftSlope = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyDefaultLeftSlope) == 0);
                            // Only the parameter key names are stored for the ideal, corrected and
                            // existing slopes and the overlay option. The tolerance and the
                            // profile option are stored as values.
                            if (paramDoubleLeftSlope != null)
                                leftInfo.IdealSlopeParam = paramDoubleLeftSlope.Key;

                            ParamLong pLLefOverlayParamOptions = longCollection.FirstOrDefault(p => string.Compare(p.Key, "LeftOverlaySlopeOptions") == 0);
                            if (pLLefOverlayParamOptions != null)
                                leftInfo.OverlaySlopeOptionsParamName = pLLefOverlayParamOptions.Key;

                            ParamDouble paramDoubleLeftCorrectedSlopeParam = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCorrectedLeftSlope) == 0);
                            if (paramDoubleLeftCorrectedSlopeParam != null)
                                leftInfo.CorrectedSlopeParam = paramDoubleLeftCorrectedSlopeParam.Key;
                            ParamDouble paramDoubleLeftExistSlopeParam = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyEGLeftSlope) == 0);
                            if (paramDoubleLeftExistSlopeParam != null)
                                leftInfo.ExSlopeParam = paramDoubleLeftExistSlopeParam.Key;
                            ParamDouble paramDoubleLeftSlopeTolerance = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyLeftSlopeTolerance) == 0);
                            if (paramDoubleLeftSlopeTolerance != null)
                                leftInfo.SlopeTolerance = paramDoubleLeftSlopeTolerance.Value;
                            ParamLong pLUserProfileOptions = longCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyUseProfileOptions) == 0);
                            if (pLUserProfileOptions != null)
                                leftInfo.UseProfileOptions = (UseProfileOptions)pLUserProfileOptions.Value;

                            _laneIndices.Add(leftInfo);

                            //Right laneinfo.
                            LaneInfo rightInfo = new LaneInfo();
                            rightInfo.SubAssemblyIndex = i;
                            rightInfo.LaneInfoSide = LaneSideType.RightSide;
                            ParamDouble paramDoubleRightLaneWidth = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyRightLaneWidth) == 0);
                            if (paramDoubleRightLaneWidth != null)
                            {
                                rightInfo.Offset = paramDouble.Value + paramDoubleRightLaneWidth.Value;
                                rightInfo.LaneWidth = paramDoubleRightLaneWidth.Value;
                            }

                            ParamDouble paramDoubleRightSlope = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyDefaultRightSlope) == 0);
                            if (paramDoubleRightSlope != null)
                                rightInfo.IdealSlopeParam = paramDoubleRightSlope.Key;

                            ParamLong pLRightOverlayParamOptions = longCollection.FirstOrDefault(p => string.Compare(p.Key, "RightOverlaySlopeOptions") == 0);
                            if (pLRightOverlayParamOptions != null)
                                rightInfo.OverlaySlopeOptionsParamName = pLRightOverlayParamOptions.Key;

                            ParamDouble paramDoubleRightCorrectedSlopeParam = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCorrectedRightSlope) == 0);
                            if (paramDoubleRightCorrectedSlopeParam != null)
                                rightInfo.CorrectedSlopeParam = paramDoubleRightCorrectedSlopeParam.Key;

                            ParamDouble paramDoubleRightExistSlopeParam = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyEGRightSlope) == 0);
                            if (paramDoubleRightExistSlopeParam != null)
                                rightInfo.ExSlopeParam = paramDoubleRightExistSlopeParam.Key;
                            ParamDouble paramDoubleRightSlopeTolerance = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyRightSlopeTolerance) == 0);
                            if (paramDoubleRightSlopeTolerance != null)
                                rightInfo.SlopeTolerance = paramDoubleRightSlopeTolerance.Value;
                            pLUserProfileOptions = longCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyUseProfileOptions) == 0);
                            if (pLUserProfileOptions != null)
                                rightInfo.UseProfileOptions = (UseProfileOptions)pLUserProfileOptions.Value;

                            _laneIndices.Add(rightInfo);

                        }
                        else
                        {
                            // A subassembly without a crown offset yields one lane, but only if it
                            // has a lane width, an IEOL offset and a side parameter. If any is
                            // missing, continue skips the lane and also skips this subassembly's
                            // overlay depth below.
                            LaneInfo laneInfo = new LaneInfo();
                            laneInfo.SubAssemblyIndex = i;
                            //a. lane width
                            ParamDouble paramDoubleLaneWidth = null;
                            if (doubleCollection.Any(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyLaneWidth) == 0))
                            {
                                paramDoubleLaneWidth = doubleCollection.First(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyLaneWidth) == 0);
                                laneInfo.LaneWidth = paramDoubleLaneWidth.Value;
                            }
                            if (paramDoubleLaneWidth == null)
                                continue;
                            //IEOL offset.
                            ParamDouble paramDoubleIEOLOffset = null;
                            if (doubleCollection.Any(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyIEOLOffset) == 0))
                            {
                                paramDoubleIEOLOffset = doubleCollection.First(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyIEOLOffset) == 0);
                            }
                            if (paramDoubleIEOLOffset == null)
                                continue;
                            //See if it is left side or right side.
                            ParamLong paramLongSide = null;
                            if (longCollection.Any(p => string.Compare(p.Key,AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeySide) == 0))
                            {
                                paramLongSide = longCollection.First(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeySide) == 0);
                            }
                            if (paramLongSide == null)
                                continue;
                            // Side value 1 means left; any other value means right. Offset is the
                            // outer edge. Example: IEOL 0.5 and width 3.6 give -4.1 on the left or
                            // 4.1 on the right.
                            if (paramLongSide.Value == 1)
                            {
                                laneInfo.LaneInfoSide = LaneSideType.LeftSide;
                                laneInfo.Offset = (0 - paramDoubleIEOLOffset.Value) - paramDoubleLaneWidth.Value;
                            }
                            else
                            {
                                laneInfo.LaneInfoSide = LaneSideType.RightSide;
                                laneInfo.Offset = paramDoubleIEOLOffset.Value + paramDoubleLaneWidth.Value;
                            }
                            //find idea slope.
                            ParamDouble paramDoubleIdealSlope = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyDefaultSlope) == 0);
                            if (paramDoubleIdealSlope != null)
                                laneInfo.IdealSlopeParam = paramDoubleIdealSlope.Key;
                            ParamLong paramLongOverlaySlopeOptionsParam = longCollection.FirstOrDefault(p => string.Compare(p.Key, "OverlaySlopeOptions") == 0);
                            if (paramLongOverlaySlopeOptionsParam != null)
                                laneInfo.OverlaySlopeOptionsParamName = paramLongOverlaySlopeOptionsParam.Key;
                            ParamDouble paramDoubleExistSlope = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyEGSlope) == 0);
                            if (paramDoubleExistSlope != null)
                                laneInfo.ExSlopeParam = paramDoubleExistSlope.Key;
                            ParamDouble paramDoubleCorrectedSlope = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyCorrectedSlope) == 0);
                            if (paramDoubleCorrectedSlope != null)
                                laneInfo.CorrectedSlopeParam = paramDoubleCorrectedSlope.Key;
                            ParamDouble paramDoubleSlopeTolerance = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeySlopeTolerance) == 0);
                            if (paramDoubleSlopeTolerance != null)
                                laneInfo.SlopeTolerance = paramDoubleSlopeTolerance.Value;
                            ParamLong paramLongUseProfileOption = longCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyUseProfileOptions) == 0);
                            if (paramLongUseProfileOption != null)
                                laneInfo.UseProfileOptions = (UseProfileOptions)paramLongUseProfileOption.Value;
                            _laneIndices.Add(laneInfo);
                        }
                        // Only rehab subassemblies that reached this point add an overlay depth.
                        ParamDouble doubleOverlayDepth = doubleCollection.FirstOrDefault(p => string.Compare(p.Key, AeccRehabReports.ViewModel.RegionReportCrossSlopeCorrection.ParamKeyOverlayDepth) == 0);
                        if (doubleOverlayDepth != null)
                            overlayDepthArray.Add(doubleOverlayDepth.Value);

                    }
                }
                // Sorts by Offset so that left lanes (negative offsets) come first, ordered from
                // the outside in, and right lanes follow from the inside out.
                _laneIndices.Sort((p, q) =>
                {
                    if (p.Offset < q.Offset)
                        return -1;
                    else if (p.Offset > q.Offset)
                        return 1;
                    else
                        return 0;
                });
                // LaneId counts the same-side lanes nearer the baseline, so the innermost lane on
                // each side gets 0. Example: left offsets -7.2 and -3.6 get ids 1 and 0; right
                // offsets 3.6 and 7.2 get ids 0 and 1. Lanes with equal offsets share an id.
                for (int i = 0; i < _laneIndices.Count;i++ )
                {
                    LaneInfo laneInfo = _laneIndices[i];
                    int nGetLaneId = 0;
                    if (laneInfo.LaneInfoSide == LaneSideType.LeftSide)
                    {
                       nGetLaneId= _laneIndices.Count(p =>
                        {
                            if (p.Offset > laneInfo.Offset && p.LaneInfoSide == LaneSideType.LeftSide)
                                return true;
                            else
                                return false;
                        }
                        );
                    }
                    else
                    {
                       nGetLaneId= _laneIndices.Count(p =>
                        {
                            if (p.Offset < laneInfo.Offset && p.LaneInfoSide == LaneSideType.RightSide)
                                return true;
                            else
                                return false;
                        }
                        );
                    }
                    laneInfo.LaneId = nGetLaneId;
                }
                // OverlayDepth takes the first collected depth. The loop stops at the first depth
                // that differs from it and marks the depth as varied. An empty list leaves
                // _assemblyMlInfo unchanged.
                foreach (double dOverlayDepth in overlayDepthArray)
                {
                    _assemblyMlInfo.OverlayDepth = overlayDepthArray.First();
                    if (dOverlayDepth != overlayDepthArray.First())
                    {
                        _assemblyMlInfo.isOverlayDepthVaried = true;
                        break;
                    }
                }
                return;
                
            }
        }
        /// <summary>
        /// Each new report receives this region and is added to _regionReports, so later
        /// GetRegionReport calls return the same instance.
        /// </summary>
        private RegionReportBase CreateRegionReport(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.CrossSlopeCorrection:
                    RegionReportBase regionReportCrossSlopeCorrection = new RegionReportCrossSlopeCorrection(this);
                    _regionReports.Add(regionReportCrossSlopeCorrection);
                    return regionReportCrossSlopeCorrection;
                case ReportType.VerticalAdjustment:
                    return null;
                case ReportType.MillingAndLeveling:
                    RegionReportBase regionReportMillandLevel = new RegionReportMillandLevel(this);
                    _regionReports.Add(regionReportMillandLevel);
                    return regionReportMillandLevel;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Membership test that uses the tolerant EqualTo comparison instead of exact equality, so
        /// near-equal offsets count as the same edge.
        /// </summary>
        private bool IsExisted(List<double> edgePoints, double dOffset)
        {
            foreach (double dOff in edgePoints)
            {
                if (dOff.EqualTo(dOffset))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Filters by the parent baseline profile's start and end stations, inclusive, not by the
        /// region's range.
        /// </summary>
        private bool StationInProfileRange(double st)
        {
            return st.StationGreaterEqualThan(_rehabReportBaseline.BaselineProfile.StartingStation) &&
                _rehabReportBaseline.BaselineProfile.EndingStation.StationGreaterEqualThan(st);
        }
        #endregion

        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reading back is not supported; this type is only written out.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the Name attribute, then each report as a nested element, using a serializer
        /// built for that report's runtime type. An exception is logged and swallowed, so the
        /// output may end after only some of the reports.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {

            try
            {
                writer.WriteAttributeString("Name", Name);
                foreach (RegionReportBase reportBase in RegionReports)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(reportBase.GetType());
                    xmlSerializer.Serialize(writer, reportBase);
                }
            }
            catch (Exception e)
            {
                Utils.WriteExceptionLog("RehabReportRegion.WriteXml", e);
            }
        }
        #endregion
        public bool HasRehab
        {
            get { return _hasRehab; }
        }
    }
}
