// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesProfileRoot : StylesRootBase
    {
        public LabelStyleCollection CurveLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection GradeBreakLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection HorizontalGeometryPointLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MajorStationLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MinorStationLabelStyles => Get<LabelStyleCollection>();
    }
}
