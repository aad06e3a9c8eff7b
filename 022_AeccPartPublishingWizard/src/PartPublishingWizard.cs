/*
 * Runs an AutoCAD command that turns a 3D solid and a centerline entity picked by the user into a
 * standalone part package in a temp folder. It gathers the connection-point block references
 * attached to either entity and renders a gray-shaded PNG while the centerline and connectors sit
 * on a frozen helper layer. It then copies both entities into a new database as two block
 * definitions, writes connector xdata onto the solid's block, saves a DWG, and passes the part and
 * connection data to PublishPart to write the content file. The helper layer's id is kept in
 * _objNewLayer, and CleanUp uses it to erase the layer before every return, including the early
 * ones. The finally block sets NOMUTT back to 0 on every exit path.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AeccPartPublishingWizard;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

#endregion

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// This plugin allows the user to create a standalone part with connectors based off of the selected solid and centerline
    /// </summary>
    public class PartPublishingWizard
    {
        /// <summary>
        /// Id of the frozen helper layer. It is set at the start of each run, whether the layer is
        /// new or already exists, and CleanUp reads it to erase the layer.
        /// </summary>
        private ObjectId _objNewLayer;

        /// <summary>
        /// Entry point for the PublishPartContent command. The steps must run in order: pick,
        /// gather connectors, render, restore the drawing, build the DWG, and write the manifest.
        /// </summary>
        [CommandMethod("PublishPartContent")]
        public void PublishPartContent()
        {
            try
            {
                #region Initial Setup
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Database working_db = HostApplicationServices.WorkingDatabase;

                // Subscribed on each run of the command. The handler searches folders next to this
                // assembly for dependencies the runtime cannot find.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolve);
                
                string layerName = "HideConnectorsLayer";

                //Create a new layer to hide temporary geometry during the rendering process
                _objNewLayer = ObjectId.Null;
                ObjectId originalLayer = ObjectId.Null;
                // The layer is created frozen, so any entity moved onto it is neither displayed
                // nor included in the rendered image. If a layer with this name already exists, it
                // is reused as is.
                using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = (LayerTable)transaction.GetObject(working_db.LayerTableId, OpenMode.ForWrite);
                    
                    if (!layerTable.Has(layerName))
                    {
                        LayerTableRecord newLayer = new LayerTableRecord();
                        newLayer.Name = layerName;
                        newLayer.IsFrozen = true;

                        _objNewLayer = layerTable.Add(newLayer);
                        transaction.AddNewlyCreatedDBObject(newLayer, true);
                    }
                    else
                        _objNewLayer = layerTable[layerName];

                    transaction.Commit();
                }
                #endregion

                #region User Interaction PreProcessing
                //Prompt user to select a solid
                ObjectId outerSolid = ObjectId.Null;
                PromptEntityOptions solidSelect = new PromptEntityOptions("Select a solid for publishing\n");
                solidSelect.SetRejectMessage("\nMust be an AutoCAD 3D Solid");
                // Passing true means an exact match, so only Solid3d itself is accepted and
                // derived types are rejected.
                solidSelect.AddAllowedClass(typeof(Solid3d), true);
                var solidRes = ed.GetEntity(solidSelect);

                if (solidRes.Status != PromptStatus.OK)
                {
                    CleanUp();
                    return;
                }

                // Kept for the whole command. It is used for the connector handle match, the
                // extents, the clone, and the mapping lookup.
                outerSolid = solidRes.ObjectId;

                //Hide Connectors
                Transaction tran1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran1)
                {
                    // The solid moves onto the frozen layer while the centerline is picked. A
                    // hidden solid cannot be picked, so the user can reach a centerline that lies
                    // inside it.
                    Entity entity = tran1.GetObject(outerSolid, OpenMode.ForWrite) as Entity;
                    if (entity != null)
                    {
                        // Remembers the solid's layer so the next transaction can put the solid
                        // back. The same variable is reused for the centerline later.
                        originalLayer = entity.LayerId;
                        entity.SetLayerId(_objNewLayer, true);
                    }
                    tran1.Commit();
                }

                //Prompt user to select a centerline
                ObjectId centerline = ObjectId.Null;
                PromptEntityOptions promptEntityOptions1 = new PromptEntityOptions("\nSelect a centerline ENTITY that represents the previously selected solid.\n");
                promptEntityOptions1.SetRejectMessage("\nMust be an AutoCAD Entity");
                // Passing false also accepts types derived from Entity, so any drawable object
                // qualifies as the centerline.
                promptEntityOptions1.AddAllowedClass(typeof(Entity), false);
                var entityRes = ed.GetEntity(promptEntityOptions1);

                // The id is read before the status check. On a cancelled pick it is not used,
                // because the method returns after the solid is restored.
                centerline = entityRes.ObjectId;

                //Show Connectors
                Transaction tran2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran2)
                {
                    Entity entity = tran2.GetObject(outerSolid, OpenMode.ForWrite) as Entity;
                    if (entity != null)
                    {
                        entity.SetLayerId(originalLayer, true);
                    }
                    tran2.Commit();
                }

                // A cancelled pick returns only now, with the solid back on its layer.
                if (entityRes.Status != PromptStatus.OK)
                {
                    CleanUp();
                    return;
                }

                #endregion

                #region User Input Gathering
                // Units and part type come from helper prompts and go straight into the manifest.
                // Units can still be overridden later by a connector's "Pipe Units" property.
                string units = PublishPartUtils.PromptUserForUnits();
                string partType = PublishPartUtils.PromptUserForPartType();

                List<ConnectionPoint> connectionsPoints = new List<ConnectionPoint>();

                Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                ObjectIdCollection objCol = new ObjectIdCollection();

                using (tr)
                {
                    // Finds the connector block definition by exact name and collects every
                    // reference to it. If no definition has that name, objCol stays empty and the
                    // count check below ends the command.
                    BlockTable bt = (BlockTable)tr.GetObject(working_db.BlockTableId, OpenMode.ForRead, false);

                    foreach (ObjectId objId in bt)
                    {
                        BlockTableRecord blockRecord = (BlockTableRecord)tr.GetObject(objId, OpenMode.ForRead, false);
                        
                        //Record the block references
                        if (blockRecord.Name == BlockConnectorName)
                        {
                            // Block names are unique in the table, so at most one record matches.
                            // The collection holds all references in the drawing, not only those
                            // attached to the selected entities.
                            objCol = blockRecord.GetBlockReferenceIds(true, true);
                        }
                    }

                    int connectionSequence = 0;
                    foreach (ObjectId objId in objCol)
                    {
                        // If any collected object is not a BlockReference, or its name lacks the
                        // connector name, the whole command stops without a message after rolling
                        // back and erasing the helper layer.
                        DBObject conDBObj = tr.GetObject(objId, OpenMode.ForRead);
                        //There is a weird AutodeskConnectGuid block issue
                        if (!(conDBObj is BlockReference))
                        {
                            tr.Abort();
                            CleanUp();
                            return;
                        }
                        BlockReference conRef = conDBObj as BlockReference;
                        if (!conRef.Name.Contains(BlockConnectorName))
                        {
                            tr.Abort();
                            CleanUp();
                            return;
                        }

                        // A connector is kept only when it is valid and its AttachedTo handle
                        // equals the handle of the solid or the centerline. Kept connectors are
                        // named S0, S1, and so on in the order they are found.
                        var conUtil = new ConnectionPointReferenceUtil(conRef);
                        if (conUtil.IsValid)
                        {
                            if (outerSolid.Handle == conUtil.AttachedTo || centerline.Handle == conUtil.AttachedTo)
                            {
                                Dictionary<string, string> dictionary = conUtil.GetProperties();
                                ConnectionPoint connectionPoint = new ConnectionPoint();
                                connectionPoint.Name = "S" + connectionSequence;
                                connectionPoint.Direction = conUtil.Direction;
                                connectionPoint.Location = conUtil.Position;
                                connectionPoint.OwnerPartGuid = conUtil.Guid;

                                // Copies each key/value pair of the connector into a Property. The
                                // manifest loop below reads these to override connection sizes and
                                // types.
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                                {
                                    connectionPoint.Properties.Add(new Property(keyValuePair.Key, keyValuePair.Value));
                                }

                                connectionsPoints.Add(connectionPoint);
                                connectionSequence++;
                            }
                        }
                    }
                    tr.Commit();
                }

                // With no attached connectors there is nothing to publish, so the user is told how
                // to add them and the helper layer is removed.
                if (connectionsPoints.Count < 1)
                {
                    ed.WriteMessage("\nNeither 3D Solid nor Entity contain connection points. Please run the AutodeskConnectionPoint command to Insert at least one connection point on either.\r\n");
                    CleanUp();
                    return;
                }
                #endregion

                #region Generate Content
                //Generate a unique guid
                Guid uniqueGuid = Guid.NewGuid();
                // The folder is keyed by uniqueGuid, which is also used later as the DWG file name
                // and as the PartGuid in the manifest.
                string tempFolder = PublishPartUtils.CreateTempFolder(uniqueGuid);
                 
                //Path of the .png rendering       
                string filename = tempFolder + "\\" + "tempfile" + ".png";

                //Get the rendering center
                string centerCoord = "";
                Transaction tran3 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran3)
                {
                    Solid3d s3d = (Solid3d)tran3.GetObject(outerSolid, OpenMode.ForRead);
                    Extents3d extents = s3d.GeometricExtents;
                    // The center is the midpoint of the solid's X and Y extents, formatted as
                    // "x,y". For example, a minimum of (0,0) and a maximum of (10,4) gives "5,2".
                    centerCoord = ((extents.MinPoint.X + extents.MaxPoint.X) / 2).ToString() + "," + ((extents.MinPoint.Y + extents.MaxPoint.Y) / 2).ToString();
                    tran3.Commit();
                }

                //Set the centerline and connectors to be invisible to achieve a *.png with a blank background
                Dictionary<ObjectId, ObjectId> connectorLayers = new Dictionary<ObjectId, ObjectId>();
                // The centerline and every collected connector reference move to the frozen layer,
                // including connectors not attached to this part. connectorLayers records each
                // connector's previous layer so that tran6 can restore it.
                Transaction tran4 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran4)
                {
                    Entity entity = tran4.GetObject(centerline, OpenMode.ForWrite) as Entity;
                    if (entity != null)
                    {
                        // This overwrites the solid's saved layer. That is only possible because
                        // the solid was already restored in tran2.
                        originalLayer = entity.LayerId;
                        entity.SetLayerId(_objNewLayer, true);
                    }
                    foreach (ObjectId obj in objCol)
                    {
                        BlockReference conRef = tran4.GetObject(obj, OpenMode.ForWrite) as BlockReference;
                        if (conRef != null)
                        {
                            connectorLayers[obj] = conRef.LayerId;
                            conRef.SetLayerId(_objNewLayer, true);
                        }
                    }
                    tran4.Commit();
                }

                ObjectId currVisualStyle = ObjectId.Null;
                Transaction tran5 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran5)
                {
                    try
                    {
                        // Reads the active viewport's current visual style so it can be reapplied
                        // after the render. If this fails, currVisualStyle stays Null and tran7
                        // skips the restore.
                        var vtableRec = tran5.GetObject(working_db.ViewportTableId, OpenMode.ForRead) as ViewportTable;
                        var vportRec = tran5.GetObject(vtableRec["*Active"], OpenMode.ForWrite) as ViewportTableRecord;
                        currVisualStyle = vportRec.VisualStyleId;
                    }
                    catch (System.Exception ex)
                    {
                        ed.WriteMessage("Error creating Shades of Gray visual Style: " + ex.Message);
                    }
                    tran5.Commit();
                }

                // NOMUTT 1 suppresses command-line messages while the scripted commands run. It is
                // reset here and again in the finally block.
                Application.SetSystemVariable("NOMUTT", 1);

                //Set the visual style to shades of gray and generate a *.PNG
                CommandHelper cmdHelper = new CommandHelper();
                var viewCmds = new ResultBuffer();
                // The command name and its G option are sent as text values in one result buffer
                // through CommandHelper.
                viewCmds.Add(new TypedValue((int)LispDataType.Text, "_VSCURRENT"));
                viewCmds.Add(new TypedValue((int)LispDataType.Text, "_G"));
                cmdHelper.CommandFromResBuf(viewCmds);
                // Writes the PNG to filename, using the center string computed from the solid's
                // extents.
                PublishPart.CreatePNGFile(filename, centerCoord);


                Application.SetSystemVariable("NOMUTT", 0);
                #endregion

                #region Revert to Original State
                // The render is done, so the centerline and connectors go back to the layers
                // recorded before hiding. connectorLayers has a key for every BlockReference in
                // objCol, because the same collection was hidden in tran4.
                Transaction tran6 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran6)
                {
                    Entity entity = tran6.GetObject(centerline, OpenMode.ForWrite) as Entity;
                    if (entity != null)
                    {
                        entity.LayerId = originalLayer;
                    }
                    foreach (ObjectId obj in objCol)
                    {
                        BlockReference conRef = tran6.GetObject(obj, OpenMode.ForWrite) as BlockReference;
                        if (conRef != null)
                        {
                            conRef.LayerId = connectorLayers[obj];
                        }
                    }

                    //Erase the invisible layer used to help generate the temporary tempfile.png
                    LayerTable L = (LayerTable)tran6.GetObject(working_db.LayerTableId, OpenMode.ForWrite);
                    // The helper layer is erased only after every entity has been moved off it.
                    // CleanUp later sees it as erased and does nothing.
                    if (L.Has(layerName))
                    {
                        LayerTableRecord layRec = (LayerTableRecord)tran6.GetObject(L[layerName], OpenMode.ForRead);
                        if (layRec != null)
                        {
                            layRec.UpgradeOpen();
                            layRec.Erase();
                        }
                    }
                    tran6.Commit();
                }

                Transaction tran7 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (tran7)
                {
                    try
                    {
                        // Only a style that was actually read in tran5 is written back.
                        if (currVisualStyle.IsValid)
                        {
                            var vtableRec = tran7.GetObject(working_db.ViewportTableId, OpenMode.ForWrite) as ViewportTable;
                            var vportRec = tran7.GetObject(vtableRec["*Active"], OpenMode.ForWrite) as ViewportTableRecord;
                            vportRec.VisualStyleId = currVisualStyle;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ed.WriteMessage("Error re-assigning original visual Style: " + ex.Message);
                    }
                    tran7.Commit();
                }
                #endregion
                #region Create DWG Geometry

                //Generate a new unique guid
                Guid newGuid = Guid.NewGuid();

                //Hold the traits attached to the blockheaders
                string regappName = newGuid.ToString();

                //Create new block table records for the selected entities
                var btr = new BlockTableRecord();
                // Two block definitions are named from newGuid: the solid's is the GUID text and
                // the centerline's is the same text followed by "_3". Both are added to the new
                // database below.
                var centerlineBtr = new BlockTableRecord();

                btr.Name = regappName;
                centerlineBtr.Name = regappName + "_3";

                //An ID collection containing the selected objects
                var selectedIds = new ObjectIdCollection();
                ObjectId db_modelspace;
                selectedIds.Add(outerSolid);
                selectedIds.Add(centerline);

                var modelSpaceIds = new ObjectIdCollection();
                using (Transaction transaction = doc.TransactionManager.StartTransaction())
                {
                    var blockTable = (BlockTable)transaction.GetObject(working_db.BlockTableId, OpenMode.ForRead);
                    modelSpaceIds.Add(blockTable[BlockTableRecord.ModelSpace]);
                    transaction.Commit();
                }

                // Passing true builds a default drawing, which gives the new database the model
                // space that the clone targets.
                var db_other = new Database(true, false);
                Document doc1 = Application.DocumentManager.MdiActiveDocument;
                Database db1 = doc1.Database;
                var m_Mapping = new IdMapping();
              

                using (DocumentLock docLock = doc1.LockDocument())
                using (Transaction transaction = doc1.TransactionManager.StartTransaction())
                {
                    using (Transaction transaction2 = db_other.TransactionManager.StartTransaction())
                    {
                        BlockTable blockTable = (BlockTable)db_other.TransactionManager.GetObject(db_other.BlockTableId, OpenMode.ForRead);
                        db_modelspace = blockTable[BlockTableRecord.ModelSpace];
                        transaction2.Commit();
                    }

                    // Deep-clones the solid and centerline into the new database's model space.
                    // m_Mapping records each source id against its clone's id, and tTransaction1
                    // relies on that pairing to find the copies.
                    db1.WblockCloneObjects(selectedIds, db_modelspace, m_Mapping, DuplicateRecordCloning.MangleName, false);
                    transaction.Commit();
                }

                


                var tTransaction = db_other.TransactionManager.StartTransaction();
                {
                    ObjectId rowId;
                    ObjectId rowId2;

                    using (tTransaction)
                    {
                        var blockTable = (BlockTable)tTransaction.GetObject(db_other.BlockTableId, OpenMode.ForWrite);
                        
                        // Both records must belong to the new database before the cloned entities
                        // can be moved into them and before rowId can be opened for xdata.
                        rowId = blockTable.Add(btr);
                        rowId2 = blockTable.Add(centerlineBtr);
                        tTransaction.AddNewlyCreatedDBObject(btr, true);
                        tTransaction.AddNewlyCreatedDBObject(centerlineBtr, true);
                        tTransaction.Commit();
                    }

                    //Create a path on the disk for the *.dwg file that will house the standalone part geometry 
                    string filename2 = tempFolder + "\\" + uniqueGuid.ToString() + ".DWG";

                    var tTransaction1 = db_other.TransactionManager.StartTransaction();
                    using (tTransaction1)
                    {
                        IdPair ids;
                        IdPair ids2;

                        ids = m_Mapping.Lookup(outerSolid);
                        ids2 = m_Mapping.Lookup(centerline);

                       

                        // AssumeOwnershipOf moves the cloned solid out of model space into the
                        // block named newGuid. The centerline clone goes into the "_3" block in
                        // the same way.
                        if (ids.Value.IsValid)
                        {
                            BlockTableRecord br = (BlockTableRecord)tTransaction1.GetObject(btr.ObjectId, OpenMode.ForWrite);
                            ObjectIdCollection col = new ObjectIdCollection();
                            col.Add(ids.Value);
                            br.AssumeOwnershipOf(col);
                        }

                        if (ids2.Value.IsValid)
                        {
                            BlockTableRecord br = (BlockTableRecord)tTransaction1.GetObject(centerlineBtr.ObjectId, OpenMode.ForWrite);
                            ObjectIdCollection col = new ObjectIdCollection();
                            col.Add(ids2.Value);
                            br.AssumeOwnershipOf(col);
                        }
                        tTransaction1.Commit();
                    }

                    //Create a new transaction to manipulate the pltform publishing information
                    PublishPartUtils.AddRegAppTableRecord("AcPp3D", db_other);


                    // Add new ResultBuffer
                    ResultBuffer rb = null;
                    // The xdata is laid out as the app name, two fixed 16-bit integers, and a "{"
                    // marker, then four values per connector, then "}". With two connectors that
                    // gives 4 + 8 + 1 = 13 values.
                    rb = new ResultBuffer(
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AcPp3D"),
                    new TypedValue((int)DxfCode.ExtendedDataInteger16, 1),
                    new TypedValue((int)DxfCode.ExtendedDataInteger16, 101),
                    new TypedValue((int)DxfCode.ExtendedDataControlString, "{"));

                    for (int i = 0; i < connectionsPoints.Count; i++)
                    {
                        Vector3d vecPipe = connectionsPoints[i].Direction;
                        // The direction vector is copied into a Point3d because the
                        // world-direction typed value is built from a point.
                        Point3d geoPt = new Point3d(vecPipe.X, vecPipe.Y, vecPipe.Z);

                        // Add new points
                        TypedValue name = new TypedValue((int)DxfCode.ExtendedDataAsciiString, ("S" + (i + 1)));
                        TypedValue location = new TypedValue((int)DxfCode.ExtendedDataXCoordinate, connectionsPoints[i].Location);
                        TypedValue dir = new TypedValue((int)DxfCode.ExtendedDataWorldXDir, geoPt);
                        TypedValue size = new TypedValue((int)DxfCode.ExtendedDataReal, 0);

                        rb.Add(name);
                        rb.Add(location);
                        rb.Add(dir);
                        rb.Add(size);
                    }

                    rb.Add(new TypedValue((int)DxfCode.ExtendedDataControlString, "}"));

                    var tTransaction2 = db_other.TransactionManager.StartTransaction();
                    using (tTransaction2)
                    {
                        // Add to regapp's entities
                        BlockTableRecord newXDataRec = (BlockTableRecord)tTransaction2.GetObject(rowId, OpenMode.ForWrite);
                        // The xdata goes only onto the solid's block (rowId). The database is then
                        // saved as the DWG named after uniqueGuid in the temp folder.
                        newXDataRec.XData = rb;
                        db_other.SaveAs(filename2, DwgVersion.Current);
                        tTransaction2.Commit();
                    }                   

                    // The new database and the result buffer are disposed here. They are not used
                    // again once the DWG is written.
                    db_other.Dispose();
                    
                    rb.Dispose();

                    #endregion

                    #region Write the manifest file

                    string missingMat = "enter new value";

                    // Placeholder text fills the family name and material. BlockGuid matches the
                    // block name inside the DWG, and PartGuid matches the DWG file name and the
                    // folder.
                    var partInfo = new PartInformation
                    {
                        BlockGuid = newGuid,
                        PartGuid = uniqueGuid,
                        FamilyName = "Enter Part Family Name Here",
                        FileName = uniqueGuid.ToString(),
                        Material = missingMat,
                        PartType = partType,
                        Units = units,
                        Description = "",
                        PressureClass = "",
                        Standard = ""
                    };

                    // Each connection starts with defaults of 1.0 nominal diameter, 2.0 outer
                    // diameter, 0 deflection and engagement length, 1.0 thickness, and push-on
                    // ends. Connector properties with non-empty values override these.
                    PartConnection[] partCons = new PartConnection[connectionsPoints.Count];
                    
                    int tempcount = 0;
                    foreach (ConnectionPoint pt in connectionsPoints)
                    {
                        PartConnection pcon = new PartConnection();
                        pcon.direction = pt.Direction;
                        pcon.location = pt.Location;
                        pcon.nominalDiameter = 1.0;
                        pcon.deflection = 0.0;
                        pcon.engagementLength = 0.0;
                        pcon.thickness = 1.0;
                        pcon.outerDiameter = 2.0;
                        pcon.endType = EndType.ePushOn;

                        foreach (Property prop in pt.Properties)
                        {
                            if (prop.Value.Length >= 1)
                            {
                                if (prop.Name == "Pipe Units")
                                    partInfo.Units = prop.Value.ToString();

                                // Pipe Size sets the outer diameter to the size plus one. For
                                // example, "6" gives 6 and 7. An Outer Diameter property seen
                                // later for the same connector replaces the 7.
                                if (prop.Name == "Pipe Size")
                                {
                                    pcon.nominalDiameter = Convert.ToDouble(prop.Value);
                                    pcon.outerDiameter = pcon.nominalDiameter + 1;
                                }

                                if (prop.Name == "Deflection")
                                    pcon.deflection = Convert.ToDouble(prop.Value);

                                if (prop.Name == "End Type")
                                {
                                    // Only the exact lowercase value "flanged" switches the end
                                    // type. Any other value keeps push-on.
                                    if (prop.Value == "flanged")
                                        pcon.endType = EndType.eFlanged;
                                }

                                if (prop.Name == "Engagement Length")
                                    pcon.engagementLength = Convert.ToDouble(prop.Value);

                                if (prop.Name == "Wall Thickness")
                                    pcon.thickness = Convert.ToDouble(prop.Value);

                                if (prop.Name == "Outer Diameter")
                                    pcon.outerDiameter = Convert.ToDouble(prop.Value);
                            }                           
                        }
                        partCons[tempcount] = (pcon);
                        tempcount++;
                    }

                    // The content file is written into the same temp folder as the DWG and
                    // references the PNG rendered earlier.
                    var ppwiz = new PublishPart(tempFolder);
                    ppwiz.CreateContentFile(partInfo, partCons, filename);
                    #endregion
                    CleanUp();
                    return;
                }

            }
            catch (System.Exception ex)
            {
                // Errors from any step are reported on the command line. NOMUTT is still reset by
                // the finally block.
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                ed.WriteMessage("\nError during Publish: " + ex.Message);
            }
            finally
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("NOMUTT", 0);
            }

        }

        #region Private Methods        
        /// <summary>
        /// Tries five folders relative to this assembly's directory, in order, and returns the
        /// first assembly found. Returning null lets the runtime report the load failure as usual.
        /// </summary>
        private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            DirectoryInfo directoryInfo = GetRelativeDirectory("..\\..");  //Use this relative path to grab the ICSharpCode.SharpZipLib
            Assembly assembly = ProbeDirectory(args, directoryInfo);
            if (assembly != null)
                return assembly;

            //Legacy sister Assemblies below
            directoryInfo = GetRelativeDirectory("..\\..\\Map");  //Use this relative path to grab the ICSharpCode.SharpZipLib
            assembly = ProbeDirectory(args, directoryInfo);
            if (assembly != null)
                return assembly;

            directoryInfo = GetRelativeDirectory("..\\..\\Map\\bin");
            assembly = ProbeDirectory(args, directoryInfo);
            if (assembly != null)
                return assembly;

            directoryInfo = GetRelativeDirectory("..\\..\\Map\\bin\\Fdo");
            assembly = ProbeDirectory(args, directoryInfo);
            if (assembly != null)
                return assembly;

            directoryInfo = GetRelativeDirectory("..\\..\\Map\\bin\\GisPlatform");
            assembly = ProbeDirectory(args, directoryInfo);
            if (assembly != null)
                return assembly;

            return null;
        }

        private static Assembly ProbeDirectory(ResolveEventArgs args, DirectoryInfo directoryInfo)
        {
            if (directoryInfo != null)
            {
                int comma = args.Name.IndexOf(',');
                if (comma > 0)
                {
                    string assemblyFilename = args.Name.Substring(0, comma) + ".dll";
                    string filename = Path.Combine(directoryInfo.FullName, assemblyFilename);
                    if (File.Exists(filename))
                    {
                        Assembly assembly = Assembly.LoadFrom(filename);
                        if (assembly != null)
                            return assembly;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The directory comes from the assembly's CodeBase URI. A non-file URI returns null, which
        /// ProbeDirectory treats as nothing to search. The combined path is not checked here;
        /// File.Exists in ProbeDirectory covers missing folders.
        /// </summary>
        private static DirectoryInfo GetRelativeDirectory(string subDirectory)
        {
            Assembly module = typeof(PartPublishingWizard).Assembly;
            Uri modulePath = new Uri(module.CodeBase);
            if (modulePath.IsFile)
            {
                DirectoryInfo directoryInfo = new FileInfo(modulePath.LocalPath).Directory;
                string combinedPath = Path.Combine(directoryInfo.FullName, subDirectory);
                return new DirectoryInfo(combinedPath);
            }
            return null;
        }

        /// <summary>
        /// Erases the helper layer when its id is valid and not already erased. On the successful
        /// path tran6 has already erased it, so this does nothing there.
        /// </summary>
        public void CleanUp()
        {
            if (_objNewLayer.IsValid && !_objNewLayer.IsErased)
            {
                Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                using (transaction)
                {
                    DBObject dbObject = transaction.GetObject(_objNewLayer, OpenMode.ForWrite);
                    if (dbObject != null)
                    {
                        dbObject.Erase();
                    }
                    transaction.Commit();
                }
            }
        }


        #endregion
        /// <summary>
        /// The connector block definition is matched exactly against this name. Each reference's
        /// name only has to contain it.
        /// </summary>
        public static string BlockConnectorName = "ADSK_CONNECTION_POINT";       
    }
}
