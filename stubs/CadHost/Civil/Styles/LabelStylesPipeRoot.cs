// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesPipeRoot : StylesRootBase
    {
        public LabelStyleCollection CrossSectionLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection PlanProfileLabelStyles => Get<LabelStyleCollection>();
    }
}
