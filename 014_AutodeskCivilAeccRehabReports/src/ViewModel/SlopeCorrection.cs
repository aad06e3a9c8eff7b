/*
 * Models the slope-correction data for one station and writes it as XML for the report. A
 * SlopeCorrection holds an ordered list of lanes and the break slopes between them, and it may
 * also hold a SingleCrossSlope entry. Only writing is implemented; GetSchema and ReadXml throw
 * NotImplementedException. Changing a lane's accepted cross slope through
 * GetLaneBreaksAndSetAcceptedCrossSlope recomputes the neighbouring break slopes from the lanes
 * they reference. Values pass through the report cell formatters, and invalid lanes or breaks
 * write empty text so their cells stay blank.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [XmlRoot("SlopeCorrection")]
    public class SlopeCorrection : IXmlSerializable
    {
        /// <summary>
        /// Starts at Double.MaxValue until a station is assigned.
        /// </summary>
        public double Station = Double.MaxValue;

        public SingleCrossSlope SingleCrossSlope { get; set; }

        /// <summary>
        /// Ordered mix of Lane and LaneBreakSlope entries, possibly including the SingleCrossSlope
        /// instance. The lane index used by the lookups below counts only the Lane entries, in this
        /// order.
        /// </summary>
        public List<LaneOrBreak> LaneAndBreaks = new List<LaneOrBreak>();

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes the station three ways: as formatted raw text, as the raw double through
        /// ToString, and as a station-equation string. The equation string comes from the current
        /// rehab region held by RehabManager. Each list entry is then serialized by an
        /// XmlSerializer for its runtime type, which calls that entry's own WriteXml inside the
        /// LaneAndBreaks element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            AeccReportStationCellFormatter reportStationCellFormatter = new AeccReportStationCellFormatter();
            writer.WriteAttributeString("RawStation", reportStationCellFormatter.AsString(Station));
            writer.WriteAttributeString("RawStationDouble", Station.ToString());
            writer.WriteAttributeString("Station", RehabManager.Instance.CurrentRegionHasRehab.GetStationEquationStringByRawStation(Station));
            writer.WriteStartElement("LaneAndBreaks");

            foreach (LaneOrBreak laneOrBreak in LaneAndBreaks)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(laneOrBreak.GetType());
                SingleCrossSlope singleLane = laneOrBreak as SingleCrossSlope;
                // A SingleCrossSlope entry is written only when this correction's SingleCrossSlope
                // property is Effective, while other entries are written unconditionally. The test
                // reads the property rather than the entry, so the property must be set whenever
                // the list contains such an entry.
                if ((singleLane != null && this.SingleCrossSlope.Effective) || singleLane == null)
                {
                    xmlSerializer.Serialize(writer, laneOrBreak);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the lane at the given position among Lane entries only, skipping breaks. For
        /// example, with [Lane, Break, SingleCrossSlope, Lane], index 1 returns the fourth entry.
        /// Returns null when there are fewer lanes than that.
        /// </summary>
        internal Lane GetLaneByLaneIndex(int laneIndexInput)
        {
            int laneIndex = -1;
            foreach (LaneOrBreak laneOrBreak in LaneAndBreaks)
            {
                Lane lane = laneOrBreak as Lane;
                if (lane != null)
                {
                    ++laneIndex;

                    if (laneIndexInput == laneIndex)
                    {
                        return lane;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Locates the lane the same way as GetLaneByLaneIndex, sets its accepted slope, then
        /// refreshes the break slopes just before and after it. A SingleCrossSlope entry next to
        /// the lane is stepped over, so the break beyond it is used. A neighbour that is not a
        /// LaneBreakSlope leaves that out parameter null. An out-of-range index returns null and
        /// changes nothing.
        /// </summary>
        internal Lane GetLaneBreaksAndSetAcceptedCrossSlope(int laneIndexInput, double acceptedCrossSlope, out LaneBreakSlope previousLaneBreakSlope, out LaneBreakSlope nextLaneBreakSlope)
        {
            previousLaneBreakSlope = null;
            nextLaneBreakSlope = null;

            int laneIndex = -1;
            for (int i = 0; i < LaneAndBreaks.Count; i++)
            {
                LaneOrBreak laneOrBreak = LaneAndBreaks[i];
                Lane lane = laneOrBreak as Lane;
                if (lane != null)
                {
                    ++laneIndex;

                    if (laneIndexInput == laneIndex)
                    {
                        lane.SetAcceptedCrossSlope(acceptedCrossSlope);

                        if (i - 1 >= 0)
                        {
                            // Example: with [Lane0, Break, SingleCrossSlope, Lane1] and lane index
                            // 1 at i = 3, entry 2 is the SingleCrossSlope, so entry 1 becomes the
                            // previous break.
                            if (LaneAndBreaks[i - 1] == this.SingleCrossSlope && (i - 2) >= 0)
                            {
                                previousLaneBreakSlope = LaneAndBreaks[i - 2] as LaneBreakSlope;
                            }
                            else
                            {
                                previousLaneBreakSlope = LaneAndBreaks[i - 1] as LaneBreakSlope;
                            }

                            if (previousLaneBreakSlope != null)
                            {
                                // The recalculation reads AcceptedCrossSlope from both
                                // neighbouring lanes, so it must follow the SetAcceptedCrossSlope
                                // call above.
                                previousLaneBreakSlope.CalculateValue();
                            }
                        }
                        if (i + 1 < LaneAndBreaks.Count)
                        {
                            if (LaneAndBreaks[i + 1] == this.SingleCrossSlope && (i + 2) < LaneAndBreaks.Count)
                            {
                                nextLaneBreakSlope = LaneAndBreaks[i + 2] as LaneBreakSlope;
                            }
                            else
                            {
                                nextLaneBreakSlope = LaneAndBreaks[i + 1] as LaneBreakSlope;
                            }

                            if (nextLaneBreakSlope != null)
                            {
                                nextLaneBreakSlope.CalculateValue();
                            }
                        }

                        return lane;
                    }
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Common base for list entries: each subclass supplies its own WriteXml, and reading is not
    /// implemented.
    /// </summary>
    [XmlRoot("LaneOrBreak")]
    public abstract class LaneOrBreak : IXmlSerializable
    {
        public abstract void WriteXml(XmlWriter writer);

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }
    }

    [XmlRoot("LaneBreakSlope")]
    public class LaneBreakSlope : LaneOrBreak
    {
        private double _value;
        /// <summary>
        /// Captured once in the constructor. CalculateValue never updates it, so it keeps the first
        /// computed break value.
        /// </summary>
        private double _originalValue;

        private Lane _previousLane;
        private Lane _nextLane;

        private bool _isCrown = false;

        /// <summary>
        /// True only when both neighbouring lanes are valid.
        /// </summary>
        public bool IsValidLaneOrBreak
        {
            get 
            {
                return (_previousLane.IsValidLaneOrBreak && _nextLane.IsValidLaneOrBreak); 
            }
        }

        public double OriginalValue
        {
            get
            {
                return _originalValue;
            }
        }

        public double LaneBreakSlopeValue
        {
            get
            {
                return _value;
            }
        }

        public bool IsCrown
        {
            get { return _isCrown; }
        }

        private LaneBreakSlope()
        {

        }

        /// <summary>
        /// Both lanes must be non-null and must not be a right lane followed by a left lane.
        /// Otherwise CalculateValue throws and construction fails.
        /// </summary>
        public LaneBreakSlope(Lane previousLane, Lane nextLane)
        {
            _previousLane = previousLane;
            _nextLane = nextLane;

            CalculateValue();

            _originalValue = _value;
        }

        /// <summary>
        /// The formula depends on the sides of the two lanes. For two left lanes it is next minus
        /// previous, so 2.0 then 3.0 gives 1.0. A left lane followed by a right lane is a crown:
        /// the value is the absolute sum, so -2.0 and -2.0 give 4.0 with IsCrown true. For two
        /// right lanes it is previous minus next. A right lane followed by a left lane, or a
        /// missing lane, throws. IsCrown is cleared first, so only a left-right pair reports a
        /// crown.
        /// </summary>
        public void CalculateValue()
        {
            _isCrown = false;
            if (_previousLane != null && _nextLane != null)
            {
                if (_previousLane.LaneSide == LaneSideType.LeftSide)
                {
                    if (_nextLane.LaneSide == LaneSideType.LeftSide)
                    {
                        _value = _nextLane.AcceptedCrossSlope - _previousLane.AcceptedCrossSlope;
                    }
                    else 
                    { // it's the right side
                        _isCrown = true;
                        _value = Math.Abs(_nextLane.AcceptedCrossSlope + _previousLane.AcceptedCrossSlope);
                    }
                }
                else
                {
                    if (_nextLane.LaneSide == LaneSideType.RightSide)
                    {
                        _value = _previousLane.AcceptedCrossSlope - _nextLane.AcceptedCrossSlope;
                    }
                    else
                    {
                        throw new Exception("LaneBreakSlope.CalculateValue() _previousLane or _nextLane LaneSide.");
                    }
                }
            }
            else
            {
                throw new Exception("LaneBreakSlope.CalculateValue() _previousLane or _nextLane is null.");
            }
        }

        /// <summary>
        /// Writes the formatted break value as plain element text, or empty text when either
        /// neighbouring lane is invalid.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (IsValidLaneOrBreak)
            {
                AeccReportSlopeCellFormatter formatter = new AeccReportSlopeCellFormatter();
                writer.WriteValue(formatter.AsString(LaneBreakSlopeValue));
            }
            else
            {
                writer.WriteValue(string.Empty);
            }
        }
    }

    [XmlRoot("Lane")]
    public class Lane : LaneOrBreak
    {
        /// <summary>
        /// When false, WriteXml leaves every slope element empty, and the breaks on either side
        /// also write empty text.
        /// </summary>
        public bool IsValidLaneOrBreak = true;
        
        /// <summary>
        /// Uses the alignment superelevation only when the overlay option is one of the two
        /// superelevation choices and a value exists; otherwise it uses IdealSlope. Difference is
        /// measured against this result, so superelevation 0.02 with ExSlope 0.015 gives Difference
        /// 0.005.
        /// </summary>
        public double IdealSlopeOrSuperelevationSlope
        {
          get {
              if (OverlaySlopeOption == OverlaySlopeOptionType.InsideLaneSuperelevation && AlignmentSuperelevation.HasValue)
              {
                  return AlignmentSuperelevation.Value;
              }
              else if (OverlaySlopeOption == OverlaySlopeOptionType.OutsideLaneSuperelevation && AlignmentSuperelevation.HasValue)
              {
                  return AlignmentSuperelevation.Value;
              }
              else
              {
                  return IdealSlope;
              }
          }
        }

        public double? AlignmentSuperelevation;

        public int LaneIndex;
        public double ExSlope;
        public double IdealSlope;
        public double Difference
        {
            get
            {
                return (IdealSlopeOrSuperelevationSlope - ExSlope);
            }
        }

        public double CorrectedCrossSlope;
        public double RelativeGradient;

        public OverlaySlopeOptionType OverlaySlopeOption = OverlaySlopeOptionType.UseIdealCrossSlope;

        public double AcceptedCrossSlope;
        public double AcceptedRelGradient;

        public double IEOLOffset;
        public double OEOLOffset;
        public double OverlayDepth;
        public double MinimumClearance;
        public double SlopeTolerance;
        
        public UseProfileOptions UseProfileOptions;

        public LaneSideType LaneSide = LaneSideType.LeftSide;
        public int SubAssemblyIndex;

        private Lane _previousLane;
        public Lane PreviousLane
        {
            get { return _previousLane; }
            set { _previousLane = value; }
        }

        public RehabSubassemblyData RehabSubassemblyData { get; set; }

        /// <summary>
        /// LaneIndex and Side are written for every lane. The eight slope and gradient elements are
        /// written with the same names in the same order whether or not the lane is valid, so the
        /// output shape stays fixed. The relative-gradient formatter is constructed with
        /// Utils.MaxRelGradientValue.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            AeccReportSlopeCellFormatter slopeCellFormatter = new AeccReportSlopeCellFormatter();
            AeccReportRelGradientCellFormatter relGradeCellFormatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue);

            writer.WriteElementString("LaneIndex", LaneIndex.ToString());
            string side = "";
            if (LaneSide == LaneSideType.LeftSide)
            {
                side = "Left";
            }
            else
            {
                side = "Right";
            }
            writer.WriteElementString("Side", side);
            if (IsValidLaneOrBreak)
            {
                writer.WriteElementString("ExSlope", slopeCellFormatter.AsString(ExSlope));
                writer.WriteElementString("IdealSlope", slopeCellFormatter.AsString(this.IdealSlopeOrSuperelevationSlope));
                writer.WriteElementString("SlopeTolerance", slopeCellFormatter.AsString(SlopeTolerance));
                writer.WriteElementString("Difference", slopeCellFormatter.AsString(Difference));
                writer.WriteElementString("CorrectedSlope", slopeCellFormatter.AsString(CorrectedCrossSlope));
                writer.WriteElementString("RelativeGradient", relGradeCellFormatter.AsString(RelativeGradient));
                writer.WriteElementString("AcceptedSlope", slopeCellFormatter.AsString(AcceptedCrossSlope));
                writer.WriteElementString("AccecptedRelGradient", relGradeCellFormatter.AsString(AcceptedRelGradient));
            }
            else
            {
                writer.WriteElementString("ExSlope", string.Empty);
                writer.WriteElementString("IdealSlope", string.Empty);
                writer.WriteElementString("SlopeTolerance", string.Empty);
                writer.WriteElementString("Difference", string.Empty);
                writer.WriteElementString("CorrectedSlope", string.Empty);
                writer.WriteElementString("RelativeGradient", string.Empty);
                writer.WriteElementString("AcceptedSlope", string.Empty);
                writer.WriteElementString("AccecptedRelGradient", string.Empty);
            }
        }

        /// <summary>
        /// Changes only the stored value. Break slopes that depend on this lane update only when
        /// their CalculateValue runs, as GetLaneBreaksAndSetAcceptedCrossSlope does.
        /// </summary>
        internal void SetAcceptedCrossSlope(double dValue)
        {
            AcceptedCrossSlope = dValue;
        }
    }

    [XmlRoot("SingleCrossSlope")]
    public class SingleCrossSlope : LaneOrBreak
    {
        /// <summary>
        /// Each current value has a partner read through the matching Origin property. A setter
        /// records the first non-null value assigned as the origin and never changes it afterwards.
        /// For example, setting 0.02 and then 0.03 leaves current 0.03 and origin 0.02. Assigning
        /// null first leaves the origin null, so the next value becomes the origin.
        /// </summary>
        private double? _leftLaneCrossSlope;
        private double? _oleftLaneCrossSlope;
        private double? _leftLaneRelGradient;
        private double? _oleftLaneRelGradient;
        private double? _laneBreakSlope;
        private double? _olaneBreakSlope;
        private double? _rightLaneCrossSlope;
        private double? _orightLaneCrossSlope;
        private double? _rightLaneRelGradient;
        private double? _orightLaneRelGradient;

        /// <summary>
        /// Starts not effective with every value null, so WriteXml outputs nothing until Effective
        /// is set.
        /// </summary>
        public SingleCrossSlope()
        {
            Effective = false;
            _leftLaneCrossSlope = null;
            _leftLaneRelGradient = null;
            _laneBreakSlope = null;
            _rightLaneCrossSlope = null;
            _rightLaneRelGradient = null;

            _oleftLaneCrossSlope = null;
            _oleftLaneRelGradient = null;
            _olaneBreakSlope = null;
            _orightLaneCrossSlope = null;
            _orightLaneRelGradient = null;
        }

        public bool Effective { get; set; }

        public double? LeftLaneCrossSlope
        {
            get { return _leftLaneCrossSlope; }
            set 
            { 
                _leftLaneCrossSlope = value;
                if (_oleftLaneCrossSlope == null)
                {
                    _oleftLaneCrossSlope = _leftLaneCrossSlope;
                }
            }
        }

        public double? OriginLeftLaneCrossSlope
        {
            get { return _oleftLaneCrossSlope; }
        }

        public double? LeftLaneRelGradient
        {
            get { return _leftLaneRelGradient; }
            set 
            { 
                _leftLaneRelGradient = value;
                if (_oleftLaneRelGradient == null)
                {
                    _oleftLaneRelGradient = _leftLaneRelGradient;
                }
            }
        }

        public double? OriginLeftLaneRelGradient
        {
            get { return _oleftLaneRelGradient; }
        }

        public double? LaneBreakSlope
        {
            get { return _laneBreakSlope; }
            set 
            { 
                _laneBreakSlope = value;
                if (_olaneBreakSlope == null)
                {
                    _olaneBreakSlope = _laneBreakSlope;
                }
            }
        }

        public double? OriginLaneBreakSlope
        {
            get { return _olaneBreakSlope; }
        }

        public double? RightLaneCrossSlope
        {
            get { return _rightLaneCrossSlope; }
            set 
            {
                _rightLaneCrossSlope = value;
                if (_orightLaneCrossSlope == null)
                {
                    _orightLaneCrossSlope = _rightLaneCrossSlope;
                }
            }
        }

        public double? OriginRightLaneCrossSlope
        {
            get { return _orightLaneCrossSlope; }
        }

        public double? RightLaneRelGradient
        {
            get { return _rightLaneRelGradient; }
            set 
            { 
                _rightLaneRelGradient = value;
                if (_orightLaneRelGradient == null)
                {
                    _orightLaneRelGradient = _rightLaneRelGradient;
                }
            }
        }

        public double? OriginRightLaneRelGradient
        {
            get { return _orightLaneRelGradient; }
        }

        /// <summary>
        /// Writes no elements at all when not effective, not even empty ones. Otherwise the
        /// nullable values go directly to the slope and relative-gradient formatters.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (!Effective)
            {
                return;
            }

            AeccReportSlopeCellFormatter slopeCellFormatter = new AeccReportSlopeCellFormatter();
            AeccReportRelGradientCellFormatter relGradeCellFormatter = new AeccReportRelGradientCellFormatter(Utils.MaxRelGradientValue);

            writer.WriteElementString("LeftLaneCrossSlope", slopeCellFormatter.AsString(this.LeftLaneCrossSlope));
            writer.WriteElementString("LeftLaneRelGradient", relGradeCellFormatter.AsString(this.LeftLaneRelGradient));
            writer.WriteElementString("LaneBreakSlope", slopeCellFormatter.AsString(this.LaneBreakSlope));
            writer.WriteElementString("RightLaneCrossSlope", slopeCellFormatter.AsString(this.RightLaneCrossSlope));
            writer.WriteElementString("RightLaneRelGradient", relGradeCellFormatter.AsString(this.RightLaneRelGradient));
        }
    }
}
