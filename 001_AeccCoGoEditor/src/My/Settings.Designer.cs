// The editor's settings (My.Settings of the Visual Basic original): accuracies, temporary graphics
// colours, the layers that the traverse is drawn on and the report layout.
using System.Configuration;

namespace AeccCoGoEditor.My
{
    internal sealed class MySettings : ApplicationSettingsBase
    {
        internal static MySettings Default { get; } = (MySettings)Synchronized(new MySettings());

        /// <summary>Reads every setting first: Mono's provider writes a setting never read as empty.</summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                _ = this[property.Name];
            base.Save();
        }

        [UserScopedSetting, DefaultSettingValue("3")] public short iCoordAccu { get => (short)this["iCoordAccu"]; set => this["iCoordAccu"] = value; }
        [UserScopedSetting, DefaultSettingValue("3")] public short iDistAccu { get => (short)this["iDistAccu"]; set => this["iDistAccu"] = value; }
        [UserScopedSetting, DefaultSettingValue("4")] public short iDirectionAccu { get => (short)this["iDirectionAccu"]; set => this["iDirectionAccu"] = value; }
        [UserScopedSetting, DefaultSettingValue("4")] public short iAngleAccu { get => (short)this["iAngleAccu"]; set => this["iAngleAccu"] = value; }
        [UserScopedSetting, DefaultSettingValue("4")] public short TempGraphicsTraverse { get => (short)this["TempGraphicsTraverse"]; set => this["TempGraphicsTraverse"] = value; }
        [UserScopedSetting, DefaultSettingValue("3")] public short TempGraphicsSolution1 { get => (short)this["TempGraphicsSolution1"]; set => this["TempGraphicsSolution1"] = value; }
        [UserScopedSetting, DefaultSettingValue("5")] public short TempGraphicsSolution2 { get => (short)this["TempGraphicsSolution2"]; set => this["TempGraphicsSolution2"] = value; }
        [UserScopedSetting, DefaultSettingValue("6")] public short TempGraphicsSideShots { get => (short)this["TempGraphicsSideShots"]; set => this["TempGraphicsSideShots"] = value; }
        [UserScopedSetting, DefaultSettingValue("2")] public short TempGraphicsChain { get => (short)this["TempGraphicsChain"]; set => this["TempGraphicsChain"] = value; }
        [UserScopedSetting, DefaultSettingValue("1")] public short TempGraphicsPOB { get => (short)this["TempGraphicsPOB"]; set => this["TempGraphicsPOB"] = value; }
        [UserScopedSetting, DefaultSettingValue("1")] public short TempGraphicsCurrentSide { get => (short)this["TempGraphicsCurrentSide"]; set => this["TempGraphicsCurrentSide"] = value; }
        [UserScopedSetting, DefaultSettingValue("3")] public short TempGraphicsPOC { get => (short)this["TempGraphicsPOC"]; set => this["TempGraphicsPOC"] = value; }
        [UserScopedSetting, DefaultSettingValue("3")] public short TempGraphicsBalance { get => (short)this["TempGraphicsBalance"]; set => this["TempGraphicsBalance"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool DrawChain { get => (bool)this["DrawChain"]; set => this["DrawChain"] = value; }
        [UserScopedSetting, DefaultSettingValue("True")] public bool DrawTraverse { get => (bool)this["DrawTraverse"]; set => this["DrawTraverse"] = value; }
        [UserScopedSetting, DefaultSettingValue("True")] public bool DrawSideShot { get => (bool)this["DrawSideShot"]; set => this["DrawSideShot"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")] public string ChainLayer { get => (string)this["ChainLayer"]; set => this["ChainLayer"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")] public string TraverseLayer { get => (string)this["TraverseLayer"]; set => this["TraverseLayer"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")] public string SideShotLayer { get => (string)this["SideShotLayer"]; set => this["SideShotLayer"] = value; }
        [UserScopedSetting, DefaultSettingValue("Traverse Report")] public string ReportTitle { get => (string)this["ReportTitle"]; set => this["ReportTitle"] = value; }
        [UserScopedSetting, DefaultSettingValue("1,2,3,4,5")] public string ReportSections { get => (string)this["ReportSections"]; set => this["ReportSections"] = value; }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings => MySettings.Default;
    }
}
