// Stand-in of the civil styles: the label styles of one kind of pressure part.

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesPressurePartRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Get<LabelStyleCollection>();
    }
}
