/*
 * Records a subassembly's edge position as an offset and a lane side, and sorts by offset. A point
 * built without an offset is marked invalid and given a sentinel offset, so it sorts to one end
 * rather than among real values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;
using System;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class EdgePoint : IComparable<EdgePoint>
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

        public EdgePoint(ObjectId subAssemblyId, double? offset, LaneSideType side)
        {
            _subAssemblyId = subAssemblyId;
            // With no offset, left-side points take double.MinValue and other sides keep the
            // double.MaxValue default. After sorting, invalid left edges therefore come first and
            // the rest come last.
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

        public int CompareTo(EdgePoint other)
        {
            // A non-null point sorts before null.
            if (other == null) return -1;
            int iSortResult = _offset.CompareTo(other.Offset);
            var areEqual = _offset.EqualTo(other.Offset);
            // On equal offsets the side decides: a left point reports -1 and a right point reports
            // 1, so left at 3.5 against right at 3.5 gives -1. Any other side keeps the plain
            // comparison result.
            if (areEqual && (_side == LaneSideType.LeftSide))
                iSortResult = -1;
            else if (areEqual && (_side == LaneSideType.RightSide))
                iSortResult = 1;

            return iSortResult;
        }
    }
}
