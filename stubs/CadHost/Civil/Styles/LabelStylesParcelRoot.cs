// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesParcelRoot : StylesRootBase
    {
        public LabelStyleCollection AreaLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection CurveLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Get<LabelStyleCollection>();
    }
}
