// Stand-in of the civil drawing settings: the abbreviations that labels and inputs use (left and right).

namespace Autodesk.Civil.Settings
{
    public partial class SettingsAbbreviation
    {
        internal SettingsAbbreviation() { }
        public SettingsAbbreviationGeneral GeneralText { get; } = new SettingsAbbreviationGeneral();
    }

    public partial class SettingsAbbreviationGeneral
    {
        internal SettingsAbbreviationGeneral() { }
        public string Left { get; set; } = "L";
        public string Right { get; set; } = "R";
    }
}
