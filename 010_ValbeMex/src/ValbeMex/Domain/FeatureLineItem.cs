/*
 * Wraps a Civil 3D feature line and answers plan-view geometry questions about it. The constructor
 * keeps the feature line and projects its base curve once onto the world XY plane; pProjectedCurve
 * then backs IsPointOnProjected and getSplitCurve. The lookup methods find the nearest point on
 * the base curve, or the nearest feature line vertex by 2D distance. SetModifyData keeps the given
 * points that sit on vertices, cuts the flattened path between the first and last of them with
 * getSplitCurve, and stores one polyline per consecutive pair. getSplitCurve works on a copy of
 * the projected curve into which elevation points are inserted as vertices.
 */
namespace ValbeMex.Domain {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Civil;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.CS.AutoCAD.Geometry;

    public class FeatureLineItem : BaseCivilItem {
        /// <summary>
        /// World XY plane that addMissingElevPointsToProjectedCurve uses to turn 3D points into 2D
        /// plan points.
        /// </summary>
        private static readonly Plane XoY = new Plane(Point3d.Origin, Vector3d.ZAxis);

        // ReSharper disable once InconsistentNaming
        public FeatureLine pFeatureLine { get; set; }

        // ReSharper disable once InconsistentNaming
        public Curve pProjectedCurve { get; set; }

        // ReSharper disable once InconsistentNaming
        public Point3dCollection pModifyPts { get; set; }
        
        // ReSharper disable once InconsistentNaming
        public List<Polyline> pModifyPolylines { get; set; }

        // ReSharper disable once InconsistentNaming
        public Polyline pModifyPolyline { get; set; }

        /// <summary>
        /// Leaves pFeatureLine and pProjectedCurve unset, so the geometry methods only work on
        /// items built from a feature line.
        /// </summary>
        public FeatureLineItem() {
        }

        public FeatureLineItem(FeatureLine fl)
            : base(fl) {
            this.pFeatureLine = fl;

            // The projection is computed only here; later edits to the feature line do not update
            // pProjectedCurve.
            getProjectedCurve();
        }

        /// <summary>
        /// Explodes the base curve into segments, takes each segment's closest point to the
        /// flattened input seen along Z, and returns the candidate with the smallest 2D distance.
        /// Because the candidates lie on the segments, the result keeps the curve's elevation.
        /// Segments that fail the cast or the lookup are skipped. The method returns false when no
        /// segment yields a point.
        /// </summary>
        public bool GetNearestPointOn(Point3d ptNearest, ref Point3d ptOnFl) {
            bool bRes = true;
            try {
                Point3dCollection p3dColFL = new Point3dCollection();
                // Flattening the input to Z=0 means only its plan position counts.
                Point3d p3dFlat = new Point3d(ptNearest.X, ptNearest.Y, 0);
                DBObjectCollection objColl = new DBObjectCollection();
                Curve cv = ((Autodesk.Aec.DatabaseServices.Entity)this.pFeatureLine).BaseCurve;
                cv.Explode(objColl);

                foreach (Autodesk.AutoCAD.DatabaseServices.Entity ent in objColl) {
                    try {
                        Curve curve = (Curve)ent;
                        Point3d ptClosest = curve.GetClosestPointTo(p3dFlat, Vector3d.ZAxis, false);
                        double dParameter = curve.GetParameterAtPoint(ptClosest);
                        Point3d ptOn = curve.GetPointAtParameter(dParameter);
                        double dDist = curve.GetDistAtPoint(ptOn);
                        p3dColFL.Add(ptOn);
                    } catch {
                    }
                }

                if (p3dColFL.Count > 0) {
                    Point3d[] pts = new Point3d[p3dColFL.Count];
                    p3dColFL.CopyTo(pts, 0);
                    // Candidates are ranked by 2D distance because they carry elevations and the
                    // input is flat.
                    ptOnFl = pts.OrderBy(p => AcGeom.Distance2D(p, p3dFlat)).First();
                } else {
                    bRes = false;
                }
            } catch {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Uses the Near object snap on the base curve, with the input as both pick point and last
        /// point, and returns the snap point closest in 3D. On any failure, including no snap
        /// points (First throws on an empty array), it shows the exception text in an alert and
        /// returns the default point (0,0,0).
        /// </summary>
        public Point3d GetNearestPointOn(Point3d ptNearest) {
            Point3d ptNear = new Point3d();
            try {
                Point3dCollection p3dCol = new Point3dCollection();
                IntegerCollection gSnapendCol = new IntegerCollection(1);

                ((Autodesk.Aec.DatabaseServices.Entity)this.pFeatureLine).BaseCurve.GetObjectSnapPoints(
                    ObjectSnapModes.ModeNear,
                    0,
                    ptNearest,
                    ptNearest,
                    Matrix3d.Identity,
                    p3dCol,
                    gSnapendCol);

                Point3d[] pts = new Point3d[p3dCol.Count];
                p3dCol.CopyTo(pts, 0);
                ptNear = pts.OrderBy(p => p.DistanceTo(ptNearest)).First();
            } catch (Exception ex) {
                Application.ShowAlertDialog(ex.ToString());
            }

            return ptNear;
        }

        /// <summary>
        /// Returns the feature line point (AllPoints, which includes elevation points) with the
        /// smallest 2D distance to the input. The sorted dictionary is keyed by distance, so
        /// Keys[0] is the minimum. On ties, Add throws and the error is swallowed, so the first
        /// vertex seen wins: at distances 3, 1, 1 the second vertex is chosen.
        /// </summary>
        public bool GetFeatureLinePoint(Point3d ptNearest, ref Point3d ptFL) {
            bool bRes = false;
            try {
                SortedDictionary<double, Point3d> closestVertex = new SortedDictionary<double, Point3d>();
                Point3dCollection flVertices = this.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                foreach (Point3d flV in flVertices) {
                    double dist = AcGeom.Distance2D(flV, ptNearest);
                    try {
                        closestVertex.Add(dist, flV);
                    } catch {
                    }
                }

                // The count is zero only when the feature line reports no points.
                if (closestVertex.Count > 0) {
                    bRes = true;
                    double[] Keys = closestVertex.Keys.ToArray();
                    ptFL = closestVertex[Keys[0]];
                }
            } catch (Exception) {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Like GetFeatureLinePoint, but only vertices with a 2D distance strictly below dTolerance
        /// count. It returns false and leaves ptFL unchanged when none is that close; with the
        /// default 0.001, a vertex 0.002 away in plan is ignored.
        /// </summary>
        public bool GetFeatureLinePointTol(Point3d ptNearest, ref Point3d ptFL, double dTolerance = 0.001) {
            bool bRes = false;
            try {
                SortedDictionary<double, Point3d> closestVertex = new SortedDictionary<double, Point3d>();
                Point3dCollection flVertices = this.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                foreach (Point3d flV in flVertices) {
                    double dist = AcGeom.Distance2D(flV, ptNearest);
                    if (dist < dTolerance) {
                        try {
                            closestVertex.Add(dist, flV);
                        } catch {
                        }
                    }
                }

                if (closestVertex.Count > 0) {
                    bRes = true;
                    double[] Keys = closestVertex.Keys.ToArray();
                    ptFL = closestVertex[Keys[0]];
                }
            } catch (Exception) {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Projects the base curve onto the world XY plane along Z. A failure is swallowed and the
        /// method still returns true, leaving pProjectedCurve null when it is called from the
        /// constructor.
        /// </summary>
        private bool getProjectedCurve() {
            bool bRes = true;
            try {
                Vector3d wcsBelowCurve = new Vector3d(0, 0, 1);
                Point3d origin = new Point3d(0, 0, 0);
                Plane plane = new Plane(origin, wcsBelowCurve);
                Curve pCurve = ((Autodesk.Aec.DatabaseServices.Entity)this.pFeatureLine).BaseCurve.GetProjectedCurve(plane, wcsBelowCurve);
                this.pProjectedCurve = pCurve;
            } catch (Exception) {
            }

            return bRes;
        }

        /// <summary>
        /// True when the input's plan position lies within 1e-5 of the projected curve; (10,5,42)
        /// is tested as (10,5,0). An exception, for example from a null pProjectedCurve, gives
        /// false.
        /// </summary>
        public bool IsPointOnProjected(Point3d pt) {
            bool bResult = true;
            try {
                Point3d ptFlat = new Point3d(pt.X, pt.Y, 0);
                double maxTol = .00001;
                Point3d ptClosest = this.pProjectedCurve.GetClosestPointTo(ptFlat, false);
                if (ptFlat.DistanceTo(ptClosest) > maxTol) {
                    bResult = false;
                } else {
                    bResult = true;
                }
            } catch (Exception) {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Each point except the last is kept only if both it and its successor lie within 0.001
        /// (2D) of a feature line vertex; the last point needs only itself to match. With A,B,C,D
        /// where C misses, A and B are kept by pair (A,B), pairs (B,C) and (C,D) add nothing, and D
        /// is kept on its own, giving A,B,D. The given coordinates are stored rather than the
        /// vertices, and exact duplicates are skipped.
        /// </summary>
        public bool SetModifyData(List<Point3d> p3dList) {
            bool bRes = true;
            Tolerance tol = new Tolerance(0.0001, 0.0001);
            this.pModifyPts = new Point3dCollection();
            this.pModifyPolylines = new List<Polyline>();

            try {
                for (int i = 0; i < p3dList.Count; i++) {
                    Point3d p3d = p3dList[i];
                    Point3d ptClosest = new Point3d();

                    if (i < p3dList.Count - 1) {
                        Point3d p3dNext = p3dList[i + 1];
                        Point3d ptClosestNext = new Point3d();
                        if (this.GetFeatureLinePointTol(p3d, ref ptClosest, 0.001) && this.GetFeatureLinePointTol(p3dNext, ref ptClosestNext, 0.001)) {
                            if (!this.pModifyPts.Contains(p3d)) {
                                this.pModifyPts.Add(p3d);
                            }

                            if (!this.pModifyPts.Contains(p3dNext)) {
                                this.pModifyPts.Add(p3dNext);
                            }
                        }
                    }

                    if (i == p3dList.Count - 1) {
                        if (this.GetFeatureLinePointTol(p3d, ref ptClosest, 0.001)) {
                            if (!this.pModifyPts.Contains(p3d)) {
                                this.pModifyPts.Add(p3d);
                            }
                        }
                    }
                }

                // pModifyPts and pModifyPolylines are reset at the start of every call, but
                // pModifyPolyline keeps its earlier value when fewer than two points match.
                if (this.pModifyPts.Count < 2) {
                    bRes = false;
                }

                if (bRes) {
                    // Flattened to Z=0 to match the projected curve that getSplitCurve works on.
                    Point3dCollection p3dCol = new Point3dCollection();
                    foreach (Point3d p3d in this.pModifyPts) {
                        p3dCol.Add(new Point3d(p3d.X, p3d.Y, 0));
                    }

                    // The split curve spans from the first kept point to the last, so the
                    // intermediate kept points are looked up along it.
                    this.pModifyPolyline = (Polyline)this.getSplitCurve(p3dCol[0], p3dCol[p3dCol.Count - 1]);
                    List<Point3d> p3dVertList = new List<Point3d>();
                    AcGeom.GetPolylineSegmentPoints(this.pModifyPolyline, p3dVertList, false);
                    bool startVert1 = false;

                    // If the last kept point appears before the first while scanning the vertices,
                    // the list is reversed so that it runs from the first kept point onward.
                    foreach (Point3d v in p3dVertList) {
                        if (v.IsEqualTo(p3dCol[0], tol)) {
                            break;
                        }

                        if (v.IsEqualTo(p3dCol[p3dCol.Count - 1], tol)) {
                            startVert1 = true;
                            break;
                        }
                    }

                    if (startVert1) {
                        p3dVertList.Reverse();
                    }

                    // For each consecutive pair, collects the vertices from the one matching the
                    // start (within 1e-4) onward and closes and stores a polyline at the first
                    // vertex matching the end. A pair whose end is never reached adds no polyline.
                    for (int i = 0; i < p3dCol.Count; i++) {
                        Point3d p3dStart = p3dCol[i];
                        if (i < p3dCol.Count - 1) {
                            Point3d p3dEnd = p3dCol[i + 1];
                            Point3dCollection pLinePts = new Point3dCollection();
                            bool bStart = false;
                            foreach (Point3d p in p3dVertList) {
                                if (p.IsEqualTo(p3dStart, tol)) {
                                    pLinePts.Add(p);
                                    bStart = true;
                                } else {
                                    if (bStart && !pLinePts.Contains(p)) {
                                        pLinePts.Add(p);
                                    }

                                    if (p.IsEqualTo(p3dEnd, tol)) {
                                        if (!pLinePts.Contains(p)) {
                                            pLinePts.Add(p);
                                        }

                                        Polyline pl = AcGeom.CreatePolyline(pLinePts);
                                        this.pModifyPolylines.Add(pl);
                                        bStart = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
                bRes = false;
            }

            return bRes;
        }

        // ReSharper disable once InconsistentNaming
        public bool GetIntermediatePoints(Point3d p1, Point3d p2, List<Point3d> p3dList) {
            bool bRes = false;
            try {
                bRes = this.getIntermediatePoints(p1, p2, p3dList);
            } catch (Exception) {
            }

            return bRes;
        }

        // ReSharper disable once InconsistentNaming
        private Curve getSplitCurve(Point3d p3d1, Point3d p3d2) {
            Curve rou = null;
            Point3d ptStart = new Point3d(p3d1.X, p3d1.Y, 0);
            Point3d ptEnd = new Point3d(p3d2.X, p3d2.Y, 0);
            Polyline newPoly = null;

            // A Polyline2d is converted to a Polyline, and a Polyline is cloned, so inserting
            // vertices later does not alter pProjectedCurve.
            if (this.pProjectedCurve is Polyline2d p2d) {
                newPoly = AcGeom.CreatePolyline(ref p2d);
            } else if (this.pProjectedCurve is Polyline) {
                newPoly = (Polyline)this.pProjectedCurve.Clone();
            }

            // Elevation points must become vertices before the scan, or a run could not start or
            // end at them.
            this.addMissingElevPointsToProjectedCurve(newPoly);

            // find the closest points on polyline to received points
            List<Point3d> p3dPolyVertList = new List<Point3d>();
            AcGeom.GetPolylineSegmentPoints(newPoly, p3dPolyVertList, false);

            // ReSharper disable once LocalVariableHidesMember
            Tolerance ptTol = new Tolerance(0.0001, 0.0001);

            // ptStart and ptEnd are flat, so they are matched against the plan vertices. If either
            // one matches no vertex, there is no path and the method returns null.
            PathDir pathDirection = checkPathPoints(ptStart, ptEnd, p3dPolyVertList);
            if (pathDirection == PathDir.eNoPath) {
                return null;
            }

            // After reversing, the start point comes before the end point in the scan.
            if (pathDirection == PathDir.eReverse) {
                p3dPolyVertList.Reverse();
            }

            // search through path and get matching vertices
            for (int i = 0; i < p3dPolyVertList.Count; i++) {
                Point3d p3dStart = p3dPolyVertList[i];
                if (i < p3dPolyVertList.Count - 1) {
                    Point3d p3dEnd = p3dPolyVertList[i + 1];
                    Point3dCollection pLinePts = new Point3dCollection();
                    bool bStart = false;
                    // Collects the vertices from the one equal to ptStart through the one equal to
                    // ptEnd (tolerance 1e-4), inclusive, and builds the result polyline from them.
                    foreach (Point3d p in p3dPolyVertList) {
                        if (p.IsEqualTo(ptStart, ptTol)) {
                            pLinePts.Add(p);
                            bStart = true;
                        } else {
                            if (bStart && !pLinePts.Contains(p)) {
                                pLinePts.Add(p);
                            }

                            if (p.IsEqualTo(ptEnd, ptTol)) {
                                if (!pLinePts.Contains(p)) {
                                    pLinePts.Add(p);
                                }

                                rou = AcGeom.CreatePolyline(pLinePts);

                                bStart = false;
                                break;
                            }
                        }
                    }
                }
            }

            return rou;
        }

        /// <summary>
        /// Inserts feature line elevation points as vertices of the given projected polyline. It
        /// does nothing when the polyline already has as many vertices as AllPoints, or when there
        /// are no elevation points. Each elevation point is located in AllPoints and inserted only
        /// if it lies on the segment ending at its computed position.
        /// </summary>
        private void addMissingElevPointsToProjectedCurve(Polyline poly) {
            // verify that there are some missing points to handle
            Point3dCollection completeFlExtPts = this.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

            if (completeFlExtPts.Count == poly.NumberOfVertices) {
                return;
            }

            Point3dCollection flExtPts = this.pFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);

            if (flExtPts.Count == 0) {
                return;
            }

            // get projected AllPoints vertices of fl (if exists at least one segment)
            List<Point2d> pts2d = new List<Point2d>();
            foreach (Point3d p in flExtPts) {
                pts2d.Add(p.Convert2d(XoY));
            }

            List<Point2d> completeFlPts2d = new List<Point2d>();
            foreach (Point3d p in completeFlExtPts) {
                completeFlPts2d.Add(p.Convert2d(XoY));
            }

            // start traversing projected polyline and see if there are missing vertices found in the feature line
            int nFlpoint = 0;
            int lastFoundCompleteIndex = 0;

            for (int i = 0; i < pts2d.Count; i++) {
                Point2d m = pts2d[i];

                // Searching only forward from the last match keeps the order, so a repeated plan
                // position matches its next occurrence.
                int completeFlPt = completeFlPts2d.IndexOf(m, lastFoundCompleteIndex);

                if (completeFlPt < 0) {
                    continue;
                }

                lastFoundCompleteIndex = completeFlPt + 1;
                // Subtracts the earlier elevation points that were not inserted. With AllPoints
                // P0,E1,P1,E2,P2: E1 at index 1 gives 1-(0-0)=1 and is inserted between P0 and P1;
                // E2 at index 3 gives 3-(1-1)=3, which is between P1 and P2 in the grown polyline.
                int polyPosition = completeFlPt - (i - nFlpoint);

                // Position 0 has no preceding segment, and positions past the last vertex do not
                // exist.
                if (polyPosition <= 0 || polyPosition >= poly.NumberOfVertices) {
                    continue;
                }

                // need to check if it is a point on the previous segment or next one is when we create the point
                int segmentToCheck = polyPosition - 1;
                Point2d previousSegmentVertex = poly.GetPoint2dAt(segmentToCheck);

                // it is a previous projected point so no need to add it
                Point2d polyVertex = poly.GetPoint2dAt(polyPosition);
                // A point equal to either end of the segment is already a vertex.
                if (m == previousSegmentVertex || m == polyVertex) {
                    continue;
                }

                double currentBulge = 0.0;
                // Points that are not on the segment are skipped without counting, so later
                // positions still shift correctly.
                if (poly.OnSegmentAt(segmentToCheck, m, 0.0)) {
                    // it is on previous segment
                    currentBulge = poly.GetBulgeAt(segmentToCheck);
                    // On a straight segment the new vertex simply starts another straight segment.
                    if (currentBulge == 0.0) {
                        poly.AddVertexAt(polyPosition, m, 0.0, -1.0, -1.0);
                        nFlpoint++;
                    } else {
                        // it is an arc - needs special treating on previous segment
                        CircularArc2d currentArc = poly.GetArcSegment2dAt(segmentToCheck);

                        // get the 3 vectors related to arc center
                        Vector2d vectorToVertex0 = currentArc.Center.GetVectorTo(previousSegmentVertex);
                        Vector2d vectorToCurrentPoint = currentArc.Center.GetVectorTo(m);
                        Vector2d vectorToVertex1 = currentArc.Center.GetVectorTo(polyVertex);

                        // get angle between current point and previous and current
                        double angleToPrev = vectorToVertex0.GetAngleTo(vectorToCurrentPoint);
                        double angleToCurrent = vectorToCurrentPoint.GetAngleTo(vectorToVertex1);

                        // compute new bulge for new point
                        double newBulge = Math.Tan(angleToPrev / 4.0);
                        double vertexBulge = Math.Tan(angleToCurrent / 4.0);

                        // modify bulges if arc is traced in opposite direction than the polyline direction
                        if (Math.Sign(currentBulge) != Math.Sign(newBulge)) {
                            newBulge = -newBulge;
                            vertexBulge = -vertexBulge;
                        }

                        // add new point vertex to polyline with updated segment bulges
                        poly.AddVertexAt(polyPosition, m, vertexBulge, -1.0, -1.0);
                        poly.SetBulgeAt(segmentToCheck, newBulge);
                        nFlpoint++;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the split curve between p1 and p2, then appends to p3dList the feature line
        /// points (with their elevations) other than p1 and p2 that lie on it. It returns true even
        /// when none are found, and skips points already in the list.
        /// </summary>
        private bool getIntermediatePoints(Point3d p1, Point3d p2, List<Point3d> p3dList) {
            Curve ptD = this.getSplitCurve(p1, p2);
            if (ptD == null) {
                return false;
            }

            List<Point3d> verts = new List<Point3d>();
            AcGeom.GetPolylineVertices((Polyline)ptD, verts);

            // ReSharper disable once LocalVariableHidesMember
            Tolerance ptTol = new Tolerance(0.0001, 0.0001);
            Point3dCollection flEntityPts = this.pFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
            List<Point3d> p3dMatch = new List<Point3d>();
            List<Point3d> p3dAny = new List<Point3d>();
            foreach (Point3d p in flEntityPts) {
                p3dAny.Add(p);
            }

            // Here p1 and p2 are compared in 3D with the feature line's points, so they must match
            // in elevation too, not only in plan.
            PathDir pathDirection = checkPathPoints(p1, p2, p3dAny);
            if (pathDirection == PathDir.eNoPath) {
                return false;
            }

            if (pathDirection == PathDir.eReverse) {
                p3dAny.Reverse();
            }

            foreach (Point3d p3dAnyPt in p3dAny) {
                if (!p3dAnyPt.IsEqualTo(p1, ptTol) && !p3dAnyPt.IsEqualTo(p2, ptTol)) {
                    try {
                        // GetDistAtPoint throws for a point that is not on the curve; the catch is
                        // what filters the feature line points down to those on the split curve.
                        double dParameter = ptD.GetDistAtPoint(new Point3d(p3dAnyPt.X, p3dAnyPt.Y, 0));
                        p3dMatch.Add(p3dAnyPt);
                    } catch {
                    }
                }
            }

            if (p3dMatch.Count > 0) {
                foreach (Point3d p3d in p3dMatch) {
                    if (!p3dList.Contains(p3d)) {
                        p3dList.Add(p3d);
                    }
                }
            }

            return true;
        }

        // ReSharper disable once InconsistentNaming
        private static PathDir checkPathPoints(Point3d pt0, Point3d pt1, IList<Point3d> allPathPts) {
            Tolerance tol = new Tolerance(0.0001, 0.0001);
            PathDir retDir = PathDir.eNoPath;
            int nMatchVert = 0;

            foreach (Point3d vert in allPathPts) {
                if (retDir != PathDir.eForward && vert.IsEqualTo(pt0, tol)) {
                    nMatchVert++;
                    if (nMatchVert == 1) {
                        retDir = PathDir.eForward;
                    }
                } else if (retDir != PathDir.eReverse && vert.IsEqualTo(pt1, tol)) {
                    nMatchVert++;
                    if (nMatchVert == 1) {
                        retDir = PathDir.eReverse;
                    }
                }

                if (nMatchVert == 2) {
                    return retDir;
                }
            }

            return PathDir.eNoPath;
        }

        /// <summary>
        /// Tells whether pt0 or pt1 is met first along a point list, or that the pair was not
        /// found.
        /// </summary>
        private enum PathDir {
            eNoPath,
            eForward,
            eReverse,
        }
    }
}
