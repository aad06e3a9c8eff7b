// Stand-in of the civil styles: the label style collections of one kind of object (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesSurfaceRoot : StylesRootBase
    {
        public LabelStyleCollection ContourLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SlopeLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection SpotElevationLabelStyles => Get<LabelStyleCollection>();
        public LabelStyleCollection WatershedLabelStyles => Get<LabelStyleCollection>();
    }
}
