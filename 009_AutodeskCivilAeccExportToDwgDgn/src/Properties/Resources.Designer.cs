namespace Autodesk.Civil.AeccExportToDwgDgn.Properties
{
    /// <summary>The strings of the export window, its lists and its progress.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Autodesk.Civil.AeccExportToDwgDgn.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string DGNConversionUnitsMaster => ResourceManager.GetString("DGNConversionUnitsMaster", Culture);
        internal static string DGNConversionUnitsSub => ResourceManager.GetString("DGNConversionUnitsSub", Culture);
        internal static string DGNMappingSetupStandard => ResourceManager.GetString("DGNMappingSetupStandard", Culture);
        internal static string DGNVersionV7 => ResourceManager.GetString("DGNVersionV7", Culture);
        internal static string DGNVersionV8 => ResourceManager.GetString("DGNVersionV8", Culture);
        internal static string DWGVersion2000 => ResourceManager.GetString("DWGVersion2000", Culture);
        internal static string DWGVersion2004 => ResourceManager.GetString("DWGVersion2004", Culture);
        internal static string DWGVersion2007 => ResourceManager.GetString("DWGVersion2007", Culture);
        internal static string DWGVersion2010 => ResourceManager.GetString("DWGVersion2010", Culture);
        internal static string DWGVersion2013 => ResourceManager.GetString("DWGVersion2013", Culture);
        internal static string DWGVersion2018 => ResourceManager.GetString("DWGVersion2018", Culture);
        internal static string DWGVersionCurrent => ResourceManager.GetString("DWGVersionCurrent", Culture);
        internal static string ExportAs2D => ResourceManager.GetString("ExportAs2D", Culture);
        internal static string ExportAs3D => ResourceManager.GetString("ExportAs3D", Culture);
        internal static string ExportFailInfo => ResourceManager.GetString("ExportFailInfo", Culture);
        internal static string ExportFileTypeDGN => ResourceManager.GetString("ExportFileTypeDGN", Culture);
        internal static string ExportFileTypeDWG => ResourceManager.GetString("ExportFileTypeDWG", Culture);
        internal static string ExportedFilesInfo => ResourceManager.GetString("ExportedFilesInfo", Culture);
        internal static string ProgressingFileInfo => ResourceManager.GetString("ProgressingFileInfo", Culture);
        internal static string STRING_USE_ACAD_COLOR_BOOK_COLOR => ResourceManager.GetString("STRING_USE_ACAD_COLOR_BOOK_COLOR", Culture);
        internal static string STRING_USE_ACAD_COLOR_INDEX => ResourceManager.GetString("STRING_USE_ACAD_COLOR_INDEX", Culture);
        internal static string STRING_USE_RGB_COLOR => ResourceManager.GetString("STRING_USE_RGB_COLOR", Culture);
        internal static string TaskDialogSourceFolderContentText => ResourceManager.GetString("TaskDialogSourceFolderContentText", Culture);
    }
}
