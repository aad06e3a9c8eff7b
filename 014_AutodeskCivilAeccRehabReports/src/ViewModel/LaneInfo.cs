/*
 * Holds one lane's settings as plain settable properties with no logic: side, position, width,
 * subassembly index, slope tolerance, profile option, and the names of the parameters that carry
 * its slope and clearance values.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class LaneInfo
    {
        public UseProfileOptions UseProfileOptions { get; set; }
        public double Offset { get; set; }
        public double LaneWidth { get; set; }
        public double SlopeTolerance { get; set; }
        public int SubAssemblyIndex { get; set; }
        public string IdealSlopeParam { get; set; }
        public string OverlaySlopeOptionsParamName { get; set; }
        public string ExSlopeParam { get; set; }
        public string CorrectedSlopeParam { get; set; }
        public string MinClearanceParam { get; set; }
        public int LaneId { get; set; }
        public LaneSideType LaneInfoSide { get; set; }
    }
}
