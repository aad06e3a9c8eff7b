/*
 * Builds the column layout of the cross-slope correction report and keeps column visibility in
 * step with which lanes are shown. CreateHeaders reads lane sides from RehabManager and adds the
 * columns in this order: a station column; eight columns for each left lane, outermost first, with
 * a lane-break-slope column between neighbouring lanes; the five single-cross-slope group columns;
 * then the right lanes in the same pattern. ShowLane, ShowLaneColumn and SingleCrossSlope find
 * columns by recomputing these positions from LeftLanes, RightLanes and the column-count
 * constants. They therefore work only after CreateHeaders has run, and only while the layout and
 * those formulas agree. Lane indexes run from the outermost left lane to the outermost right lane.
 */
namespace Autodesk.Civil.AeccRehabReports
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Civil.AeccRehabReports.Properties;
    using Autodesk.Civil.AeccRehabReports.ViewModel;

    public class AeccReportCSCorrectionHeaders : AeccReportHeaders
    {
        /// <summary>
        /// Only checked for null before building; the lane list itself is read from RehabManager.
        /// </summary>
        private RegionReportCrossSlopeCorrection _model;

        /// <summary>
        /// Running count of lanes whose Accepted Slope column has been created, so each lane gets
        /// its index in creation order, starting with the outermost left lane.
        /// </summary>
        private int _laneIndex;

        /// <summary>
        /// Backing value for SingleCrossSlope; the group columns take their initial visibility from
        /// it when CreateHeaders builds them.
        /// </summary>
        private bool _useSingleCrossSlope;

        /// <summary>
        /// Key - index of "Accepted Slope" column; Value - index of lane starting from left lanes
        /// </summary>
        public Dictionary<int, int> _acceptedSlopeColumnIndexToLaneIndex = new Dictionary<int, int>();

        /// <summary>
        /// Lane-break-slope headers in left-to-right order; entry k sits between lane k and lane
        /// k+1, which ShowLane and ShowLaneBreakSlope rely on.
        /// </summary>
        protected List<AeccReportHeader> _laneBreakSlopes = new List<AeccReportHeader>();
        /// <summary>
        /// One flag per lane, in lane-index order; ShowLane reads the neighbours' flags to decide
        /// break-slope visibility.
        /// </summary>
        protected List<bool> _displayedLanes = new List<bool>();

        /// <summary>
        /// Offsets of the eight columns inside one lane group, in the order CreateSubheaderForLane
        /// adds them; pass these as the column argument of ShowLaneColumn.
        /// </summary>
        public static readonly int LaneColumnExSlope = 0;
        public static readonly int LaneColumnIdealSlope  = LaneColumnExSlope + 1;
        public static readonly int LaneColumnSlopeTolerance   = LaneColumnIdealSlope + 1;
        public static readonly int LaneColumnDifference = LaneColumnSlopeTolerance + 1;
        public static readonly int LaneColumnCorrectedSlope = LaneColumnDifference + 1;
        public static readonly int LaneColumnRelGradient = LaneColumnCorrectedSlope + 1;
        public static readonly int LaneColumnAcceptedSlope = LaneColumnRelGradient + 1;
        public static readonly int LaneColumnAcceptedRelGradient = LaneColumnAcceptedSlope + 1;
        /// <summary>
        /// LaneColumnsCount is 8, the width of every lane group and the step used in all index
        /// formulas.
        /// </summary>
        public static readonly int LaneColumnsCount = LaneColumnAcceptedRelGradient + 1;
                
        /// <summary>
        /// Offsets of the five columns of the single cross-slope group placed between left and
        /// right lanes; SingleCrossSlopeColumnsCount (5) is the shift ShowLane adds for right
        /// lanes.
        /// </summary>
        public static readonly int SingleCrossSlopeLeftCS = 0;
        public static readonly int SingleCrossSlopeLeftRegGrad = SingleCrossSlopeLeftCS + 1;
        public static readonly int SingleCrossSlopeLaneBreakSlope = SingleCrossSlopeLeftRegGrad + 1;
        public static readonly int SingleCrossSlopeRightCS = SingleCrossSlopeLaneBreakSlope + 1;
        public static readonly int SingleCrossSlopeRightRegGrad = SingleCrossSlopeRightCS + 1;
        public static readonly int SingleCrossSlopeColumnsCount = SingleCrossSlopeRightRegGrad + 1;
        
        /// <summary>
        /// Header index of the left lanes cross slope column, set by
        /// CreateSingleCrossSlopeGroupHeader; RightLaneSlopeIndex is the right-side counterpart.
        /// </summary>
        public int LeftLaneSlopeIndex { get; set; }

        public int RightLaneSlopeIndex { get; set; }

        public List<AeccReportHeader> LaneBreakSlopeColumns { get { return _laneBreakSlopes; } }

        /// <summary>
        /// Starts with no lanes counted and break-slope columns enabled; the backing property is
        /// set directly, so the setter's column loop does not run before any headers exist.
        /// </summary>
        public AeccReportCSCorrectionHeaders(RegionReportCrossSlopeCorrection model)
        {
            _model = model;
            _displayedLanes = new List<bool>();
            this.LeftLanes = this.RightLanes = 0;
            _showLaneBreakSlope = true;
        }

        public override int HeaderLevels => 2;

        public override void CreateHeaders()
        {
            // Without lanes nothing is added, not even the station column. Lane counts are added
            // onto LeftLanes and RightLanes, which the constructor sets to zero.
            if (_model == null || RehabManager.Instance.CurrentRegionHasRehab.LaneIndices.Count == 0)
                return;

            // Column 0 is always the station, which is why every index formula in this class
            // starts at 1.
            AeccReportHeader stationColumn = new AeccReportHeader()
            {
                HeaderText = Resources.Station,
                Formatter = new AeccReportStationCellFormatter(null)
            };
            this.Headers.Add(stationColumn);

            foreach (var li in RehabManager.Instance.CurrentRegionHasRehab.LaneIndices)
            {
                if (li.LaneInfoSide == LaneSideType.LeftSide)
                    this.LeftLanes++;
                else if (li.LaneInfoSide == LaneSideType.RightSide)
                    this.RightLanes++;
            }

            // Left lanes are added outermost first: with LeftLanes = 2, lane 2 takes columns 1-8
            // and lane 1 takes columns 10-17, so lane index 0 means left lane 2.
            for (int i = this.LeftLanes; i > 0; i--)
            {
                this.CreateSubheaderForLane();
                this.AddSpanColumn(this.Headers.Count - LaneColumnsCount,
                    LaneColumnsCount,
                    string.Format(Resources.LeftLaneName, i));

                // A break column follows a left lane only if another lane lies to its right: the
                // next left lane, or right lane 1 when i is 1.
                if (i > 1 || (i == 1 && this.RightLanes > 0))
                {
                    bool spanSingleLane = false;
                    string laneInfoText = string.Empty;

                    if (i > 1)
                    {
                        laneInfoText = string.Format(Resources.LeftLanesCategory, i, i - 1);
                    }
                    else if (i == 1)
                    {
                        // The column between left lane 1 and right lane 1 spans both sides, so it
                        // uses the value-change formatter instead of the one bounded by
                        // Utils.MaxLaneBreakSlopeValue.
                        spanSingleLane = true;
                        laneInfoText = string.Format(Resources.LeftRightLanesCategory, i, i);
                    }

                    AeccReportHeader laneBreakSlopeHeader = new AeccReportHeader()
                    {
                        HeaderText = Resources.LaneBreakSlope
                    };

                    if (spanSingleLane)
                    {
                        laneBreakSlopeHeader.Formatter = new AeccReportValueChangeCellFormatter(null);
                    }
                    else
                    {
                        laneBreakSlopeHeader.Formatter = new AeccReportLaneBreakSlopeCellFormatter(Utils.MaxLaneBreakSlopeValue, null);
                    }

                    this.Headers.Add(laneBreakSlopeHeader);
                    _laneBreakSlopes.Add(laneBreakSlopeHeader);
                    this.AddSpanColumn(Headers.Count - 1, 1, laneInfoText);
                }

                this._displayedLanes.Add(true);
            }

            // The group sits between the last left lane and the first right lane; with 2 left
            // lanes and right lanes present it takes columns 19-23, after the break column at 18.
            this.CreateSingleCrossSlopeGroupHeader();

            for (int i = 1; i <= this.RightLanes; i++)
            {
                this.CreateSubheaderForLane();
                this.AddSpanColumn(this.Headers.Count - LaneColumnsCount,
                    LaneColumnsCount,
                    string.Format(Resources.RightLaneName, i));

                // Right lanes get a break column only between neighbours, never after the
                // outermost right lane.
                if (i < this.RightLanes)
                {
                    AeccReportHeader laneBreakSlopeHeader = new AeccReportHeader()
                    {
                        HeaderText = Resources.LaneBreakSlope
                    };
                    laneBreakSlopeHeader.Formatter = new AeccReportLaneBreakSlopeCellFormatter(Utils.MaxLaneBreakSlopeValue, null);
                    this.Headers.Add(laneBreakSlopeHeader);
                    _laneBreakSlopes.Add(laneBreakSlopeHeader);

                    if (i < this.RightLanes)
                    {
                        string laneInfoText = string.Empty;

                        laneInfoText = string.Format(Resources.RightLanesCategory, i, i + 1);
                        this.AddSpanColumn(Headers.Count - 1, 1, laneInfoText);
                    }
                }
                this._displayedLanes.Add(true);
            }
        }

        private void CreateSubheaderForLane()
        {
            AeccReportHeader exSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.ExSlope,
                Formatter = new AeccReportSlopeCellFormatter(null)
            };
            this.Headers.Add(exSlopeHeader);

            AeccReportHeader idealSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.IdealSlope,
                Formatter = new AeccReportSlopeCellFormatter(null)
            };
            this.Headers.Add(idealSlopeHeader);

            AeccReportHeader slopeTolerenceHeader = new AeccReportHeader()
            {
                HeaderText = Resources.SlopeTolerance,
                Formatter = new AeccReportSlopeCellFormatter(null)
            };
            this.Headers.Add(slopeTolerenceHeader);

            // The argument is the signed column distance from Difference back to Slope Tolerance,
            // 2 - 3 = -1, taken from the layout constants.
            AeccReportHeader differenceHeader = new AeccReportHeader()
            {
                HeaderText = Resources.Difference,
                Formatter = new AeccReportDifferenceCellFormatter(LaneColumnSlopeTolerance - LaneColumnDifference)
            };
            this.Headers.Add(differenceHeader);
            
            // Likewise Corrected Slope passes 1 - 4 = -3, the distance back to Ideal Slope.
            AeccReportHeader correctedSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.CorrectedSlope,
                Formatter = new AeccReportCorrectedSlopeCellFormatter(LaneColumnIdealSlope - LaneColumnCorrectedSlope)
            };
            this.Headers.Add(correctedSlopeHeader);
                        
            AeccReportHeader relGradientHeader = new AeccReportHeader()
            {
                HeaderText = Resources.RelGradient,
                Formatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue, null)
            };
            this.Headers.Add(relGradientHeader);

            AeccReportHeader acceptedSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.AcceptedSlope
            };
            // Accepted Slope is the only lane column made editable here.
            acceptedSlopeHeader.ReadOnly = false;
            acceptedSlopeHeader.Formatter = new AeccReportAcceptedSlopeCellFormatter();
            this.Headers.Add(acceptedSlopeHeader);

            // Maps the editable column's header index to the lane index; with 2 left lanes, the
            // first lane's Accepted Slope at column 7 maps to 0 and the second's at column 16 maps
            // to 1.
            this._acceptedSlopeColumnIndexToLaneIndex.Add(this.Headers.Count - 1, this._laneIndex);
            _laneIndex++;

            AeccReportHeader acceptedRelGradientHeader = new AeccReportHeader()
            {
                HeaderText = Resources.AcceptedRelGradient,
                Formatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue, null)
            };
            this.Headers.Add(acceptedRelGradientHeader);
        }

        private void CreateSingleCrossSlopeGroupHeader()
        {
            // Each side's cross slope column is editable only when that side has lanes.
            AeccReportHeader leftLanesCrossSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.LeftLanesCrossSlope,
                Formatter = new AeccReportAcceptedSlopeCellFormatter(),
                Visible = this.SingleCrossSlope,
                ReadOnly = this.LeftLanes == 0
            };
            this.Headers.Add(leftLanesCrossSlopeHeader);
            LeftLaneSlopeIndex = Headers.Count - 1;

            AeccReportHeader leftLanesRelGradientHeader = new AeccReportHeader()
            {
                HeaderText = Resources.LeftLanesRelGradient,
                Formatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue, null),
                Visible = this.SingleCrossSlope,
            };
            this.Headers.Add(leftLanesRelGradientHeader);

            AeccReportHeader laneBreakSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.LaneBreakSlope,
                Formatter = new AeccReportValueChangeCellFormatter(null),
                Visible = this.SingleCrossSlope
            };
            this.Headers.Add(laneBreakSlopeHeader);

            AeccReportHeader rightLanesCrossSlopeHeader = new AeccReportHeader()
            {
                HeaderText = Resources.RightLanesCrossSlope,
                Formatter = new AeccReportAcceptedSlopeCellFormatter(),
                Visible = this.SingleCrossSlope,
                ReadOnly = this.RightLanes == 0
            };
            this.Headers.Add(rightLanesCrossSlopeHeader);
            RightLaneSlopeIndex = Headers.Count - 1;

            AeccReportHeader rightLanesRelGradientHeader = new AeccReportHeader()
            {
                HeaderText = Resources.RightLanesRelGradient,
                Formatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue, null),
                Visible = this.SingleCrossSlope
            };
            this.Headers.Add(rightLanesRelGradientHeader);

            // Spans the five group columns just added under one title.
            this.AddSpanColumn(this.Headers.Count - SingleCrossSlopeColumnsCount,
                    SingleCrossSlopeColumnsCount,
                    Resources.SingleCrossSlopeTitle);
        }

        /// <summary>
        /// Shows or hides the columns of a lane and updates the adjacent LaneBreakSlope columns
        /// </summary>
        public void ShowLane(int lane, bool displayed)
        {
            // Out-of-range lanes are ignored, as is any call made before CreateHeaders fills the
            // list.
            if (lane < 0 || lane >= this._displayedLanes.Count)
                return;

            // First lane column = 1 for the station, plus 8 per earlier lane, plus one break
            // column per earlier lane when break columns exist, plus 5 for right lanes. With 2
            // left lanes and 1 right lane, lane 2 gives 1 + 16 + 2 + 5 = 24.
            int p = 1 + lane * LaneColumnsCount;

            if (this._laneBreakSlopes.Count > 0)
                p += lane; // shift header columns because of breakslope columns

            if (lane > this.LeftLanes - 1)
                p += SingleCrossSlopeColumnsCount; // shift on combined right lanes columns

            for (int j = 0; j < LaneColumnsCount; j++)
            {
                this.Headers[p + j].Visible = displayed;
            }

            this._displayedLanes[lane] = displayed;

            // Break columns are updated only while ShowLaneBreakSlope is on; column k stays
            // visible while lane k or lane k+1 is displayed.
            if (this.ShowLaneBreakSlope && this._laneBreakSlopes.Count > 0)
            {
                // The outermost lanes have a single neighbouring break column and return early; a
                // middle lane updates the columns on both of its sides.
                if (lane == 0)
                {
                    LaneBreakSlopeColumns[lane].Visible = _displayedLanes[lane + 1] || _displayedLanes[lane];
                    return;
                }

                if (lane == this._displayedLanes.Count - 1)
                {
                    LaneBreakSlopeColumns[LaneBreakSlopeColumns.Count - 1].Visible = _displayedLanes[lane] || _displayedLanes[lane - 1];
                    return;
                }

                LaneBreakSlopeColumns[lane].Visible = _displayedLanes[lane + 1] || _displayedLanes[lane];
                LaneBreakSlopeColumns[lane - 1].Visible = _displayedLanes[lane - 1] || _displayedLanes[lane];
            }
        }

        /// <summary>
        /// Shows or hides column in the specific lane
        /// </summary>
        public void ShowLaneColumn(int lane, int column, bool displayed)
        {
            if (lane < 0 || lane >= this._displayedLanes.Count)
                return;

            int p = 1 + lane * LaneColumnsCount;

            if (this._laneBreakSlopes.Count > 0)
                p += lane; // shift header columns because of breakslope columns

            if (lane > this.LeftLanes - 1)
                p += SingleCrossSlopeColumnsCount; // shift on combined right lanes column

            // column is meant to be one of the LaneColumn* offsets (0-7); positions past the last
            // header are ignored.
            p += column;

            if (p >= Headers.Count)
                return;

            this.Headers[p].Visible = displayed;
        }

        public int LeftLanes { get; private set; }
        
        public int RightLanes { get; private set; }

        public List<bool> DisplayedLanes { get { return _displayedLanes; } }

        private bool _showLaneBreakSlope { get; set; }

        public bool ShowLaneBreakSlope
        {
            get
            {
                return _showLaneBreakSlope;
            }
            set
            {
                _showLaneBreakSlope = value;

                // Turning it on shows only the break columns next to at least one displayed lane,
                // and a column whose two lanes are both hidden keeps its current visibility;
                // turning it off hides all of them. The loop needs one more lane flag than break
                // columns, which CreateHeaders produces.
                if (_showLaneBreakSlope)
                {
                    for (int i = 0; i < LaneBreakSlopeColumns.Count; i++)
                    {
                        if (_displayedLanes[i] || _displayedLanes[i + 1])
                        {
                            LaneBreakSlopeColumns[i].Visible = value;
                        }
                    }
                }
                else
                {
                    foreach (AeccReportHeader laneBreakSlopeHeader in LaneBreakSlopeColumns)
                        laneBreakSlopeHeader.Visible = value;
                }
            }
        }

        public bool SingleCrossSlope
        {
            get
            {
                return _useSingleCrossSlope;
            }
            set
            {
                _useSingleCrossSlope = value;

                // crossslope and reg. gradient columns first index  
                int crossSlopeColumn = 1;

                // Group start is 1 with no left lanes; 9 × LeftLanes when only left lanes exist,
                // because there is no break column after left lane 1; 9 × LeftLanes + 1 when both
                // sides exist, for example 19 for 2 left lanes.
                if (this.RightLanes == 0 && this.LeftLanes > 0)
                {
                    crossSlopeColumn = this.LeftLanes * LaneColumnsCount + this.LeftLanes;
                }
                else if (this.RightLanes > 0 && this.LeftLanes > 0)
                {
                    crossSlopeColumn = this.LeftLanes * LaneColumnsCount +
                        this.LeftLanes + 1;
                }

                for (int i = 0; i < SingleCrossSlopeColumnsCount; i++)
                {
                    this.Headers[crossSlopeColumn + i].Visible = value;
                }

                // The group and the per-lane break columns exclude each other: turning the group
                // on hides the break columns, and turning it off shows them again next to
                // displayed lanes.
                this.ShowLaneBreakSlope = !this._useSingleCrossSlope;
            }
        }
    }
}
