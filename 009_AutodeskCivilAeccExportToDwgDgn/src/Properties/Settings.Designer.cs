namespace Autodesk.Civil.AeccExportToDwgDgn.Properties
{
    /// <summary>The export options kept between sessions (read and written by ExportSettingsViewModel).</summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public int DgnFileFormat { get => (int)this["DgnFileFormat"]; set => this["DgnFileFormat"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int DgnConversionUnit { get => (int)this["DgnConversionUnit"]; set => this["DgnConversionUnit"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string DgnSeedFile { get => (string)this["DgnSeedFile"]; set => this["DgnSeedFile"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("Standard")]
        public string DgnMappingSetup { get => (string)this["DgnMappingSetup"]; set => this["DgnMappingSetup"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool UseMappingTableFile { get => (bool)this["UseMappingTableFile"]; set => this["UseMappingTableFile"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string MappingTableFile { get => (string)this["MappingTableFile"]; set => this["MappingTableFile"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string DwsFile { get => (string)this["DwsFile"]; set => this["DwsFile"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int AcadColorBookRemapOption { get => (int)this["AcadColorBookRemapOption"]; set => this["AcadColorBookRemapOption"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool AssignByLayerProps { get => (bool)this["AssignByLayerProps"]; set => this["AssignByLayerProps"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool RemapColorBookToIndexChecked { get => (bool)this["RemapColorBookToIndexChecked"]; set => this["RemapColorBookToIndexChecked"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("33")]
        public int DwgFileFormat { get => (int)this["DwgFileFormat"]; set => this["DwgFileFormat"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool ExportFeatureLineAs3D { get => (bool)this["ExportFeatureLineAs3D"]; set => this["ExportFeatureLineAs3D"] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("1.25")]
        public double LabelBackgroudScaleFactor { get => (double)this["LabelBackgroudScaleFactor"]; set => this["LabelBackgroudScaleFactor"] = value; }
    }
}
