/*
 * Describes one point used in an inverse: how it was given, its 3D coordinates and its location
 * text. All three are set once in the constructor and have private setters.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.Inverse
{
    /// <summary>
    /// How the point was specified: by number, by name, by XY coordinates or by station.
    /// </summary>
    enum CogoInversePointType
    {
        PointNumber,
        PointName,
        XY,
        Station
    }

    class CogoInversePoint
    {
        public CogoInversePoint( CogoInversePointType pointType, Point3d coordination, string locationText )
        {
            this.PointType = pointType;
            this.Cooirdination = coordination;
            this.LocationText = locationText;
        }
        public CogoInversePointType PointType { get; private set; }
        public Point3d Cooirdination { get; private set; }
        public string LocationText { get; private set; }
    }
}
