/*
 * Computes plane survey geometry on AutoCAD points: XY distances, azimuths measured clockwise from
 * north (+Y), points placed by angle and distance, and circular curve elements such as delta,
 * radius, centre, PI, tangent, external, mid-ordinate, chord, length and polyline bulge. Most
 * routines come as a Point3d and a Point2d overload with identical arithmetic; both read only X
 * and Y, and any Point3d built here has Z = 0. Angle unit codes 0 to 4 map onto ConvertAngle's
 * radian, decimal-degree, degrees-minutes-seconds, gradian and mil conversions. Centre finding
 * layers Arc_Delta, Arc_Radius and Line_MidPoint over Point_By_Angle_Distance, which calls
 * Azimuth.
 */
using System;
using AeccSurveyX;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;


/// <summary>
/// Has only static methods and no fields, so calls share no state and can be made in any order.
/// </summary>
public sealed class Calc
{
    /// <summary>
    /// Straight-line distance in the XY plane; Z is ignored, so (0,0,0) to (3,4,100) gives 5, and
    /// equal points give 0.
    /// </summary>
    public static double Distance2D(Point3d ptFrom, Point3d ptTo)
    {
        double MathAbsH = 0.0;
        double MathAbsV = 0.0;

        MathAbsH = ptFrom.X - ptTo.X;
        MathAbsV = ptFrom.Y - ptTo.Y;
        return Math.Sqrt(Math.Pow(MathAbsH,2) + Math.Pow(MathAbsV,2));

    }
    /// <summary>
    /// Point2d twin; the three-point delta and radius routines and the chord-based curve routines
    /// measure through these two overloads.
    /// </summary>
    public static double Distance2D(Point2d ptFrom, Point2d ptTo)
    {
        double MathAbsH = 0.0;
        double MathAbsV = 0.0;

        MathAbsH = ptFrom.X - ptTo.X;
        MathAbsV = ptFrom.Y - ptTo.Y;
        return Math.Sqrt(Math.Pow(MathAbsH,2) + Math.Pow(MathAbsV,2));

    }
    /// <summary>
    /// Central angle of the arc running from ptA through ptB to ptC. The law of cosines gives the
    /// inscribed angle at ptB, and the arc through ptB spans 360 minus twice that angle. Example: A
    /// (1,0), B (0,1), C (-1,0) give sides AB and BC of √2 and AC of 2, so the cosine is (2 − 4 +
    /// 2)/(2·√2·√2) = 0, the angle is 90° and delta is 180°. Because delta can exceed 180°, this
    /// form tells a major arc from a minor one.
    /// </summary>
    public static double Arc_Delta(Point3d ptA, Point3d ptB, Point3d ptC, uint iAngleUnit)
    {
        double dDelta = 0.0;
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double dMathAlpha = 0.0;

        // a is the side opposite ptA, b opposite ptB and c opposite ptC, so the cosine below is of
        // the angle at ptB.
        dMathA = Distance2D(ptB, ptC);
        dMathB = Distance2D(ptA, ptC);
        dMathC = Distance2D(ptA, ptB);

        // If ptB coincides with ptA or ptC, the fraction is 0/0 and the result is NaN. Acos
        // returns radians, which are converted with code 0 and then treated as degrees in the next
        // step.
        dMathAlpha = Math.Acos((Math.Pow(dMathA, 2) - Math.Pow(dMathB, 2) + Math.Pow(dMathC, 2)) / (2 * dMathA * dMathC));
        dMathAlpha = ConvertAngle.toDecimalDegrees(dMathAlpha, 0);
        // A small arc seen from its middle point has a wide inscribed angle and a small delta:
        // 150° at ptB gives 360 − 300 = 60°.
        dDelta = 360 - 2 * dMathAlpha;

        // dDelta is decimal degrees here and is passed with code 1; a code outside 0 to 4 matches
        // no case and the value comes back in decimal degrees.
        switch (iAngleUnit)
        {
            case 1:
                dDelta = ConvertAngle.toDecimalDegrees(dDelta, 1);
                break;
            case 2:
                dDelta = ConvertAngle.toDegreesMinutesSeconds(dDelta, 1);
                break;
            case 3:
                dDelta = ConvertAngle.toGradians(dDelta, 1);
                break;
            case 4:
                dDelta = ConvertAngle.toMils(dDelta, 1);
                break;
            case 0:
                dDelta = ConvertAngle.toRadians(dDelta, 1);
                break;
        }
        return dDelta;
    }
    /// <summary>
    /// Point2d twin of the three-point delta, with the same steps and unit switch.
    /// </summary>
    public static double Arc_Delta(Point2d ptA, Point2d ptB, Point2d ptC, uint iAngleUnit)
    {
        double dDelta = 0.0;
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double dMathAlpha = 0.0;

        dMathA = Distance2D(ptB, ptC);
        dMathB = Distance2D(ptA, ptC);
        dMathC = Distance2D(ptA, ptB);

        dMathAlpha = Math.Acos((Math.Pow(dMathA, 2) - Math.Pow(dMathB, 2) + Math.Pow(dMathC, 2)) / (2 * dMathA * dMathC));
        dMathAlpha = ConvertAngle.toDecimalDegrees(dMathAlpha, 0);
        dDelta = 360 - 2 * dMathAlpha;

        switch (iAngleUnit)
        {
            case 1:
                dDelta = ConvertAngle.toDecimalDegrees(dDelta, 1);
                break;
            case 2:
                dDelta = ConvertAngle.toDegreesMinutesSeconds(dDelta, 1);
                break;
            case 3:
                dDelta = ConvertAngle.toGradians(dDelta, 1);
                break;
            case 4:
                dDelta = ConvertAngle.toMils(dDelta, 1);
                break;
            case 0:
                dDelta = ConvertAngle.toRadians(dDelta, 1);
                break;
        }
        return dDelta;
    }
    /// <summary>
    /// Central angle from chord and radius: delta = 2·asin(chord / 2R), taken as absolute, so the
    /// result lies from 0 to 180° and cannot describe a major arc. A chord longer than 2R makes
    /// Asin return NaN. Example: PC to PT of 10 with radius 10 gives 2·asin(0.5) = 60°.
    /// </summary>
    public static double Arc_Delta(Point3d ptPC, Point3d ptPT, double dRadius, uint iAngleUnit)
    {
        double dDelta = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathCosMidOrdinate = 0.0;

        dDelta = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dDelta / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dDelta / 4);// External Distance
        dMathCosMidOrdinate = Math.Cos(dDelta / 2);
        
        // Unlike the three-point overload, the switch passes code 0 because dDelta is still in
        // radians; an unknown code returns radians.
        switch (iAngleUnit)
        {
            case 1:
                dDelta = ConvertAngle.toDecimalDegrees(dDelta, 0);
                break;
            case 2:
                dDelta = ConvertAngle.toDegreesMinutesSeconds(dDelta, 0);
                break;
            case 3:
                dDelta = ConvertAngle.toGradians(dDelta, 0);
                break;
            case 4:
                dDelta = ConvertAngle.toMils(dDelta, 0);
                break;
            case 0:
                dDelta = ConvertAngle.toRadians(dDelta, 0);
                break;
        }
        return dDelta;
    }
    /// <summary>
    /// Point2d twin of the chord-and-radius delta.
    /// </summary>
    public static double Arc_Delta(Point2d ptPC, Point2d ptPT, double dRadius, uint iAngleUnit)
    {
        double dDelta = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathCosMidOrdinate = 0.0;

        dDelta = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dDelta / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dDelta / 4);// External Distance
        dMathCosMidOrdinate = Math.Cos(dDelta / 2);
        
        switch (iAngleUnit)
        {
            case 1:
                dDelta = ConvertAngle.toDecimalDegrees(dDelta, 0);
                break;
            case 2:
                dDelta = ConvertAngle.toDegreesMinutesSeconds(dDelta, 0);
                break;
            case 3:
                dDelta = ConvertAngle.toGradians(dDelta, 0);
                break;
            case 4:
                dDelta = ConvertAngle.toMils(dDelta, 0);
                break;
            case 0:
                dDelta = ConvertAngle.toRadians(dDelta, 0);
                break;
        }
        return dDelta;
    }
    /// <summary>
    /// Orientation test by signed triangle area, with the terms arranged so the value is positive
    /// when pt1, pt2, pt3 turn clockwise. Example: (0,0), (1,1), (2,0) give 0.5·(0 + 2·1 + 0) = 1,
    /// so the result is true. Collinear or repeated points give 0 and also return true.
    /// </summary>
    public static bool Arc_IsCW_From_Area(Point3d pt1, Point3d pt2, Point3d pt3)
    {
        bool Arc_IsCW = false;
        double dMathAreaOfC3 = 0.0;

        double p1x, p3x, p2x, p1y, p3y, p2y;
        p1x = pt1.X;
        p3x = pt3.X;
        p2x = pt2.X;
        p1y = pt1.Y;
        p3y = pt3.Y;
        p2y = pt2.Y;

        dMathAreaOfC3 = 0.5 * (p1x * (p3y - p2y) + p3x * (p2y - p1y) + p2x * (p1y - p3y));

        // As in the Point2d overload, a negative area (counter-clockwise order) returns false, and
        // zero or positive returns true.
        if (dMathAreaOfC3 < 0)
        {
            Arc_IsCW = false;
        }
        else
        {
            Arc_IsCW = true;
        }
        return Arc_IsCW;
    }
    /// <summary>
    /// Point2d twin of the area test, with the same sign rule.
    /// </summary>
    public static bool Arc_IsCW_From_Area(Point2d pt1, Point2d pt2, Point2d pt3)
    {
        bool Arc_IsCW = false;
        double dMathAreaOfC3 = 0.0;

        double p1x, p3x, p2x, p1y, p3y, p2y;
        p1x = pt1.X;
        p3x = pt3.X;
        p2x = pt2.X;
        p1y = pt1.Y;
        p3y = pt3.Y;
        p2y = pt2.Y;

        dMathAreaOfC3 = 0.5 * (p1x * (p3y - p2y) + p3x * (p2y - p1y) + p2x * (p1y - p3y));

        if (dMathAreaOfC3 < 0)
        {
            Arc_IsCW = false;
        }
        else
        {
            Arc_IsCW = true;
        }
        return Arc_IsCW;
    }
    /// <summary>
    /// Orientation by the trapezoid sum over the closed path pt1, midpoint of pt1–pt2, pt2, pt3;
    /// the sum is positive for a clockwise path. Example: (0,0), (1,1), (2,0) with midpoint
    /// (0.5,0.5) give 0.25 + 0.75 + 1 + 0 = 2, so true, matching Arc_IsCW_From_Area on the same
    /// points.
    /// </summary>
    public static bool Arc_IsCW(Point3d pt1, Point3d pt2, Point3d pt3)
    {
        bool Arc_IsCW = false;

        // The midpoint lies on the pt1–pt2 segment, so it adds a vertex without changing the
        // enclosed area or its sign; its Z of 0 is never read.
        Point3d ptMid = Line_MidPoint(pt1, pt2);
        double d1 = (ptMid.X - pt1.X) * (ptMid.Y + pt1.Y);
        double d2 = (pt2.X - ptMid.X) * (pt2.Y + ptMid.Y);
        double d3 = (pt3.X - pt2.X) * (pt3.Y + pt2.Y);
        double d4 = (pt1.X - pt3.X) * (pt1.Y + pt3.Y);

        if ((d1 + d2 + d3 + d4) < 0) // from cross products
        {
            Arc_IsCW = false;
        }
        else
        {
            // A zero sum, from collinear or repeated points, lands here and returns true.
            Arc_IsCW = true;
        }
        return Arc_IsCW;
    }
    /// <summary>
    /// Point2d twin of the trapezoid-sum test.
    /// </summary>
    public static bool Arc_IsCW(Point2d pt1, Point2d pt2, Point2d pt3)
    {
        bool Arc_IsCW = false;

        Point2d ptMid = Line_MidPoint(pt1, pt2);
        double d1 = (ptMid.X - pt1.X) * (ptMid.Y + pt1.Y);
        double d2 = (pt2.X - ptMid.X) * (pt2.Y + ptMid.Y);
        double d3 = (pt3.X - pt2.X) * (pt3.Y + pt2.Y);
        double d4 = (pt1.X - pt3.X) * (pt1.Y + pt3.Y);

        if ((d1 + d2 + d3 + d4) < 0) // from cross products
        {
            Arc_IsCW = false;
        }
        else
        {
            Arc_IsCW = true;
        }
        return Arc_IsCW;
    }
    /// <summary>
    /// Polyline bulge for an AutoCAD Arc: the tangent of a quarter of the included angle, negated
    /// when bCW is true. Any curve that is not an Arc, null included, returns 0. AutoCAD arc angles
    /// are radians running counterclockwise from start to end, so the included angle is EndAngle
    /// minus StartAngle once wrap-around past 0 is removed.
    /// </summary>
    public static double BulgeFromCurve(Curve curve, bool bCW)
    {
        double dBulge = 0.0;
        double brtn = 0.0;

        Autodesk.AutoCAD.DatabaseServices.Arc arc = curve as Autodesk.AutoCAD.DatabaseServices.Arc;
        if (arc != null)
        {
            // The start angle exceeds the end angle when the arc crosses angle 0; 2·(4·atan 1) is
            // 2π, and subtracting it makes the difference positive. Example: start 3π/2 and end
            // π/2 give a start of −π/2, an included angle of π and a bulge of tan(π/4) = 1.
            if (arc.StartAngle > arc.EndAngle)
            {
                brtn = arc.StartAngle - (2 * (4 * (Math.Atan(1))));
            }
            else
            {
                brtn = arc.StartAngle;
            }

            // Example without wrap-around: start 0 and end π/2 give tan(π/8) ≈ 0.414.
            dBulge = Math.Tan((arc.EndAngle - brtn) / 4);


            // A negative bulge marks a clockwise segment in AutoCAD polylines; the sign comes only
            // from bCW, not from the arc itself.
            if (bCW == true)
            {
                dBulge *= -1;
            }
        }

        return dBulge;
    }
    /// <summary>
    /// Returns through ref parameters the XY distance and the azimuth from ptStart to ptTo,
    /// clockwise from north (+Y); incoming values of dAz and dDist are overwritten. Example: (0,0)
    /// to (−3,4) gives distance 5 and atan(3/4) = 36.87°, which in the west-north quadrant becomes
    /// 360 − 36.87 = 323.13°.
    /// </summary>
    public static void Azimuth_Distance(Point3d ptStart, Point3d ptTo, ref double dAz, ref double dDist, uint iAngleUnit)
    {
        double dMathAz = 0.0;
        double dMathNorth = 0.0;
        double dMathEast = 0.0;

        dMathEast = ptTo.X - ptStart.X;
        dMathNorth = ptTo.Y - ptStart.Y;
        dDist = Math.Sqrt(Math.Pow(dMathEast, 2) + Math.Pow(dMathNorth, 2));

        bool isPositiveN = false;
        bool isPositiveE = false;

        if (dMathEast >= 0)
        {
            isPositiveE = true;
        }
        else
        {
            isPositiveE = false;
        }

        if (dMathNorth >= 0)
        {
            isPositiveN = true;
        }
        else
        {
            isPositiveN = false;
        }

        // A zero north difference divides to ±infinity and Atan gives 90°, so due east is 90° and
        // due west 270°; equal points give 0/0, hence a NaN azimuth.
        dMathAz = Math.Abs(Math.Atan(dMathEast / dMathNorth));
        dMathAz = ConvertAngle.toDecimalDegrees(dMathAz, 0);

        // The two signs select exactly one of the four quadrant rules, with zero counted as
        // positive: due north gives 0° and due south 180 − 0 = 180°.
        if (isPositiveE && isPositiveN)
        {
            dAz = dMathAz;
        }                                            // N to NE
        if (isPositiveE && !isPositiveN)
        {
            dAz = 180 - dMathAz;
        }          // NE to SE
        if (!isPositiveE && !isPositiveN)
        {
            dAz = 180 + dMathAz;
        }           // SE to SW
        if (!isPositiveE && isPositiveN)
        {
            dAz = 360 - dMathAz;
        }          // SW to NW

        // dAz is decimal degrees in the range 0 to 360 before this switch, and an unknown unit
        // code leaves it that way.
        switch (iAngleUnit)
        {
            case 1:
                dAz = ConvertAngle.toDecimalDegrees(dAz, 1);
                break;
            case 2:
                dAz = ConvertAngle.toDegreesMinutesSeconds(dAz, 1);
                break;
            case 3:
                dAz = ConvertAngle.toGradians(dAz, 1);
                break;
            case 4:
                dAz = ConvertAngle.toMils(dAz, 1);
                break;
            case 0:
                dAz = ConvertAngle.toRadians(dAz, 1);
                break;
        }

    }
     /// <summary>
     /// Point2d twin of the azimuth-and-distance routine.
     /// </summary>
     public static void Azimuth_Distance(Point2d ptStart, Point2d ptTo, ref double dAz, ref double dDist, uint iAngleUnit)
    {
        double dMathAz = 0.0;
        double dMathNorth = 0.0;
        double dMathEast = 0.0;

        dMathEast = ptTo.X - ptStart.X;
        dMathNorth = ptTo.Y - ptStart.Y;
        dDist = Math.Sqrt(Math.Pow(dMathEast, 2) + Math.Pow(dMathNorth, 2));

        bool isPositiveN = false;
        bool isPositiveE = false;

        if (dMathEast >= 0)
        {
            isPositiveE = true;
        }
        else
        {
            isPositiveE = false;
        }

        if (dMathNorth >= 0)
        {
            isPositiveN = true;
        }
        else
        {
            isPositiveN = false;
        }

        dMathAz = Math.Abs(Math.Atan(dMathEast / dMathNorth));
        dMathAz = ConvertAngle.toDecimalDegrees(dMathAz, 0);

        if (isPositiveE && isPositiveN)
        {
            dAz = dMathAz;
        }                                            // N to NE
        if (isPositiveE && !isPositiveN)
        {
            dAz = 180 - dMathAz;
        }          // NE to SE
        if (!isPositiveE && !isPositiveN)
        {
            dAz = 180 + dMathAz;
        }           // SE to SW
        if (!isPositiveE && isPositiveN)
        {
            dAz = 360 - dMathAz;
        }          // SW to NW

        switch (iAngleUnit)
        {
            case 1:
                dAz = ConvertAngle.toDecimalDegrees(dAz, 1);
                break;
            case 2:
                dAz = ConvertAngle.toDegreesMinutesSeconds(dAz, 1);
                break;
            case 3:
                dAz = ConvertAngle.toGradians(dAz, 1);
                break;
            case 4:
                dAz = ConvertAngle.toMils(dAz, 1);
                break;
            case 0:
                dAz = ConvertAngle.toRadians(dAz, 1);
                break;
        }

    }
    /// <summary>
    /// Places a point dDist from ptOcc along the azimuth dAzBS + dAzFS, both read in the unit
    /// iAngleUnit. The sum is not reduced to one turn, which Sin and Cos do not need. Arc_MidPoint
    /// uses it with a chord azimuth plus 90 to step square off a chord.
    /// </summary>
    public static Point3d Point_By_Angle_Distance(double dAzBS, double dAzFS, Point3d ptOcc, double dDist, uint iAngleUnit)
    {
        dAzBS = ConvertAngle.toRadians(dAzBS, iAngleUnit);
        dAzFS = ConvertAngle.toRadians(dAzFS, iAngleUnit);

        double dSum = dAzBS + dAzFS;
        // Azimuth runs clockwise from +Y, so the sine term moves X and the cosine term moves Y.
        // Example: a sum of 90 degrees and a distance of 10 from (0,0) gives (10,0). Z is always 0.
        double dEast = ptOcc.X + dDist * Math.Sin(dSum);
        double dNorth = ptOcc.Y + dDist * Math.Cos(dSum);

        return new Point3d(dEast, dNorth, 0);
    }
    /// <summary>
    /// Point2d twin; returns a Point2d with the same east and north arithmetic.
    /// </summary>
    public static Point2d Point_By_Angle_Distance(double dAzBS, double dAzFS, Point2d ptOcc, double dDist, uint iAngleUnit)
    {
        dAzBS = ConvertAngle.toRadians(dAzBS, iAngleUnit);
        dAzFS = ConvertAngle.toRadians(dAzFS, iAngleUnit);

        double dSum = dAzBS + dAzFS;
        double dEast = ptOcc.X + dDist * Math.Sin(dSum);
        double dNorth = ptOcc.Y + dDist * Math.Cos(dSum);

        return new Point2d(dEast, dNorth);
    }
    /// <summary>
    /// Turns dAngle clockwise from the backsight line ptOcc→ptBS and places a point dDist along the
    /// result; a negative dAngle turns counterclockwise. Example: ptOcc (0,0) and ptBS (0,10) give
    /// a backsight azimuth of 0, so dAngle 90 and dDist 5 give (5,0).
    /// </summary>
    public static Point3d Point_By_Angle_Distance(Point3d ptOcc, Point3d ptBS, double dAngle, double dDist, uint iAngleUnit)
    {
        double dEast = 0;
        double dNorth = 0.0;
        double dMathEast = 0.0;
        double dMathNorth = 0.0;

        // Azimuth returns its value in iAngleUnit and it is converted back to radians with the
        // same code; ptBS equal to ptOcc makes the azimuth NaN and the result NaN.
        double dRadianBS = ConvertAngle.toRadians(Azimuth(ptOcc, ptBS, iAngleUnit), iAngleUnit);
        dAngle = ConvertAngle.toRadians(dAngle, iAngleUnit);
        double dRadianSum = dRadianBS + dAngle;

        dMathEast = dDist * Math.Sin(dRadianSum);
        dMathNorth = dDist * Math.Cos(dRadianSum);
        dEast = ptOcc.X + dMathEast;
        dNorth = ptOcc.Y + dMathNorth;
        return new Point3d(dEast, dNorth, 0);
    }
    /// <summary>
    /// Point2d twin of the backsight-turn placement, with ptAt as the occupied point.
    /// </summary>
    public static Point2d Point_By_Angle_Distance(Point2d ptAt, Point2d ptBS, double dAngle, double dDist, uint iAngleUnit)
    {
        double dEast = 0;
        double dNorth = 0.0;
        double dMathEast = 0.0;
        double dMathNorth = 0.0;

        double dRadianBS = ConvertAngle.toRadians(Azimuth(ptAt, ptBS, iAngleUnit), iAngleUnit);
        dAngle = ConvertAngle.toRadians(dAngle, iAngleUnit);
        double dRadianSum = dRadianBS + dAngle;

        dMathEast = dDist * Math.Sin(dRadianSum);
        dMathNorth = dDist * Math.Cos(dRadianSum);
        dEast = ptAt.X + dMathEast;
        dNorth = ptAt.Y + dMathNorth;

        return new Point2d(dEast, dNorth);
    }
    /// <summary>
    /// Arc midpoint: from the chord midpoint it steps the mid-ordinate along the PC→PT azimuth plus
    /// 90°, to the right of the chord when looking from PC to PT. Example: PC (−10,0), PT (10,0),
    /// radius 10, delta 60°: mid-ordinate 10·(1 − cos 30°) = 1.340, direction 90 + 90 = 180°,
    /// result (0, −1.340). The side depends only on the order of PC and PT.
    /// </summary>
    public static Point3d Arc_MidPoint(Point3d ptPC, Point3d ptPT, double dRadius, double dDelta, uint iAngleUnit)
    {
        Point3d ptPIA = new Point3d();
        double dMathMidOrdinate = 0.0;
        double dAzToPT = 0.0;
        double dDist = 0.0;

        // Delta is converted to radians first, which is why Arc_MidOrdinate is called with code 0.
        dDelta = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathMidOrdinate = Arc_MidOrdinate(dRadius, dDelta, 0);
        // Code 1 makes the azimuth decimal degrees, matching the code 1 and the literal 90 passed
        // to Point_By_Angle_Distance below.
        Azimuth_Distance(ptPC, ptPT, ref dAzToPT, ref dDist, 1);
        ptPIA = Line_MidPoint(ptPC, ptPT);
        return Point_By_Angle_Distance(dAzToPT, 90, ptPIA, dMathMidOrdinate, 1); // Returns 3D Point
    }
    /// <summary>
    /// Point2d twin of the arc midpoint routine.
    /// </summary>
    public static Point2d Arc_MidPoint(Point2d ptPC, Point2d ptPT, double dRadius, double dDelta, uint iAngleUnit)
    {
        Point2d ptPIA = new Point2d();
        double dMathMidOrdinate = 0.0;
        double dAzToPT = 0.0;
        double dDist = 0.0;

        dDelta = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathMidOrdinate = Arc_MidOrdinate(dRadius, dDelta, 0);
        Azimuth_Distance(ptPC, ptPT, ref dAzToPT, ref dDist, 1);
        ptPIA = Line_MidPoint(ptPC, ptPT);
        return Point_By_Angle_Distance(dAzToPT, 90, ptPIA, dMathMidOrdinate, 1); // Returns 2D Point
    }
    /// <summary>
    /// XY midpoint; the result's Z is 0 whatever the inputs' Z are.
    /// </summary>
    public static Point3d Line_MidPoint(Point3d ptStart, Point3d ptEnd)
    {
        double dX = (ptStart.X + ptEnd.X) / 2;
        double dY = (ptStart.Y + ptEnd.Y) / 2;
        return new Point3d(dX, dY, 0);
    }
    public static Point2d Line_MidPoint(Point2d ptStart, Point2d ptEnd)
    {
        double dX = (ptStart.X + ptEnd.X) / 2;
        double dY = (ptStart.Y + ptEnd.Y) / 2;
        return new Point2d(dX, dY);
    }
    /// <summary>
    /// Centre of the circle through PC, POC and PT. In the isosceles triangle PC–centre–PT the law
    /// of cosines reduces to cos gamma = chord / 2R, giving the angle at PC between chord and
    /// radius. The centre is R from PC along the PC→PT azimuth turned by gamma. Example: PC (0,0),
    /// PT (10,0), R 10 give gamma 60°, azimuth 90 + 60 = 150° and centre (5, −8.660), which is 10
    /// from both ends.
    /// </summary>
    public static Point3d Arc_RP(Point3d ptPC, Point3d ptPOC, Point3d ptPT)
    {
        double dRadius = 0.0;
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double dMathGamma = 0.0;
        // Delta, in decimal degrees, only selects the turn direction below; the radius is the
        // circumradius of the three points.
        double dDelta = Arc_Delta(ptPC, ptPOC, ptPT, 1);
        double dR = Arc_Radius(ptPC, ptPOC, ptPT);

        dRadius = dR;
        dMathB = dR;
        dMathA = dR;
        dMathC = Distance2D(ptPC, ptPT);

        dMathGamma = Math.Acos((-Math.Pow(dMathA, 2) + Math.Pow(dMathB, 2) + Math.Pow(dMathC, 2)) / (2 * dMathB * dMathC));
        dMathGamma = ConvertAngle.toDecimalDegrees(dMathGamma, 0);

        // Over 180° the turn is counterclockwise, placing the centre on the other side of the
        // chord; the choice uses delta only, not whether PC, POC, PT run clockwise.
        if (dDelta > 180)
        {
            dMathGamma *= -1;
        }

        return Point_By_Angle_Distance(ptPC, ptPT, dMathGamma, dRadius, 1);
    }
    /// <summary>
    /// Point2d twin of the three-point centre.
    /// </summary>
    public static Point2d Arc_RP(Point2d ptPC, Point2d ptPOC, Point2d ptPT)
    {
        double dRadius = 0.0;
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double dMathGamma = 0.0;
        double dDelta = Arc_Delta(ptPC, ptPOC, ptPT, 1);
        double dR = Arc_Radius(ptPC, ptPOC, ptPT);

        dRadius = dR;
        dMathB = dR;
        dMathA = dR;
        dMathC = Distance2D(ptPC, ptPT);

        dMathGamma = Math.Acos((-Math.Pow(dMathA, 2) + Math.Pow(dMathB, 2) + Math.Pow(dMathC, 2)) / (2 * dMathB * dMathC));
        dMathGamma = ConvertAngle.toDecimalDegrees(dMathGamma, 0);

        if (dDelta > 180)
        {
            dMathGamma *= -1;
        }

        return Point_By_Angle_Distance(ptPC, ptPT, dMathGamma, dRadius, 1);
    }

    /// <summary>
    /// Centre from the chord ends and radius: it builds an arc midpoint and hands it to
    /// Arc_RP_By_Arc_MidPoint. dMathChord holds the central angle 2·asin(chord/2R) in radians, so
    /// this path covers arcs up to 180°. Example: PC (−5,0), PT (5,0), R 10 give an arc midpoint
    /// (0, 1.340) and a centre (0, −8.660), 10 from both ends.
    /// </summary>
    public static Point2d Arc_RP(Point2d ptPC, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        Point2d ptMid;


        ptMid = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        // E·cos(Δ/2) equals R(1 − cos(Δ/2)), the mid-ordinate; R 10 and chord 10 give Δ 60°, T
        // 5.774, E 1.547 and M 1.340.
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);

        // Turning 90° clockwise from the midpoint→PC azimuth picks one side of the chord; with PC
        // west of PT that side is north.
        Point2d ptRP = Point_By_Angle_Distance(ptMid, ptPC, 90, dMathMidOrdinate, 1);

        // May not work when drawn counter-clockwise,
        // try to override to accommodate clockwise arcs
        return Arc_RP_By_Arc_MidPoint(ptPC, ptRP, ptPT);
    }
    /// <summary>
    /// Same centre construction, but the arc midpoint is stepped from the chord midpoint straight
    /// toward ptPI (angle 0), so the arc bulges toward the PI and the centre ends up on the far
    /// side of the chord.
    /// </summary>
    public static Point2d Arc_RP(Point2d ptPC, Point2d ptPI, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        Point2d ptMid;

        ptMid = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);

        Point2d ptRP = Point_By_Angle_Distance(ptMid, ptPI, 0, dMathMidOrdinate, 1);

        // May not work when drawn counter-clockwise,
        // try to override to accommodate clockwise arcs
        return Arc_RP_By_Arc_MidPoint(ptPC, ptRP, ptPT);
    }
    /// <summary>
    /// Point3d twin of the PI-directed centre construction.
    /// </summary>
    public static Point3d Arc_RP(Point3d ptPC, Point3d ptPI, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        Point3d ptMid;

        ptMid = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);

        Point3d ptRP = Point_By_Angle_Distance(ptMid, ptPI, 0, dMathMidOrdinate, 1);

        // May not work when drawn counter-clockwise,
        // try to override to accommodate clockwise arcs
        return Arc_RP_By_Arc_MidPoint(ptPC, ptRP, ptPT);
    }


    /// <summary>
    /// Point3d twin of the chord-and-radius centre construction.
    /// </summary>
    public static Point3d Arc_RP(Point3d ptPC, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        Point3d ptMid;


        ptMid = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);

        Point3d ptRP = Point_By_Angle_Distance(ptMid, ptPC, 90, dMathMidOrdinate, 1);

        // May not work when drawn counter-clockwise,
        // try to override to accommodate clockwise arcs
        return Arc_RP_By_Arc_MidPoint(ptPC, ptRP, ptPT);
    }
    /// <summary>
    /// Centre from an arc midpoint. The arc midpoint, chord midpoint and centre lie on the chord's
    /// perpendicular bisector, so stepping R from ptMid toward the chord midpoint reaches the
    /// centre for minor and major arcs alike; this needs ptMid equidistant from PC and PT. Example:
    /// PC (−10,0), mid (0,10), PT (10,0): chord midpoint (0,0), azimuth 180°, circumradius 10,
    /// centre (0,0).
    /// </summary>
    public static Point3d Arc_RP_By_Arc_MidPoint(Point3d ptPC, Point3d ptMid, Point3d ptPT)
    {
        Point3d ptPIA = new Point3d();
        double dMathMidOrdinate = 0.0;
        double dAzToPC = 0.0;
        double dRadius = 0.0;
        double dDelta = Calc.Arc_Delta(ptPC, ptMid, ptPT, 1);

        ptPIA = Calc.Line_MidPoint(ptPC, ptPT);
        dRadius = Calc.Arc_Radius(ptPC, ptMid, ptPT);
        dMathMidOrdinate = Calc.Arc_MidOrdinate(dRadius, dDelta, 1);
        dAzToPC = Calc.Azimuth(ptMid, ptPIA, 1);

        // If ptMid coincides with the chord midpoint, as with collinear input, the azimuth is NaN
        // and so is the result.
        return Point_By_Angle_Distance(ptMid, ptPIA, 0, dRadius, 1);
    }

    /// <summary>
    /// Point2d twin of the centre-from-arc-midpoint routine.
    /// </summary>
    public static Point2d Arc_RP_By_Arc_MidPoint(Point2d ptPC, Point2d ptMid, Point2d ptPT)
    {
        Point2d ptPIA = new Point2d();
        double dMathMidOrdinate = 0.0;
        double dAzToPC = 0.0;
        double dRadius = 0.0;
        double dDelta = Calc.Arc_Delta(ptPC, ptMid, ptPT, 1);

        ptPIA = Calc.Line_MidPoint(ptPC, ptPT);
        dRadius = Calc.Arc_Radius(ptPC, ptMid, ptPT);
        dMathMidOrdinate = Calc.Arc_MidOrdinate(dRadius, dDelta, 1);
        dAzToPC = Calc.Azimuth(ptMid, ptPIA, 1);

        return Point_By_Angle_Distance(ptMid, ptPIA, 0, dRadius, 1);
    }
    /// <summary>
    /// Circumradius R = abc / (4·area). Example: sides 3, 4 and 5 give s = 6, area √(6·3·2·1) = 6
    /// and R = 60 / 24 = 2.5. Collinear or repeated points give an area of 0, so the division
    /// yields infinity or NaN.
    /// </summary>
    public static double Arc_Radius(Point3d ptA, Point3d ptB, Point3d ptC)
    {
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double S = 0.0;
        double x = 0.0;

        dMathA = Distance2D(ptB, ptC);
        dMathB = Distance2D(ptA, ptC);
        dMathC = Distance2D(ptA, ptB);

        S = 0.5 * (dMathA + dMathB + dMathC);
        x = Math.Sqrt(S * (S - dMathA) * (S - dMathB) * (S - dMathC));

        return (dMathA * dMathB * dMathC) / (4 * x);    // Using Heron's formula to get area of a triangle
    }
    /// <summary>
    /// Point2d twin of the circumradius.
    /// </summary>
    public static double Arc_Radius(Point2d ptA, Point2d ptB, Point2d ptC)
    {
        double dMathA = 0.0;
        double dMathB = 0.0;
        double dMathC = 0.0;
        double S = 0.0;
        double x = 0.0;

        dMathA = Distance2D(ptB, ptC);
        dMathB = Distance2D(ptA, ptC);
        dMathC = Distance2D(ptA, ptB);

        S = 0.5 * (dMathA + dMathB + dMathC);
        x = Math.Sqrt(S * (S - dMathA) * (S - dMathB) * (S - dMathC));

        return (dMathA * dMathB * dMathC) / (4 * x);    // Using Heron's formula to get area of a triangle
    }
    /// <summary>
    /// Azimuth from ptStart to ptEnd, clockwise from north (+Y), using the same quadrant rules as
    /// Azimuth_Distance. Example: (0,0) to (3,−4) gives atan(3/4) = 36.87° and, east and south, 180
    /// − 36.87 = 143.13°. Equal points give NaN.
    /// </summary>
    public static double Azimuth(Point3d ptStart, Point3d ptEnd, uint iAngleUnit)
    {
        double dMathA = 0.0;
        double dMathB = 0.0;

        dMathA = ptEnd.X - ptStart.X;
        dMathB = ptEnd.Y - ptStart.Y;

        bool isPositiveN = false;
        bool isPositiveE = false;

        if (dMathA >= 0)
        {
            isPositiveE = true;
        }
        else
        {
            isPositiveE = false;
        }

        if (dMathB >= 0)
        {
            isPositiveN = true;
        }
        else
        {
            isPositiveN = false;
        }

        double dMathAz = Math.Abs(Math.Atan(dMathA / dMathB));
        dMathAz = ConvertAngle.toDecimalDegrees(dMathAz, 0);

        double dAz = 0.0;

        if (isPositiveE && isPositiveN)
        {
            dAz = dMathAz;
        }                                                        // N to NE
        if (isPositiveE && !isPositiveN)
        {
            dAz = 180 - dMathAz;
        }                      // NE to SE
        if (!isPositiveE && !isPositiveN)
        {
            dAz = 180 + dMathAz;
        }                       // SE to SW
        if (!isPositiveE && isPositiveN)
        {
            dAz = 360 - dMathAz;
        }                      // SW to NW

        // dAz is decimal degrees here, passed with code 1; an unknown code leaves it in decimal
        // degrees.
        switch (iAngleUnit)
        {
            case 1:
                dAz = ConvertAngle.toDecimalDegrees(dAz, 1);
                break;
            case 2:
                dAz = ConvertAngle.toDegreesMinutesSeconds(dAz, 1);
                break;
            case 3:
                dAz = ConvertAngle.toGradians(dAz, 1);
                break;
            case 4:
                dAz = ConvertAngle.toMils(dAz, 1);
                break;
            case 0:
                dAz = ConvertAngle.toRadians(dAz, 1);
                break;
        }
        return dAz;
    }
    /// <summary>
    /// Point2d twin of Azimuth.
    /// </summary>
    public static double Azimuth(Point2d ptStart, Point2d ptEnd, uint iAngleUnit)
    {
        double dMathA = 0.0;
        double dMathB = 0.0;

        dMathA = ptEnd.X - ptStart.X;
        dMathB = ptEnd.Y - ptStart.Y;

        bool isPositiveN = false;
        bool isPositiveE = false;

        if (dMathA >= 0)
        {
            isPositiveE = true;
        }
        else
        {
            isPositiveE = false;
        }

        if (dMathB >= 0)
        {
            isPositiveN = true;
        }
        else
        {
            isPositiveN = false;
        }

        double dMathAz = Math.Abs(Math.Atan(dMathA / dMathB));
        dMathAz = ConvertAngle.toDecimalDegrees(dMathAz, 0);

        double dAz = 0.0;

        if (isPositiveE && isPositiveN)
        {
            dAz = dMathAz;
        }                                                        // N to NE
        if (isPositiveE && !isPositiveN)
        {
            dAz = 180 - dMathAz;
        }                      // NE to SE
        if (!isPositiveE && !isPositiveN)
        {
            dAz = 180 + dMathAz;
        }                       // SE to SW
        if (!isPositiveE && isPositiveN)
        {
            dAz = 360 - dMathAz;
        }                      // SW to NW

        switch (iAngleUnit)
        {
            case 1:
                dAz = ConvertAngle.toDecimalDegrees(dAz, 1);
                break;
            case 2:
                dAz = ConvertAngle.toDegreesMinutesSeconds(dAz, 1);
                break;
            case 3:
                dAz = ConvertAngle.toGradians(dAz, 1);
                break;
            case 4:
                dAz = ConvertAngle.toMils(dAz, 1);
                break;
            case 0:
                dAz = ConvertAngle.toRadians(dAz, 1);
                break;
        }
        return dAz;
    }

    /// <summary>
    /// PI of the curve: it lies M + E from the chord midpoint, which equals T·sin(Δ/2). Example: R
    /// 10 and chord 10 give 1.340 + 1.547 = 2.887 = 5.774 · 0.5. The step goes 90° clockwise from
    /// the midpoint→PC azimuth, the same side where Arc_RP(PC, PT, R) puts its arc midpoint.
    /// </summary>
    public static Point3d Arc_PI(Point3d ptPC, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;
        double dPIMidOrdinate = 0.0;
        Point3d ptPIA;

        ptPIA = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);
        dPIMidOrdinate = dMathMidOrdinate + dMathExternalDist;

        return Point_By_Angle_Distance(ptPIA, ptPC, 90, dPIMidOrdinate, 1);
    }

    /// <summary>
    /// Point2d twin of the PI routine.
    /// </summary>
    public static Point2d Arc_PI(Point2d ptPC, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;
        double dPIMidOrdinate = 0.0;
        Point2d ptPIA;

        ptPIA = Line_MidPoint(ptPC, ptPT);
        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);
        dPIMidOrdinate = dMathMidOrdinate + dMathExternalDist;

        return Point_By_Angle_Distance(ptPIA, ptPC, 90, dPIMidOrdinate, 1);
    }
    /// <summary>
    /// Tangent distance T = R·tan(Δ/2) with Δ = 2·asin(chord/2R); chord 10 and R 10 give Δ 60° and
    /// T 5.774. The Abs calls make a negative radius give the same positive length.
    /// </summary>
    public static double Arc_Tangent(Point3d ptPC, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathTanOrdinate;
    }
    /// <summary>
    /// Point2d twin of the chord-based tangent distance.
    /// </summary>
    public static double Arc_Tangent(Point2d ptPC, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathTanOrdinate;
    }

    /// <summary>
    /// Tangent distance from a delta given in iAngleUnit; R 10 and Δ 90° give 10.
    /// </summary>
    public static double Arc_Tangent(double dRadius, double dDelta, uint iAngleUnit)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathTanOrdinate;
    }
    /// <summary>
    /// Mid-ordinate from chord and radius through T and E; the product E·cos(Δ/2) equals R(1 −
    /// cos(Δ/2)).
    /// </summary>
    public static double Arc_MidOrdinate(Point3d ptPC, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);
        return dMathMidOrdinate;
    }

    /// <summary>
    /// Point2d twin of the chord-based mid-ordinate.
    /// </summary>
    public static double Arc_MidOrdinate(Point2d ptPC, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);
        return dMathMidOrdinate;
    }

    /// <summary>
    /// Mid-ordinate for a given delta: Arc_MidPoint calls it with radians and code 0,
    /// Arc_RP_By_Arc_MidPoint with decimal degrees and code 1.
    /// </summary>
    public static double Arc_MidOrdinate(double dRadius, double dDelta, uint iAngleUnit)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathMidOrdinate = 0.0;

        dMathChord = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance
        dMathMidOrdinate = dMathExternalDist * Math.Cos(dMathChord / 2);
        return dMathMidOrdinate;
    }

    /// <summary>
    /// External distance E = T·tan(Δ/4), which equals R(sec(Δ/2) − 1); chord 10 and R 10 give
    /// 1.547.
    /// </summary>
    public static double Arc_External(Point2d ptPC, Point2d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathExternalDist;
    }
    /// <summary>
    /// Point3d twin of the chord-based external distance.
    /// </summary>
    public static double Arc_External(Point3d ptPC, Point3d ptPT, double dRadius)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = Math.Abs(Math.Asin(Distance2D(ptPC, ptPT) / (2 * dRadius)) * 2);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathExternalDist;
    }
    /// <summary>
    /// External distance for a delta given in iAngleUnit; R 10 and Δ 60° give 1.547.
    /// </summary>
    public static double Arc_External(double dRadius, double dDelta, uint iAngleUnit)
    {
        double dMathChord = 0.0;
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;

        dMathChord = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathChord / 2)); // Tangent Distance
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathChord / 4); // External Distance

        return dMathExternalDist;
    }
    /// <summary>
    /// Long chord 2R·sin(Δ/2), kept positive by Abs; R 10 and Δ 60° give 10.
    /// </summary>
    public static double Arc_Chord(double dRadius, double dDelta, uint iAngleUnit)
    {
        double dMathTanOrdinate = 0.0;
        double dMathExternalDist = 0.0;
        double dMathChordLen = 0.0;

        double dMathDelta = ConvertAngle.toRadians(dDelta, iAngleUnit);
        dMathTanOrdinate = Math.Abs(dRadius * Math.Tan(dMathDelta / 2)); // Tangent Distance
        dMathChordLen = Math.Abs(dRadius * 2 * Math.Sin(dMathDelta / 2)); // Chord Length
        dMathExternalDist = dMathTanOrdinate * Math.Tan(dMathDelta / 4); // External Distance

        return dMathChordLen;
    }
    /// <summary>
    /// Arc length R·Δ: delta is read in iAngleUnit, turned into decimal degrees, then scaled by
    /// π/180. R 10 and Δ 90° give 15.708, and Abs keeps the length positive for a negative radius
    /// or delta.
    /// </summary>
    public static double Arc_Length(double dRadius, double dDelta, uint iAngleUnit)
    {
        double dMathArcLen = 0.0;
        double dMathRadius = dRadius;
        double dMathDelta = dDelta;
        double dMathDeltaDegrees = 0.0;

        dMathDeltaDegrees = ConvertAngle.toDecimalDegrees(dMathDelta, iAngleUnit);
        dMathArcLen = Math.Abs(dMathRadius * dMathDeltaDegrees * Math.PI / 180);   // Formula for calculating the Arc Length.

        return dMathArcLen;
    }
}
