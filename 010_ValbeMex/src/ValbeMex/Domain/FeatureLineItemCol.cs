/*
 * Gathers the drawing's site feature lines, skipping auto corridor ones, into a collection keyed
 * by handle, then applies a slope along a path across them. The nearest-line lookups, vertex
 * coincidence tests and CollectIntersections find which lines touch a chosen base line, either
 * directly or through other lines. SetModifyData builds a path from a start point through
 * intersection points to an end point and lets each involved FeatureLineItem set its own modify
 * data. It then joins their modify polylines onto the base line's polyline and records each path
 * point's distance along that joined polyline in pDictModifyPts. GetTotalDist and
 * ModifyItemsBySlope read those distances, so SetModifyData must run first, and ModifyItemsBySlope
 * writes the new elevations in one transaction. ClearData resets this shared modify state between
 * runs.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DataShortcuts;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.CS.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeMex.Domain
{
    /// <summary>
    /// Each feature line is held twice: in the base keyed collection under its handle string, and
    /// in pItems, which the search methods enumerate.
    /// </summary>
    public class FeatureLineItemCol : BaseCivilItemCol
    {
        /// <summary>
        /// Lines whose modify data was accepted. It stays null until AddItemToModify or
        /// AddItemsToModify first runs. After SetModifyData the base line is at index 0, and
        /// IsFeatureLinesInSameSite uses that line as its reference site.
        /// </summary>
        public List<FeatureLineItem> pModifyItems { get; set; }
        /// <summary>
        /// Path points keyed by their distance along the joined polyline, so enumeration runs in
        /// order along it. SetModifyPtsByDist fills it, and GetTotalDist and ModifyItemsBySlope
        /// read it.
        /// </summary>
        public SortedDictionary<double, Point3d> pDictModifyPts { get; set; }
        /// <summary>
        /// Path points in pick order: start point, then intersection points, then end point.
        /// </summary>
        public List<Point3d> pListModifyPts { get; set; }
        public FeatureLineItemCol() : base()
        {
            getItems();
        }
        protected override void getItems()
        {
            base.getItems();

            // Any exception ends the scan silently and keeps whatever lines were added before it.
            try
            {
                List<FeatureLine> listFL = new List<FeatureLine>();

                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Database db = doc.Database;
                {
                    // The transaction is disposed without Commit, because the lines are only read.
                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        foreach (ObjectId id in cdoc.GetSiteIds())
                        {
                            Site site = (Site)id.GetObject(OpenMode.ForRead);

                            foreach (ObjectId fid in site.GetFeatureLineIds())
                            {
                                FeatureLine fl = (FeatureLine)fid.GetObject(OpenMode.ForRead);

                                // Feature lines whose runtime class has the auto corridor feature
                                // line DXF name are left out; every other site feature line is
                                // collected.
                                if (fl.GetRXClass().DxfName != "AECC_AUTO_CORRIDOR_FEATURE_LINE")
                                {
                                    listFL.Add(fl);
                                }
                            }
                        }
                    }
                }

                foreach (FeatureLine fl in listFL)
                {
                    // A line already keyed by its handle string is skipped, so a handle never
                    // appears twice.
                    if (!ContainsKey(fl.Handle.ToString()))
                    {
                        FeatureLineItem fli = new FeatureLineItem(fl);
                        Add(fl.Handle.ToString(), fli);
                        pItems.Add(fli);
                    }


                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Ranks every line in pItems that yields a point for ptNearest through
        /// GetFeatureLinePoint, using the XY distance to that point. The closest line is written to
        /// fli. When no line yields a point, or an exception occurs, the method returns false and
        /// leaves fli untouched.
        /// </summary>
        public bool GetNearest(Point3d ptNearest, ref FeatureLineItem fli)
        {
            bool bSuccess = true;
            try
            {
                // Keyed by distance, so the first key is the minimum. A second line at exactly the
                // same distance makes Add throw, and that exception is swallowed, so the earlier
                // line in enumeration order wins the tie.
                SortedDictionary<double, FeatureLineItem> distDict = new SortedDictionary<double, FeatureLineItem>();
                foreach (FeatureLineItem item in pItems)
                {
                    Point3d p3dFLP = new Point3d();
                    bool bFound = item.GetFeatureLinePoint(ptNearest, ref p3dFLP);
                    if (bFound)
                    {
                        double dist = AcGeom.Distance2D(ptNearest, p3dFLP);
                        try
                        {
                            distDict.Add(dist, item);
                        }
                        catch
                        {

                        }
                    }
                }
                if (distDict.Count > 0)
                {
                    bSuccess = true;
                    // ds[0] is the smallest distance. For example, distances 3.2, 0.8 and 5.0 are
                    // stored as keys 0.8, 3.2, 5.0, and the 0.8 line is returned.
                    var ds = distDict.Keys.ToArray();
                    FeatureLineItem resultItem = null;
                    distDict.TryGetValue(ds[0], out resultItem);
                    if (resultItem != null)
                    {
                        fli = resultItem;
                    }
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// Same ranking as the pItems overload, but over the given list, and the candidate point
        /// comes from GetNearestPointOn instead of GetFeatureLinePoint. A null or empty list
        /// returns false at once.
        /// </summary>
        public bool GetNearest(Point3d ptNearest, List<FeatureLineItem> fliList, ref FeatureLineItem fli)
        {
            bool bSuccess = true;
            if (fliList == null || fliList.Count == 0)
            {
                bSuccess = false;
                return bSuccess;
            }

            try
            {
                SortedDictionary<double, FeatureLineItem> distDict = new SortedDictionary<double, FeatureLineItem>();
                foreach (FeatureLineItem item in fliList)
                {
                    Point3d p3dFLP = new Point3d();
                    bool bFound = item.GetNearestPointOn(ptNearest, ref p3dFLP);
                    if (bFound)
                    {
                        double dist = AcGeom.Distance2D(ptNearest, p3dFLP);
                        try
                        {
                            distDict.Add(dist, item);
                        }
                        catch
                        {

                        }
                    }
                }
                if (distDict.Count > 0)
                {
                    bSuccess = true;
                    var ds = distDict.Keys.ToArray();
                    FeatureLineItem resultItem = null;
                    distDict.TryGetValue(ds[0], out resultItem);
                    if (resultItem != null)
                    {
                        fli = resultItem;
                    }
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// Ranks fliBase together with fliList, using GetFeatureLinePoint. fliBase is inserted
        /// first, so it wins a tie at equal distance. A null or empty fliList returns false even
        /// though fliBase could still be measured.
        /// </summary>
        public bool GetNearest(Point3d ptNearest, FeatureLineItem fliBase, List<FeatureLineItem> fliList, ref FeatureLineItem fli)
        {
            bool bSuccess = true;
            if (fliList == null || fliList.Count == 0)
            {
                bSuccess = false;
                return bSuccess;
            }
            var baseList = new List<FeatureLineItem>();
            baseList.Add(fliBase);
            baseList.AddRange(fliList);
            try
            {
                SortedDictionary<double, FeatureLineItem> distDict = new SortedDictionary<double, FeatureLineItem>();
                foreach (FeatureLineItem item in baseList)
                {
                    Point3d p3dFLP = new Point3d();
                    bool bFound = item.GetFeatureLinePoint(ptNearest, ref p3dFLP);
                    if (bFound)
                    {
                        double dist = AcGeom.Distance2D(ptNearest, p3dFLP);
                        try
                        {
                            distDict.Add(dist, item);
                        }
                        catch
                        {

                        }
                    }
                }
                if (distDict.Count > 0)
                {
                    bSuccess = true;
                    var ds = distDict.Keys.ToArray();
                    FeatureLineItem resultItem = null;
                    distDict.TryGetValue(ds[0], out resultItem);
                    if (resultItem != null)
                    {
                        fli = resultItem;
                    }
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// Returns true once a vertex matching p3dFL within 0.0001 has been found. The check runs
        /// at the start of the next item, and once more after the last item.
        /// </summary>
        public static bool PointIntersects(Point3d p3dFL, ref FeatureLineItem fliBase, ref List<FeatureLineItem> fliList)
        {
            bool bFound = false;
            try
            {
                List<Point3d> pIntsList = new List<Point3d>();
                // Two points count as equal when they lie within 0.0001 of each other.
                Tolerance tol = new Tolerance(0.0001, 0.0001);
                foreach (FeatureLineItem item in fliList)
                {
                    if (pIntsList.Count > 0)
                    {
                        bFound = true;
                        break;
                    }
                    Point3dCollection fp3dList = item.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                    foreach (Point3d fp3d in fp3dList)
                    {
                        if (fp3d.IsEqualTo(p3dFL, tol))
                        {
                            pIntsList.Add(fp3d);
                        }
                    }
                }
                bFound = pIntsList.Count > 0;
            }
            catch (System.Exception)
            {
                bFound = false;
            }
            return bFound;
        }
        /// <summary>
        /// Finds every line in pItems that is connected to fliBase through a chain of shared
        /// vertices and appends them to listInterXFli; the base line itself is excluded.
        /// listInterXPts receives two points for each link found. When no line touches fliBase
        /// directly, the method returns false and adds nothing to either list.
        /// </summary>
        public bool CollectIntersections(FeatureLineItem fliBase, List<FeatureLineItem> listInterXFli, List<Point3d> listInterXPts)
        {
            bool bSuccess = true;
            var dictResultFLIs = new Dictionary<string, FeatureLineItem>();
            // Working copy of the candidates. Each line is removed from it when it becomes the
            // source of a search, so no line is matched against itself and a processed line is not
            // found again.
            var listFli0 = pItems.ToList();
            removeBaseItemByHandle(listFli0, fliBase.pHandle);
            collectIntersections(fliBase, listFli0, dictResultFLIs, listInterXPts);
            if (dictResultFLIs.Count == 0)
            {
                return bSuccess = false;
            }
            var hKeyList = dictResultFLIs.Keys.ToList();

            // Breadth-first expansion: each round searches from the lines found in the round
            // before. Example: base A touches B and B touches C. The first search finds B, this
            // loop then finds C from B, and the next round from C finds nothing new, so the result
            // is B and C.
            while (hKeyList.Count > 0)
            {
                var dictResultFLIsTemp = new Dictionary<string, FeatureLineItem>();
                foreach (var hItem in hKeyList)
                {
                    var fli = dictResultFLIs[hItem];
                    removeBaseItemByHandle(listFli0, fli.pHandle);
                    collectIntersections(fli, listFli0, dictResultFLIsTemp, listInterXPts);
                }
                var vSecondResultKeysToAdd = new List<string>();
                // A line reached again from a second frontier line is already in dictResultFLIs
                // and is not queued twice, though its points were still added to listInterXPts.
                // Only new handles form the next frontier, so the loop ends once a round finds
                // nothing new.
                foreach (var itemXF in dictResultFLIsTemp)
                {
                    if (!dictResultFLIs.ContainsKey(itemXF.Key))
                    {
                        dictResultFLIs.Add(itemXF.Key, itemXF.Value);
                        vSecondResultKeysToAdd.Add(itemXF.Key);
                    }

                }
                hKeyList = vSecondResultKeysToAdd;
            }
            hKeyList = dictResultFLIs.Keys.ToList();
            foreach (var item in hKeyList)
            {
                listInterXFli.Add(dictResultFLIs[item]);
            }
            return bSuccess;
        }
        /// <summary>
        /// Removes the first element whose handle equals the given one, and does nothing when none
        /// matches.
        /// </summary>
        private static void removeBaseItemByHandle(List<BaseItem> listFlItem, Handle handle)
        {
            var index = listFlItem.FindIndex(x => (x as BaseAcadItem).pHandle == handle);
            if (index >= 0)
            {
                listFlItem.RemoveAt(index);
            }
        }
        /// <summary>
        /// Adds to dictIntFLIs each candidate that shares a vertex with fliBase, comparing X and Y
        /// rounded to 4 decimals and ignoring Z. Rounding groups coordinates: 10.00012 and 10.00014
        /// both become 10.0001 and match, while 10.00014 and 10.00016 become 10.0001 and 10.0002
        /// and do not. A candidate's first matching pair is recorded only if that candidate is not
        /// already in the dictionary. The method returns true in every case; an exception stops the
        /// scan and keeps what was added.
        /// </summary>
        private static bool collectIntersections(FeatureLineItem fliBase, List<BaseItem> listFli, Dictionary<string, FeatureLineItem> dictIntFLIs, List<Point3d> listInterXPts)
        {
            bool bSuccess = true;
            try
            {
                for (int i2 = 0; i2 < listFli.Count; i2++)
                {
                    // Every candidate must be a FeatureLineItem. Otherwise the cast throws and the
                    // catch ends the scan.
                    var item = (FeatureLineItem)listFli[i2];
                    bool bFound = false;
                    Point3dCollection thisFLListPts = fliBase.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                    Point3dCollection itemFLListPts = item.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                    foreach (Point3d f3dItem in thisFLListPts)
                    {
                        foreach (Point3d f3dItem2 in itemFLListPts)
                        {
                            if (Math.Round(f3dItem.X, 4) == Math.Round(f3dItem2.X, 4) &&
                                Math.Round(f3dItem.Y, 4) == Math.Round(f3dItem2.Y, 4))
                            {
                                if (!dictIntFLIs.ContainsKey(item.pHandle.ToString()))
                                {
                                    dictIntFLIs.Add(item.pHandle.ToString(), item);
                                    // Both the base-side vertex and the candidate-side vertex are
                                    // appended, so the list grows by two per link. The two can
                                    // differ in Z and below the rounding step.
                                    listInterXPts.Add(f3dItem);
                                    listInterXPts.Add(f3dItem2);
                                    bFound = true;
                                    break;
                                }
                            }
                        }

                        if (bFound)
                        {
                            break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return bSuccess;
        }
        /// <summary>
        /// Returns true as soon as one line reports pt on its projected curve, and false for an
        /// empty list.
        /// </summary>
        public bool IsPointOnProjected(Point3d pt, List<FeatureLineItem> listFli)
        {
            bool bSuccess = false;
            foreach (var item in listFli)
            {
                bSuccess = item.IsPointOnProjected(pt);
                if (bSuccess == true)
                {
                    break;
                }

            }
            return bSuccess;
        }
        public void CleanPoints(ref System.Collections.Generic.List<Point3d> p3dList, ref List<FeatureLineItem> fliList)
        {
            Tolerance ptol2 = new Tolerance(0.0001, 0.0001);
            bool found = false;
            bool foundFeature = false;
            // Iterates a snapshot copy, so removing from p3dList inside the loop does not disturb
            // the enumeration. Each Remove drops one matching occurrence.
            foreach (Point3d p3dItem in p3dList.ToArray().ToList())
            {
                // Z is set to 0 for the endpoint test only; the vertex test below uses the
                // original X and Y.
                Point3d p3d = new Point3d(p3dItem.X, p3dItem.Y, 0);
                foreach (FeatureLineItem item in fliList)
                {
                    // An endpoint match on any item ends the item scan and takes precedence over a
                    // vertex match found on an earlier item.
                    if (p3d.IsEqualTo(item.pProjectedCurve.StartPoint, ptol2) || p3d.IsEqualTo(item.pProjectedCurve.EndPoint, ptol2))
                    {
                        found = true;
                        break;
                    }

                    if (!found)
                    {
                        Point3dCollection fp3dList = item.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                        foreach (Point3d fp3d in fp3dList)
                        {
                            if (Math.Round(fp3d.X, 4) == Math.Round(p3dItem.X, 4) && Math.Round(fp3d.Y, 4) == Math.Round(p3dItem.Y, 4))
                            {
                                foundFeature = true;
                                break;
                            }
                        }
                    }
                }

                // The point lies on a projected-curve start or end, so it is discarded and the
                // flag is reset for the next point.
                if (found)
                {
                    p3dList.Remove(p3dItem);
                    found = false;
                    continue;
                }

                // A feature-line vertex match keeps the point.
                if (foundFeature)
                {
                    foundFeature = false;
                    continue;
                }
                // Reached only when both flags are false, and then the point is removed.
                p3dList.Remove(p3dItem);
            }
        }
        /// <summary>
        /// Adds fli to pModifyItems only when its SetModifyData accepts the points. The method
        /// returns true whether or not fli was added, and the same line can be added more than
        /// once.
        /// </summary>
        public bool AddItemToModify(FeatureLineItem fli, List<Point3d> p3dList)
        {
            bool bSuccess = true;
            if (pModifyItems == null)
            {
                pModifyItems = new List<FeatureLineItem>();
            }
            if (fli.SetModifyData(p3dList))
            {
                pModifyItems.Add(fli);
            }
            return bSuccess;
        }
        /// <summary>
        /// Does the same as AddItemToModify for each line in fliList. Lines whose SetModifyData
        /// fails are skipped, and the result is still true.
        /// </summary>
        public bool AddItemsToModify(List<FeatureLineItem> fliList, List<Point3d> p3dList)
        {
            bool bSuccess = true;
            if (pModifyItems == null)
            {
                pModifyItems = new List<FeatureLineItem>();
            }
            foreach (FeatureLineItem fli in fliList)
            {
                if (fli.SetModifyData(p3dList))
                {
                    pModifyItems.Add(fli);
                }
            }
            return bSuccess;
        }
        /// <summary>
        /// Maps each point in pListModifyPts to its distance from the start of pline, so the sorted
        /// keys order the points along the polyline; points at 40, 0 and 15 are stored as 0, 15,
        /// 40. At least two points are required. Otherwise the method returns false and leaves
        /// pDictModifyPts as it was.
        /// </summary>
        public bool SetModifyPtsByDist(ref Polyline pline)
        {
            bool bSuccess = true;
            try
            {
                if (pListModifyPts == null || pListModifyPts.Count < 2)
                {
                    bSuccess = false;
                }
                if (bSuccess)
                {
                    // Rebuilt from scratch on each call that has enough points.
                    pDictModifyPts = new SortedDictionary<double, Point3d>();
                    foreach (Point3d p3d in pListModifyPts)
                    {
                        
                        // An exception here is caught by the outer handler, which returns false
                        // with only the points mapped so far.
                        double dDist = pline.GetDistAtPoint(p3d);
                        try
                        {
                            // When two points share a distance, the later one is dropped by the
                            // swallowed Add exception.
                            pDictModifyPts.Add(dDist, p3d);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// Resets the state built by SetModifyData. With bClearItems set, it also disposes and
        /// nulls each modified line's projected curve and feature line, then calls Clear on the
        /// collection, so those items must not be used afterwards. Without it, only each line's
        /// modify points and polylines are cleared. pListModifyPts and pDictModifyPts are cleared
        /// in both cases.
        /// </summary>
        public void ClearData(bool bClearItems = false)
        {
            if (pModifyItems != null)
            {
                if (bClearItems)
                {
                    foreach (FeatureLineItem fli in pModifyItems)
                    {
                        if (fli.pModifyPts != null)
                        {
                            fli.pModifyPts.Clear();
                        }
                        if (fli.pModifyPolylines != null)
                        {
                            fli.pModifyPolylines.Clear();
                        }
                        if (fli.pProjectedCurve != null)
                        {
                            fli.pProjectedCurve.Dispose();
                            fli.pProjectedCurve = null;
                        }
                        if (fli.pFeatureLine != null)
                        {
                            fli.pFeatureLine.Dispose();
                            fli.pFeatureLine = null;
                        }
                    }
                    pModifyItems.Clear();
                    Clear();
                }
                else
                {
                    foreach (FeatureLineItem fli in pModifyItems)
                    {
                        if (fli.pModifyPolylines != null)
                        {
                            fli.pModifyPolylines.Clear();
                        }
                        if (fli.pModifyPts != null)
                        {
                            fli.pModifyPts.Clear();
                        }
                    }
                    pModifyItems.Clear();
                }
            }
            if (pListModifyPts != null)
            {
                pListModifyPts.Clear();
            }
            if (pDictModifyPts != null)
            {
                pDictModifyPts.Clear();
            }

        }
        /// <summary>
        /// Builds the path pStart, p3dPathPts, pEnd and lets the path lines and fliBase set their
        /// modify data from it. It joins the path lines' modify polylines onto
        /// fliBase.pModifyPolyline, rebuilds pModifyItems with fliBase first, and fills
        /// pDictModifyPts by distance along the joined polyline. Every failure except an empty path
        /// writes a resource message to editor and returns false.
        /// </summary>
        public bool SetModifyData(Point3d pStart, Point3d pEnd, FeatureLineItem fliBase, List<Point3d> p3dPathPts, List<FeatureLineItem> fliPaths, Editor editor)
        {
            bool bSuccess = true;
            if (p3dPathPts.Count == 0)
            {
                return false;
            }
            // Rejects a path whose first leg, from pStart to the first intersection point, lies on
            // a single path line, meaning both points are found on the same line within 0.001.
            if (!validateFirstSegment(pStart, p3dPathPts[0], fliPaths))
            {
                editor.WriteMessage("\n" + SolteLin.SetFeatureGrade.Properties.SFGResources.ErrorMsg_SameStartIntersectionPoint);
                return false;
            }
            var p3dList = new List<Point3d>();
            p3dList.Add(pStart);
            p3dList.AddRange(p3dPathPts);
            p3dList.Add(pEnd);
            // This copy is kept for SetModifyPtsByDist, while p3dList itself is passed on to the
            // items.
            pListModifyPts = p3dList.ToList();
            bSuccess = AddItemsToModify(fliPaths, p3dList);
            if (!bSuccess)
            {
                return false;
            }
            bSuccess = fliBase.SetModifyData(p3dList);
            if (!bSuccess)
            {
                editor.WriteMessage("\n" + SolteLin.SetFeatureGrade.Properties.SFGResources.ErrorMsg_IntersectionHoverNeeded);
                return false;
            }
            // Collects the modify polylines of every line now in pModifyItems, including any left
            // over from an earlier call that ClearData did not reset.
            var tmpPloylineList = new List<Polyline>();
            foreach (FeatureLineItem fli in pModifyItems)
            {
                foreach (Polyline pline in fli.pModifyPolylines)
                {
                    tmpPloylineList.Add(pline);
                }
            }
            if (tmpPloylineList.Count() == 0)
            {
                editor.WriteMessage("\n" + SolteLin.SetFeatureGrade.Properties.SFGResources.ErrorMsg_AnotherFeatureLineNeeded);
                return false;
            }

            var xPline = fliBase.pModifyPolyline;
            // JoinEntities appends the path polylines to the base line's modify polyline, which
            // then serves as the distance reference for the whole path.
            xPline.JoinEntities(tmpPloylineList.ToArray());
            var xMPolyLine = fliBase.pModifyPolyline;
            // pModifyItems is rebuilt so that fliBase sits at index 0, and each line's
            // SetModifyData runs a second time here.
            pModifyItems.Clear();
            bSuccess = AddItemToModify(fliBase, p3dList);
            if (bSuccess)
            {
                bSuccess = AddItemsToModify(fliPaths, p3dList);
            }
            if (bSuccess)
            {
                // Its result is not checked, so bSuccess reflects only the item registration.
                SetModifyPtsByDist(ref xMPolyLine);
            }
            return bSuccess;
        }

        /// <summary>
        /// Returns false when any path line has both ptStart and ptSecond on it within 0.001, and
        /// true otherwise, including for an empty list.
        /// </summary>
        private static bool validateFirstSegment(Point3d ptStart, Point3d ptSecond, List<FeatureLineItem> fliPaths)
        {
            Point3d ptFLTemp = new Point3d();
            foreach (var fli in fliPaths)
            {
                if (fli.GetFeatureLinePointTol(ptStart, ref ptFLTemp, 0.001) && fli.GetFeatureLinePointTol(ptSecond, ref ptFLTemp, 0.001))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Cumulative total dist from first to last point.
        /// </summary>
        public bool GetTotalDist(ref double dDist)
        {
            bool bSuccess = true;
            if (pDictModifyPts == null || pDictModifyPts.Count == 0)
            {
                bSuccess = false;
            }
            if (bSuccess)
            {
                var kList = pDictModifyPts.Keys.ToList();
                // The largest key is the distance from the polyline start to the farthest point,
                // not the span between the first and last point: keys 5, 30 and 80 give 80, not
                // 75. dDist stays unchanged when no distances exist.
                dDist = kList[kList.Count - 1];
            }
            return bSuccess;
        }
        /// <summary>
        /// Sets new elevations on every modify line so the path follows dSlope. The first point in
        /// distance order keeps its Z. Every later point keeps its X and Y and takes its Z from
        /// Point_By_Angle_Distance_Slope, using its key d and dSlope. If pDictModifyPts is null,
        /// the exception is caught and false is returned.
        /// </summary>
        public bool ModifyItemsBySlope(double dSlope)
        {
            bool bSuccess = true;
            try
            {
                var dList = pDictModifyPts.Keys.ToList();
                int dCounter = 0;
                Point3d firstPt = new Point3d();
                Point3d refPt = new Point3d();
                var newPts = new List<Point3d>();
                foreach (double d in dList)
                {
                    if (dCounter == 0)
                    {
                        firstPt = pDictModifyPts[d];
                        newPts.Add(firstPt);
                        // A reference point is built once from the first point with AcGeom;
                        // together with firstPt it anchors every slope computation below.
                        refPt = AcGeom.Point_By_Angle_Distance(0,90, firstPt, 1000, AngleUnit.DecimalDegrees);
                        dCounter++;
                    }
                    else
                    {
                        Point3d resultP3d = AcGeom.Point_By_Angle_Distance_Slope(firstPt, refPt, 0, d, dSlope, AngleUnit.DecimalDegrees);
                        Point3d fromPT3d = pDictModifyPts[d];
                        Point3d newP3d = new Point3d(fromPT3d.X, fromPT3d.Y, resultP3d.Z);
                        newPts.Add(newP3d);

                    }

                }
                var docManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                var doc = docManager.MdiActiveDocument;
                // Locking the document allows the feature lines to be opened for write when this
                // runs outside a command.
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
                    Database db = doc.Database;
                    {
                        Transaction tr = db.TransactionManager.StartTransaction();
                        using (tr)
                        {
                            foreach (FeatureLineItem item in pModifyItems)
                            {
                                // The item's reference is replaced with the object opened for
                                // write in this transaction.
                                item.pFeatureLine = (FeatureLine)item.pFeatureLine.ObjectId.GetObject(OpenMode.ForWrite);
                                Point3dCollection thisFLListPts = item.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                                foreach (Point3d f3dItem in newPts)
                                {
                                    // A line changes only where a new point matches one of its
                                    // pModifyPts by XY rounded to 4 decimals.
                                    foreach (Point3d f3dItem2 in item.pModifyPts)
                                    {
                                        if (Math.Round(f3dItem.X, 4) == Math.Round(f3dItem2.X, 4) &&
                                            Math.Round(f3dItem.Y, 4) == Math.Round(f3dItem2.Y, 4))
                                        {
                                            //update Z
                                            for (int i = 0; i < thisFLListPts.Count; i++)
                                            {
                                                // Every vertex with that rounded XY gets the new
                                                // elevation. The vertex is addressed by its index in
                                                // the point list read before any change.
                                                Point3d fp3d = thisFLListPts[i];
                                                if (Math.Round(f3dItem2.X, 4) == Math.Round(fp3d.X, 4) &&
                                                    Math.Round(f3dItem2.Y, 4) == Math.Round(fp3d.Y, 4))
                                                {
                                                    item.pFeatureLine.SetPointElevation(i, f3dItem.Z);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // One commit covers all lines. An exception before it disposes the
                            // transaction uncommitted, so no elevation changes.
                            tr.Commit();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// Returns true when every line in pModifyItems shares the first line's SiteId, and also
        /// for an empty list. It returns false as soon as a line has no feature line or a different
        /// site.
        /// </summary>
        public bool IsFeatureLinesInSameSite()
        {
            if (pModifyItems.Count() == 0)
            {
                return true;
            }
            if (pModifyItems[0].pFeatureLine == null)
            {
                return false;
            }
            var SiteId0 = pModifyItems[0].pFeatureLine.SiteId;
            for (int i = 1; i < pModifyItems.Count(); i++)
            {
                if (pModifyItems[i].pFeatureLine == null)
                {
                    return false;
                }
                if (SiteId0 != pModifyItems[i].pFeatureLine.SiteId)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
