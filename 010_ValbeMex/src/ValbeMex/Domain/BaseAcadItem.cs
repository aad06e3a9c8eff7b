/*
 * Holds an AutoCAD entity's object id, handle, layer and visibility, and can reopen an entity by
 * object id from the active drawing.
 */
namespace ValbeMex.Domain {
    using System;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;

    public class BaseAcadItem : BaseItem {
        // ReSharper disable once InconsistentNaming
        public string pLayer { get; set; }

        // ReSharper disable once InconsistentNaming
        public ObjectId pObjectId { get; set; }

        // ReSharper disable once InconsistentNaming
        public Handle pHandle { get; set; }

        // ReSharper disable once InconsistentNaming
        public bool pIsVisible { get; set; }

        public BaseAcadItem() {
        }

        /// <summary>
        /// The values are copied when the item is built, so later changes to the entity do not show
        /// up in these properties.
        /// </summary>
        public BaseAcadItem(Entity ent) {
            this.pObjectId = ent.ObjectId;
            this.pHandle = ent.Handle;
            this.pLayer = ent.Layer;
            this.pIsVisible = ent.Visible;
        }

        /// <summary>
        /// Locks the active document and opens the object for read inside a transaction. Any
        /// exception, such as no active document or an object that is not an Entity, makes it
        /// return false.
        /// </summary>
        public bool GetEntityFromObjectId(ObjectId oid, ref Entity e) {
            bool bRes = true;
            try {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                using (DocumentLock dLock = doc.LockDocument()) {
                    {
                        Database db = doc.Database;
                        using (Transaction tr = db.TransactionManager.StartTransaction()) {
                            e = (Entity)oid.GetObject(OpenMode.ForRead);
                        }
                    }
                }
            } catch (Exception) {
                bRes = false;
            }

            return bRes;
        }
    }
}
