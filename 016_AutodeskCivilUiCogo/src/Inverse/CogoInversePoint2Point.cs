/*
 * Point-to-point inverse record with settable start and end points, both null until assigned.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.Inverse
{
    class CogoInversePoint2Point : CogoInverse
    {
        public override string InverseType
        {
            get { return "Point to Point"; }
        }

        public CogoInversePoint StartPoint { get; set; }
        public CogoInversePoint EndPoint { get; set; }
    }
}
