// Stand-in of the civil styles: the label style collections (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot : StylesRootBase
    {
        public LabelStylesAlignmentRoot AlignmentLabelStyles => Get<LabelStylesAlignmentRoot>();
        public LabelStylesCatchmentRoot CatchmentLabelStyles => Get<LabelStylesCatchmentRoot>();
        public LabelStyleCollection GeneralCurveLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeneralLineLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeneralLinkLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeneralMarkerLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeneralNoteLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GeneralShapeLabelStyles => Get<LabelStyleCollection>();
        public LabelStylesIntersectionRoot IntersectionLabelStyles => Get<LabelStylesIntersectionRoot>();
        public LabelStylesMatchLineRoot MatchLineLabelStyles => Get<LabelStylesMatchLineRoot>();
        public LabelStylesParcelRoot ParcelLabelStyles => Get<LabelStylesParcelRoot>();
        public LabelStylesPipeRoot PipeLabelStyles => Get<LabelStylesPipeRoot>();
        public LabelStylesPointRoot PointLabelStyles => Get<LabelStylesPointRoot>();
        public LabelStylesProfileRoot ProfileLabelStyles => Get<LabelStylesProfileRoot>();
        public LabelStylesProfileViewRoot ProfileViewLabelStyles => Get<LabelStylesProfileViewRoot>();
        public LabelStylesProjectionRoot ProjectionLabelStyles => Get<LabelStylesProjectionRoot>();
        public LabelStylesSampleLineRoot SampleLineLabelStyles => Get<LabelStylesSampleLineRoot>();
        public LabelStylesSectionRoot SectionLabelStyles => Get<LabelStylesSectionRoot>();
        public LabelStylesSectionViewRoot SectionViewLabelStyles => Get<LabelStylesSectionViewRoot>();
        public LabelStylesStructureRoot StructureLabelStyles => Get<LabelStylesStructureRoot>();
        public LabelStylesSurfaceRoot SurfaceLabelStyles => Get<LabelStylesSurfaceRoot>();
        public LabelStylesViewFrameRoot ViewFrameLabelStyles => Get<LabelStylesViewFrameRoot>();
    }
}
