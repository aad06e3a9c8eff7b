/*
 * Holds one column header of the mill-and-level report and renders it as header text. A header is
 * either a sampling offset, or a numbered edge point or high/low control point on one lane side.
 * The constructor used decides which fields mean anything. The offset constructor leaves the point
 * number and side at their defaults. The point constructor leaves the offset at zero.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel 
{
    using Autodesk.Civil.AeccRehabReports;

    public class MLHeaderColumnData
    {
        private MLHeaderColumnDataType _type;
        private double _offset;
        private int _pointNumber;
        private LaneSideType _side;

        public MLHeaderColumnDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public double Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public int PointNumber
        {
            get { return _pointNumber; }
            set { _pointNumber = value; }
        }

        public LaneSideType Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public MLHeaderColumnData(MLHeaderColumnDataType type, double offset)
        {
            _type = type;
            _offset = offset;
        }

        public MLHeaderColumnData(MLHeaderColumnDataType type, int pointNumber, LaneSideType side)
        {
            _type = type;
            _pointNumber = pointNumber;
            _side = side;
        }

        /// <summary>
        /// Chooses the label by type and side. A sample point shows its offset through the distance
        /// formatter. Edge and high/low points show a side-prefixed label with the point number, so
        /// EdgePoint with RightSide and 2 gives "Right Edge Point 2". Any other combination of type
        /// and side returns an empty string.
        /// </summary>
        public override string ToString()
        {
            AeccReportDistanceCellFormatter formatter = new AeccReportDistanceCellFormatter();
            if (_type == MLHeaderColumnDataType.SamplePoint)
            {
                return formatter.AsString(_offset);
            }
            else if (_type == MLHeaderColumnDataType.EdgePoint && _side == LaneSideType.LeftSide)
            {
                return "Left Edge Point " + _pointNumber.ToString();
            }
            else if (_type == MLHeaderColumnDataType.EdgePoint && _side == LaneSideType.RightSide)
            {
                return "Right Edge Point " + _pointNumber.ToString();
            }
            else if (_type == MLHeaderColumnDataType.HighLowPoint && _side == LaneSideType.LeftSide)
            {
                return "Left Control Point " + _pointNumber.ToString();
            }
            else if (_type == MLHeaderColumnDataType.HighLowPoint && _side == LaneSideType.RightSide)
            {
                return "Right Control Point " + _pointNumber.ToString();
            }
            
            return "";
        }
    }
}
