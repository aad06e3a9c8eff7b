// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesProfileViewRoot : StylesRootBase
    {
        public LabelStyleCollection DepthLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection StationElevationLabelStyles => Get<LabelStyleCollection>();
    }
}
