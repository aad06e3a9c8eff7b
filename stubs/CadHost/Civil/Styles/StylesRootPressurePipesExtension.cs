// Stand-in of the civil styles: the pressure pipe style collections, reached through the root of styles.

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public static partial class StylesRootPressurePipesExtension
    {
        public static PressureAppurtenanceStyleCollection GetPressureAppurtenanceStyles(StylesRoot root) => root.Get<PressureAppurtenanceStyleCollection>();
        public static PressureFittingStyleCollection GetPressureFittingStyles(StylesRoot root) => root.Get<PressureFittingStyleCollection>();
        public static PressurePipeStyleCollection GetPressurePipeStyles(StylesRoot root) => root.Get<PressurePipeStyleCollection>();
    }
}
