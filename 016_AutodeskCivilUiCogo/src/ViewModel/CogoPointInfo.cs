/*
 * Pairs a point's display text with its 2D location; Clone returns a new instance holding the same
 * two values.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class CogoPointInfo
    {
        public CogoPointInfo(string displayName, Point2d location)
        {
            DisplayName = displayName;
            Location = location;
        }
        public CogoPointInfo Clone()
        {
            return new CogoPointInfo(DisplayName, Location);
        }
        public string DisplayName { get; set; }
        public Point2d Location { get; set; }
    }
}
