// Stand-in of the civil styles: the pressure part label styles, reached through the root of label styles.

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public static partial class LabelStylesRootPressurePipesExtension
    {
        public static LabelStylesPressurePartRoot GetPressureAppurtenanceLabelStyles(LabelStylesRoot root) => root.Get<LabelStylesPressurePartRoot>("PressureAppurtenance");
        public static LabelStylesPressurePartRoot GetPressureFittingLabelStyles(LabelStylesRoot root) => root.Get<LabelStylesPressurePartRoot>("PressureFitting");
        public static LabelStylesPressurePartRoot GetPressurePipeLabelStyles(LabelStylesRoot root) => root.Get<LabelStylesPressurePartRoot>("PressurePipe");
    }
}
