using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities
{
    /// <summary>
    /// Looks at the civil objects of a drawing before its model space is exported: parcels send the
    /// export through the EXPORTC3DDRAWING command; before the object explode, the COGO points
    /// (which it does not explode) are exploded.
    /// </summary>
    class HandleC3DEntBeforeExport
    {
        private readonly Database m_db;

        public HandleC3DEntBeforeExport(Database db)
        {
            m_db = db;
        }

        public bool HasParcel()
        {
            using (Transaction trans = m_db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)trans.GetObject(m_db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in model)
                {
                    if (id.ObjectClass.DxfName == "AECC_PARCEL")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void DoExport()
        {
            new HandleCogoEntAfterExport(m_db).ExplodeAndEraseCogoPoints();
        }
    }
}
