namespace Autodesk.Civil.UiCogo.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Civil.UiCogo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AECCCGP_STR_SIDE_ARC {
            get {
                return ResourceManager.GetString("AECCCGP_STR_SIDE_ARC", resourceCulture);
            }
        }

        internal static string AECCCGP_STR_SIDE_LINE {
            get {
                return ResourceManager.GetString("AECCCGP_STR_SIDE_LINE", resourceCulture);
            }
        }

        internal static string AECCCGP_STR_SIDE_POINT {
            get {
                return ResourceManager.GetString("AECCCGP_STR_SIDE_POINT", resourceCulture);
            }
        }

        internal static string AECCCGP_STR_SIDE_SIDESHOT {
            get {
                return ResourceManager.GetString("AECCCGP_STR_SIDE_SIDESHOT", resourceCulture);
            }
        }

        internal static string AECCCGP_STR_TRAVERSE_FILE_UNIT_CONFLICT {
            get {
                return ResourceManager.GetString("AECCCGP_STR_TRAVERSE_FILE_UNIT_CONFLICT", resourceCulture);
            }
        }

        internal static string APPLY_ADJUSTMENT {
            get {
                return ResourceManager.GetString("APPLY_ADJUSTMENT", resourceCulture);
            }
        }

        internal static string APPLY_FAIL {
            get {
                return ResourceManager.GetString("APPLY_FAIL", resourceCulture);
            }
        }

        internal static string APPLY_NO_INTEM {
            get {
                return ResourceManager.GetString("APPLY_NO_INTEM", resourceCulture);
            }
        }

        internal static string APPLY_OK {
            get {
                return ResourceManager.GetString("APPLY_OK", resourceCulture);
            }
        }

        internal static string APPLY_SELECT_AN_ADJUSTMENT {
            get {
                return ResourceManager.GetString("APPLY_SELECT_AN_ADJUSTMENT", resourceCulture);
            }
        }

        internal static string FILE_DLG_FILTER_TRV2 {
            get {
                return ResourceManager.GetString("FILE_DLG_FILTER_TRV2", resourceCulture);
            }
        }

        internal static string MSG_INVALID_TRVX_FILE {
            get {
                return ResourceManager.GetString("MSG_INVALID_TRVX_FILE", resourceCulture);
            }
        }

        internal static string NO_POINT_NUM_IN_DRAWING {
            get {
                return ResourceManager.GetString("NO_POINT_NUM_IN_DRAWING", resourceCulture);
            }
        }

        internal static string STR_ANGULARBALANCE {
            get {
                return ResourceManager.GetString("STR_ANGULARBALANCE", resourceCulture);
            }
        }

        internal static string STR_CLOSURE_DIRECTION_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_CLOSURE_DIRECTION_VALUE_INVALID", resourceCulture);
            }
        }

        internal static string STR_CLOSURE_POINT_IS_INVALID {
            get {
                return ResourceManager.GetString("STR_CLOSURE_POINT_IS_INVALID", resourceCulture);
            }
        }

        internal static string STR_END_POINT_IS_INVALID {
            get {
                return ResourceManager.GetString("STR_END_POINT_IS_INVALID", resourceCulture);
            }
        }

        internal static string STR_END_POINT_NOT_IN_TRAVERSE {
            get {
                return ResourceManager.GetString("STR_END_POINT_NOT_IN_TRAVERSE", resourceCulture);
            }
        }

        internal static string STR_INFINITY {
            get {
                return ResourceManager.GetString("STR_INFINITY", resourceCulture);
            }
        }

        internal static string STR_INPUT {
            get {
                return ResourceManager.GetString("STR_INPUT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_ENTER_OPTION {
            get {
                return ResourceManager.GetString("STR_INVERSE_ENTER_OPTION", resourceCulture);
            }
        }

        internal static string STR_INVERSE_ENTER_TEXT_FOR_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_ENTER_TEXT_FOR_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_A_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_A_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_BACKSIGHT_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_BACKSIGHT_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_CENTER_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_CENTER_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_END_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_END_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_POINT_NEAR_ALIGNMENT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_POINT_NEAR_ALIGNMENT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_INPUT_START_POINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_INPUT_START_POINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_KEYWORD_COGOPOINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_KEYWORD_COGOPOINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_KEYWORD_KEY_IN_TEXT {
            get {
                return ResourceManager.GetString("STR_INVERSE_KEYWORD_KEY_IN_TEXT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_KEYWORD_LOCATION {
            get {
                return ResourceManager.GetString("STR_INVERSE_KEYWORD_LOCATION", resourceCulture);
            }
        }

        internal static string STR_INVERSE_KEYWORD_PICK_GRAPHICALLY {
            get {
                return ResourceManager.GetString("STR_INVERSE_KEYWORD_PICK_GRAPHICALLY", resourceCulture);
            }
        }

        internal static string STR_INVERSE_PICK_ALIGNMENT {
            get {
                return ResourceManager.GetString("STR_INVERSE_PICK_ALIGNMENT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_PICK_COGOPOINT {
            get {
                return ResourceManager.GetString("STR_INVERSE_PICK_COGOPOINT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_PICK_COGOPOINT_REJECTION {
            get {
                return ResourceManager.GetString("STR_INVERSE_PICK_COGOPOINT_REJECTION", resourceCulture);
            }
        }

        internal static string STR_INVERSE_PICK_COORDINATION {
            get {
                return ResourceManager.GetString("STR_INVERSE_PICK_COORDINATION", resourceCulture);
            }
        }

        internal static string STR_INVERSE_SHOULD_PICK_POINT_NEAR_ALIGNMENT {
            get {
                return ResourceManager.GetString("STR_INVERSE_SHOULD_PICK_POINT_NEAR_ALIGNMENT", resourceCulture);
            }
        }

        internal static string STR_INVERSE_YOUR_INPUT_IS_INVALID {
            get {
                return ResourceManager.GetString("STR_INVERSE_YOUR_INPUT_IS_INVALID", resourceCulture);
            }
        }

        internal static string STR_MSG_SAVE_TRAVERSE_TO_NEW_FORMAT {
            get {
                return ResourceManager.GetString("STR_MSG_SAVE_TRAVERSE_TO_NEW_FORMAT", resourceCulture);
            }
        }

        internal static string STR_NE {
            get {
                return ResourceManager.GetString("STR_NE", resourceCulture);
            }
        }

        internal static string STR_OBSERVED_DIRECTION_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_OBSERVED_DIRECTION_VALUE_INVALID", resourceCulture);
            }
        }

        internal static string STR_PICK_A_DIRECTION {
            get {
                return ResourceManager.GetString("STR_PICK_A_DIRECTION", resourceCulture);
            }
        }

        internal static string STR_PICK_CLOSURE_POINT_LOCATION {
            get {
                return ResourceManager.GetString("STR_PICK_CLOSURE_POINT_LOCATION", resourceCulture);
            }
        }

        internal static string STR_PICK_LOCATION_FOR_END_POINT {
            get {
                return ResourceManager.GetString("STR_PICK_LOCATION_FOR_END_POINT", resourceCulture);
            }
        }

        internal static string STR_PICK_LOCATION_FOR_START_POINT {
            get {
                return ResourceManager.GetString("STR_PICK_LOCATION_FOR_START_POINT", resourceCulture);
            }
        }

        internal static string STR_POINTNUMBER {
            get {
                return ResourceManager.GetString("STR_POINTNUMBER", resourceCulture);
            }
        }

        internal static string STR_REPORT_ADJUSTED_TRAVERSE {
            get {
                return ResourceManager.GetString("STR_REPORT_ADJUSTED_TRAVERSE", resourceCulture);
            }
        }

        internal static string STR_REPORT_ADJUSTMENT_METHOD {
            get {
                return ResourceManager.GetString("STR_REPORT_ADJUSTMENT_METHOD", resourceCulture);
            }
        }

        internal static string STR_REPORT_ADJUSTMENT_METHOD_APPLIED {
            get {
                return ResourceManager.GetString("STR_REPORT_ADJUSTMENT_METHOD_APPLIED", resourceCulture);
            }
        }

        internal static string STR_REPORT_ANGULAR_BALANCE {
            get {
                return ResourceManager.GetString("STR_REPORT_ANGULAR_BALANCE", resourceCulture);
            }
        }

        internal static string STR_REPORT_ANGULAR_MISCLOSURE {
            get {
                return ResourceManager.GetString("STR_REPORT_ANGULAR_MISCLOSURE", resourceCulture);
            }
        }

        internal static string STR_REPORT_AREA {
            get {
                return ResourceManager.GetString("STR_REPORT_AREA", resourceCulture);
            }
        }

        internal static string STR_REPORT_BACKSIGHT_DIRECTION {
            get {
                return ResourceManager.GetString("STR_REPORT_BACKSIGHT_DIRECTION", resourceCulture);
            }
        }

        internal static string STR_REPORT_BEARING {
            get {
                return ResourceManager.GetString("STR_REPORT_BEARING", resourceCulture);
            }
        }

        internal static string STR_REPORT_CHECKED {
            get {
                return ResourceManager.GetString("STR_REPORT_CHECKED", resourceCulture);
            }
        }

        internal static string STR_REPORT_CLIENT {
            get {
                return ResourceManager.GetString("STR_REPORT_CLIENT", resourceCulture);
            }
        }

        internal static string STR_REPORT_CLOSURE_DIRECTION {
            get {
                return ResourceManager.GetString("STR_REPORT_CLOSURE_DIRECTION", resourceCulture);
            }
        }

        internal static string STR_REPORT_DELTA_ANGLE {
            get {
                return ResourceManager.GetString("STR_REPORT_DELTA_ANGLE", resourceCulture);
            }
        }

        internal static string STR_REPORT_DELTA_DISTANCE {
            get {
                return ResourceManager.GetString("STR_REPORT_DELTA_DISTANCE", resourceCulture);
            }
        }

        internal static string STR_REPORT_DELTA_X {
            get {
                return ResourceManager.GetString("STR_REPORT_DELTA_X", resourceCulture);
            }
        }

        internal static string STR_REPORT_DELTA_Y {
            get {
                return ResourceManager.GetString("STR_REPORT_DELTA_Y", resourceCulture);
            }
        }

        internal static string STR_REPORT_DIALOG_FILTER {
            get {
                return ResourceManager.GetString("STR_REPORT_DIALOG_FILTER", resourceCulture);
            }
        }

        internal static string STR_REPORT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("STR_REPORT_DIALOG_TITLE", resourceCulture);
            }
        }

        internal static string STR_REPORT_DISTANCE {
            get {
                return ResourceManager.GetString("STR_REPORT_DISTANCE", resourceCulture);
            }
        }

        internal static string STR_REPORT_EASTING {
            get {
                return ResourceManager.GetString("STR_REPORT_EASTING", resourceCulture);
            }
        }

        internal static string STR_REPORT_END_POINT {
            get {
                return ResourceManager.GetString("STR_REPORT_END_POINT", resourceCulture);
            }
        }

        internal static string STR_REPORT_ENDING_POINT {
            get {
                return ResourceManager.GetString("STR_REPORT_ENDING_POINT", resourceCulture);
            }
        }

        internal static string STR_REPORT_ERROR_DIRECTION {
            get {
                return ResourceManager.GetString("STR_REPORT_ERROR_DIRECTION", resourceCulture);
            }
        }

        internal static string STR_REPORT_ERROR_DISTANCE {
            get {
                return ResourceManager.GetString("STR_REPORT_ERROR_DISTANCE", resourceCulture);
            }
        }

        internal static string STR_REPORT_H1 {
            get {
                return ResourceManager.GetString("STR_REPORT_H1", resourceCulture);
            }
        }

        internal static string STR_REPORT_H2_ADJUSTMENT_STATISTICS {
            get {
                return ResourceManager.GetString("STR_REPORT_H2_ADJUSTMENT_STATISTICS", resourceCulture);
            }
        }

        internal static string STR_REPORT_H2_CLOSURE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_REPORT_H2_CLOSURE_SUMMARY", resourceCulture);
            }
        }

        internal static string STR_REPORT_H2_TRAVERSE {
            get {
                return ResourceManager.GetString("STR_REPORT_H2_TRAVERSE", resourceCulture);
            }
        }

        internal static string STR_REPORT_IMAGE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_IMAGE_DESCRIPTION", resourceCulture);
            }
        }

        internal static string STR_REPORT_METHOD {
            get {
                return ResourceManager.GetString("STR_REPORT_METHOD", resourceCulture);
            }
        }

        internal static string STR_REPORT_NA {
            get {
                return ResourceManager.GetString("STR_REPORT_NA", resourceCulture);
            }
        }

        internal static string STR_REPORT_NORTHING {
            get {
                return ResourceManager.GetString("STR_REPORT_NORTHING", resourceCulture);
            }
        }

        internal static string STR_REPORT_OCCUPIED_POINT {
            get {
                return ResourceManager.GetString("STR_REPORT_OCCUPIED_POINT", resourceCulture);
            }
        }

        internal static string STR_REPORT_PERIMETER {
            get {
                return ResourceManager.GetString("STR_REPORT_PERIMETER", resourceCulture);
            }
        }

        internal static string STR_REPORT_POINT_OF_CLOSURE {
            get {
                return ResourceManager.GetString("STR_REPORT_POINT_OF_CLOSURE", resourceCulture);
            }
        }

        internal static string STR_REPORT_PRECISION {
            get {
                return ResourceManager.GetString("STR_REPORT_PRECISION", resourceCulture);
            }
        }

        internal static string STR_REPORT_PREPARED_BY {
            get {
                return ResourceManager.GetString("STR_REPORT_PREPARED_BY", resourceCulture);
            }
        }

        internal static string STR_REPORT_ROTATION {
            get {
                return ResourceManager.GetString("STR_REPORT_ROTATION", resourceCulture);
            }
        }

        internal static string STR_REPORT_SCALE {
            get {
                return ResourceManager.GetString("STR_REPORT_SCALE", resourceCulture);
            }
        }

        internal static string STR_REPORT_SIDE {
            get {
                return ResourceManager.GetString("STR_REPORT_SIDE", resourceCulture);
            }
        }

        internal static string STR_REPORT_START_POINT {
            get {
                return ResourceManager.GetString("STR_REPORT_START_POINT", resourceCulture);
            }
        }

        internal static string STR_REPORT_TITLE {
            get {
                return ResourceManager.GetString("STR_REPORT_TITLE", resourceCulture);
            }
        }

        internal static string STR_REPORT_TRAVERSE {
            get {
                return ResourceManager.GetString("STR_REPORT_TRAVERSE", resourceCulture);
            }
        }

        internal static string STR_REPORT_UNCHECKED {
            get {
                return ResourceManager.GetString("STR_REPORT_UNCHECKED", resourceCulture);
            }
        }

        internal static string STR_START_POINT_IS_INVALID {
            get {
                return ResourceManager.GetString("STR_START_POINT_IS_INVALID", resourceCulture);
            }
        }

        internal static string STR_START_POINT_NOT_IN_TRAVERSE {
            get {
                return ResourceManager.GetString("STR_START_POINT_NOT_IN_TRAVERSE", resourceCulture);
            }
        }

        internal static string STR_SUBSET_HAS_LESS_THAN_3_ITEMS {
            get {
                return ResourceManager.GetString("STR_SUBSET_HAS_LESS_THAN_3_ITEMS", resourceCulture);
            }
        }

        internal static string STR_TRAVERSE_SELECTION_DIALOG_FILTER_ALLFILES {
            get {
                return ResourceManager.GetString("STR_TRAVERSE_SELECTION_DIALOG_FILTER_ALLFILES", resourceCulture);
            }
        }

        internal static string TITLE_IMPORT_TRVX_FILE {
            get {
                return ResourceManager.GetString("TITLE_IMPORT_TRVX_FILE", resourceCulture);
            }
        }

        internal static string TITLE_SAVE_TO_NEW_FORMAT {
            get {
                return ResourceManager.GetString("TITLE_SAVE_TO_NEW_FORMAT", resourceCulture);
            }
        }

        internal static string TRVS_LESS_POINTS {
            get {
                return ResourceManager.GetString("TRVS_LESS_POINTS", resourceCulture);
            }
        }
    }
}
