/*
 * Gathers AutoCAD helpers for publishing a part: packing files into a zip-format .content archive,
 * registering an application name for xdata, making a unique temporary folder, zooming the view to
 * an entity, and prompting for units or part type at the command line. The methods share no state.
 * Each one uses either the active document or a database it is given. ZoomToEntity calls ZoomWin
 * and then IsoView, so the entity is framed in plan before the view direction is tilted.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using ICSharpCode.SharpZipLib.Zip;

namespace AeccPartPublishingWizard
{
    public enum EndType
    {
        eFlanged,
        ePushOn
    }

    public class PublishPartUtils
    {
        /// <summary>
        /// Packs one flat folder into a new zip archive. Each entry is stored under its bare file
        /// name, so subfolders are not walked. Any exception is caught and only its message is
        /// printed to the active editor.
        /// </summary>
        public void ZipIntoContentFile(string strSourceFilesDirectory, string strFullPathTargetFile)
        {
            try
            {
                // delete the newly created .content file if it already exist
                if (File.Exists(strFullPathTargetFile))
                {
                    // Removing an older archive first makes the result hold only this run's files.
                    File.Delete(strFullPathTargetFile);
                }

                //Create the empty ZipFile(or .content file)
                var zipFile = ZipFile.Create(strFullPathTargetFile);
                // SharpZipLib queues the Add calls below and writes them all at CommitUpdate.
                zipFile.BeginUpdate();

                // loop through the source directory and add the files with guid names
                foreach (var file in Directory.GetFiles(strSourceFilesDirectory))
                {
                    // add only the files with guid names
                    if (Path.GetFileNameWithoutExtension(file).Length == 36 && !string.Equals(Path.GetExtension(file), ".CONTENT", StringComparison.OrdinalIgnoreCase))
                    {
                        zipFile.Add(file, Path.GetFileName(file));
                    }
                }
                // CommitUpdate() finished writing the zip.
                zipFile.CommitUpdate();

                //clean-up: release the zip lock on the file
                zipFile.Close();
            }
            catch (Exception ex)
            {
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;
                ed.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// Uses the active document's transaction manager and does nothing when no document is
        /// open. The overload below does the same work on a database the caller passes in.
        /// </summary>
        public static void AddRegAppTableRecord(string regAppName)
        {
            //create a regapp record to ensure proper xdata access inside the Parts List.
            //this information will be added to the drawing where the managed Link will be created.
            //this only happens once and is stored forever.
            var doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
                return;

            var db = doc.Database;

            var tr = doc.TransactionManager.StartTransaction();
            using (tr)
            {
                var rat = (RegAppTable)
                    tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                // Only a missing name is added, because the table does not accept a second record
                // with the same name.
                if (!rat.Has(regAppName))
                {
                    // The table was opened for read, so it must be upgraded before Add can change
                    // it.
                    rat.UpgradeOpen();
                    var ratr = new RegAppTableRecord();
                    ratr.Name = regAppName;
                    rat.Add(ratr);
                    tr.AddNewlyCreatedDBObject(ratr, true);
                }
                // Committing happens even when nothing was added, which simply ends the read.
                tr.Commit();
            }
        }

        public static void AddRegAppTableRecord(string regAppName, Database db)
        {
            if (db != null)
            {
                var tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    var rat = (RegAppTable)
                        tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                    if (!rat.Has(regAppName))
                    {
                        rat.UpgradeOpen();
                        var ratr = new RegAppTableRecord();
                        ratr.Name = regAppName;
                        rat.Add(ratr);
                        tr.AddNewlyCreatedDBObject(ratr, true);
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Keeps drawing new GUID names until one does not exist under the system temp path, then
        /// creates that directory and returns its full path.
        /// </summary>
        public static string CreateTempFolder(Guid guid)
        {
            // create a randomly named folder to store the temporary files in
            guid = Guid.NewGuid();
            var tempFolderPath = Path.Combine(Path.GetTempPath(), guid.ToString());

            // make sure the folder doesn't already exist,
            // if it does, create another random guid name
            while (Directory.Exists(tempFolderPath))
            {
                guid = Guid.NewGuid();
                tempFolderPath = Path.Combine(Path.GetTempPath(), guid.ToString());
            }

            //finally create the newly named directory and return the path
            Directory.CreateDirectory(tempFolderPath);
            return tempFolderPath;
        }

        /// <summary>
        /// Reads the entity's extents in a short transaction on the entity's own database, then
        /// frames them in the active document's view. An invalid id leaves the view unchanged.
        /// </summary>
        public static void ZoomToEntity(ObjectId entityObjectId)
        {
            if (!entityObjectId.IsValid)
                return;

            Extents3d objectExt;

            // Start a transaction
            using (var tr = entityObjectId.Database.TransactionManager.StartTransaction())
            {
                // Open the entity for read
                var ent = (Entity)tr.GetObject(entityObjectId, OpenMode.ForRead);

                // Get extents
                objectExt = ent.GeometricExtents;

                tr.Commit();
            }

            // Zoom to
            var doc = Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                var ed = doc.Editor;

                // The extents are in world coordinates, and the inverse of the current UCS matrix
                // maps them into UCS coordinates for the view.
                objectExt.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());
                ZoomWin(ed, objectExt.MinPoint, objectExt.MaxPoint);
                IsoView();
            }
        }

        /// <summary>
        /// Builds a view from the XY of two corners. For example, min (0,0) and max (10,4) give
        /// center (5,2), width 10 and height 4. Z is dropped.
        /// </summary>
        private static void ZoomWin(Editor ed, Point3d min, Point3d max)
        {
            var p1 = new Point2d(min.X, min.Y);
            var p2 = new Point2d(max.X, max.Y);

            ed.SetCurrentView(new ViewTableRecord
            {
                CenterPoint = p1 + (p2 - p1) / 2.0,
                Height = p2.Y - p1.Y,
                Width = p2.X - p1.X
            });
        }

        /// <summary>
        /// Changes the direction only in tiled model space (TileMode true). The viewport record's
        /// ViewDirection (1,-1,1) places the eye at equal positive X, negative Y and positive Z
        /// offsets from the target.
        /// </summary>
        public static void IsoView()
        {
            var doc = Application.DocumentManager.MdiActiveDocument;

            if (doc == null)
                return;

            var db = HostApplicationServices.WorkingDatabase;

            if (db.TileMode)
            {
                var tr = db.TransactionManager.StartTransaction();
                var vptr = (ViewportTableRecord)tr.GetObject(db.CurrentViewportTableRecordId,
                    OpenMode.ForWrite);

                if (vptr != null)
                {
                    var viewDir = new Vector3d(1.0, -1.0, 1.0);
                    vptr.ViewDirection = viewDir;
                }

                tr.Commit();
            }
            // Pushes the changed viewport record to the screen; without this call the stored
            // direction would not show.
            doc.Editor.UpdateTiledViewportsFromDatabase();
        }

        /// <summary>
        /// Returns "in" or "mm", or an empty string when no document is open or the prompt is
        /// cancelled.
        /// </summary>
        public static string PromptUserForUnits()
        {
            string units = "";

            if (Application.DocumentManager.MdiActiveDocument != null)
            {
                //Display a prompt to get the measuring unit from the user.
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;
                var pkoUnits = new PromptKeywordOptions("\nSpecify the Measuring Unit ") { AllowNone = true };
                pkoUnits.Keywords.Add("Inches");
                pkoUnits.Keywords.Add("Millimeters");
                pkoUnits.Keywords.Default = "Inches";

                //Get the user's input
                var pr = ed.GetKeywords(pkoUnits);
                if (pr.Status == PromptStatus.None || pr.Status == PromptStatus.OK)
                {
                    // With AllowNone set, pressing Enter gives status None, which is treated like
                    // the default Inches.
                    if (pr.Status == PromptStatus.None || pr.StringResult == @"Inches")
                    {
                        units = "in";
                    }
                    else
                    {
                        units = "mm";
                    }
                }
            }

            return units;
        }

        public static string PromptUserForPartType()
        {
            var partType = "";

            if (Application.DocumentManager.MdiActiveDocument != null)
            {
                //Display a prompt to get the part type from the user.
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;
                // The capitals in each keyword mark its shortcut letters. That is why
                // Coupling/Cross and Plug/Pump are told apart by CO/CR and P/PU.
                var pkoPartType = new PromptKeywordOptions("\nSpecify the Part Type ") { AllowNone = true };
                pkoPartType.Keywords.Add("Cap");
                pkoPartType.Keywords.Add("COupling");
                pkoPartType.Keywords.Add("CRoss");
                pkoPartType.Keywords.Add("Elbow");
                pkoPartType.Keywords.Add("Hydrant");
                pkoPartType.Keywords.Add("Plug");
                pkoPartType.Keywords.Add("PUmp");
                pkoPartType.Keywords.Add("Reducer");
                pkoPartType.Keywords.Add("Tee");
                pkoPartType.Keywords.Add("Valve");
                pkoPartType.Keywords.Add("Wye");
                pkoPartType.Keywords.Default = "Elbow";

                //Get the user's input
                var pr = ed.GetKeywords(pkoPartType);
                // For both None and OK the StringResult is returned as it stands. Any other status
                // leaves the empty string.
                if (pr.Status == PromptStatus.None || pr.Status == PromptStatus.OK)
                {
                    partType = pr.StringResult;
                }
            }
            return partType;
        }
    }
}
