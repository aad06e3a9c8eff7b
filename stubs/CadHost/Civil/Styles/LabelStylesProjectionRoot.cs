// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesProjectionRoot : StylesRootBase
    {
        public LabelStyleCollection ProfileViewProjectionLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SectionViewProjectionLabelStyles => Get<LabelStyleCollection>();
    }
}
