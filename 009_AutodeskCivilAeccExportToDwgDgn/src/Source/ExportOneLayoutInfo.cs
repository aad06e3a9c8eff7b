/*
 * Holds the settings for exporting one layout: source and destination file names, the file of the
 * document being processed, the layout name, whether it is model space, whether the target is DGN,
 * and the DWG save format.
 */
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.AeccUiMgd;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    class ExportOneLayoutInfo
    {
        public string _originalFileName;
        public bool _isModelSpace;
        public bool _isExportedToDgn;
        public string _destDwgFile;
        public string _handlingDocFileName;
        public string _layoutName;
        public ExportSaveFormat _savedDwgFormat;

        /// <summary>
        /// Stores every argument as given, with no checks, so null strings stay null.
        /// </summary>
        public ExportOneLayoutInfo(string originalFileName, bool isModelSpace,
            bool isExportedToDgn, string destDwgFile, string handlingDocFileName, string layoutName,
            ExportSaveFormat savedDwgFormat)
        {
            _originalFileName = originalFileName;
            _isModelSpace = isModelSpace;
            _isExportedToDgn = isExportedToDgn;
            _destDwgFile = destDwgFile;
            _handlingDocFileName = handlingDocFileName;
            _savedDwgFormat = savedDwgFormat;
            _layoutName = layoutName;
        }
    }
}
