/*
 * Converts nullable doubles to cell text and back for report grid columns, and colors DataGridView
 * cells to mark invalid, edited, differing or out-of-range values. The base class formats and
 * parses relative grades through AeccRehabUtils; subclasses swap in slope, station, dimension,
 * elevation, distance or area formats by overriding AsString and FromString.
 * FormatDataGridViewCell writes AsString(newValue) into the cell, and subclasses add style changes
 * after it in a set order. The value-change formatter sets error text and fore color, the range
 * formatter then sets back color, and the comparing formatters set back color only when two values
 * differ or exceed a limit. A null value always shows as NullString.
 */
using Autodesk.Civil.Rehab;
using System;
using System.Windows.Forms;

namespace Autodesk.Civil.AeccRehabReports
{
    #region Cell Formatter for Data Type

    /// <summary>
    /// Default cell formatter
    /// </summary>
    public class AeccReportCellFormatter
    {
        /// <summary>
        /// A null argument falls back to the NullString resource; any other string, including one
        /// passed on by a subclass constructor, is used as given.
        /// </summary>
        public AeccReportCellFormatter(string nullString = null)
        {
            if (nullString == null)
                nullString = Properties.Resources.NullString;
            NullString = nullString;
        }

        /// <summary>
        /// Relative-grade text for a value and NullString for null; subclasses that show other
        /// quantities override this.
        /// </summary>
        public virtual string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatRelativeGrade((double)value);

            return NullString;
        }

        /// <summary>
        /// Returns null when ParseRelativeGrade fails; retValue is returned only on success.
        /// </summary>
        public virtual double? FromString(string value)
        {
            double retValue = 0;
            if (AeccRehabUtils.ParseRelativeGrade(value, out retValue))
            {
                return retValue;
            }
            return null;
        }

        public string NullString { get; set; }

        /// <summary>
        /// Format cell
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="newValue">Same as cell.Value</param>
        /// <param name="oldValue">oldValue</param>
        public virtual void FormatDataGridViewCell(DataGridViewCell cell, double? newValue, double? oldValue = null)
        {
            // The base sets only the text and ignores oldValue; subclasses call this first and
            // then adjust the cell style.
            cell.Value = AsString(newValue);
        }
    }
    /// <summary>
    /// Slope cell formatter
    /// </summary>
    public class AeccReportSlopeCellFormatter : AeccReportCellFormatter
    {
        public AeccReportSlopeCellFormatter(string nullString = null) : base(nullString) { }
        
        /// <summary>
        /// Slope format replaces the relative-grade one for this class and every class derived from
        /// it, unless overridden again.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatSlope((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;
            
            if (AeccRehabUtils.ParseSlope(value, out retValue))
            {
                return retValue;
            }
            return null;
        }
    }

    /// <summary>
    /// This is the class for cell which formatted according ValueChange operation
    /// </summary>
    public class AeccReportSlopeCellCompareOtherColumnFormatter : AeccReportSlopeCellFormatter
    {
        /// <summary>
        /// The offset of the compared column cell index from current cell's index
        /// </summary>
        int _comparedCellIndexOffset;

        /// <summary>
        /// Offset from this cell's column index, set only by the constructor; there is no setter.
        /// </summary>
        public int ComparedCellIndexOffset { get { return _comparedCellIndexOffset; } }

        public AeccReportSlopeCellCompareOtherColumnFormatter(int comparedCellIndexOffset)
            : base(null)
        {
            _comparedCellIndexOffset = comparedCellIndexOffset;
        }
    }

    /// <summary>
    /// This is the class for cell which formatted as CorrectedSlope cell
    /// </summary>
    public class AeccReportCorrectedSlopeCellFormatter : AeccReportSlopeCellCompareOtherColumnFormatter
    {
        public AeccReportCorrectedSlopeCellFormatter(int comparedCellIndexOffset)
            : base(comparedCellIndexOffset)
        {
        }

        public override void FormatDataGridViewCell(DataGridViewCell cell, double? newValue, double? oldValue = null)
        {
            base.FormatDataGridViewCell(cell, newValue, oldValue);

            if (newValue != null && oldValue != null)
            {
                // Back color changes only when both values exist and EqualTo reports them
                // different; nothing here resets it, so otherwise the cell keeps whatever back
                // color it already had.
                if (!((double)newValue).EqualTo((double)oldValue))
                    cell.Style.BackColor = Utils.ColorBackColorNotSame;
            }
        }
    }

    /// <summary>
    /// This is the class for cell which formatted as Different value cell
    /// </summary>
    public class AeccReportDifferenceCellFormatter : AeccReportSlopeCellCompareOtherColumnFormatter
    {
        public AeccReportDifferenceCellFormatter(int comparedCellIndexOffset)
            : base(comparedCellIndexOffset)
        {
        }

        public override void FormatDataGridViewCell(DataGridViewCell cell, double? newValue, double? oldValue = null)
        {
            base.FormatDataGridViewCell(cell, newValue, oldValue);

            if (newValue != null && oldValue != null)
            {
                // Here oldValue serves as the limit and the absolute new value is compared with
                // it, so newValue -0.03 is tested as 0.03 against 0.02. As in the corrected-slope
                // formatter, the back color is never reset here.
                if(Math.Abs(newValue.Value).SlopeGreaterThan((double)oldValue))
                    cell.Style.BackColor = Utils.ColorBackColorOutofRange;
            }
        }
    }
    
    /// <summary>
    /// This is the class for cell which can be edited
    /// </summary>
    public class AeccReportValueChangeCellFormatter : AeccReportSlopeCellFormatter
    {
        public AeccReportValueChangeCellFormatter(string nullString = null)
            : base(nullString)
        {

        }

        public override void FormatDataGridViewCell(DataGridViewCell cell, double? newValue, double? oldValue = null)
        {
            // A cell that shows a formatted value while newValue is null is treated as invalid
            // input. It gets the error text and the edited fore color, and the method returns
            // before base formatting, so the cell's value is not overwritten.
            if (cell.FormattedValue != null && newValue == null)
            {
                cell.ErrorText = Properties.Resources.MsgInvalidInput;
                cell.Style.ForeColor = Utils.ColorForeColorEdited;
                return;
            }
            else
                cell.ErrorText = string.Empty;

            base.FormatDataGridViewCell(cell, newValue, oldValue);

            // Fore color shows whether Utils.IsValueChanged sees a difference from oldValue, and
            // is set back to the default when it does not.
            if (Utils.IsValueChanged(newValue, oldValue))
                cell.Style.ForeColor = Utils.ColorForeColorEdited;
            else
                cell.Style.ForeColor = Utils.ColorForeColorDefault;
        }
    }

    /// <summary>
    /// This is the class for cell which can be edited
    /// </summary>
    public class AeccReportAcceptedSlopeCellFormatter : AeccReportValueChangeCellFormatter
    {
        /// <summary>
        /// Parameterless, so the NullString resource is used; formatting and styling are inherited
        /// unchanged from the value-change formatter.
        /// </summary>
        public AeccReportAcceptedSlopeCellFormatter():base()
        {

        }
    }

    /// <summary>
    /// This is the Cell formatter which should check value range
    /// </summary>
    public class AeccReportRangeCellFormatter : AeccReportValueChangeCellFormatter
    {
        /// <summary>
        /// The absolute range of cell value
        /// </summary>
        protected double _absRangeValue = double.MaxValue;
        /// <summary>
        /// Stores the limit as given; ResetRangeValue stores its absolute value instead, so -0.05
        /// and 0.05 set the same limit there.
        /// </summary>
        public AeccReportRangeCellFormatter(double absRangeValue, string nullString = null)
            : base(nullString)
        {
            _absRangeValue = absRangeValue;
        }

        /// <summary>
        /// Back color is set after base formatting on every call, even after the base's
        /// invalid-input early return. A null newValue is never out of range, so it gets the
        /// default back color.
        /// </summary>
        public override void FormatDataGridViewCell(DataGridViewCell cell, double? newValue, double? oldValue = null)
        {
            base.FormatDataGridViewCell(cell, newValue, oldValue);
            if (IsOutofRange(newValue))
            {
                cell.Style.BackColor = Utils.ColorBackColorOutofRange;
            }
            else
                cell.Style.BackColor = Utils.ColorBackColorDefault;
        }

        public virtual bool IsOutofRange(double? value)
        {
            // Null is never out of range. With a limit of 0.04, a value of -0.05 is tested as 0.05
            // against 0.04.
            return value != null && Math.Abs((double)value).GreaterThan(_absRangeValue);
        }

        public void ResetRangeValue(double maxRange)
        {
            _absRangeValue = Math.Abs(maxRange);
        }
    }

    /// <summary>
    /// This is the cell formatter for RelativeGradient column
    /// </summary>
    public class AeccReportRelGradientCellFormatter : AeccReportRangeCellFormatter
    {
        public AeccReportRelGradientCellFormatter(double valueAbsRange, string nullString = null)
            : base(valueAbsRange, nullString)
        {
        }

        /// <summary>
        /// Turns the slope format inherited through AeccReportValueChangeCellFormatter back into
        /// relative grade, so this column gets value-change and range styling with grade text.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatRelativeGrade((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;
            if (AeccRehabUtils.ParseRelativeGrade(value, out retValue))
            {
                return retValue;
            }
            return null;
        }
    }

    /// <summary>
    /// This is the cell formatter of the LaneBreakSlope column
    /// </summary>
    public class AeccReportLaneBreakSlopeCellFormatter : AeccReportRangeCellFormatter
    {
        /// <summary>
        /// Keeps the inherited slope format and parsing; only the range limit and the edit styling
        /// come from its bases.
        /// </summary>
        public AeccReportLaneBreakSlopeCellFormatter(double valueAbsRange, string nullString = null)
            : base(valueAbsRange, nullString)
        {
        }
    }

    /// <summary>
    /// Station cell formatter
    /// </summary>
    public class AeccReportStationCellFormatter : AeccReportCellFormatter
    {
        public AeccReportStationCellFormatter(string nullString = null) : base(nullString) { }
        
        /// <summary>
        /// Station counterpart of the base pair; a null value and a failed parse map the same way
        /// as in the base.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatStationRehab((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;
            if (AeccRehabUtils.ParseStationRehab(value, out retValue))
            {
                return retValue;
            }
            return null;
        }
    }

    /// <summary>
    /// Defines the base class for an edited elevation data grid cell.
    /// </summary>
    public class AeccReportElevationCellFormatter : AeccReportCellFormatter
    {
        public AeccReportElevationCellFormatter(string nullString = null) : base(nullString) { }

        /// <summary>
        /// Uses the dimension format and parser, unlike AeccReportAbsElevationCellFormatter, which
        /// uses the elevation ones.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatDimension((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;
            if (AeccRehabUtils.ParseDimension(value, out retValue))
            {
                return retValue;
            }
            return null;
        }
    }

    /// <summary>
    /// Defines the base class for an edited elevation data grid cell.
    /// </summary>
    public class AeccReportAbsElevationCellFormatter : AeccReportCellFormatter
    {
        public AeccReportAbsElevationCellFormatter(string nullString = null) : base(nullString) { }
        
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatElevation((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;
            // ParseElevation takes retValue by ref, so it starts at 0 before the call; it is
            // returned only when the parse succeeds.
            if (AeccRehabUtils.ParseElevation(value, ref retValue))
            {
                return retValue;
            }
            return null;
        }
    }

    /// <summary>
    /// Distance cell formatter
    /// </summary>
    public class AeccReportDistanceCellFormatter : AeccReportCellFormatter
    {
        public AeccReportDistanceCellFormatter(string nullString = null) : base(nullString)
        {
        }

        /// <summary>
        /// Distance format and parser; a null value and a failed parse map the same way as in the
        /// base.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatDistance((double)value);

            return NullString;
        }

        public override double? FromString(string value)
        {
            double retValue = 0;

            if (AeccRehabUtils.ParseDistance(value, out retValue))
            {
                return retValue;
            }
            return null;
        }
    }
    /// <summary>
    /// Area cell formatter
    /// </summary>
    public class AeccReportAreaCellFormatter : AeccReportCellFormatter
    {
        public AeccReportAreaCellFormatter(string nullString = null) : base(nullString) { }

        /// <summary>
        /// Only formatting is overridden; FromString is inherited from the base class and parses
        /// relative grade.
        /// </summary>
        public override string AsString(double? value)
        {
            if (value != null)
                return AeccRehabUtils.FormatArea((double)value);

            return NullString;
        }
    }

    #endregion
}
