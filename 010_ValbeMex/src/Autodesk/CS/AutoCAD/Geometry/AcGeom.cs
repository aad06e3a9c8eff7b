using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.CS.AutoCAD.Geometry
{
    /// <summary>
    /// Plan geometry helpers: slopes as rise over plan run, points by angle, distance and slope, and
    /// lightweight polylines made from points.
    /// </summary>
    public static class AcGeom
    {
        /// <summary>
        /// Rise over plan run from p1 to p2. Points on one vertical give infinity (or NaN when they
        /// coincide).
        /// </summary>
        public static double Slope(Point3d p1, Point3d p2)
        {
            return (p2.Z - p1.Z) / Distance2D(p1, p2);
        }

        /// <summary>
        /// Rise over run from elevation dZ1 to elevation dZ2 over the plan distance dDist.
        /// </summary>
        public static double Slope(double dZ1, double dDist, double dZ2)
        {
            return (dZ2 - dZ1) / dDist;
        }

        /// <summary>
        /// The point above or below p2 whose elevation is p1's plus dSlope times the plan distance.
        /// </summary>
        public static Point3d Point_By_Slope(Point3d p1, Point3d p2, double dSlope)
        {
            return new Point3d(p2.X, p2.Y, p1.Z + dSlope * Distance2D(p1, p2));
        }

        /// <summary>
        /// Distance in plan, elevations ignored.
        /// </summary>
        public static double Distance2D(Point3d p1, Point3d p2)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The point at dDistance from pt in plan, in the direction dBaseAngle + dAngle (counter-
        /// clockwise from the X axis, in eAngleUnit); it keeps pt's elevation.
        /// </summary>
        public static Point3d Point_By_Angle_Distance(double dBaseAngle, double dAngle, Point3d pt, double dDistance, AngleUnit eAngleUnit)
        {
            double dDir = AcConvertAngle.ToRadians(dBaseAngle, eAngleUnit) + AcConvertAngle.ToRadians(dAngle, eAngleUnit);
            return new Point3d(pt.X + dDistance * Math.Cos(dDir), pt.Y + dDistance * Math.Sin(dDir), pt.Z);
        }

        /// <summary>
        /// The point at dDistance in plan from ptFrom, turned dAngle from the direction to ptRef, whose
        /// elevation is ptFrom's plus dSlope times dDistance.
        /// </summary>
        public static Point3d Point_By_Angle_Distance_Slope(Point3d ptFrom, Point3d ptRef, double dAngle, double dDistance, double dSlope, AngleUnit eAngleUnit)
        {
            double dBase = Math.Atan2(ptRef.Y - ptFrom.Y, ptRef.X - ptFrom.X);
            Point3d pt = Point_By_Angle_Distance(dBase, AcConvertAngle.ToRadians(dAngle, eAngleUnit), ptFrom, dDistance, AngleUnit.Radians);
            return new Point3d(pt.X, pt.Y, ptFrom.Z + dSlope * dDistance);
        }

        /// <summary>
        /// An open lightweight polyline through the points (at elevation 0, the points' X and Y).
        /// </summary>
        public static Polyline CreatePolyline(Point3dCollection p3dCol)
        {
            return CreatePolyline(p3dCol, false);
        }

        /// <summary>
        /// A lightweight polyline through the points, closed when bClosed.
        /// </summary>
        public static Polyline CreatePolyline(Point3dCollection p3dCol, bool bClosed)
        {
            Polyline pl = new Polyline();
            for (int i = 0; i < p3dCol.Count; i++)
            {
                pl.AddVertexAt(i, new Point2d(p3dCol[i].X, p3dCol[i].Y), 0, 0, 0);
            }
            pl.Closed = bClosed;
            return pl;
        }

        /// <summary>
        /// A lightweight polyline with the vertices and bulges of a 2D polyline.
        /// </summary>
        public static Polyline CreatePolyline(ref Polyline2d p2d)
        {
            Polyline pl = new Polyline();
            pl.ConvertFrom(p2d, false);
            return pl;
        }

        /// <summary>
        /// The closed rectangle of the entity's extents in plan.
        /// </summary>
        public static Polyline GetBoundingPolyline(Entity e)
        {
            Extents3d ext = e.GeometricExtents;
            return CreatePolyline(new Point3dCollection
                                  {
                                      ext.MinPoint,
                                      new Point3d(ext.MaxPoint.X, ext.MinPoint.Y, 0),
                                      ext.MaxPoint,
                                      new Point3d(ext.MinPoint.X, ext.MaxPoint.Y, 0)
                                  }, true);
        }

        /// <summary>
        /// The end points of the polyline's segments in order. With bEachSegment every segment adds
        /// its start and end (inner vertices twice); otherwise each vertex comes once.
        /// </summary>
        public static void GetPolylineSegmentPoints(Polyline pl, List<Point3d> p3dList, bool bEachSegment)
        {
            int iSegments = pl.Closed ? pl.NumberOfVertices : pl.NumberOfVertices - 1;
            for (int i = 0; i < iSegments; i++)
            {
                Point3d p3dStart = pl.GetPoint3dAt(i);
                Point3d p3dEnd = pl.GetPoint3dAt((i + 1) % pl.NumberOfVertices);
                if (bEachSegment || i == 0)
                {
                    p3dList.Add(p3dStart);
                }
                p3dList.Add(p3dEnd);
            }
        }

        /// <summary>
        /// The polyline's vertices in order.
        /// </summary>
        public static void GetPolylineVertices(Polyline pl, List<Point3d> p3dList)
        {
            for (int i = 0; i < pl.NumberOfVertices; i++)
            {
                p3dList.Add(pl.GetPoint3dAt(i));
            }
        }
    }
}
