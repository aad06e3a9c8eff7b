namespace Autodesk.Civil.Cogo.Traverse.Properties
{
    /// <summary>The names of the adjustment rules, from Resources.resx.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Autodesk.Civil.Cogo.Traverse.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AdjustmentCompass => ResourceManager.GetString("AdjustmentCompass", Culture);
        internal static string AdjustmentTransit => ResourceManager.GetString("AdjustmentTransit", Culture);
        internal static string AdjustmentCrandall => ResourceManager.GetString("AdjustmentCrandall", Culture);
        internal static string AdjustmentGrantLine => ResourceManager.GetString("AdjustmentGrantLine", Culture);
        internal static string AngularBalance => ResourceManager.GetString("AngularBalance", Culture);
    }
}
