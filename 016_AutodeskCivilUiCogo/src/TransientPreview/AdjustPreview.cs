/*
 * Draws a traverse's input legs and, when an adjustment result is selected, its adjusted legs as
 * AutoCAD transient graphics, and can turn the same graphics into model-space entities or a bitmap
 * image. Every drawn object lives in the shared _drawables collection. UpdatePreview first empties
 * it through ClearPreview, then CreateTransientEnt builds lines and labels that AddTransientEnt
 * both stores and registers with the transient manager. CreatePermanentEntities and
 * ExportTransientEntitiesToImage read that collection, so they reflect whatever UpdatePreview last
 * drew, and nothing after ClearPreview has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.UiCogo.ViewModel;
using Autodesk.Civil.UiCogo.Data;

using ViewTableRecord = Autodesk.AutoCAD.DatabaseServices.ViewTableRecord;

namespace Autodesk.Civil.UiCogo.TransientPreview
{
    /// <summary>
    /// Class contains methods about showing preview of adjusting results.
    /// </summary>
    public class AdjustPreview
    {
        /// <summary>
        /// Hands the current preview objects to DatabaseExtensionClass together with db, so the
        /// result depends on the most recent UpdatePreview call.
        /// </summary>
        public void CreatePermanentEntities(Database db)
        {
            DatabaseExtensionClass.CloneEntitiesAndAddToDatabase(db, _drawables);
        }

        /// <summary>
        /// Holds every object shown as a transient. Objects are added only through AddTransientEnt,
        /// and the collection is emptied only by ClearPreview, which also disposes them.
        /// </summary>
        private DBObjectCollection _drawables = new DBObjectCollection();

        public void UpdatePreview(BalanceViewModel balanceVm)
        {
            // Without a current document nothing is cleared or drawn, so any earlier preview stays
            // as it was.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
            {
                return;
            }

            // Clearing comes before the null checks, so a null view model still removes the old
            // preview rather than leaving it on screen.
            ClearPreview();
            if (balanceVm == null || balanceVm.InputResults == null)
            {
                return;
            }

            // Input legs use the default colour and get labels. The indices -1 and -1 make the
            // colour test (index > -1 && index <= -1) false for every leg.
            CreateTransientEnt(balanceVm.InputResults, null, true, _drawables, -1, -1);

            CogoAdjustResults results = balanceVm.SelectedCogoAdjustResults;

            if (results != null)
            {
                Color colorFromStyle = null;
                // The colour of the adjusted legs comes from the selected result's rule name. Only
                // legs inside the traverse manager's subset range receive it; the other legs keep
                // the default colour.
                System.Windows.Media.Color mediaColor = balanceVm.AdjustOptionData.GetColorByRuleName(results.AdjustRuleName);
                colorFromStyle = Color.FromRgb(mediaColor.R, mediaColor.G, mediaColor.B);
                CreateTransientEnt(results.AdjustedResults, colorFromStyle, false, _drawables, 
                    balanceVm.CogoTraverseManager.SubsetStartIndex, balanceVm.CogoTraverseManager.SubsetEndIndex);
            }

            // Forces a redraw so the newly registered transients appear at once.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.UpdateScreen();
        }

        /// <summary>
        /// Builds one line per point after the first, each running from the last non-side-shot
        /// point. For points A, B (side shot) and C it draws A-B and then A-C. An empty collection
        /// or a single point draws nothing.
        /// </summary>
        private void CreateTransientEnt(ObservableCollection<AdjustedResultViewModel> observableCollection, 
            Color colorFromStyle, bool withLabel, DBObjectCollection drawables, int colorStartIndex, int colorEndIndex)
        {
            Point3d lastPoint = Point3d.Origin;
            Point3d currentPoint = Point3d.Origin;
            int index = 0;
            foreach (var drawablePoint in observableCollection)
            {
                if (index == 0)
                {
                    // The first point only sets the start of the chain. Z is flattened to 0 for
                    // every point.
                    lastPoint = new Point3d(drawablePoint.LocationPoint2d.X, drawablePoint.LocationPoint2d.Y, 0);
                }
                else
                {
                    currentPoint = new Point3d(drawablePoint.LocationPoint2d.X, drawablePoint.LocationPoint2d.Y, 0);
                    Line line = new Line(lastPoint, currentPoint);
                    //design a color for transint entities.
                    Color transientColor = null;
                    // The leg ending at point index i is coloured when colorStartIndex < i <=
                    // colorEndIndex. For example, start 2 and end 4 colours the legs ending at
                    // points 3 and 4.
                    if (colorFromStyle != null && index > colorStartIndex && index <= colorEndIndex)
                    {
                        transientColor = colorFromStyle;
                    }
                    if (transientColor != null)
                    {
                        line.Color = transientColor;
                    }
                    
                    //add a transient entity to our internal drawables
                    AddTransientEnt(line);

                    //create a mtext entity as bearing distance label
                    if (withLabel)
                    {
                        // The label has two lines, with the bearing above the distance, and it
                        // takes the line's colour, which may be null.
                        string text = string.Format("{0}\n{1}", drawablePoint.Bearing, drawablePoint.Distance);
                        MText mText = CogoTransientDrawer.CreateTransientLabelOfLine(line, text, transientColor, null);
                        AddTransientEnt(mText);
                    }

                    //for non-sideshots, update the lastPoint.
                    if (!drawablePoint.IsSideShot)
                    {
                        // Side shots leave lastPoint unchanged, so several shots can radiate from
                        // the same occupied point while the main chain continues from it.
                        lastPoint = currentPoint;
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Add a drawble to transient collection
        /// </summary>
        /// <param name="dbobj"></param>
        public void AddTransientEnt(DBObject dbobj)
        {
            // The object is stored before it is registered, so ClearPreview can find it later and
            // erase it. It is drawn in Main mode at subdrawing 1 with an empty viewport list.
            _drawables.Add(dbobj);
            IntegerCollection integerCollection = new IntegerCollection();
            TransientManager.CurrentTransientManager.AddTransient(dbobj,
                TransientDrawingMode.Main, 1, integerCollection);
            TransientManager.CurrentTransientManager.UpdateTransient(dbobj, integerCollection);
        }

        /// <summary>
        /// Clones the preview into model space and commits, so the clones get ObjectIds that COM
        /// can reach. It then fills the "lw" selection set with the clones, sets the view to the
        /// points' extents, exports a bmp, and erases the clones in the same transaction. The whole
        /// sequence runs under a document lock.
        /// </summary>
        public void ExportTransientEntitiesToImage(BalanceViewModel balanceVm, string imageFullPath)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (acDoc.LockDocument())
            {
                ObjectIdCollection idCollection = new ObjectIdCollection();
                using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    // Open the Block table for read
                    BlockTable acBlkTbl = trans.GetObject(HostApplicationServices.WorkingDatabase.BlockTableId,
                        OpenMode.ForRead) as BlockTable;
                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                        OpenMode.ForWrite) as BlockTableRecord;

                    foreach (DBObject dbobj in _drawables)
                    {
                        //Clone the current preview-entities and append them to model space;
                        //they are erased again after the image is saved.
                        Entity ent = (Entity)dbobj.Clone();
                        // The cast to Entity holds for what this class adds itself, which is only
                        // Line and MText objects.
                        acBlkTblRec.AppendEntity(ent);
                        trans.AddNewlyCreatedDBObject(ent, true);
                        idCollection.Add(ent.ObjectId);
                    }

                    // Save the new objects to the database
                    trans.Commit();
                }

                Autodesk.AutoCAD.Interop.AcadDocument acadDoc = Autodesk.AutoCAD.ApplicationServices.DocumentExtension.GetAcadDocument(acDoc)
                    as Autodesk.AutoCAD.Interop.AcadDocument;

                Autodesk.AutoCAD.Interop.AcadSelectionSet pAcadSset = null;
                try
                {
                    // If no set named "lw" exists, the lookup throws. The exception is logged and
                    // the set is created below, so the name is reused across exports.
                    pAcadSset = acadDoc.SelectionSets.Item("lw");
                }
                catch (System.Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }
                if (pAcadSset == null)
                {
                    pAcadSset = acadDoc.SelectionSets.Add("lw");
                }
                // Removes any items left in the reused set by an earlier export, so only this
                // run's clones are exported.
                pAcadSset.Clear();

                using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    Autodesk.AutoCAD.Interop.Common.AcadEntity[] Entities =
                        new Autodesk.AutoCAD.Interop.Common.AcadEntity[idCollection.Count];
                    for (int j = 0; j < idCollection.Count; j++)
                    {
                        Autodesk.AutoCAD.Interop.Common.AcadEntity ent =
                            trans.GetObject(idCollection[j], OpenMode.ForRead).AcadObject as Autodesk.AutoCAD.Interop.Common.AcadEntity;

                        // Each clone's COM entity is placed at the same index as its ObjectId.
                        Entities.SetValue(ent, j);
                    }
                    pAcadSset.AddItems(Entities);

                    try
                    {
                        // The window covers both the input points and the adjusted points, even
                        // though only the clones are exported.
                        var pts = GetAllPts(balanceVm);

                        var lowerLeft = new Point2d(0, 0);
                        var upperRight = new Point2d(0, 0);
                        GetExportWindow(pts, ref lowerLeft, ref upperRight);

                        var newView = new ViewTableRecord();
                        // For lowerLeft (0,0) and upperRight (100,50) the view centre is (50,25),
                        // with height 60 and width 120, which leaves a 20% margin around the
                        // points.
                        newView.CenterPoint = lowerLeft + (upperRight - lowerLeft) / 2;
                        newView.Height = 1.2 * (upperRight.Y - lowerLeft.Y);
                        newView.Width = 1.2 * (upperRight.X - lowerLeft.X);
                        acDoc.Editor.SetCurrentView(newView);

                        acadDoc.Export(imageFullPath, "bmp", pAcadSset);
                    }
                    catch (System.Exception ex)
                    {
                        // A failure in the view change or the export is only logged, so the erase
                        // loop below still removes the clones.
                        Utils.WriteDebugLog(ex);
                    }

                    //Erase the cloned entities
                    foreach (ObjectId id in idCollection)
                    {
                        DBObject dbobj = trans.GetObject(id, OpenMode.ForWrite);
                        if (dbobj != null)
                        {
                            dbobj.Erase();
                        }
                    }
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Lists the input points first and then the adjusted points. The list is used only to size
        /// the export view.
        /// </summary>
        private static List<Point2d> GetAllPts(BalanceViewModel balanceVm)
        {
            List<Point2d> pts = new List<Point2d>();

            ObservableCollection<AdjustedResultViewModel> inputs = balanceVm.InputResults;
            foreach (var pt in inputs)
            {
                pts.Add(pt.LocationPoint2d);
            }

            ObservableCollection<AdjustedResultViewModel> adjusted = balanceVm.SelectedCogoAdjustResults.AdjustedResults;
            foreach (var pt in adjusted)
            {
                pts.Add(pt.LocationPoint2d);
            }

            return pts;
        }

        /// <summary>
        /// Computes the axis-aligned bounding box of pts. For (3,5), (1,8) and (4,2) it returns
        /// lowerLeft (1,2) and upperRight (4,8). An empty list yields (0,0) for both corners.
        /// </summary>
        private static void GetExportWindow(List<Point2d> pts, ref Point2d lowerLeft, ref Point2d upperRight)
        {
            bool firstpt = true;
            double minX = 0;
            double minY = 0;
            double maxX = 0;
            double maxY = 0;

            foreach (var pt in pts)
            {
                if (firstpt)
                {
                    minX = maxX = pt.X;
                    minY = maxY = pt.Y;
                    firstpt = false;
                }
                else
                {
                    if (pt.X < minX)
                        minX = pt.X;
                    if (pt.X > maxX)
                        maxX = pt.X;
                    if (pt.Y < minY)
                        minY = pt.Y;
                    if (pt.Y > maxY)
                        maxY = pt.Y;
                }
            }

            lowerLeft = new Point2d(minX, minY);
            upperRight = new Point2d(maxX, maxY);
        }

        public void ClearPreview()
        {
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
            {
                return;
            }

            TransientManager transientManager = TransientManager.CurrentTransientManager;
            // Each drawable is erased from the display, refreshed and then disposed. Clearing the
            // collection afterwards keeps later calls from reaching the disposed objects.
            foreach (Drawable drawable in _drawables)
            {
                IntegerCollection selectionCollection = new IntegerCollection();
                transientManager.EraseTransient(drawable, selectionCollection);
                transientManager.UpdateTransient(drawable, selectionCollection);
                drawable.Dispose();
            }
            _drawables.Clear();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.UpdateScreen();
        }
    }
}
