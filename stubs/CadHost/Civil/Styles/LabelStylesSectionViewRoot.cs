// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesSectionViewRoot : StylesRootBase
    {
        public LabelStyleCollection GradeLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection OffsetElevationLabelStyles => Get<LabelStyleCollection>();
    }
}
