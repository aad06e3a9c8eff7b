// The settings that the part reads (the designer file was missing): application settings kept per user.
namespace AeccSurveyX.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Background_Color {
            get {
                return ((global::System.Drawing.Color)(this["Background_Color"]));
            }
            set {
                this["Background_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color BaseLine_Color {
            get {
                return ((global::System.Drawing.Color)(this["BaseLine_Color"]));
            }
            set {
                this["BaseLine_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color BasePt_ID_Color {
            get {
                return ((global::System.Drawing.Color)(this["BasePt_ID_Color"]));
            }
            set {
                this["BasePt_ID_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color BasePt_Pt_Color {
            get {
                return ((global::System.Drawing.Color)(this["BasePt_Pt_Color"]));
            }
            set {
                this["BasePt_Pt_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color CP_ID_Color {
            get {
                return ((global::System.Drawing.Color)(this["CP_ID_Color"]));
            }
            set {
                this["CP_ID_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color CP_Pt_Color {
            get {
                return ((global::System.Drawing.Color)(this["CP_Pt_Color"]));
            }
            set {
                this["CP_Pt_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color NCP_ID_Color {
            get {
                return ((global::System.Drawing.Color)(this["NCP_ID_Color"]));
            }
            set {
                this["NCP_ID_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color NCP_Pt_Color {
            get {
                return ((global::System.Drawing.Color)(this["NCP_Pt_Color"]));
            }
            set {
                this["NCP_Pt_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color NetworkLine_Color {
            get {
                return ((global::System.Drawing.Color)(this["NetworkLine_Color"]));
            }
            set {
                this["NetworkLine_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color Angle_Color {
            get {
                return ((global::System.Drawing.Color)(this["Angle_Color"]));
            }
            set {
                this["Angle_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public global::System.Drawing.Color ParcelSegment_Color {
            get {
                return ((global::System.Drawing.Color)(this["ParcelSegment_Color"]));
            }
            set {
                this["ParcelSegment_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font BasePt_ID_Font {
            get {
                return ((global::System.Drawing.Font)(this["BasePt_ID_Font"]));
            }
            set {
                this["BasePt_ID_Font"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font CP_ID_Font {
            get {
                return ((global::System.Drawing.Font)(this["CP_ID_Font"]));
            }
            set {
                this["CP_ID_Font"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font NCP_ID_Font {
            get {
                return ((global::System.Drawing.Font)(this["NCP_ID_Font"]));
            }
            set {
                this["NCP_ID_Font"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Angle_Show {
            get {
                return ((bool)(this["Angle_Show"]));
            }
            set {
                this["Angle_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaseLine_Show {
            get {
                return ((bool)(this["BaseLine_Show"]));
            }
            set {
                this["BaseLine_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BasePt_ID_Show {
            get {
                return ((bool)(this["BasePt_ID_Show"]));
            }
            set {
                this["BasePt_ID_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BasePt_Pt_Show {
            get {
                return ((bool)(this["BasePt_Pt_Show"]));
            }
            set {
                this["BasePt_Pt_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CP_ID_Show {
            get {
                return ((bool)(this["CP_ID_Show"]));
            }
            set {
                this["CP_ID_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CP_Pt_Show {
            get {
                return ((bool)(this["CP_Pt_Show"]));
            }
            set {
                this["CP_Pt_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NCP_ID_Show {
            get {
                return ((bool)(this["NCP_ID_Show"]));
            }
            set {
                this["NCP_ID_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NCP_Pt_Show {
            get {
                return ((bool)(this["NCP_Pt_Show"]));
            }
            set {
                this["NCP_Pt_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NetworkLine_Show {
            get {
                return ((bool)(this["NetworkLine_Show"]));
            }
            set {
                this["NetworkLine_Show"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint BasePt_Pt_Glyph {
            get {
                return ((uint)(this["BasePt_Pt_Glyph"]));
            }
            set {
                this["BasePt_Pt_Glyph"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint CP_Pt_Glyph {
            get {
                return ((uint)(this["CP_Pt_Glyph"]));
            }
            set {
                this["CP_Pt_Glyph"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint NCP_Pt_Glyph {
            get {
                return ((uint)(this["NCP_Pt_Glyph"]));
            }
            set {
                this["NCP_Pt_Glyph"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public float BasePt_Pt_Size {
            get {
                return ((float)(this["BasePt_Pt_Size"]));
            }
            set {
                this["BasePt_Pt_Size"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public float CP_Pt_Size {
            get {
                return ((float)(this["CP_Pt_Size"]));
            }
            set {
                this["CP_Pt_Size"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public float NCP_Pt_Size {
            get {
                return ((float)(this["NCP_Pt_Size"]));
            }
            set {
                this["NCP_Pt_Size"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public float BasePt_ID_Loc {
            get {
                return ((float)(this["BasePt_ID_Loc"]));
            }
            set {
                this["BasePt_ID_Loc"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5, 5")]
        public global::System.Drawing.Size CP_ID_Loc {
            get {
                return ((global::System.Drawing.Size)(this["CP_ID_Loc"]));
            }
            set {
                this["CP_ID_Loc"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5, 5")]
        public global::System.Drawing.Size NCP_ID_Loc {
            get {
                return ((global::System.Drawing.Size)(this["NCP_ID_Loc"]));
            }
            set {
                this["NCP_ID_Loc"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float BaseLine_LineWidth {
            get {
                return ((float)(this["BaseLine_LineWidth"]));
            }
            set {
                this["BaseLine_LineWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float BasePt_ID_LineWidth {
            get {
                return ((float)(this["BasePt_ID_LineWidth"]));
            }
            set {
                this["BasePt_ID_LineWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float BasePt_Pt_LineWidth {
            get {
                return ((float)(this["BasePt_Pt_LineWidth"]));
            }
            set {
                this["BasePt_Pt_LineWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public double ParcelSegment_LineWidth {
            get {
                return ((double)(this["ParcelSegment_LineWidth"]));
            }
            set {
                this["ParcelSegment_LineWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public uint Unit_Distance {
            get {
                return ((uint)(this["Unit_Distance"]));
            }
            set {
                this["Unit_Distance"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int Precision_Distance {
            get {
                return ((int)(this["Precision_Distance"]));
            }
            set {
                this["Precision_Distance"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Polyline2D {
            get {
                return ((bool)(this["Polyline2D"]));
            }
            set {
                this["Polyline2D"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Polyline3D {
            get {
                return ((bool)(this["Polyline3D"]));
            }
            set {
                this["Polyline3D"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FeatureLine {
            get {
                return ((bool)(this["FeatureLine"]));
            }
            set {
                this["FeatureLine"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SurveyFigure {
            get {
                return ((bool)(this["SurveyFigure"]));
            }
            set {
                this["SurveyFigure"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Name {
            get {
                return ((bool)(this["Name"]));
            }
            set {
                this["Name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Description {
            get {
                return ((bool)(this["Description"]));
            }
            set {
                this["Description"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Elevations {
            get {
                return ((bool)(this["Elevations"]));
            }
            set {
                this["Elevations"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Slope {
            get {
                return ((bool)(this["Slope"]));
            }
            set {
                this["Slope"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SlopeArrow {
            get {
                return ((bool)(this["SlopeArrow"]));
            }
            set {
                this["SlopeArrow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Direction {
            get {
                return ((bool)(this["Direction"]));
            }
            set {
                this["Direction"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Distance2D {
            get {
                return ((bool)(this["Distance2D"]));
            }
            set {
                this["Distance2D"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Distance3D {
            get {
                return ((bool)(this["Distance3D"]));
            }
            set {
                this["Distance3D"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Delta {
            get {
                return ((bool)(this["Delta"]));
            }
            set {
                this["Delta"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Radius {
            get {
                return ((bool)(this["Radius"]));
            }
            set {
                this["Radius"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaskLabels {
            get {
                return ((bool)(this["MaskLabels"]));
            }
            set {
                this["MaskLabels"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SizeType {
            get {
                return ((int)(this["SizeType"]));
            }
            set {
                this["SizeType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.25")]
        public double TextHeight {
            get {
                return ((double)(this["TextHeight"]));
            }
            set {
                this["TextHeight"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.5")]
        public double FixedHeight {
            get {
                return ((double)(this["FixedHeight"]));
            }
            set {
                this["FixedHeight"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.02")]
        public double ScreenHeight {
            get {
                return ((double)(this["ScreenHeight"]));
            }
            set {
                this["ScreenHeight"] = value;
            }
        }
    }
}
