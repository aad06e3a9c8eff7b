// Stand-in of the civil drawing settings: the format of grades (precision, and percent or another form).

namespace Autodesk.Civil.Settings
{
    public partial class SettingsGradeFormat : SettingsFormat
    {
        internal SettingsGradeFormat(int precision) : base(precision) { }
        public SettingsProperty<GradeFormatType> Format { get; } = new SettingsProperty<GradeFormatType>(GradeFormatType.Percent);
    }
}
