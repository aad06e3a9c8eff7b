/*
 * Adds entities to a drawing's model space inside a transaction, either adding the given entity
 * itself or adding clones of each entity in a collection.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.UiCogo
{
    public static class DatabaseExtensionClass
    {
        public static void AddEntityToDatabase(this Database db, Entity ent)
        {
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // The block table is read from the working database rather than from db, so the
                // model space that receives ent is the working database's.
                BlockTable blockTable   = trans.GetObject(HostApplicationServices.WorkingDatabase.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord blkTableRd = trans.GetObject(blockTable[BlockTableRecord.ModelSpace],OpenMode.ForWrite) as BlockTableRecord;
                blkTableRd.AppendEntity(ent); 
                // Registers the new entity with the transaction so that the commit writes it into
                // the database.
                trans.AddNewlyCreatedDBObject(ent, true);
                trans.Commit();
            }
        }

        /// <summary>
        /// Clone created entity and add it to database
        /// </summary>
        /// <param name="db"></param>
        /// <param name="entities"></param>
        public static void CloneEntitiesAndAddToDatabase(this Database db, DBObjectCollection entities)
        {
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord blkTableRd = trans.GetObject(blockTable[BlockTableRecord.ModelSpace],OpenMode.ForWrite) as BlockTableRecord;
                    // A non-entity item makes the cast throw; the catch logs it and the clones
                    // appended before that point are still committed below.
                    foreach (var item in entities)
                    {
                        var entTemp = (Entity) item;
                        if (entTemp != null)
                        {
                            // Clones are appended, so the objects in the collection are not
                            // themselves added to the database.
                            var etit = entTemp.Clone() as Entity;
                            blkTableRd.AppendEntity(etit);
                            trans.AddNewlyCreatedDBObject(etit, true);
                        }
                    }

                }
                catch (Exception e)
                {
                    Utils.WriteDebugLog(e);
                }

                // Commits even after an exception, keeping whatever was appended before the
                // failure.
                trans.Commit();
            }
        }
    }
}
