// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesAlignmentRoot : StylesRootBase
    {
        public LabelStyleCollection CantCriticalPointsLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection CurveLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection DesignSpeedLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeometryPointLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MajorStationLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MinorStationLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection PointOfIntersectionLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SpiralLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection StationEquationLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection StationOffsetLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SuperelevationCriticalPointsLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection TangentIntersectionLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection VerticalGeometryPointLabelStyles => Get<LabelStyleCollection>();
    }
}
