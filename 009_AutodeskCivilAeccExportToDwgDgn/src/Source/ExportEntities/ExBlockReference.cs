/*
 * Explodes block references one level deep inside a transaction. The resulting pieces are appended
 * to a given block table record, and the original reference is erased once it has produced pieces.
 * Before exploding, the reference's layer, color, linetype, lineweight and transparency are
 * captured in a BlockRefStyle snapshot. After exploding, SetParentBlockRefStyle pushes those
 * values into pieces that inherit from the block, but only when IsStyleToChildNeeded finds the
 * result is more than a lone nested reference. Every exploding method is static and needs an
 * active top transaction; the instance only keeps an exclusion id set and a list of block names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source.ExportEntities
{
    class ExBlockReference
    {
        private ObjectIdCollection m_blockReferencesExlcuded;
        private List<string> m_blockNamesTobeExploded;

        public ExBlockReference(Document curDoc, ObjectIdCollection blockReferencesExluded, 
            List<string> blockNamesTobeExploded)
        {
            m_blockReferencesExlcuded = blockReferencesExluded;
            // A null argument for either collection is replaced by an empty one, so later readers
            // need not test for null.
            if (m_blockReferencesExlcuded == null)
            {
                m_blockReferencesExlcuded = new ObjectIdCollection();
            }

            m_blockNamesTobeExploded = blockNamesTobeExploded;
            if (m_blockNamesTobeExploded == null)
            {
                m_blockNamesTobeExploded = new List<string>();
            }
        }

        // if it returns true, worker should operate it; if it returns false, will skip this one.
        protected bool IsMyObject(DBObject dbObj)
        {
            // Only the runtime type is checked, so every BlockReference or subclass qualifies
            // regardless of its name or the exclusion set.
            return (dbObj is BlockReference);
        }

        /// <summary>
        /// Explode blockReference at view
        /// </summary>
        public static void ExplodeBlockReferenceCollectionLevel1(Database dbCurrent, Transaction transaction,
            DBObjectCollection dbObjs)
        {
            try
            {
                BlockTable blockTable = null;
                BlockTableRecord blockTableRecordCur = null;
                blockTable = (BlockTable)transaction.GetObject(dbCurrent.BlockTableId, OpenMode.ForRead);
                // Model space is opened for write once and receives the pieces of every reference,
                // whatever block each reference belongs to.
                blockTableRecordCur = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (DBObject obj in dbObjs)
                {
                    if (obj is BlockReference)
                    {
                        BlockReference blockRef = (BlockReference)obj;
                        try
                        {
                            Utils.WriteDebugLog(string.Format("explode block reference. name={0}",
                                blockRef.Name), 3);
                            // The reference is promoted to write mode because
                            // ExplodeBlockReferenceLevel1 erases it. A failure here or in the
                            // explode goes to the debug log only, and the loop moves on to the
                            // next object.
                            blockRef.UpgradeOpen();
                            ExplodeBlockReferenceLevel1(transaction, blockTableRecordCur, blockRef);
                        }
                        catch(System.Exception ex)
                        {
                            Utils.WriteExceptionDebugLog(string.Format(
                                "ExplodeBlockReferenceCollectionLevel1 br.UpgradeOpen"),
                                ex);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only failures while opening the block table or model space reach this log, and
                // the whole loop stops there.
                Utils.WriteExceptionLog(string.Format(
                    "ExplodeBlockReferenceCollectionLevel1"),
                    ex);
            }
        }
        
        /// <summary>
        /// Explode block reference at view level 1.
        /// </summary>
        public static void ExplodeBlockReferenceLevel1(Transaction transaction,
            BlockTableRecord blockTableRecord,
            BlockReference blockRefTobeExpoded)
        {
            if (blockRefTobeExpoded == null)
            {
                return;
            }
            try
            {
                // The style is read before Explode and Erase, so the parent's values are still
                // available to pass on to the pieces.
                BlockRefStyle parentBlockStyle = BlockRefStyle.GetBlockRefStyle(blockRefTobeExpoded);

                DBObjectCollection dboc = new DBObjectCollection();
                // If Explode throws, the failure is logged and dboc is left as it stands. With no
                // pieces, the reference is kept.
                try
                {
                    blockRefTobeExpoded.Explode(dboc);
                }
                catch (System.Exception ex)
                {
                    Utils.WriteExceptionDebugLog("blockRefTobeExpoded.Explode(dboc) known exception ", ex);
                }

                if (dboc.Count > 0)
                {
                    // if there are blockrefs exploded, the style must be carried to child.
                    bool styleToChildNeeded = IsStyleToChildNeeded(dboc);
                    foreach (Entity ent in dboc)
                    {
                        if (ent != null)
                        {
                            // Appending and then registering with the transaction puts the piece
                            // into the database under this transaction. A piece that throws is
                            // logged only when debug logging is on, and it is skipped.
                            try
                            {
                                blockTableRecord.AppendEntity(ent);
                                transaction.AddNewlyCreatedDBObject(ent, true);
                                if (styleToChildNeeded)
                                {
                                    SetParentBlockRefStyle(ent, parentBlockStyle);
                                }
                            }
                            catch(System.Exception ex)
                            {
                                if (Utils._isWriteDebugLog)
                                {
                                    string dxfName = ent.ObjectId.ObjectClass.DxfName;
                                    Utils.WriteExceptionDebugLog(
                                        string.Format(
                                        "ExplodeBlockReferenceLevel1 AppendEntity dxfName={0}. It's a known exception for wipeout entity throw eWrongDatabase.",
                                        dxfName),
                                        ex);
                                }
                            }
                        }
                    }
                    // The reference is erased once Explode returned at least one piece, even if
                    // some pieces failed to append. This needs the reference open for write.
                    blockRefTobeExpoded.Erase();
                }
            }
            catch (System.Exception ex)
            {
                Utils.WriteExceptionLog("ExplodeBlockReferenceLevel1", ex);
            }
        }

        /// <summary>
        /// Explode point block reference at view level 1.
        /// </summary>
        public static DBObjectCollection ExplodePointBlockReferenceLevel1(Transaction transaction,
            BlockTableRecord blockTableRecord,
            BlockReference blockRefTobeExpoded)
        {
            // do not call Erase() out of the function.
            DBObjectCollection dboc = new DBObjectCollection();

            // A null reference yields an empty collection and nothing in the database changes.
            if (blockRefTobeExpoded == null)
            {
                return dboc;
            }
            try
            {
                BlockRefStyle parentBlockStyle = BlockRefStyle.GetBlockRefStyle(blockRefTobeExpoded);
                try
                {
                    blockRefTobeExpoded.Explode(dboc);
                }
                catch (System.Exception ex)
                {
                    Utils.WriteExceptionLog("blockRefTobeExpoded.Explode(dboc)", ex);
                }

                // Only a result of two or more pieces replaces the reference. For example, if the
                // explode yields a single piece, that piece is cleared and the reference is kept,
                // so the caller gets an empty collection.
                if (dboc.Count > 1)
                {
                    // if there are blockrefs exploded, the style must be carried to child.
                    bool styleToChildNeeded = IsStyleToChildNeeded(dboc);
                    // With more than one piece, IsStyleToChildNeeded always returns true, so every
                    // piece here gets the parent style.
                    foreach (Entity ent in dboc)
                    {
                        if (ent != null)
                        {
                            // There is no per-piece catch here. An exception skips the remaining
                            // pieces and the Erase, is logged by the outer catch, and the
                            // collection is returned as it stands.
                            blockTableRecord.AppendEntity(ent);
                            transaction.AddNewlyCreatedDBObject(ent, true);
                            if (styleToChildNeeded)
                            {
                                SetParentBlockRefStyle(ent, parentBlockStyle);
                            }
                        }
                    }

                    blockRefTobeExpoded.Erase();
                }
                else
                {
                    dboc.Clear();
                }
            }
            catch(System.Exception ex)
            {
                Utils.WriteExceptionLog("ExplodePointBlockReferenceLevel1", ex);
            }

            return dboc;
        }

        // ByBlock property is not reserved within block reference so this call is needed.
        private static void SetParentBlockRefStyle(Entity entity, BlockRefStyle parentBlockStyle)
        {
            // Only values the piece takes from its block are replaced: layer 0 and the ByBlock
            // color, lineweight, linetype and transparency. For example, a ByBlock-colored piece
            // on layer 0 inside a red reference on layer Roads ends up red on Roads, while a piece
            // already on layer Walls stays on Walls.
            if (entity.Layer == "0")
            {
                ObjectId layerId = parentBlockStyle.LayerId;
                // GetObject on the id uses the top transaction, so the caller's transaction must
                // still be open. A layer id that does not open as a LayerTableRecord leaves the
                // piece on layer 0.
                LayerTableRecord layerTR = layerId.GetObject(OpenMode.ForRead) as LayerTableRecord;
                if (layerTR != null)
                {
                    entity.LayerId = layerId;
                }
            }
            if (entity.Color.IsByBlock)
            {
                entity.Color = parentBlockStyle.Color;
            }
            if (entity.LineWeight == LineWeight.ByBlock)
            {
                entity.LineWeight = parentBlockStyle.LineWeight;
            }
            // Linetype is matched by substring, so any name containing "ByBlock" is replaced.
            // Name, id and scale are copied together.
            if (entity.Linetype.Contains("ByBlock"))
            {
                entity.Linetype = parentBlockStyle.Linetype;
                entity.LinetypeId = parentBlockStyle.LinetypeId;
                entity.LinetypeScale = parentBlockStyle.LinetypeScale;
            }
            if (entity.Transparency.IsByBlock)
            {
                entity.Transparency = parentBlockStyle.Transparency;
            }
        }

        /// <summary>
        /// For 0 pieces this returns false, and for 2 or more it returns true. For exactly 1 piece
        /// it returns true only when that piece is not a BlockReference.
        /// </summary>
        private static bool IsStyleToChildNeeded(DBObjectCollection dboc)
        {
            if (dboc.Count > 1)
            {
                return true;
            }
            else if (dboc.Count == 0)
            {
                return false;
            }
            else
            {
                // if the only one entity is blockreference, should not set the style to it. 
                // it has child.
                BlockReference br = dboc[0] as BlockReference;
                return (br == null);
            }
        }

        /// <summary>
        /// Holds a snapshot of a reference's display properties. GetBlockRefStyle is the only place
        /// in this file that fills it, and SetParentBlockRefStyle reads it.
        /// </summary>
        private class BlockRefStyle
        {
            public ObjectId LayerId;
            public string Layer;

            public Color Color;
            public int ColorIndex;

            public string Linetype;
            public ObjectId LinetypeId;
            public double LinetypeScale;

            public LineWeight LineWeight;

            public Transparency Transparency;

            public static BlockRefStyle GetBlockRefStyle(Entity entity)
            {
                BlockRefStyle brs = new BlockRefStyle();
                brs.Layer = entity.Layer;
                brs.LayerId = entity.LayerId;
                brs.Color = entity.Color;
                brs.ColorIndex = entity.ColorIndex;
                brs.Linetype = entity.Linetype;
                brs.LinetypeId = entity.LinetypeId;
                brs.LinetypeScale = entity.LinetypeScale;
                brs.LineWeight = entity.LineWeight;
                brs.Transparency = entity.Transparency;
                return brs;
            }

        }
    }
}
