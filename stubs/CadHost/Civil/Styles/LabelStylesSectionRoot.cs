// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesSectionRoot : StylesRootBase
    {
        public LabelStyleCollection GradeBreakLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MajorOffsetLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection MinorOffsetLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SegmentLabelStyles => Get<LabelStyleCollection>();
    }
}
