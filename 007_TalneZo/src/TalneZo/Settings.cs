namespace TalneZo
{
    /// <summary>The options of TalneZo.exe.config.</summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>Runs the second CAD program once more on the DGN written (child mode B).</summary>
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool RunMicroStationConnectSecondTime => (bool)this["RunMicroStationConnectSecondTime"];

        /// <summary>How long the second run leaves the program open on the DGN before it quits.</summary>
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int MSSecondRunWaitSeconds => (int)this["MSSecondRunWaitSeconds"];
    }
}
