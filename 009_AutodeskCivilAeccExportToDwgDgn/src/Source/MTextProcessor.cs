using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    /// <summary>
    /// Mends the MTexts that the layout export engine made of the layout's texts and labels: their
    /// background masks take the label background scale factor of the settings.
    /// </summary>
    class MTextProcessor
    {
        /// <summary>The MTexts mended in the layout exported last.</summary>
        private static readonly List<Handle> _c3dExportToDwgMTextInfo = new List<Handle>();

        internal static void DeleteC3DExportToDwgMTextInfo()
        {
            _c3dExportToDwgMTextInfo.Clear();
        }

        internal void HandleMTextsAfterExportLayout(Database db)
        {
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in model)
                {
                    MText mText = trans.GetObject(id, OpenMode.ForRead) as MText;
                    if (mText != null && mText.BackgroundFill)
                    {
                        mText.UpgradeOpen();
                        mText.BackgroundScaleFactor = Properties.Settings.Default.LabelBackgroudScaleFactor;
                        _c3dExportToDwgMTextInfo.Add(mText.Handle);
                    }
                }
                trans.Commit();
            }
        }
    }
}
