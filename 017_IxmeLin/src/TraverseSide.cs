/*
 * Holds one row of a traverse being edited: the kind of side, the raw values typed into the grid,
 * and the geometry worked out from them. The Set methods parse cell text through Utilities, store
 * the result and return false when the text is rejected. IsValidSide turns the stored values into
 * a Line or Arc that starts at the previous row's end point and direction. Depending on the kind
 * of side, it may fill OccupiedPoint, ForePoint, ForeSight, BackSight, GraphicObject, Bulge and
 * Valid for the caller to read; chord and radial arcs pass through ArcByChord or ArcByRadial and
 * then MakeArc. The row's position comes from the owning TraverseSideMgr, and row 0 is handled as
 * the start of the traverse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;


namespace IxmeLin
{
    public class TraverseSide
    {
        public int VertexIndex;
        
        public SideType Side;
        /// <summary>
        /// Line or Arc built by IsValidSide for this side; row 0 gets a 100-unit marker line
        /// instead.
        /// </summary>
        public DBObject GraphicObject;
        public Point3d OccupiedPoint;
        public Point3d ForePoint;
        public ObjectId ForePoint_CogoPtId;
        public ObjectId SideShotId;

        /// <summary>
        /// How Angle is read depends on AngleType: a bearing is an absolute direction, while course
        /// and deflection angles are relative to BackSight (see IsValidSide).
        /// </summary>
        public double Angle;
        public AngleType AngleType;
        public double Distance;

        public Point3d Location;
        public ObjectId LocationCgPtId;
        /// <summary>
        /// BackSight is the previous side's direction plus PI, set by IsValidSide; ForeSight is the
        /// direction this side leaves with, in radians.
        /// </summary>
        public double BackSight;
        public double ForeSight;

        public double RadialDirection;
        public AngleType RadialAngleType;

        /// <summary>
        /// The sign of Radius matters for chord arcs, where it picks the side of the chord the
        /// center lies on.
        /// </summary>
        public double Radius;
        public double DeltaAngle;

        public List<Autodesk.AutoCAD.GraphicsInterface.Drawable> GraphicList;

        /// <summary>
        /// Polyline bulge for an arc side (tangent of a quarter of the included angle); 0 for
        /// straight sides.
        /// </summary>
        public double Bulge;

        public bool Valid;

        private TraverseSideMgr m_traverSideMgr;

        /// <summary>
        /// Copies every data field except Valid and the owning manager; GraphicObject and
        /// GraphicList are reference types, so both rows end up sharing the same objects.
        /// </summary>
        public void Copy(TraverseSide other)
        {
            VertexIndex = other.VertexIndex;
            Side = other.Side;
            GraphicObject = other.GraphicObject;
            OccupiedPoint = other.OccupiedPoint;
            ForePoint = other.ForePoint;
            ForePoint_CogoPtId = other.ForePoint_CogoPtId;
            SideShotId = other.SideShotId;
            Angle = other.Angle;
            AngleType = other.AngleType;
            Distance = other.Distance;
            Location = other.Location;
            LocationCgPtId = other.LocationCgPtId;
            BackSight = other.BackSight;
            ForeSight = other.ForeSight;
            RadialDirection = other.RadialDirection;
            RadialAngleType = other.RadialAngleType;
            Radius = other.Radius;
            DeltaAngle = other.DeltaAngle;
            GraphicList = other.GraphicList;
            Bulge = other.Bulge;
        }

        public TraverseSide(TraverseSideMgr traverSideMgr)
        {
            m_traverSideMgr = traverSideMgr;

            Side = SideType.eLine;
        }

        /// <summary>
        /// Looked up through the owning manager on every read rather than stored in the row.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return m_traverSideMgr.RowIndex(this);
            }
        }
        
        /// <summary>
        /// Bearings are exported as typed; for course and deflection angles the relative value is
        /// replaced by ForeSight, the absolute direction computed by IsValidSide, so this only
        /// holds after IsValidSide has run. Any other AngleType, such as eUnknown, falls back to
        /// Angle.
        /// </summary>
        public double AngleForExport { 
            get
            {
                double Angle = this.Angle;

                switch (this.AngleType)
                {
                    case AngleType.eBearing:
                        Angle = this.Angle;
                        break;
                    case AngleType.eCourseAngleRight:
                    case AngleType.eCourseAngleLeft:
                    case AngleType.eDeflectionAngleRight:
                    case AngleType.eDeflectionAngleLeft:
                        Angle = this.ForeSight;
                        break;
                }
                return Angle;
            }
        }

        /// <summary>
        /// Turns RadialDirection into an absolute direction by the same rules IsValidSide uses for
        /// line sides: course angles are taken back from BackSight, deflection angles from the
        /// straight-ahead direction BackSight + PI, and the right and left variants share one
        /// formula. Example: BackSight PI and a deflection of 0.5 give 2PI + 0.5, which is 0.5 rad.
        /// </summary>
        public double CalculatedRadialAngle
        {
            get
            {
                double radialAngle = this.RadialDirection;
                if( RadialAngleType == AngleType.eCourseAngleRight ||
                    RadialAngleType == AngleType.eCourseAngleLeft)
                {
                    radialAngle = BackSight - RadialDirection;
                }
                else if (RadialAngleType == AngleType.eDeflectionAngleRight ||
                        RadialAngleType == AngleType.eDeflectionAngleLeft)
                {
                    radialAngle = BackSight + System.Math.PI + RadialDirection;
                }
                return radialAngle;
            }
        }

        /// <summary>
        /// Matches the localized side name from the resource strings; text that matches none leaves
        /// Side unchanged, but the clean-up below still runs and the method always returns true.
        /// </summary>
        public bool SetSideType(string strSide)
        {
            if (strSide == Properties.Resources.AECCCGP_STR_SIDE_POINT)
            {
                Side = SideType.ePoint;
            }
            else if (strSide == Properties.Resources.AECCCGP_STR_SIDE_LINE)
            {
                Side = SideType.eLine;
            }
            else if (strSide == Properties.Resources.AECCCGP_STR_SIDE_CHORD_ARC)
            {
                Side = SideType.eChordArc;
            }
            else if (strSide == Properties.Resources.AECCCGP_STR_SIDE_RADIAL_ARC)
            {
                Side = SideType.eRadialArc;
            }
            else if (strSide == Properties.Resources.AECCCGP_STR_SIDE_SIDE_SHOT)
            {
                Side = SideType.eSideShot;
            }

            // Leaving the side-shot kind deletes the drawing object made for the side shot and
            // clears its id.
            if (SideShotId != default(ObjectId) && strSide != Properties.Resources.AECCCGP_STR_SIDE_SIDE_SHOT)
            {
                CogoTools.DeleteSideshot(SideShotId);
                SideShotId = new ObjectId();
            }

            // Radius and delta belong only to arc sides, and the radial direction only to radial
            // arcs, so switching kinds zeroes the values left over from the old kind.
            if ((this.Radius != 0) && 
                (strSide != Properties.Resources.AECCCGP_STR_SIDE_CHORD_ARC && strSide != Properties.Resources.AECCCGP_STR_SIDE_RADIAL_ARC))
            {
                Radius = 0;
                DeltaAngle = 0;
            }

            if ((this.RadialDirection != 0) &&
                (strSide != Properties.Resources.AECCCGP_STR_SIDE_RADIAL_ARC))
            {
                RadialDirection = 0;
            }
            return true;
        }


        /// <summary>
        /// On a parse failure the previous angle is also wiped to 0 with type eUnknown, unlike the
        /// other setters, which keep the old value.
        /// </summary>
        public bool SetDirection(string strDirection)
        {
            double direction = 0;
            AngleType DirectionType = AngleType.eBearing;
            if( Utilities.GetAngleFromString(strDirection, ref direction, ref DirectionType))
            {
               
                Angle = direction;
                AngleType = DirectionType;
                  
               
                return true;
            }
            else
            {
                Angle = 0;
                AngleType = AngleType.eUnknown;
                return false;
            }

        }

        /// <summary>
        /// Magnitudes below 1e-6 are refused as zero length. Negative distances are accepted and
        /// make IsValidSide lay the side out the opposite way. On failure Distance keeps its old
        /// value.
        /// </summary>
        public bool SetDistance(string strDistance)
        {
            double dist = 0;
            if( Utilities.GetDistanceFromString(strDistance, out dist))
            {
                if (System.Math.Abs(dist) < 0.000001)
                {
                    return false;
                }
                Distance = dist;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Valid is cleared first and set again only on a successful parse, so a bad location
        /// leaves the row invalid; LocationCgPtId gets the point id the parser reports, or Null
        /// when it reports none.
        /// </summary>
        internal bool SetLocation(string strValue)
        {
            Valid = false;
            
            Point3d pt = new Point3d();
            ObjectId cgPtId = ObjectId.Null;
            if(Utilities.GetLocationFromString(strValue, ref pt, ref cgPtId))
            {
                Location = pt;
                if (cgPtId != ObjectId.Null)
                {
                    LocationCgPtId = cgPtId;
                }
                else
                {
                    LocationCgPtId = ObjectId.Null;
                }
                Valid = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure the previous radial direction and its type are kept.
        /// </summary>
        internal bool SetRadialDirection(string strValue)
        {
            double direction = 0;
            AngleType type= AngleType.eBearing;
            if (Utilities.GetAngleFromString(strValue, ref direction, ref type))
            {
                RadialDirection = direction;
                RadialAngleType = type;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only strictly positive radii are stored; zero, negative or unparseable text returns
        /// false and keeps the old Radius.
        /// </summary>
        internal bool SetRadius(string strValue)
        {
            double radius = 0;
            if (Utilities.GetDistanceFromString(strValue, out radius))
            {
                if( radius > 0)
                {
                    Radius = radius;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deltas below 1e-6 in magnitude are refused. The sign is kept, because it picks the
        /// turning side in ArcByChord and ArcByRadial and the sign of the bulge.
        /// </summary>
        internal bool SetDeltaAngle(string strValue)
        {
            double delta = 0;
            if( Utilities.GetDeltaAngleFromString(strValue, ref delta))
            {
                if (System.Math.Abs(delta) < 0.000001)
                {
                    return false;
                }
                DeltaAngle = delta;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks a length cell without storing anything: returns true only for text that parses to
        /// a value above zero.
        /// </summary>
        internal bool CheckLength (string strValue)
        {
            double dummyLength = 0;
            if (Utilities.GetDistanceFromString(strValue, out dummyLength))
            {
                if(dummyLength > 0)
                    return true;
            }
            return false;
        }
       
        
        /// <summary>
        /// Computes this side's geometry from the previous side's end point and direction, with
        /// BackSight being that direction reversed; the results are left in the fields rather than
        /// returned.
        /// </summary>
        public void IsValidSide(Point3d lastPoint, double dLastAngle, TraverseTransientDrawer drawer)
        {
            BackSight = dLastAngle + System.Math.PI;

            OccupiedPoint = lastPoint;
            // Row 0 is the start of the traverse: its location is both the occupied point and the
            // fore point, and the line drawn is only a 100-unit marker pointing along Angle, or
            // along +X when Angle is 0. ForeSight is the marker's direction plus PI.
            if (RowIndex == 0)
            {
                Valid = true;
                Point3d location = Location;
                ForePoint = Location;
                OccupiedPoint = Location;
                Vector3d v;
                Line line;
                if (Angle != 0)
                {
                    v = new Vector3d(100,0,0);
                    v = v.RotateBy(Angle, Vector3d.ZAxis);

                    line = GraphicObject as Line;
                    if (line == null)
                    {
                        line = new Line();
                    }
                    line = new Line(Location, Location + v);
                    GraphicObject = line;

                    ForePoint = location;
                    ForeSight = line.Angle + System.Math.PI;
                }
                else
                {
                    v = new Vector3d(100, 0, 0);
                    line = GraphicObject as Line;
                    if (line == null)
                    {
                        line = new Line();
                    }
                    line = new Line(Location, Location + v);
                    GraphicObject = line;

                    ForePoint = location;
                    ForeSight = System.Math.PI;
                    // Only this branch clears the transient graphics in GraphicList; errors from
                    // the drawer are logged and ignored.
                    try
                    {
                        if (GraphicList != null && GraphicList.Count > 0)
                        {
                            drawer.ClearDrawList(GraphicList);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
                return;
            }

            switch(Side)
            {
                case SideType.ePoint:
                    if (RowIndex == 0)
                    {
                        Valid = true;
                        return;
                    }
                    else if (RowIndex > 0)
                    {
                        // A point side is defined by its target location, so Angle and Distance
                        // are overwritten with the measured XY direction and length from
                        // lastPoint, while AngleType is left as it was.
                        Vector2d vect = lastPoint.GetVectorTo(Location).Convert2d(Utilities.xyz);
                        Angle = vect.Angle;
                        Distance = vect.Length;

                        Line line = new Line(lastPoint, Location);
                        GraphicObject = line;
                        
                        ForePoint = Location;
                        ForeSight = line.Angle;
                        // A location equal to lastPoint gives a zero-length line and marks the
                        // side invalid.
                        if (line.Length > 0)
                        {
                            Valid = true;
                            return;
                        }
                        else
                            Valid = false;
                        return;
                    }
                    else
                    {
                        // A negative RowIndex reported by the manager marks the side invalid.
                        Valid = false;   
                        return;
                    }
                case SideType.eLine:
                case SideType.eSideShot:
                    Line line2 = GraphicObject as Line;
                    if( line2 == null)
                    {
                        line2 = new Line();
                    }
                    double angle1 = Angle;
                    Point3d pt1 = lastPoint;

                    // Bearings are used as absolute directions; course angles are subtracted from
                    // BackSight, and deflection angles are added to BackSight + PI. Example:
                    // lastPoint (0,0), previous direction 0 so BackSight PI, deflection 0.5 and
                    // distance 10 give angle1 = 2PI + 0.5 and a fore point of about (8.78, 4.79).
                    if(this.AngleType == AngleType.eCourseAngleRight ||
                        this.AngleType == AngleType.eCourseAngleLeft)
                    {
                        angle1 = BackSight - Angle;
                    }
                    else if (this.AngleType == AngleType.eDeflectionAngleRight ||
                        this.AngleType == AngleType.eDeflectionAngleLeft)
                    {
                        angle1 = BackSight + System.Math.PI + Angle;
                    }

                    // A negative Distance points the vector backward, so the line and ForeSight
                    // run the opposite way.
                    Vector3d vector1 = new Vector3d(this.Distance, 0, 0);
                    vector1 = vector1.RotateBy(angle1, Vector3d.ZAxis);
                    pt1 = lastPoint + vector1;

                    line2 = new Line(lastPoint, pt1);
                    GraphicObject = line2;

                    ForePoint = pt1;
                    ForeSight = line2.Angle;

                    if (line2.Length > 0)
                    {
                        Valid = true;
                    }
                    else
                    {
                        Valid = false;
                    }
                    Bulge = 0;
                    return;
                case SideType.eChordArc:
                    ArcByChord(lastPoint, dLastAngle);
                    return;
                case SideType.eRadialArc:
                    ArcByRadial(lastPoint, dLastAngle);
                    return;
            }
        }




        /// <summary>
        /// Builds an arc from a chord given by Angle and Distance, plus Radius and DeltaAngle. A
        /// zero radius, a NaN angle or a chord longer than the diameter returns without touching
        /// the geometry fields; in the last case a message box is shown first.
        /// </summary>
        private void ArcByChord(Point3d startPt, double dLastAngle)
        {
            double length = Distance;
            double radius = Radius;
            double Delta = DeltaAngle;
            if(radius == 0)
            {
                return;
            }

            if(length / 2.0 > Math.Abs(radius) )
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.AECCCGP_STR_NO_SOLUTION_RADIUS_SMALL);
                return;
            }
            double angle = Angle;
            
            if(double.IsNaN(angle))
            {
                return;
            }
            // The chord's direction follows the same angle rules as a line side.
            if (this.AngleType == AngleType.eCourseAngleRight ||
                    this.AngleType == AngleType.eCourseAngleLeft)
            {
                angle = BackSight - Angle;
            }
            else if (this.AngleType == AngleType.eDeflectionAngleRight ||
                    this.AngleType == AngleType.eDeflectionAngleLeft)
            {
                angle = BackSight + System.Math.PI + Angle;
            }
            
            Vector3d vector = new Vector3d(length, 0, 0);
            vector = vector.RotateBy(angle, Vector3d.ZAxis);
            Point3d endPt = startPt + vector;

            Point3d centerPt = new Point3d();

            #region find the center point of the arc
            // A half-circle delta puts the center on the chord's midpoint.
            if ((Math.Abs(Delta) == System.Math.PI))
            {
                centerPt = startPt + vector * 0.5;
            }
            else
            {
                Point3d midPt = startPt + vector * 0.5;
                // Distance from the chord's midpoint to the center, by Pythagoras with half the
                // chord; for example, a chord of 6 and a radius of 5 give a half-chord of 3 and
                // dis = 4.
                double dis = Math.Sqrt(Math.Pow(radius, 2) - startPt.GetVectorTo(midPt).LengthSqrd);

                vector = new Vector3d(dis, 0, 0);
                vector = vector.RotateBy(angle, Vector3d.ZAxis);

                // The offset is turned perpendicular to the chord, to the left for a positive
                // delta and to the right otherwise, and flipped again for a negative chord length.
                if (Delta > 0)
                {
                    vector = vector.RotateBy(Math.PI * 0.5, Vector3d.ZAxis);
                }
                else
                {
                    vector = vector.RotateBy(-Math.PI * 0.5, Vector3d.ZAxis);
                }

                if (length < 0)
                {
                    vector = -vector;
                }
                // The sign of the radius and the two PI tests on |Delta| pick the side of the
                // chord for the center: a positive radius in the AbsLessThanOrEqualPI case, or a
                // negative radius in the AbsMoreThanPI case, subtracts the offset, and the other
                // combinations add it.
                double absDelta = Math.Abs(Delta);
                if (radius < 0 && absDelta.AbsLessThanOrEqualPI())
                {
                    centerPt = midPt + vector;
                }
                else if (radius < 0 && absDelta.AbsMoreThanPI())
                {
                    centerPt = midPt - vector;
                }
                else if (radius > 0 && absDelta.AbsLessThanOrEqualPI())
                {
                    centerPt = midPt - vector;
                }
                else
                {
                    centerPt = midPt + vector;
                }
            }

            #endregion

            // For a chord arc, ForeSight is the chord's direction from start to end, not the
            // tangent at the end.
            ForeSight = startPt.GetVectorTo(endPt).AngleOnPlane(Utilities.xyz);
            MakeArc(startPt, endPt, centerPt, radius);
        }

        /// <summary>
        /// Places the center |Radius| away from lpt along the absolute radial direction, then turns
        /// the center-to-start vector by -DeltaAngle to find the end, so a positive delta sweeps
        /// clockwise. Example: lpt (0,0), a radial direction of 0 as a bearing, radius 10 and delta
        /// PI/2 give center (10,0) and end (10,10).
        /// </summary>
        private void ArcByRadial(Point3d lpt, double dLastAngle)
        {
            double distance = Distance;
            double radius = Radius;
            double delta = DeltaAngle;
            if( double.IsNaN(this.RadialDirection))
            {
                return;
            }

            double radialAngle = CalculatedRadialAngle;
            

            Vector3d v1 = new Vector3d(Math.Abs(radius), 0, 0).RotateBy(radialAngle, Vector3d.ZAxis);
            Point3d centerPt = lpt + v1;

            double theta = delta;

            Vector3d v2 = v1.Negate();
            Point3d endPt = centerPt + (v2.RotateBy(-theta, Vector3d.ZAxis));

            // Here ForeSight is the radial direction from the center to the end point: PI/2 in the
            // example above.
            ForeSight = centerPt.GetVectorTo(endPt).AngleOnPlane(Utilities.xyz);
            MakeArc(lpt, endPt, centerPt, radius);
        }

        /// <summary>
        /// An AutoCAD Arc runs counterclockwise from its start angle to its end angle, so the first
        /// arc built may be the wrong one of the two arcs through these points. It is rebuilt with
        /// the angles swapped when its length falls on the wrong side of half the circumference for
        /// the size of DeltaAngle, or when DeltaAngle is exactly PI. In the ArcByRadial example,
        /// the first arc runs from PI to PI/2, length 15 pi, longer than 10 pi for a quarter-turn
        /// delta, so the swap leaves the 5 pi arc.
        /// </summary>
        private void MakeArc(Point3d startPt, Point3d endPt, Point3d centerPt, double dRadius)
        {
            // A center that coincides with the end point means there is no radius, so no arc is
            // built.
            if (centerPt == endPt)
            {
                return;
            }
            double startAngle = Utilities.PlanarAngleFrom3DPoints(centerPt, startPt);
            double endAngle = Utilities.PlanarAngleFrom3DPoints(centerPt, endPt);
            double midAngle = Utilities.PlanarAngleFrom3DPoints(startPt, centerPt);
            double DeltaAngle = this.DeltaAngle;

            Arc cv = null;
            cv = new Arc(centerPt, System.Math.Abs(dRadius), startAngle, endAngle);
            if((cv.Length.MoreThan(System.Math.PI * System.Math.Abs(dRadius)) && !DeltaAngle.AbsMoreThanPI()) ||
                (cv.Length.LessThan(System.Math.PI * System.Math.Abs(dRadius)) && DeltaAngle.AbsMoreThanPI()) ||
                DeltaAngle == System.Math.PI)
            {
                cv = new Arc(centerPt, System.Math.Abs(dRadius), endAngle, startAngle);
            }
            ForePoint = endPt;
            this.GraphicObject = cv;

            if (cv.Length > 0)
            {
                Valid = true;
                // DeltaAngle here is a local copy: when it is 0, it is estimated as arc length
                // over Radius for the bulge only, and the stored field stays 0.
                if (DeltaAngle == 0)
                {
                    DeltaAngle = cv.Length / Radius;
                }
                this.Bulge = calcBulgeForArcSegement(DeltaAngle, this.Radius);
            }
            else
            {
                Valid = false;
                this.Bulge = 0;
            }
        }

        /// <summary>
        /// The bulge is the tangent of a quarter of the included angle, negated once for a negative
        /// radius and once for a positive delta. Example: delta PI/2 with radius 10 gives
        /// tan(PI/8), about 0.414, returned as -0.414.
        /// </summary>
        private static double calcBulgeForArcSegement(double deltaAngle, double dRadius)
        {
            double bulge = Math.Tan(Math.Abs(deltaAngle) / 4);
            if( dRadius < 0)
            {
                bulge = bulge * -1;
            }
            if( deltaAngle > 0)
            {
                bulge = bulge * -1;
            }
            return bulge;
        }

        /// <summary>
        /// Returns the arc's chord oriented to end at ForePoint, so it points the way the traverse
        /// travels; when GraphicObject is not an Arc, the resulting exception is logged and null is
        /// returned.
        /// </summary>
        internal Line ChordLine()
        {
            try
            {
                Line line = new Line();
                Arc Arc = GraphicObject as Arc;
                if(Arc.EndPoint == this.ForePoint)
                {
                    line = new Line(Arc.StartPoint, Arc.EndPoint);
                }
                else
                {
                    line = new Line(Arc.EndPoint, Arc.StartPoint);
                }
                
                return line;
            }
            catch (System.Exception ex)
            {
                Utils.WriteDebugLog(ex);
                return null;
            }
        }
    }
}
