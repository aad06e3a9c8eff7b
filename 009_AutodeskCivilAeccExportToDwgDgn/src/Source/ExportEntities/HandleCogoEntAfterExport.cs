/*
 * Finds objects whose DXF class is AECC_COGO_POINT in every block table record of a database and
 * explodes them in one transaction. GetDBObjectCol scans once per instance, so HasCogoPoint and
 * ExplodeAndEraseCogoPoints share the collected ids. The explode step locks AcApi.CurDoc and hands
 * each id to Utils.ExplodeEntityAtCurDB, so the database must belong to the current document, as
 * when TryToRemoveC3DEntities reopens the exported copy.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities
{
    class HandleCogoEntAfterExport
    {
        protected Database m_dbCur;
        protected Transaction m_tr;

        private bool getDBObjectColDone = false;
        private ObjectIdCollection dbocCogoPoint = new ObjectIdCollection();

        public HandleCogoEntAfterExport(Database inputDb)
        {
            m_dbCur = inputDb;
            m_tr = null;
        }
        
        private bool IsCogoPoint(ObjectId objId)
        {
            // Null or invalid ids are rejected before ObjectClass is read.
            if (objId == ObjectId.Null || !objId.IsValid)
            {
                return false;
            }
            return objId.ObjectClass.DxfName == "AECC_COGO_POINT";
        }

        private void GetDBObjectCol()
        {
            if (getDBObjectColDone)
            {
                return;
            }
            // The scan reads only each id's class, without opening the entities. The uncommitted
            // transaction just opens the tables.
            getDBObjectColDone = true;
            using (m_tr = m_dbCur.TransactionManager.StartTransaction())
            {
                bool hasCogoPoint = false;
                BlockTable bt = (BlockTable)m_tr.GetObject(m_dbCur.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId btrId in bt)
                {
                    BlockTableRecord btr = (BlockTableRecord)m_tr.GetObject(btrId, OpenMode.ForRead);
                    foreach (ObjectId objId in btr)
                    {
                        if (IsCogoPoint(objId))
                        {
                            if (!hasCogoPoint)
                            {
                                hasCogoPoint = true;
                                Utils.WriteDebugLog(
                                    string.Format("BlockTableRecord={0} has cogo points.",
                                    btr.Name),
                                    3);
                            }
                            dbocCogoPoint.Add(objId);
                        }
                    }
                }
            }
        }

        public bool ExplodeAndEraseCogoPoints()
        {
            GetDBObjectCol();
            // No lock is taken when there are no cogo points. A true result means the work was
            // attempted, even if the explode then fails and is only logged.
            if (dbocCogoPoint.Count > 0)
            {
                using (AcApi.CurDoc.LockDocument())
                {
                    ExplodeAndEraseCogoPointsImp();
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public bool HasCogoPoint()
        {
            GetDBObjectCol();
            return (dbocCogoPoint.Count > 0);
        }

        protected void ExplodeAndEraseCogoPointsImp()
        {
            try
            {
                // The flag stays set for the whole explode and is cleared in finally, even when
                // the explode throws.
                Utils.SetAeccBaseServicesExportToDwgDgnFlag(true);
                using (m_tr = m_dbCur.TransactionManager.StartTransaction())
                {
                    // Commit runs once after every point is handled. An exception from any point
                    // skips it, so pieces from earlier points are discarded too.
                    ExplodeAndEraseCogoPointArray(dbocCogoPoint, m_tr);
                    m_tr.Commit();
                }
            }
            catch(System.Exception ex)
            {
                Utils.WriteExceptionLog("ExplodeAndEraseCogoPointsImp", ex);
            }
            finally
            {
                Utils.SetAeccBaseServicesExportToDwgDgnFlag(false);
            }
        }

        private static void ExplodeAndEraseCogoPointArray(ObjectIdCollection dbObjIds, Transaction transaction)
        {
            if (dbObjIds == null || dbObjIds.Count == 0)
            {
                return;
            }
            foreach (ObjectId dbObjId in dbObjIds)
            {
                ObjectId blockTableRecordId = ObjectId.Null;
                DBObjectCollection dboc = Utils.ExplodeEntityAtCurDB(dbObjId, ref blockTableRecordId, true);
                // blockTableRecordId is opened as the block table record that
                // receives the pieces, so the helper must set it to a record id.
                BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(blockTableRecordId, OpenMode.ForWrite);
                // Pieces returned by the helper are appended to that record and registered with
                // the transaction. An empty result appends nothing.
                for (int i = 0; i < dboc.Count; i++)
                {
                    Entity ent = (Entity)dboc[i];
                    btr.AppendEntity(ent);
                    transaction.AddNewlyCreatedDBObject(ent, true);
                }
            }
        }
    }
}
