namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// A report cell that an edit changed: its new value and the value it is compared with.
    /// </summary>
    public class ChangedCell
    {
        public double? CellValue { get; set; }
        public double? OldCellValue { get; set; }
    }

    /// <summary>
    /// The cells that an edit of a lane's accepted slope changes: the slope, the lane's accepted relative
    /// gradient in this row and the next, and the lane breaks on either side of the lane.
    /// </summary>
    public class AcceptedCrossSlopeChangeRelatedCells
    {
        public ChangedCell AcceptedCrossSlopeCell = new ChangedCell();
        public ChangedCell AcceptedRelGradientCell = new ChangedCell();
        public ChangedCell AcceptedRelGradientCellNextRow = new ChangedCell();
        public LaneBreakSlope previousLaneBreakSlope;
        public LaneBreakSlope nextLaneBreakSlope;
    }

    /// <summary>
    /// The cells that an edit of a side's single cross slope changes: the slope, its relative gradient in
    /// this row and the next, and the crown's break slope in this row and the next (null when not computed).
    /// </summary>
    public class AcceptedSingleCrossSlopeChangeRelatedCells
    {
        public ChangedCell LaneCrossSlopeCell = new ChangedCell();
        public ChangedCell LaneRelGradientCell = new ChangedCell();
        public ChangedCell LaneRelGradientCellNextRow = new ChangedCell();
        public ChangedCell LaneBreakSlopeCell;
        public ChangedCell LaneBreakSlopeCellNextRow;
    }
}
