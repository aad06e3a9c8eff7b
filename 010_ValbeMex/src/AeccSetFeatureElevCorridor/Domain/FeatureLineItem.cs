/*
 * Links a grading feature line to the corridor built on it and changes the feature line's
 * elevations so the corridor and its surfaces can follow. GetFeatureLine sets pFeatureLine and a
 * base point from a PointCorridorRelation. GetCorridorFeatureLine then finds the nearest corridor
 * feature line and fills pCorridorItem and pCorridorFeatureLineItem. UpdateFeatureLinePoint with a
 * rebuild flag and GetElevationOnCorridorFeatureLine read those two properties, so they must run
 * after GetCorridorFeatureLine. Each public non-constructor method catches exceptions, shows them
 * in an alert dialog and returns false or a default value instead of throwing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CS.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using SolteLin.SetFeatureElevCorridor.Properties;

namespace AeccSetFeatureElevCorridor.Domain
{
    public class FeatureLineItem : BaseCivilItem
    {
        public FeatureLine pFeatureLine { get; set; }
        public CorridorItem pCorridorItem { get; set; }
        public CorridorFeatureLineItem pCorridorFeatureLineItem { get; set; }
        /// <summary>
        /// GetCorridorFeatureLine sets this only when its bInsertPoint argument is true; otherwise
        /// it keeps its previous value.
        /// </summary>
        public Point3d pInsertPoint { get; set; }

        public FeatureLineItem() : base() { }
        public FeatureLineItem(FeatureLine fl) : base() { pFeatureLine = fl; }
        public FeatureLineItem(FeatureLine fl, Autodesk.AutoCAD.DatabaseServices.Database db) : base(db) { pFeatureLine = fl; }

        /// <summary>
        /// Measures p3d, moved to Z = 0, against each segment of the feature line's exploded base
        /// curve and writes the nearest segment point into p3dOnFeatureLine. Returns false when the
        /// explode yields no usable segment or throws, and p3dOnFeatureLine is then left unchanged.
        /// </summary>
        static bool getPointOnFeatureLine(FeatureLine fl, Point3d p3d, ref Point3d p3dOnFeatureLine)
        {
            bool res = true;

            try
            {
                Point3dCollection p3dCollectionOriginal = new Point3dCollection();
                // The search point is placed at Z = 0 before the segments are measured. The point
                // returned lies on a segment and keeps that segment's Z, so it can differ from
                // p3d.Z.
                Point3d p3ddFlat = new Point3d(p3d.X, p3d.Y, 0);

                DBObjectCollection curvesCollection = new DBObjectCollection();
                Curve curve = fl.BaseCurve;
                curve.Explode(curvesCollection);

                foreach (Autodesk.AutoCAD.DatabaseServices.Entity entity in curvesCollection)
                {
                    try
                    {
                        Curve line = (Curve)entity;
                        // Passing false keeps segments from being extended, so each candidate
                        // stays between that segment's ends.
                        Point3d pointParam = line.GetClosestPointTo(p3ddFlat, false);

                        // Get parameter of that point by calling line.GetParameterAtPoint() method

                        double dParam = line.GetParameterAtPoint(pointParam);

                        // Use that parameter to get the actual point on the line, 
                        // by calling line.GetPointAtParameter() method

                        Point3d pointOnLine = line.GetPointAtParameter(dParam);

                        double fDistance = line.GetDistAtPoint(pointOnLine);

                        // A segment that is not a Curve, or that throws here, is skipped silently
                        // and adds no candidate.
                        p3dCollectionOriginal.Add(pointOnLine);
                    }
                    catch
                    {

                    }
                }

                if (p3dCollectionOriginal.Count > 0)
                {
                    Point3d[] p3dCollectionOriginalArray = new Point3d[p3dCollectionOriginal.Count];
                    p3dCollectionOriginal.CopyTo(p3dCollectionOriginalArray, 0);
                    int index = PointCorridorRelation.GetNearestTo(p3dCollectionOriginalArray, p3ddFlat);
                    p3dOnFeatureLine = p3dCollectionOriginalArray[index];
                }
                else
                {
                    res = false;
                }
            }
            catch
            {
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Takes the feature line from the relation and sets the inherited pBasePoint to its vertex
        /// nearest p3d.PointForCalculate. The result is that of getClosestPoint, or false with an
        /// alert if an exception reaches this method.
        /// </summary>
        public bool GetFeatureLine(PointCorridorRelation p3d)
        {
            bool res = true;

            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                // The lock is held for the rest of this method.
                using (Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument())
                {
                    this.pCvDoc = CivilApplication.ActiveDocument;
                    pFeatureLine = p3d.FeatureLine;
                    res = getClosestPoint(p3d.PointForCalculate);
                }
            }
            catch (Exception ex)
            {
                res = false;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Measures the distance from p3d to every point of the feature line, PI and elevation
        /// points alike, and keeps the nearest one in pBasePoint. On ties the first point at a
        /// given distance is kept. With no points, pBasePoint is left unchanged and false is
        /// returned.
        /// </summary>
        private bool getClosestPoint(Point3d p3d)
        {
            bool res = false;

            try
            {
                SortedDictionary<double, Point3d> pntDictFeatureLine = new SortedDictionary<double, Point3d>();

                Autodesk.AutoCAD.Geometry.Point3dCollection pntColPIs = pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                foreach (Point3d pnt in pntColPIs)
                {
                    double dDistance = AcGeom.Distance2D(pnt, p3d);

                    try
                    {
                        pntDictFeatureLine.Add(dDistance, pnt);
                    }
                    catch
                    {

                    }
                }

                if (pntDictFeatureLine.Count > 0)
                {
                    res = true;
                    double[] keys = pntDictFeatureLine.Keys.ToArray<double>();
                    this.pBasePoint = pntDictFeatureLine[keys[0]];
                }
            }
            catch (Exception ex)
            {
                res = false;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Finds the corridor feature line whose point lies nearest to p3d.PointForCalculate among
        /// the corridor's vertical, feature-line-based baselines. It then fills pCorridorItem and
        /// pCorridorFeatureLineItem from that line and sets the item's base point. A baseline whose
        /// name contains this feature line's name is searched alone, and only when no baseline
        /// matches are all such baselines searched. pFeatureLine must already be set, since its
        /// Name is read.
        /// </summary>
        public bool GetCorridorFeatureLine(PointCorridorRelation p3d, bool bInsertPoint = false)
        {
            bool res = false;

            try
            {
                // Each feature line point adds its line under that point's distance, so a line is
                // ranked by its nearest point. On equal distances the line added first keeps the
                // key.
                SortedDictionary<double, CorridorFeatureLine> cflDict = new SortedDictionary<double, CorridorFeatureLine>();

                bool bHasCodeOffset = false;

                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument();

                using (docLock)
                {
                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                    {
                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            foreach (Baseline baseLine in p3d.Corridor.Baselines)
                            {
                                if (baseLine.BaselineType == CorridorBaselineType.BaselineVertical)
                                {
                                    if (baseLine.IsFeatureLineBased())
                                    {
                                        if (baseLine.Name.Contains(pFeatureLine.Name))
                                        {
                                            // The flag is set as soon as a name matches, even if
                                            // that baseline adds no points. The fallback search
                                            // below is then skipped and res stays false.
                                            bHasCodeOffset = true;

                                            FeatureLineCollectionMap oFeatureLineCollectionMap = baseLine.MainBaselineFeatureLines.FeatureLineCollectionMap;

                                            foreach (FeatureLineCollection objFeatureLineCollection in oFeatureLineCollectionMap)
                                            {
                                                foreach (CorridorFeatureLine corrFtLn in objFeatureLineCollection)
                                                {
                                                    foreach (FeatureLinePoint flPoint in corrFtLn.FeatureLinePoints)
                                                    {
                                                        double dDistance = AcGeom.Distance2D(p3d.PointForCalculate, flPoint.XYZ);

                                                        try
                                                        {
                                                            cflDict.Add(dDistance, corrFtLn);
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                }
                                            }

                                            // The search stops after the first matching baseline,
                                            // so a second baseline whose name also contains the
                                            // feature line name is not searched.
                                            break;
                                        }
                                    }
                                }
                            }

                            // With baselines named "BL-Road1" and "BL-Road2", a feature line named
                            // "Road1" limits the search to the first, while a feature line named
                            // "Ramp" matches neither and both are searched.
                            if (!bHasCodeOffset)
                            {
                                foreach (Baseline baseLine in p3d.Corridor.Baselines)
                                {
                                    if (baseLine.BaselineType == CorridorBaselineType.BaselineVertical)
                                    {
                                        if (baseLine.IsFeatureLineBased())
                                        {
                                            FeatureLineCollectionMap oFeatureLineCollectionMap = baseLine.MainBaselineFeatureLines.FeatureLineCollectionMap;

                                            foreach (FeatureLineCollection objFeatureLineCollection in oFeatureLineCollectionMap)
                                            {
                                                foreach (CorridorFeatureLine corrFtLn in objFeatureLineCollection)
                                                {
                                                    foreach (FeatureLinePoint flPoint in corrFtLn.FeatureLinePoints)
                                                    {
                                                        double dDistance = AcGeom.Distance2D(p3d.PointForCalculate, flPoint.XYZ);

                                                        try
                                                        {
                                                            cflDict.Add(dDistance, corrFtLn);
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (cflDict.Count > 0)
                            {
                                res = true;
                                // Keys come out in ascending order, so keys[0] is the smallest
                                // distance and its feature line is the nearest one.
                                double[] keys = cflDict.Keys.ToArray<double>();
                                CorridorFeatureLine corrFtLn = null;
                                cflDict.TryGetValue(keys[0], out corrFtLn);

                                if (corrFtLn != null)
                                {
                                    // The CorridorItem is built with the parameterless constructor
                                    // and only pCorridor set. The corridor is opened through the
                                    // transaction started above.
                                    this.pCorridorItem = new CorridorItem();
                                    this.pCorridorItem.pCorridor = (Autodesk.Civil.DatabaseServices.Corridor)corrFtLn.CorridorId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                                    this.pCorridorFeatureLineItem = new CorridorFeatureLineItem(corrFtLn, corrFtLn.CodeName);
                                    // res is already true here, whatever GetClosestPoint returns.
                                    // If the corridor feature line has no points, the item's base
                                    // point stays unset.
                                    this.pCorridorFeatureLineItem.GetClosestPoint(p3d.PointForCalculate);

                                    if (bInsertPoint)
                                    {
                                        this.pInsertPoint = p3d.PointOnBaseFeatureLine;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res = false;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Changes the elevation of the feature line vertex equal to p3d by dDeltaZ. With
        /// bInsertMode and no such vertex, it inserts a PI at p3d and gives it elevation p3d.Z +
        /// dDeltaZ. pBasePoint receives the new point. Only when a vertex was changed or inserted
        /// does it rebuild the corridor (bRebuildCorridor), then the TIN surfaces built from the
        /// corridor and the surfaces pasting them (bRebuildSurfaces); both rebuilds need
        /// pCorridorItem. Returns false with an alert if anything throws.
        /// </summary>
        public bool UpdateFeatureLinePoint(Point3d p3d, double dDeltaZ, bool bInsertMode = false, bool bRebuildCorridor = false, bool bRebuildSurfaces = false)
        {
            bool res = true;

            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument();

                using (docLock)
                {
                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                    {
                        bool bPntFound = false;

                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            Point3dCollection featurePnts = pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            // Opening the feature line for write through this transaction is what
                            // lets the insert and elevation edits below be committed.
                            Autodesk.Civil.DatabaseServices.FeatureLine fl = (Autodesk.Civil.DatabaseServices.FeatureLine)trans.GetObject(pFeatureLine.ObjectId, OpenMode.ForWrite);

                            for (int i = 0; i < featurePnts.Count; i++)
                            {
                                Point3d pntFeature = featurePnts[i];

                                // Only a vertex equal to p3d by Point3d's == operator counts, and
                                // the search stops at the first match. For example, a vertex at Z
                                // 102.5 with dDeltaZ -0.3 becomes 102.2.
                                if (pntFeature == p3d)
                                {
                                    pFeatureLine.SetPointElevation(i, pntFeature.Z + dDeltaZ);
                                    this.pBasePoint = new Point3d(p3d.X, p3d.Y, p3d.Z + dDeltaZ);

                                    bPntFound = true;

                                    break;
                                }
                            }

                            // Without bInsertMode, a point that matches no vertex leaves the line
                            // unchanged and bPntFound false, which also suppresses both rebuilds
                            // below.
                            if (!bPntFound & bInsertMode)
                            {
                                pBasePoint = new Point3d(p3d.X, p3d.Y, p3d.Z + dDeltaZ);

                                fl.InsertPIPoint(p3d);

                                // The new PI is looked up by its exact coordinates to learn its
                                // index, because elevations are set by index.
                                int iIndex = fl.GetPoints(FeatureLinePointType.AllPoints).IndexOf(p3d);

                                if (iIndex >= 0)
                                {
                                    fl.SetPointElevation(iIndex, pBasePoint.Z);
                                    bPntFound = true;
                                }
                                else
                                {
                                    // When the inserted PI cannot be found, it is removed and the
                                    // exception is thrown. The catch below shows its message, and
                                    // because Commit is never reached, the transaction's changes
                                    // are discarded when it is disposed.
                                    this.pFeatureLine.DeletePIPoint(p3d);
                                    throw new Exception(SFECResources.STR_ERROR_MSG_INSERT_POINT_MISSING);
                                }
                            }

                            // Committing here, before the rebuild transactions below start, means
                            // they work from the changed feature line.
                            trans.Commit();
                        }

                        if (bRebuildCorridor & bPntFound)
                        {
                            using (Transaction trans = db.TransactionManager.StartTransaction())
                            {
                                ObjectId crrId = pCorridorItem.pCorridor.ObjectId;
                                crrId.GetObject(OpenMode.ForWrite);
                                pCorridorItem.pCorridor.Rebuild();

                                trans.Commit();
                            }
                        }

                        if (bRebuildSurfaces & bPntFound)
                        {
                            // Corridor surfaces are rebuilt first and the surfaces that paste them
                            // afterwards, so each pasting surface is rebuilt after its source.
                            pCorridorItem.GetSurfacesFromCorridor();

                            // An empty list skips the transaction, and a surface listed twice is
                            // rebuilt twice.
                            if (pCorridorItem.pSurfacesFromCorridor.Count > 0)
                            {
                                using (Transaction trans = db.TransactionManager.StartTransaction())
                                {
                                    foreach (TinSurface crrSurface in pCorridorItem.pSurfacesFromCorridor)
                                    {
                                        ObjectId crrSurfaceId = crrSurface.ObjectId;
                                        crrSurfaceId.GetObject(OpenMode.ForWrite);
                                        crrSurface.Rebuild();
                                    }
                                    trans.Commit();
                                }
                            }

                            pCorridorItem.GetSurfacesWithPastedCorridorSurface();

                            if (pCorridorItem.pSurfacesWithPastedCorridorSurface.Count > 0)
                            {
                                using (Transaction trans = db.TransactionManager.StartTransaction())
                                {
                                    foreach (TinSurface crrSurface in pCorridorItem.pSurfacesWithPastedCorridorSurface)
                                    {
                                        ObjectId crrSurfaceId = crrSurface.ObjectId;
                                        crrSurfaceId.GetObject(OpenMode.ForWrite);
                                        crrSurface.Rebuild();
                                    }
                                    trans.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res = false;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Exports the corridor feature line as 3D polylines and runs a Near object snap at p3d on
        /// the first of them, then returns the Z of the snap point nearest p3d.
        /// pCorridorFeatureLineItem must already be set by GetCorridorFeatureLine. No document lock
        /// is taken. Any exception shows an alert and returns 0, so a failure cannot be told apart
        /// from a real elevation of 0.
        /// </summary>
        public double GetElevationOnCorridorFeatureLine(Point3d p3d)
        {
            double res = 0;

            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                {
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        // Define a Point3dCollection variable to store the returned points
                        Point3dCollection snapPoints = new Point3dCollection();

                        //Instantiate an IntegerCollection of one integer;
                        //this collection is used for the gsSelectionMark argument.
                        IntegerCollection intColl = new IntegerCollection(1);

                        // Define a ObjectIdCollection variable to store the Polyline3d object
                        ObjectIdCollection idCollection = pCorridorFeatureLineItem.pCorridorFeatureLine.ExportAsPolyline3dCollection();
                        // Only the first exported polyline is used, and any further polylines in
                        // the collection are not consulted.
                        Polyline3d pline3d = (Polyline3d)idCollection[0].GetObject(OpenMode.ForRead);

                        // Strike the Object Snap
                        //Find the point on the "pCorridorFeatureLine" closest to the "p3d" from the perspective of the view
                        pline3d.GetObjectSnapPoints(ObjectSnapModes.ModeNear, 0, p3d, p3d, Matrix3d.Identity,
                            snapPoints,
                            intColl);

                        // Get the closest point of p3d from among the Object Snap Collection
                        Point3d[] p3dCollectionOriginalArray = new Point3d[snapPoints.Count];

                        snapPoints.CopyTo(p3dCollectionOriginalArray, 0);

                        // GetNearestTo picks the index of the snap candidate nearest to p3d, and
                        // that candidate's Z becomes the result.
                        int index = PointCorridorRelation.GetNearestTo(p3dCollectionOriginalArray, p3d);

                        Point3d pntFL = p3dCollectionOriginalArray[index];

                        res = pntFL.Z;
                    }
                }
            }
            catch (Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Runs the same Near object snap directly on pFeatureLine and returns the candidate
        /// nearest p3d. No transaction or lock is opened. On an exception the alert is shown and
        /// the default point (0, 0, 0) is returned.
        /// </summary>
        public Point3d GetPointOnFeatureLine(Point3d p3d)
        {
            Point3d res = new Point3d();

            try
            {
                // Define a Point3dCollection variable to store the returned points
                Point3dCollection snapPoints = new Point3dCollection();

                //Instantiate an IntegerCollection of one integer;
                //this collection is used for the gsSelectionMark argument.
                IntegerCollection intColl = new IntegerCollection(1);

                // Strike the Object Snap
                //Find the point on the "pFeatureLine" closest to the "p3d" from the perspective of the view
                pFeatureLine.GetObjectSnapPoints(ObjectSnapModes.ModeNear, 0, p3d, p3d, Matrix3d.Identity,
                    snapPoints,
                    intColl);

                // Get the closest point of p3d from among the Point Collection
                Point3d[] p3dCollectionOriginalArray = new Point3d[snapPoints.Count];

                snapPoints.CopyTo(p3dCollectionOriginalArray, 0);

                int index = PointCorridorRelation.GetNearestTo(p3dCollectionOriginalArray, p3d);

                res = p3dCollectionOriginalArray[index];
            }
            catch (Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }
    }
}
