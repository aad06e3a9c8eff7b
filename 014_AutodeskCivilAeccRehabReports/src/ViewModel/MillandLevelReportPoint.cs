/*
 * Carries the values behind one cell of a mill-and-level report. These are the relative level and
 * mill elevations and their absolute counterparts. A sample point also has an offset, and an edge
 * or control point has a side and a point number. Each string method passes one value through the
 * matching report formatter and returns an empty string when the value is absent, so missing data
 * gives a blank cell. ToString yields text only for the three cross-point cell types and null for
 * any other type; that text prefers the mill value over the level value.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using System;

    using Autodesk.Civil.AeccRehabReports;

    /// <summary>
    /// Data class that represents individual cell inside excel spreadsheet
    /// </summary>
    internal class MillandLevelReportPoint
    {
        private double? _dOffset; /// only Samplepoint would have value
        private double? _levelElevation;
        private double? _millElevation;
        private double? _absLevelElevation;
        private double? _absMillElevation;

        private MLReportCellDataType _type;
        private LaneSideType _side;
        private int _pointNumber; // only EdgePoint or Controlpoint would have value

        /// <summary>
        /// Returns the mill elevation when set, otherwise the level elevation, and null only when
        /// neither exists. UICellElevationString depends on this order.
        /// </summary>
        public double? DeltaElevation 
        {
            get
            {
                if (_millElevation.HasValue) 
                {
                    return _millElevation.Value;
                }
                else if (_levelElevation.HasValue)
                {
                    return _levelElevation.Value;
                }
                else
                {
                    return null;
                }
            }
        }

        public double? MillElevation 
        {
            get
            {
                return _millElevation;
            }

            set
            {
                _millElevation = value;
            }
        }

        public MLReportCellDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public LaneSideType Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public int PointNumber
        {
            get { return _pointNumber; }
            set { _pointNumber = value; }
        }

        public MillandLevelReportPoint()
        {

        }

        /// <summary>
        /// Sets only the type and elevations. The offset stays null, so OffsetString returns empty,
        /// and side and point number keep their default values.
        /// </summary>
        public MillandLevelReportPoint(MLReportCellDataType type, double? levelElevation, double? millElev, double? absLevelElev, double? absMillElev)
        {
            _levelElevation = levelElevation;
            _millElevation = millElev;
            _absLevelElevation = absLevelElev;
            _absMillElevation = absMillElev;

            _type = type;
        }

        public MillandLevelReportPoint(MLReportCellDataType type, LaneSideType side, int pointNumber, double? dOffset, double? levelElevation, double? millElev, double? absLevelElev, double? absMillElev)
        {
            _levelElevation = levelElevation;
            _millElevation = millElev;
            _absLevelElevation = absLevelElev;
            _absMillElevation = absMillElev;

            _dOffset = dOffset;
            _type = type;
            _side = side;
            _pointNumber = pointNumber;
        }

        public override string ToString()
        {
            string displayString = null;
            switch (_type)
            {
                case MLReportCellDataType.HLCrossPoint:
                case MLReportCellDataType.IOCrossPoint:
                case MLReportCellDataType.OOCrossPoint:
                    displayString = UICellElevationString();
                    break;
                default:
                    break;
            }

            return displayString;
        }

        /// <summary>
        /// Relative elevations go through the elevation formatter. Absolute ones go through
        /// AbsFormatString, which uses a separate absolute-elevation formatter.
        /// </summary>
        private string FormatString(double? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            AeccReportElevationCellFormatter formatter = new AeccReportElevationCellFormatter();
            return formatter.AsString(value);
        }

        private string AbsFormatString(double? dValue)
        {
            if (!dValue.HasValue)
            {
                return string.Empty;
            }

            AeccReportAbsElevationCellFormatter formatter = new AeccReportAbsElevationCellFormatter();
            return formatter.AsString(dValue);
        }

        public string MillString()
        {
            return FormatString(_millElevation);
        }

        /// <summary>
        /// Only cells built with an offset produce text here; every other cell returns empty.
        /// </summary>
        public string OffsetString()
        {
            if (! _dOffset.HasValue)
            {
                return string.Empty;
            }
            
            AeccReportDistanceCellFormatter formatter = new AeccReportDistanceCellFormatter();
            return formatter.AsString(_dOffset);
        }

        public string LevelString()
        {
            return FormatString(_levelElevation);
        }

        public string AbsMillString()
        {
            return AbsFormatString(_absMillElevation);
        }

        public string AbsLevelString()
        {
            return AbsFormatString(_absLevelElevation);
        }

        /// <summary>
        /// Formats DeltaElevation and adds a leading asterisk when both mill and level values
        /// exist. For example, mill 0.12 with level 0.05 shows "*" followed by the formatted 0.12.
        /// The asterisk tells the reader that a level value was also present.
        /// </summary>
        public string UICellElevationString()
        {
            if (!DeltaElevation.HasValue)
            {
                return string.Empty;
            }

            AeccReportElevationCellFormatter formatter = new AeccReportElevationCellFormatter();
            string cPrefix = formatter.AsString(DeltaElevation);
            if (_millElevation.HasValue && _levelElevation.HasValue)
            {
                cPrefix = "*" + cPrefix;
            }
            return cPrefix;
        }

        /// <summary>
        /// Every side value other than LeftSide reads as "Right".
        /// </summary>
        public string SideString()
        {
            if(_side == LaneSideType.LeftSide)
            {
                return "Left";
            }
            else
            {
                return "Right";
            }
        }
    }
}
