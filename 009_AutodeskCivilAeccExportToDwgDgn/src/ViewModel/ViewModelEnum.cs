namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    /// <summary>
    /// The options that the export window offers; settings keep them as numbers.
    /// </summary>
    public class ViewModelEnum
    {
        public enum ExportFileType { ExAutoCAD, ExDgn }

        /// <summary>0 for V7, 1 for V8, as TalneZo.exe reads SelectedDgnVersion.</summary>
        public enum DgnVersion { V7, V8 }

        public enum DgnConversionUnits { Master, Sub }

        public enum AcadColorBookRemapOption { UseAcadColorIndex, UseAcadColorBookColor, UseRgbColor }

        public enum ExportFeatureLineType { ExportAs3D, ExportAs2D }

        /// <summary>What the conversion does with the drawing's xrefs; NoDetach keeps them attached.</summary>
        public enum XREFOption { Ignore, NoDetach }
    }
}
