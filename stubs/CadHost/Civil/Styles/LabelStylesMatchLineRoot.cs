// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesMatchLineRoot : StylesRootBase
    {
        public LabelStyleCollection LeftLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection RightLabelStyles => Get<LabelStyleCollection>();
    }
}
