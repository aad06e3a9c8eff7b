/*
 * Records a subassembly's high or low point as an offset and a lane side, and sorts by offset
 * alone. A missing offset marks the point invalid. Left-side points then get double.MinValue and
 * others keep double.MaxValue, so invalid points sort to the ends.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;
using System;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class HighLowPoint : IComparable<HighLowPoint>
    {
        private ObjectId _subAssemblyId;
        private double _offset = double.MaxValue;
        private LaneSideType _side;
        private bool _isValid = true;
        public bool IsValid
        {
            get { return _isValid; }
        }

        public ObjectId SubAssemblyId
        {
            get { return _subAssemblyId; }
        }

        public double Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public LaneSideType Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public HighLowPoint(ObjectId subAssemblyId, double? offset, LaneSideType side)
        {
            _subAssemblyId = subAssemblyId;
            if (!offset.HasValue)
            {
                _isValid = false;
                if (side == LaneSideType.LeftSide) _offset = double.MinValue;
            }
            else
            {
                _offset = offset.Value;
            }
            _side = side;
        }

        public int CompareTo(HighLowPoint other)
        {
            // A non-null point sorts before null. Equal offsets return 0 whatever the sides are,
            // whereas EdgePoint breaks such ties by side.
            if (other == null) return -1;
            return _offset.CompareTo(other.Offset);
        }
    }
}
