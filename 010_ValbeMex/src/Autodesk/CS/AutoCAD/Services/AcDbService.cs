using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.IO;

namespace Autodesk.CS.AutoCAD.Services
{
    /// <summary>
    /// Static helpers for reading drawing databases: layout lookup, loading drawings from files,
    /// collecting entities by type or namespace, and estimating their file size.
    /// </summary>
    public static class AcDbService
    {
        #region "Structures/Enumerations"
        /// <summary>
        /// Common AutoCAD system object namespaces
        /// </summary>
        public struct AcadNamespaces
        {
            /// <summary>"Autodesk.AutoCAD.DatabaseServices"</summary>
            public const string Autodesk_AutoCAD_DatabaseServices = "Autodesk.AutoCAD.DatabaseServices";

            /// <summary>"Autodesk.Aec.DatabaseServices"</summary>
            public const string Autodesk_Aec_DatabaseServices = "Autodesk.Aec.DatabaseServices";
        }

        /// <summary>
        /// Enumeration for specifying model or paperspace
        /// </summary>
        public enum Space:int
        {
            /// <summary>Modelspace</summary>
            Modelspace = 0,

            /// <summary>Paperspace</summary>
            Paperspace = 1,
        }
        #endregion "Structures/Enumerations"

        /// <summary>
        /// Gets the layout name (or empty string if model space).
        /// </summary>
        /// <param name="oid">Object Id</param>
        /// <returns>Layout Name</returns>
        public static string GetLayoutName(ObjectId oid)
        {
            // Stays empty when the object is not an entity or its owner block is not a layout, for
            // example an entity inside a block definition.
            string sLayoutName = string.Empty;

            try
            {
                Database adb = oid.Database;

                {
                    Transaction atrans = adb.TransactionManager.StartTransaction();

                    using(atrans)
                    {
                        Entity e = null;
                        BlockTableRecord btr = null;
                        DBObject dbo = atrans.GetObject(oid, OpenMode.ForRead);

                        if(dbo is Entity)
                        {
                            e = (Entity)dbo;
                            // The owner block record tells whether the entity sits in a layout
                            // block or in an ordinary block definition.
                            btr = (BlockTableRecord)e.BlockId.GetObject(OpenMode.ForRead);

                            if(btr.IsLayout == true)
                            {
                                Layout l = (Layout)btr.LayoutId.GetObject(OpenMode.ForRead);
                                sLayoutName = l.LayoutName;
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return sLayoutName;
        }

        /// <summary>
        /// Gets the layout name (or empty string if model space).
        /// </summary>
        /// <param name="e">AutoCAD Entity</param>
        /// <returns>Layout Name</returns>
        public static string GetLayoutName(Entity e)
        {
            // Stays empty when the owner block is not a layout.
            string sLayoutName = string.Empty;

            try
            {
                Database adb = e.ObjectId.Database;

                {
                    Transaction atrans = adb.TransactionManager.StartTransaction();

                    using(atrans)
                    {
                        atrans.GetObject(e.ObjectId, OpenMode.ForRead);

                        // Opened through the ObjectId rather than the transaction, so the entity
                        // must be database-resident; a non-resident entity throws and the
                        // exception is rethrown.
                        BlockTableRecord btr = (BlockTableRecord)e.BlockId.GetObject(OpenMode.ForRead);

                        if(btr.IsLayout == true)
                        {
                            Layout l = (Layout)btr.LayoutId.GetObject(OpenMode.ForRead);
                            sLayoutName = l.LayoutName;
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return sLayoutName;
        }

        /// <summary>
        /// Gets a database from a drawing file.
        /// </summary>
        /// <param name="db">Database[out]</param>
        /// <param name="sFile">Full path to drawing file [string]</param>
        /// <param name="mode">File open mode</param>
        /// <returns>[bool] Success/Failure</returns>
        public static bool SetDatabaseFromFile(ref Database db, string sFile, FileOpenMode mode = FileOpenMode.OpenForReadAndAllShare)
        {
            // This never returns false, because every failure is rethrown after the flag is set.
            bool bRet = true;
            try
            {
                // The database is built without default objects, because ReadDwgFile supplies
                // them, and it is not tied to any open document.
                db = new Database(false, true);
                // An empty password is passed, so password-protected drawings fail here and the
                // exception is rethrown.
                db.ReadDwgFile(sFile, mode, false, "");
                // CloseInput(true) loads the whole file into memory, so the file is no longer
                // needed while the database is in use.
                db.CloseInput(true);
            }
            catch(System.Exception ex)
            {
                bRet = false;
                throw ex;
            }

            return bRet;
        }

        /// <summary>
        /// Gets entities of a given type from a database
        /// </summary>
        /// <param name="db">Database from which to get entities</param>
        /// <param name="type">Type of entities to get</param>
        /// <param name="bModelspace">Whether to include modelspace entities</param>
        /// <param name="bPaperspace">Whether to include paperspace entities</param>
        /// <returns></returns>
        public static List<Entity> GetEntitiesOfType(Database db, Type type, bool bModelspace = true, bool bPaperspace = true)
        {
            List<Entity> eList = new List<Entity>();

            try
            {
                Transaction atrans = db.TransactionManager.StartTransaction();

                using(atrans)
                {
                    if(bModelspace == true)
                    {
                        BlockTableRecord msbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in msbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            // Only the short class name is compared. Classes with the same name in
                            // different namespaces both match, and subclasses of the type do not.
                            if(dbo.GetType().Name == type.Name)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    // When both flags are set, model space entities come first in the list,
                    // followed by paper space entities.
                    if(bPaperspace == true)
                    {
                        // Only the current paper space block is searched; other layouts are not
                        // included.
                        BlockTableRecord psbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in psbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            if(dbo.GetType().Name == type.Name)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    atrans.Commit();
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return eList;
        }

        /// <summary>
        /// Gets entities of a given type from a database
        /// </summary>
        /// <param name="db">Database from which to get entities</param>
        /// <param name="sTypeName">Type name of entities to get (String)</param>
        /// <param name="sNameSpace">Namespace of entities to get (String)</param>
        /// <param name="bModelspace">Whether to include modelspace entities</param>
        /// <param name="bPaperspace">Whether to include paperspace entities</param>
        /// <returns></returns>
        public static List<Entity> GetEntitiesOfType(Database db, string sTypeName, string sNameSpace, bool bModelspace = true, bool bPaperspace = true)
        {
            List<Entity> eList = new List<Entity>();

            try
            {
                Transaction atrans = db.TransactionManager.StartTransaction();

                using(atrans)
                {
                    if(bModelspace == true)
                    {
                        BlockTableRecord msbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in msbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            // Both the class name and the namespace must match exactly, and the
                            // comparison is case-sensitive.
                            if(dbo.GetType().Name == sTypeName && dbo.GetType().Namespace == sNameSpace)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    if(bPaperspace == true)
                    {
                        BlockTableRecord psbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in psbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            if(dbo.GetType().Name == sTypeName && dbo.GetType().Namespace == sNameSpace)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    atrans.Commit();
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return eList;
        }

        /// <summary>
        /// Determines if a database has any objects within a namespace.
        /// </summary>
        /// <param name="db">Database to search.</param>
        /// <param name="sNameSpace">Namespace</param>
        /// <param name="space">Space to search (Model or Paperspace)</param>
        /// <returns>True/False if namespace objects present.</returns>
        public static bool CheckForEntitiesWithinNameSpace(Database db, string sNameSpace, Space space = Space.Modelspace)
        {
            bool bRet = false;

            try
            {
                Transaction atrans = db.TransactionManager.StartTransaction();

                using(atrans)
                {
                    // Only the one requested space is searched. Any other value of space leaves
                    // the result false.
                    if(space == Space.Modelspace)
                    {
                        BlockTableRecord msbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in msbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            // Returns on the first object from the namespace, so a large space is
                            // not scanned to the end when a match appears early.
                            if(dbo.GetType().Namespace == sNameSpace)
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                    else if(space == Space.Paperspace)
                    {
                        BlockTableRecord psbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in psbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            if(dbo.GetType().Namespace == sNameSpace)
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return bRet;
        }

        /// <summary>
        /// Determines if a database has C3D entities.
        /// </summary>
        /// <param name="db">Database to search.</param>
        /// <param name="sAECC_Prefix">Prefix for Civil 3D entity names "AECC_"/"AECC_UP_"</param>
        /// <returns>True/False if C3D objects present.</returns>
        public static bool CheckForEntities_C3D(Database db, string sAECC_Prefix)
        {
            bool bRet = false;

            try
            {
                Transaction atrans = db.TransactionManager.StartTransaction();

                using(atrans)
                {
                    // Only model space is searched.
                    BlockTableRecord msbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);

                    foreach(ObjectId oid in msbtr)
                    {
                        DBObject dbo = oid.GetObject(OpenMode.ForRead);

                        // Matching uses the registered DXF class name, not the .NET type, so
                        // custom objects are found even when no managed wrapper exists for them.
                        // The prefix test is case-sensitive.
                        if(dbo.ObjectId.ObjectClass.DxfName.StartsWith(sAECC_Prefix))
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return bRet;
        }

        /// <summary>
        /// Gets entities of a given type from a database
        /// </summary>
        /// <param name="db">Database from which to get entities</param>
        /// <param name="sTypeName">Type name of entities to get (String)</param>
        /// <param name="sNameSpace">Namespace of entities to get (String)</param>
        /// <param name="excludedClasses">Type names of entities to skip</param>
        /// <param name="bModelspace">Whether to include modelspace entities</param>
        /// <param name="bPaperspace">Whether to include paperspace entities</param>
        /// <returns></returns>
        public static List<Entity> GetEntitiesOfType(Database db, string sTypeName, string sNameSpace, List<string> excludedClasses, bool bModelspace = true, bool bPaperspace = true)
        {
            List<Entity> eList = new List<Entity>();

            try
            {
                Transaction atrans = db.TransactionManager.StartTransaction();

                using(atrans)
                {
                    if(bModelspace == true)
                    {
                        BlockTableRecord msbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in msbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            // The exclusion list is checked first. Because the name must also
                            // equal sTypeName, an exclusion only takes effect when sTypeName
                            // itself is in the list, and the result is then empty.
                            if(excludedClasses.Contains(dbo.GetType().Name) == false && dbo.GetType().Name == sTypeName && dbo.GetType().Namespace == sNameSpace)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    if(bPaperspace == true)
                    {
                        BlockTableRecord psbtr = (BlockTableRecord)atrans.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(db), OpenMode.ForRead);

                        foreach(ObjectId oid in psbtr)
                        {
                            DBObject dbo = oid.GetObject(OpenMode.ForRead);

                            if(excludedClasses.Contains(dbo.GetType().Name) == false && dbo.GetType().Name == sTypeName && dbo.GetType().Namespace == sNameSpace)
                            {
                                Entity e = (Entity)dbo;
                                eList.Add(e);
                            }
                        }
                    }

                    atrans.Commit();
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

            return eList;
        }

        /// <summary>
        /// Returns the total file size of a collection of AutoCAD Entities.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="eList">Collection of entities.</param>
        /// <param name="nFileSize"></param>
        /// <returns></returns>
        public static bool GetEntityCollectionFileSize(Database db, List<Entity> eList, out long nFileSize)
        {
            bool bRet = true;
            try
            {
                // A fixed temp file name is used, so two calls running at once would overwrite
                // each other's file. Any leftover file with this name is overwritten.
                string sTempFile = Path.GetTempPath() + @"Temp_{4C50A988-5616-4EE7-81BD-1F47CE3EB05F}.dwg";
                ObjectIdCollection oidCol = new ObjectIdCollection();

                foreach(Entity e in eList)
                {
                    oidCol.Add(e.ObjectId);
                }

                //Create temp dwg file from database
                Database target = new Database(true, false);
                // An empty drawing is saved in the same DWG format to measure the fixed overhead,
                // so only the entities' share of the size is reported.
                using(target)
                {
                    target.SaveAs(sTempFile, DwgVersion.AC1027);
                }
                long nBaseFileSize = (new FileInfo(sTempFile)).Length;
                // The empty database is replaced by a fresh copy read back from the saved file, so
                // the entities are cloned into a file-backed drawing.
                target = null;

                //Open temp file in database
                SetDatabaseFromFile(ref target, sTempFile, FileOpenMode.OpenForReadAndAllShare);

                using(target)
                {
                    //Insert entities from source drawing to temp drawing
                    db.Wblock(target, oidCol, Autodesk.AutoCAD.Geometry.Point3d.Origin, DuplicateRecordCloning.Ignore);

                    //Save temp drawing and compare file size to the base drawing size
                    target.SaveAs(sTempFile, DwgVersion.AC1027);
                }

                // The result is the saved size minus the empty-drawing size. For example, 48,000
                // bytes minus a 31,000-byte base gives 17,000. Compression can make the result
                // small, or even negative, for very few entities.
                nFileSize = ((new FileInfo(sTempFile)).Length - nBaseFileSize);

                // The temp file is deleted only when every step succeeds; on an exception it stays
                // on disk.
                File.Delete(sTempFile);
            }
            catch(System.Exception ex)
            {
                bRet = false;
                throw ex;
            }

            return bRet;
        }

        /// <summary>
        /// Gets the number of duplicate entities within a list of entities.
        /// </summary>
        /// <param name="eList">List of entities</param>
        /// <returns>Number of duplicate entities</returns>
        public static int GetDuplicateEntityCount(List<Entity> eList)
        {
            // Counts every entity after the first one that has a given key. Three entities on the
            // same layer with equal extents give 2.
            int dups = 0;
            Dictionary<string, Entity> dict = new Dictionary<string, Entity>();

            foreach(Entity ent in eList)
            {
                try
                {
                    // The key is the layer name followed by the extents text. Entities on
                    // different layers never count as duplicates, even when they are geometrically
                    // equal.
                    dict.Add(ent.Layer + ent.GeometricExtents.ToString(), ent);
                }
                catch
                {
                    // Any exception counts as a duplicate, including one raised when an entity has
                    // no valid extents.
                    dups++;
                }
            }

            return dups;
        }

        /// <summary>
        /// Gets an entity from a database handle (active AutoCAD drawing).
        /// </summary>
        /// <param name="hnd"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool GetEntityFromHandle(Handle hnd, ref Entity e)
        {
            // Returns false on any failure; e then keeps its previous value.
            bool bRet = true;
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;

                using(DocumentLock doclock = doc.LockDocument())
                {
                    Database adb = doc.Database;

                    {
                        Transaction atrans = adb.TransactionManager.StartTransaction();
                        using(atrans)
                        {
                            // Passing false means a handle that is not present fails instead of
                            // creating a new entry.
                            ObjectId oid = adb.GetObjectId(false, hnd, 0);
                            e = (Entity)oid.GetObject(OpenMode.ForRead);
                            atrans.Commit();
                        }
                    }
                }
            }
            catch(System.Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Gets an entity from a database handle.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="hnd">Handle</param>
        /// <param name="e">Entity</param>
        /// <returns></returns>
        public static bool GetEntityFromHandle(Database db, Handle hnd, ref Entity e)
        {
            // Returns false when the handle is unknown or the object is not an entity.
            bool bRet = true;
            try
            {
                {
                    Transaction atrans = db.TransactionManager.StartTransaction();
                    using(atrans)
                    {
                        ObjectId oid = db.GetObjectId(false, hnd, 0);
                        e = (Entity)oid.GetObject(OpenMode.ForRead);
                        atrans.Commit();
                    }
                }
            }
            catch(System.Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Gets an entity from an object id.
        /// </summary>
        /// <param name="oid">Object Id</param>
        /// <param name="e">Entity</param>
        /// <returns></returns>
        public static bool GetEntityFromObjectId(ObjectId oid, ref Entity e)
        {
            // Returns false when the id cannot be opened or is not an entity. The id may come from
            // any database, not only the active one.
            bool bRet = true;
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;

                using(DocumentLock doclock = doc.LockDocument())
                {
                    Database adb = doc.Database;

                    {
                        Transaction atrans = adb.TransactionManager.StartTransaction();
                        using(atrans)
                        {
                            e = (Entity)oid.GetObject(OpenMode.ForRead);
                        }
                    }
                }
            }
            catch(System.Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Gets an entity from its object id in the specified database.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="oid">Object Id</param>
        /// <param name="e">Entity</param>
        /// <returns></returns>
        public static bool GetEntityFromObjectId(Database db, ObjectId oid, ref Entity e)
        {
            bool bRet = true;
            try
            {
                {
                    Transaction atrans = db.TransactionManager.StartTransaction();
                    using(atrans)
                    {
                        e = (Entity)oid.GetObject(OpenMode.ForRead);
                    }
                }
            }
            catch(System.Exception)
            {
                bRet = false;
            }

            return bRet;
        }
    }
}
