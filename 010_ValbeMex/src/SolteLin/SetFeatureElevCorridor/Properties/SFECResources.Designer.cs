namespace SolteLin.SetFeatureElevCorridor.Properties {
    using System.CodeDom.Compiler;
    using System.Diagnostics;

    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    [ GeneratedCode ( "System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0" )]
    [ DebuggerNonUserCode ]
    internal class SFECResources {
        
        private static ResourceManager resourceMan;
	    
        private static CultureInfo resourceCulture;

        internal SFECResources () {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if ((SFECResources.resourceMan == null))
                {
                    ResourceManager temp = new ResourceManager("SolteLin.SetFeatureElevCorridor.Properties.SFECResources", typeof(SFECResources).Assembly);
                    SFECResources.resourceMan = temp;
                }
                return SFECResources.resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return SFECResources.resourceCulture;
            }
            set {
                SFECResources.resourceCulture = value;
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_BTN_CANCEL
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_BTN_CANCEL", resourceCulture);
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_BTN_HELP
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_BTN_HELP", resourceCulture);
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_BTN_OK
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_BTN_OK", resourceCulture);
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_DESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_DESCRIPTION", resourceCulture);
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_NAME
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_LISTVIEW_HEADER_NAME", resourceCulture);
            }
        }

        internal static string STR_CORRIDOR_SELECTOR_TITLE
        {
            get
            {
                return ResourceManager.GetString("STR_CORRIDOR_SELECTOR_TITLE", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_ASK_CORRIDOR_BEFORE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_ASK_CORRIDOR_BEFORE_POINT", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_ASK_CORRIDOR_FEATURE_LINE_BEFORE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_ASK_CORRIDOR_FEATURE_LINE_BEFORE_POINT", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_ASK_FEATURE_LINE_BEFORE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_ASK_FEATURE_LINE_BEFORE_POINT", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_ASK_POINT_FOR_CALCULATE_BEFORE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_ASK_POINT_FOR_CALCULATE_BEFORE_POINT", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_ASK_POINT_ON_BASE_FEATURE_LINE_BEFORE_SELECT_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_ASK_POINT_ON_BASE_FEATURE_LINE_BEFORE_SELECT_POINT", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_BASE_FEATURE_LINE_NOT_FOUND
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_BASE_FEATURE_LINE_NOT_FOUND", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_INSERT_POINT_MISSING
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_INSERT_POINT_MISSING", resourceCulture);
            }
        }

        internal static string STR_ERROR_MSG_NO_POINT_ON_CORRIDOR
        {
            get
            {
                return ResourceManager.GetString("STR_ERROR_MSG_NO_POINT_ON_CORRIDOR", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_ELEVATIONPOINT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_ELEVATIONPOINT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_EXIT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_EXIT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_GRADE
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_GRADE", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_INSERT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_INSERT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_NO
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_NO", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_PI
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_PI", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_REFERENCE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_REFERENCE_POINT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_SECOND
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_SECOND", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_SLOPE
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_SLOPE", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_DISPLAY_NAME_YES
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_DISPLAY_NAME_YES", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_ELEVATIONPOINT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_ELEVATIONPOINT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_EXIT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_EXIT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_GRADE
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_GRADE", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_INSERT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_INSERT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_NO
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_NO", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_PI
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_PI", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_REFERENCE_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_REFERENCE_POINT", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_SECOND
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_SECOND", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_SLOPE
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_SLOPE", resourceCulture);
            }
        }

        internal static string STR_KEYWORD_YES
        {
            get
            {
                return ResourceManager.GetString("STR_KEYWORD_YES", resourceCulture);
            }
        }

        internal static string STR_MSG__POINTS_ALREADY_EXIST
        {
            get
            {
                return ResourceManager.GetString("STR_MSG__POINTS_ALREADY_EXIST", resourceCulture);
            }
        }

        internal static string STR_MSG_CANNOT_INSERT
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_CANNOT_INSERT", resourceCulture);
            }
        }

        internal static string STR_MSG_CORRIDOR_OUT_OF_DATE
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_CORRIDOR_OUT_OF_DATE", resourceCulture);
            }
        }

        internal static string STR_MSG_CORRIDOR_SELECTION_NEEDED
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_CORRIDOR_SELECTION_NEEDED", resourceCulture);
            }
        }

        internal static string STR_MSG_ELEVATION_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_ELEVATION_POINT", resourceCulture);
            }
        }

        internal static string STR_MSG_ELEVATION_POINTS
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_ELEVATION_POINTS", resourceCulture);
            }
        }

        internal static string STR_MSG_GRADE
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_GRADE", resourceCulture);
            }
        }

        internal static string STR_MSG_INFINITY
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_INFINITY", resourceCulture);
            }
        }

        internal static string STR_MSG_INSERTED
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_INSERTED", resourceCulture);
            }
        }

        internal static string STR_MSG_NAN
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_NAN", resourceCulture);
            }
        }

        internal static string STR_MSG_NO_CORRIDOR_FEATURE_LINE_FOUND
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_NO_CORRIDOR_FEATURE_LINE_FOUND", resourceCulture);
            }
        }

        internal static string STR_MSG_NO_FEATURE_LINE_FOUND
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_NO_FEATURE_LINE_FOUND", resourceCulture);
            }
        }

        internal static string STR_MSG_P1_ELEV
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_P1_ELEV", resourceCulture);
            }
        }

        internal static string STR_MSG_P2_ELEV
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_P2_ELEV", resourceCulture);
            }
        }

        internal static string STR_MSG_PIS
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_PIS", resourceCulture);
            }
        }

        internal static string STR_MSG_POINT_ELEV
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_POINT_ELEV", resourceCulture);
            }
        }

        internal static string STR_MSG_SELECTED_POINT_NOT_SUPPORTED
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_SELECTED_POINT_NOT_SUPPORTED", resourceCulture);
            }
        }

        internal static string STR_MSG_SLOPE
        {
            get
            {
                return ResourceManager.GetString("STR_MSG_SLOPE", resourceCulture);
            }
        }

        internal static string STR_PICKED_CORRIDOR_DONT_INCLUDE_SECOND_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_PICKED_CORRIDOR_DONT_INCLUDE_SECOND_POINT", resourceCulture);
            }
        }

        internal static string STR_PROMPT_CORRIDOR
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_CORRIDOR", resourceCulture);
            }
        }

        internal static string STR_PROMPT_FIRST_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_FIRST_POINT", resourceCulture);
            }
        }

        internal static string STR_PROMPT_FLCROSSING_INSERT
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_FLCROSSING_INSERT", resourceCulture);
            }
        }

        internal static string STR_PROMPT_GRADE
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_GRADE", resourceCulture);
            }
        }

        internal static string STR_PROMPT_INSERT
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_INSERT", resourceCulture);
            }
        }

        internal static string STR_PROMPT_INSERT_SELECTION_MSG
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_INSERT_SELECTION_MSG", resourceCulture);
            }
        }

        internal static string STR_PROMPT_NO_FEATURE_LINE_BASED_CORRIDOR_SELECT_AGAIN
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_NO_FEATURE_LINE_BASED_CORRIDOR_SELECT_AGAIN", resourceCulture);
            }
        }

        internal static string STR_PROMPT_NOT_CORRIDOR_POINT_SELECT_AGAIN
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_NOT_CORRIDOR_POINT_SELECT_AGAIN", resourceCulture);
            }
        }

        internal static string STR_PROMPT_SECOND_POINT
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_SECOND_POINT", resourceCulture);
            }
        }

        internal static string STR_PROMPT_SELECT_OBJECTS
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_SELECT_OBJECTS", resourceCulture);
            }
        }

        internal static string STR_PROMPT_SLOPE
        {
            get
            {
                return ResourceManager.GetString("STR_PROMPT_SLOPE", resourceCulture);
            }
        }

        internal static string STR_REJECT_MSG_CORRIDOR
        {
            get
            {
                return ResourceManager.GetString("STR_REJECT_MSG_CORRIDOR", resourceCulture);
            }
        }
    }
}
