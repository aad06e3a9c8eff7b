/*
 * Pairs a direction's display text with its angle; the angle is only set through the constructor,
 * and Clone copies both into a new instance.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class CogoDirectionInfo
    {
        public CogoDirectionInfo (string displayName, double angle)
        {
            DisplayName = displayName;
            Angle = angle;
        }
        public CogoDirectionInfo Clone()
        {
            return new CogoDirectionInfo(DisplayName, Angle);
        }
        public string DisplayName { get; set; }
        public double Angle { get; private set; }
    }
}
