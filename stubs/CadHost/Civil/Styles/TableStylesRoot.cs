// Stand-in of the civil styles: the table style collections (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class TableStylesRoot : StylesRootBase
    {
        public TableStyleCollection AlignmentCurveTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection AlignmentLineTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection AlignmentSegmentTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection AlignmentSpiralTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection ParcelAreaTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection ParcelCurveTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection ParcelLineTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection ParcelSegmentTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection PipeTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection PointTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection QuantityTakeoffMaterialTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection QuantityTakeoffTotalVolumeTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SectionViewMaterialTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SectionViewTotalVolumeTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection StructureTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceContourTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceDirectionTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceElevationTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceSlopeArrowContourTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceSlopeTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceUserDefinedContourTableStyles => Get<TableStyleCollection>();
        public TableStyleCollection SurfaceWatershedTableStyles => Get<TableStyleCollection>();
    }
}
