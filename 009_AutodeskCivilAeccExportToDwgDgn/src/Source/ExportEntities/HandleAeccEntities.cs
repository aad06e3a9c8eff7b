/*
 * Strips Civil 3D objects from an exported drawing. Every entity whose DXF class name starts with
 * AECC_ in any block table record is queued for erasure, together with the Root and AEC_VARS
 * entries of the named objects dictionary; MLeaders are also queued for exploding when
 * explodeMLeader is set. GetDBObjectCol collects these ids once per instance, and both
 * HasC3DEntities and DeleteC3DEntities reuse that result, while EraseDBObjs erases and explodes in
 * one committed transaction. TryToRemoveC3DEntities drives the pass on a temporary copy of an
 * exported file: it explodes cogo points, detaches xrefs, deletes, then saves a new copy and
 * returns its path through dwgFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities
{
    class HandleAeccEntities
    {
        /// <summary>
        /// Decides whether GetDBObjectCol queues MLeaders in objidsMLeader. It is fixed at
        /// construction.
        /// </summary>
        protected bool m_explodeMLeader;
        // C3D entities to be deleted.
        private readonly List<ObjectId> objidsTobeDeleted = new List<ObjectId>();
        // only set when explodeMLeder is true.
        private readonly List<ObjectId> objidsMLeader = new List<ObjectId>();

        /// <summary>
        /// These fields are shared by GetDBObjectCol and EraseDBObjs. m_tr holds whichever
        /// transaction was started last and is disposed at the end of each using block.
        /// </summary>
        protected BlockTable m_bt;
        protected BlockTableRecord m_btr;
        protected Transaction m_tr;
        protected Database m_dbCur;

        /// <summary>
        /// The flag is set before the scan starts, so the scan runs at most once per instance, even
        /// if it throws.
        /// </summary>
        private bool getDBObjectColDone = false;
        // explodeMLeader must be true for private version output dwg with C3D entities in private release.
        public HandleAeccEntities(Database inputDb, bool explodeMLeader)
        {
            m_explodeMLeader = explodeMLeader;
            if (m_explodeMLeader)
            {
                Utils.WriteDebugLog("explodeMLeader is true.", 3);
            }
            m_dbCur = inputDb;
            m_bt = null;
            m_btr = null;
            m_tr = null;
        }

        /// <summary>
        /// The original export is never modified, because all work happens on a copy. dwgFile is
        /// replaced only when a processed copy has been opened or saved. If the file or its copy is
        /// missing, the method returns with dwgFile unchanged.
        /// </summary>
        public static void TryToRemoveC3DEntities(ref string dwgFile, DwgVersion savedDwgVersion, bool noMoreExport, ref bool needExportAgain)
        {
            try
            {
                if (!File.Exists(dwgFile))
                {
                    return;
                }
                string tempFile = Utils.GetNotExistingTempDwgFile(dwgFile);
                File.Copy(dwgFile, tempFile);
                if (!File.Exists(tempFile))
                {
                    return;
                }
                Database db = Utils.GetDbByReadDwgFile(tempFile);
                if (db != null)
                {
                    try
                    {
                        HandleCogoEntAfterExport hceae = new HandleCogoEntAfterExport(db);
                        // When cogo points remain, the copy is reopened as the current document,
                        // because the cogo explode works on AcApi.CurDatabase and locks the
                        // current document. dwgFile then points at that copy.
                        if (hceae.HasCogoPoint())
                        {
                            Utils.WriteDebugLog("HasCogoPoint after export.", 3);
                            db.Dispose();
                            AcApi.OpenTheDrawingAndSetCurrent(tempFile);
                            dwgFile = tempFile;
                            Utils.SwitchCurDocToModelSpace();
                            HandleCogoEntAfterExport hceaeCur = new HandleCogoEntAfterExport(AcApi.CurDatabase);
                            hceaeCur.ExplodeAndEraseCogoPoints();
                            // With noMoreExport, the exploded drawing is saved as AC1032 to
                            // another temp file and read back, so the deletion below works on a
                            // side database. Otherwise needExportAgain is set for the caller and
                            // the method returns without deleting anything.
                            if (noMoreExport)
                            {
                                Utils.WriteDebugLog("noMoreExport", 3);
                                tempFile = Utils.GetNotExistingTempDwgFile(dwgFile);
                                AcApi.CurDatabase.SaveAs(tempFile, DwgVersion.AC1032);
                                db = Utils.GetDbByReadDwgFile(tempFile);
                            }
                            else
                            {
                                needExportAgain = true;
                                return;
                            }
                        }
                        bool detachedXref = false;
                        // Xrefs are detached unless the view model's option is NoDetach. The
                        // result alone can trigger the save below, even when no C3D entity was
                        // deleted.
                        if (ExportCommand._viewModel.SelectedXrefOption != Autodesk.Civil.AeccExportToDwgDgn.ViewModel.ViewModelEnum.XREFOption.NoDetach)
                        {
                            detachedXref = Utils.DetachDBXrefs(db);
                        }
                        // MLeaders are exploded too when DGN output is chosen with MicroStation
                        // installed. For example, an AC1024 target gives true, while an AC1027 DWG
                        // target without DGN keeps its MLeaders.
                        bool isPrivateVersionOutputingDgn = Utils.IsMicroStationInstalled && (ExportCommand._viewModel.SelectedExportFileType == Autodesk.Civil.AeccExportToDwgDgn.ViewModel.ViewModelEnum.ExportFileType.ExDgn);

                        // explode must when dwg is exported as dwg2010 or lower version.
                        HandleAeccEntities hae = new HandleAeccEntities(db, isPrivateVersionOutputingDgn || savedDwgVersion <= DwgVersion.AC1024);
                        bool deletedSomeC3DEnt = hae.DeleteC3DEntities();
                        // Nothing is saved when neither a deletion nor a detach happened, and
                        // dwgFile then stays as it was.
                        if (deletedSomeC3DEnt || detachedXref)
                        {
                            try
                            {
                                string newDwgFile = Utils.GetNotExistingTempDwgFile(tempFile);
                                // For targets older than AC1032, the edited database is saved as
                                // AC1032, read back, and that copy is saved in the target version.
                                // If reading back fails or that save throws, db itself is saved
                                // straight in the target version. Each save gets a new name
                                // derived from tempFile.
                                if (savedDwgVersion < DwgVersion.AC1032)
                                {
                                    db.SaveAs(newDwgFile, DwgVersion.AC1032);
                                    bool overrided = false;
                                    Database tempDb = Utils.GetDbByReadDwgFile(newDwgFile);
                                    if (tempDb != null)
                                    {
                                        try
                                        {
                                            newDwgFile = Utils.GetNotExistingTempDwgFile(tempFile);
                                            tempDb.SaveAs(newDwgFile, savedDwgVersion);
                                        }
                                        catch
                                        {
                                            overrided = true;
                                        }
                                        finally
                                        {
                                            tempDb.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        overrided = true;
                                    }
                                    if (overrided)
                                    {
                                        newDwgFile = Utils.GetNotExistingTempDwgFile(tempFile);
                                        db.SaveAs(newDwgFile, savedDwgVersion);
                                    }
                                }
                                else
                                {
                                    db.SaveAs(newDwgFile, savedDwgVersion);
                                }
                                // dwgFile moves to the last saved file only when no save threw. A
                                // failure is logged and the previous path is kept.
                                dwgFile = newDwgFile;
                            }
                            catch (System.Exception ex)
                            {
                                Utils.WriteExceptionLog("TryToRemoveC3DEntities db.SaveAs", ex);
                            }
                        }
                    }
                    finally
                    {
                        db.Dispose();
                    }
                }
            }
            catch(System.Exception ex)
            {
                Utils.WriteExceptionLog("TryToRemoveC3DEntities", ex);
            }
        }

        protected bool IsAeccObject(DBObject dbObj)
        {
            // Matches on the prefix of the DXF class name; for example, AECC_COGO_POINT matches,
            // while LWPOLYLINE does not.
            return dbObj.ObjectId.ObjectClass.DxfName.StartsWith("AECC_");
        }

        public void GetDBObjectCol()
        {
            // Repeated calls return at once, so the ids from the first scan are reused even if the
            // database changes afterwards.
            if (getDBObjectColDone)
            {
                return;
            }
            getDBObjectColDone = true;
            objidsTobeDeleted.Clear();
            // The transaction is disposed without Commit, because the scan only reads and queues
            // ids. Objects opened through ObjectId.GetObject below rely on it being the top
            // transaction.
            m_tr = m_dbCur.TransactionManager.StartTransaction();
            Entity curEnt = null;
            using (m_tr)
            {
                // first loop to delete the top entities and find the object dictionaries.
                m_bt = (BlockTable)m_tr.GetObject(m_dbCur.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId btrId in m_bt)
                {
                    bool hasC3DEnt = false;
                    m_btr = (BlockTableRecord)m_tr.GetObject(btrId, OpenMode.ForRead);
                    foreach (ObjectId objId in m_btr)
                    {
                        // Each id in a block table record is cast to Entity. An AECC_ object is
                        // queued for erase, and only objects that are not AECC_ are checked as
                        // MLeaders.
                        curEnt = (Entity)objId.GetObject(OpenMode.ForRead);
                        if (curEnt != null && IsAeccObject(curEnt))
                        {
                            objidsTobeDeleted.Add(objId);
                            if (!hasC3DEnt)
                            {
                                hasC3DEnt = true;
                                Utils.WriteDebugLog(string.Format("HandleAeccEntities BlockTableRecord (has C3D entities) = {0}",
                                    m_btr.Name), 3);
                            }
                        }
                        else if (m_explodeMLeader && (curEnt != null))
                        {
                            // explode MLeader for private product.
                            MLeader ml = curEnt as MLeader;
                            if (ml != null)
                            {
                                objidsMLeader.Add(objId);
                            }
                        }
                    }
                }
                try
                {
                    // The dictionary entries are only queued by id here, and the erase happens
                    // later in EraseDBObjs. A failure is only debug-logged, and the ids already
                    // collected from the blocks are kept.
                    DBDictionary dictNOD = m_tr.GetObject(m_dbCur.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    if (dictNOD != null)
                    {
                        // delete root dictionary for C3d entities...
                        if (dictNOD.Contains("Root"))
                        {
                            objidsTobeDeleted.Add(dictNOD.GetAt("Root"));
                        }
                        if (dictNOD.Contains("AEC_VARS"))
                        {
                            objidsTobeDeleted.Add(dictNOD.GetAt("AEC_VARS"));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Utils.WriteExceptionDebugLog("get c3d root", ex);
                }
            }
        }

        public bool HasC3DEntities()
        {
            GetDBObjectCol();
            // This is true when anything is queued, including MLeaders alone; for example, 0 AECC_
            // objects and 2 MLeaders gives 0 + 2 > 0.
            return (objidsTobeDeleted.Count + objidsMLeader.Count) > 0;
        }

        public bool DeleteC3DEntities() 
        {
            GetDBObjectCol();
            Utils.WriteDebugLog(string.Format("DeleteC3DEntities objidsTobeDeleted.Count={0} " +
                "objidsMLeader.Count={1}",
                objidsTobeDeleted.Count, objidsMLeader.Count), 3);
            // Returns true whenever something was queued, even if individual erases or explodes
            // fail, because EraseDBObjs only logs those failures.
            if ((objidsTobeDeleted.Count + objidsMLeader.Count) > 0)
            {
                EraseDBObjs();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every piece takes all of the source entity's layer, linetype, scale, lineweight, color
        /// and transparency, not only by-block values. The pieces go into the block that owns the
        /// entity, opened for write through its BlockId.
        /// </summary>
        public static void ExplodeAndEraseEnt(Transaction transaction, Entity ent)
        {
            if (ent == null)
            {
                return;
            }
            try
            {
                BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(ent.BlockId, OpenMode.ForWrite);
                DBObjectCollection dboc = new DBObjectCollection();
                try
                {
                    ent.Explode(dboc);
                }
                catch(System.Exception ex)
                {
                    Utils.WriteExceptionDebugLog("ExplodeAndEraseEnt ent.Explode ", ex);
                }
                // The entity is erased only when Explode produced pieces, which needs the entity
                // open for write, as EraseDBObjs opens MLeaders. A piece that fails to append is
                // logged when debug logging is on and is skipped.
                if (dboc.Count > 0)
                {
                    foreach (Entity piece in dboc)
                    {
                        if (piece != null)
                        {
                            try
                            {
                                piece.Layer = ent.Layer;
                                piece.LayerId = ent.LayerId;
                                piece.Linetype = ent.Linetype;
                                piece.LinetypeId = ent.LinetypeId;
                                piece.LinetypeScale = ent.LinetypeScale;
                                piece.LineWeight = ent.LineWeight;
                                piece.Color = ent.Color;
                                piece.ColorIndex = ent.ColorIndex;
                                piece.Transparency = ent.Transparency;
                                btr.AppendEntity(piece);
                                transaction.AddNewlyCreatedDBObject(piece, true);
                            }
                            catch(System.Exception ex)
                            {
                                if (Utils._isWriteDebugLog)
                                {
                                    string dxfName = piece.ObjectId.ObjectClass.DxfName;
                                    Utils.WriteExceptionDebugLog(
                                        string.Format(
                                        "ExplodeAndEraseEnt AppendEntity dxfName={0}. It's a known exception for wipeout entity throw eWrongDatabase.",
                                        dxfName),
                                        ex);
                                }
                            }
                        }
                    }
                    btr.Dispose();
                    ent.Erase();
                }
            }
            catch (System.Exception ex)
            {
                Utils.WriteExceptionLog("ExplodeAndEraseEnt", ex);
            }
        }

        protected void EraseDBObjs()
        {
            // The current document is locked, and one new transaction holds all erases and MLeader
            // explodes, committed once at the end. If an exception escapes before Commit, the
            // transaction is disposed uncommitted and none of the changes is kept.
            try
            {
                using (AcApi.CurDoc.LockDocument())
                {
                    using (m_tr = m_dbCur.TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId objId in objidsTobeDeleted)
                        {
                            // Ids already erased, directly or through their owner, and invalid ids
                            // are skipped, so they are not opened again.
                            if (objId.IsValid && !objId.IsErased && !objId.IsEffectivelyErased)
                            {
                                DBObject obj = m_tr.GetObject(objId, OpenMode.ForWrite);
                                if (obj != null)
                                {
                                    try
                                    {
                                        // A failed erase is logged, and the loop continues with
                                        // the next id.
                                        obj.Erase();
                                    }
                                    catch(System.Exception ex)
                                    {
                                        string dxfName = objId.ObjectClass.Name + " " + objId.ObjectClass.DxfName;
                                        Utils.WriteExceptionLog(string.Format("DeleteAeccEntities.EraseDBObjs obj.Erase {0}", dxfName),
                                            ex);
                                    }
                                }
                            }
                        }
                        // MLeaders are handled after all erases, in the same transaction.
                        if (objidsMLeader.Count > 0)
                        {
                            Utils.WriteDebugLog("explodeMLeader objidsMLeader count is " + objidsMLeader.Count, 3);
                            foreach (ObjectId objId in objidsMLeader)
                            {
                                if (objId.IsValid && !objId.IsErased && !objId.IsEffectivelyErased)
                                {
                                    MLeader ml = m_tr.GetObject(objId, OpenMode.ForWrite) as MLeader;
                                    if (ml != null)
                                    {
                                        try
                                        {
                                            ExplodeAndEraseEnt(m_tr, ml);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            string dxfName = objId.ObjectClass.Name + " " + objId.ObjectClass.DxfName;
                                            Utils.WriteExceptionLog(string.Format("DeleteAeccEntities.EraseDBObjs obj.Erase {0}", dxfName),
                                                ex);
                                        }
                                    }
                                }
                            }
                        }
                        m_tr.Commit();
                    }
                }
            }
            catch(System.Exception ex)
            {
                Utils.WriteExceptionLog("DeleteAeccEntities.EraseDBObjs", ex);
            }
        }
    }
}
