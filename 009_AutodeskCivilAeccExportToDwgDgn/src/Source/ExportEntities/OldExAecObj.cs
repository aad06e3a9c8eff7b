using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities
{
    /// <summary>
    /// The older way of export: explodes each civil object of the current drawing's model space into
    /// plain objects (as the object explode command does), leaving the xrefs as they are.
    /// </summary>
    static class OldExAecObj
    {
        internal static void DoAecObjExport(ViewModelEnum.XREFOption xrefOption)
        {
            Database db = AcApi.CurDatabase;
            using (AcApi.CurDoc.LockDocument())
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in model)
                {
                    if (id.ObjectClass.DxfName.StartsWith("AECC_"))
                    {
                        HandleAeccEntities.ExplodeAndEraseEnt(trans, (Entity)trans.GetObject(id, OpenMode.ForWrite));
                    }
                }
                trans.Commit();
            }
        }
    }
}
