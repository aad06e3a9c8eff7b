// Stand-in of the civil styles: the label set style collections (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelSetStylesRoot : StylesRootBase
    {
        public AlignmentLabelSetStyleCollection AlignmentLabelSetStyles => Get<AlignmentLabelSetStyleCollection>();
        public ProfileLabelSetStyleCollection ProfileLabelSetStyles => Get<ProfileLabelSetStyleCollection>();
        public SectionLabelSetStyleCollection SectionLabelSetStyles => Get<SectionLabelSetStyleCollection>();
    }
}
