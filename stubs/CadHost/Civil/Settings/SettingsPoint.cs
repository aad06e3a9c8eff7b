// Stand-in of the civil point settings: the styles that new COGO points take (the stand-in has no styles: null ids).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsPoint
    {
        internal SettingsPoint() { }
        public SettingsPointStyles Styles { get; } = new SettingsPointStyles();
    }

    public partial class SettingsPointStyles
    {
        internal SettingsPointStyles() { }
        public SettingsProperty<ObjectId> PointStyleId { get; } = new SettingsProperty<ObjectId>(ObjectId.Null);
        public SettingsProperty<ObjectId> PointLabelStyleId { get; } = new SettingsProperty<ObjectId>(ObjectId.Null);
    }
}
