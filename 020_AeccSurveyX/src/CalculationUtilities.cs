/*
 * Static helpers for survey geometry and display text inside Civil 3D: regex number checks,
 * decimal-degree to degree-minute-second text, 2D/3D distances, slopes and unit names formatted
 * from the drawing's ambient settings, and north-based directions and angles. Calc3PointAngle is
 * built on CalcDirRad and normalises its result with AdjustAngle2PI. GetSlope and GetUnitStr read
 * the active database through C3DCOM.AeccDb. Coordinate order differs between methods: Distance2D
 * takes x then y, while CalcDist and CalcDirRad take northing first.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.Geometry;

using AeccSurveyX.Properties;

public static class CalculationUtilities
{
    /// <summary>
    /// Matches a string of one or more ASCII digits only; both alternatives accept the same
    /// strings, so signs, decimal points, spaces and the empty string all fail.
    /// </summary>
    public static Regex IsGreatThanOrEqualZero = new Regex(@"^[0-9]+$|^[0-9]*[0-9]+$");
    // Returns true if strNumber is a positive number
    public static bool IsPositiveNumber(string strNumber)
    {
        // All three tests must agree: no character other than digits and '.', a digit run
        // (optionally led by '.' or holding dots) that ends in a digit, and no second dot. So
        // "12", ".5", "3.25" and also "0" pass, while "5.", "-1", "1.2.3" and "" fail.
        Regex objNotPositiveNumberPattern = new Regex("[^0-9.]");
        Regex objPositiveNumberPattern = new Regex(@"^[.][0-9]+$|[0-9]*[.]*[0-9]+$");
        Regex objTwoDotPattern = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");

        return !objNotPositiveNumberPattern.IsMatch(strNumber) &&
            objPositiveNumberPattern.IsMatch(strNumber) &&
            !objTwoDotPattern.IsMatch(strNumber);
    }

    internal static string DDtoDMS(double coordinate, int precision, AeccFormatType formatType)
    {
        // The sign is dropped here, so -12.5 and 12.5 give the same text; dd keeps this absolute
        // value for the plain decimal format.
        coordinate = System.Math.Abs(coordinate);
        double dd = coordinate;

        double d = System.Math.Floor(coordinate);
        coordinate -= d;
        coordinate *= 60;
        double m = System.Math.Floor(coordinate);
        coordinate -= m;
        coordinate *= 60;
        // The incoming precision is reduced by two, and seconds keep decimals only when what
        // remains exceeds 2: precision 4 becomes 2 and seconds round to whole numbers, while
        // precision 5 becomes 3 and seconds keep three decimals.
        if (precision >= 2)
        {
            precision -= 2;
        }
        double s = 0.0;
        if (precision > 2)
        {
            s = Convert.ToDouble(coordinate.ToString("N" + precision.ToString()));
        }
        else
            s = Convert.ToDouble(coordinate.ToString("N" + 0.ToString()));
        // Rounding can produce 60 seconds, which carries into minutes and then degrees: 10.99999
        // gives 59 minutes and 59.964 seconds, rounded to 60, ending as 11°00'00''.
        if (s >= 60)
        {
            s -= 60;
            m += 1;
            if (m >= 60)
            {
                m -= 60;
                d += 1;
            }
        }
        // ch is '0'; minutes are padded to two digits and seconds below 10 get one leading zero,
        // so 12.5 at precision 4 gives "12", "30" and "00".
        char ch; char.TryParse("0", out ch);
        string sD = d.ToString();
        string sM = m.ToString().PadLeft(2, ch);
        string sS = (s < 10 ? ch.ToString() : "") + s.ToString();
        string sDMS = "";
        switch (formatType)
        {
            case AeccFormatType.aeccFormatDecimalDegreeMinuteSecond:
                // The seconds' decimal separator is stripped so minutes and seconds follow the
                // degrees after a single dot, e.g. 12.5 gives "12.3000".
                sDMS = string.Format("{0}.{1}{2}", sD, sM, sS.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ""));
                break;
            case AeccFormatType.aeccFormatDegreeMinuteSecond:
                sDMS = string.Format("{0}°{1}'{2}''", sD, sM, sS);
                break;
            case AeccFormatType.aeccFormatDegreeMinuteSecondSpaced:
                sDMS = string.Format("{0}° {1}' {2}''", sD, sM, sS);
                break;
            case AeccFormatType.aeccFormatDecimal:
                // Uses the absolute input and the precision already reduced by two.
                sDMS = dd.ToString("N" + precision.ToString());
                break;
            default:
                sDMS = string.Format("{0}°{1}'{2}''", sD, sM, sS);
                break;
        }

        return sDMS;
    }

    //X-easting,Y-northing
    internal static double Distance2D(double x1, double y1, double x2, double y2)
    {
        // Euclidean distance in the x/y plane, ignoring elevation; arguments run x then y, unlike
        // CalcDist and CalcDirRad, which take northing first.
        double dx, dy; ;
        dx = Math.Pow(x2 - x1, 2);
        dy = Math.Pow(y2 - y1, 2);
        return Math.Sqrt(dx + dy);
    }

    internal static double Distance3D(double x1, double y1, double z1, double x2, double y2, double z2)
    {
        double dx, dy, dz;
        dx = Math.Pow(x2 - x1, 2);
        dy = Math.Pow(y2 - y1, 2);
        dz = Math.Pow(z2 - z1, 2);
        return Math.Sqrt(dx + dy + dz);
    }
    internal static double GetVerticalDistance(double baseElevation, double ptElevation)
    {
        var db = C3DCOM.AeccDb;
        // Positive when the point lies above the base elevation.
        return ptElevation - baseElevation;
    }

    internal static string GetSlope(double x1, double y1, double z1, double x2, double y2, double z2)
    {
        var db = C3DCOM.AeccDb;
        // 根据输入的类型返回的字符串,是有 %（Percent）；Ratio（Rise：Run）；Ratio（Run：Rise：）Decimal（Rise/Run）
        string strRet = "";

        // Precision and format come from the drawing's ambient grade/slope settings, so the same
        // points can format differently per drawing; db is used with no null check, unlike in
        // GetUnitStr.
        int Precision = db.Settings.DrawingSettings.AmbientSettings.GradeSlopeSettings.Precision.Value;
        AeccGradeSlopeFormatType fmt = db.Settings.DrawingSettings.AmbientSettings.GradeSlopeSettings.Format.Value;
        double dHrzDist = Distance2D(x1, y1, x2, y2);
        // First minus second, so the slope is positive when the first point is higher. Example:
        // (0,0,10) to (50,0,9) gives horizontal 50, vertical 1, decimal 0.02, percent 2 and ratio
        // 50.
        double dVtDist = z1 - z2;
        // When both points share x and y the horizontal distance is 0, and these double divisions
        // give infinity or NaN instead of throwing.
        double dDecimal = dVtDist / dHrzDist;
        double dRatio = 1 / dDecimal;
        string strRatio = dRatio.ToString("N" + Precision.ToString());

        // At precision 2 the example gives "0.02", "2.00%", "1:50.00" or "50.00:1"; any other
        // format type leaves the result empty.
        switch (fmt)
        {
            case AeccGradeSlopeFormatType.aeccGradeSlopeFormatDecimal:
                strRet = dDecimal.ToString("N" + Precision.ToString());
                break;
            case AeccGradeSlopeFormatType.aeccGradeSlopeFormatPercent:
                dDecimal = dVtDist / dHrzDist * 100;
                strRet = dDecimal.ToString("N" + Precision.ToString()) + "%";
                break;
            case AeccGradeSlopeFormatType.aeccGradeSlopeFormatRiseRun:
                strRet = "1:" + strRatio;
                break;
            case AeccGradeSlopeFormatType.aeccGradeSlopeFormatRunRise:
                strRet = strRatio + ":1";
                break;
        }

        return strRet;
    }

    /// <summary>
    /// 获取两点的角度
    /// </summary>
    /// <param name="FirstPt">第一个点</param>
    /// <param name="SecondPt">第二个点</param>
    /// <returns>角度(根据X正方向逆时针为正) -3.14 ~ 3.14 (弧度)</returns>
    internal static double GetAngleFromPoints(Point3d FirstPt, Point3d SecondPt)
    {
        var dX = SecondPt[0] - FirstPt[0];
        var dY = SecondPt[1] - FirstPt[1];
        return Math.Atan2(dY, dX);
    }

    /// <summary>
    ///  两点间的水平距离
    /// </summary>
    /// <param name="sEast"></param>
    /// <param name="sNorth"></param>
    /// <param name="eEast"></param>
    /// <param name="eNorth"></param>
    /// <returns></returns>
    public static double CalcDist(double sNorth, double sEast, double eNorth, double eEast)
    {
        // Takes northing then easting; the result equals Distance2D for the same points with the
        // pairs swapped.
        return Math.Pow(Math.Pow(Math.Abs(sEast - eEast), 2) + Math.Pow(Math.Abs(sNorth - eNorth), 2), 0.5);
    }


    /// <summary>
    ///  获取单位类型的字符串“Feet"和”Meters”。
    /// </summary>
    /// <returns></returns>
    public static string GetUnitStr()
    {
        AeccDistanceUnitType eCoordinateUnitType = new AeccDistanceUnitType();
        string sCoordinateUnits = null;
        var db = C3DCOM.AeccDb;
        // Without an active database the unit text is empty instead of an error; units other than
        // foot and meter also give an empty string.
        if (db == null)
        {
            sCoordinateUnits = "";
            return sCoordinateUnits;
        }

        eCoordinateUnitType = db.Settings.DrawingSettings.AmbientSettings.DistanceSettings.Unit.Value;
        if (eCoordinateUnitType == AeccDistanceUnitType.aeccDistanceUnitFoot)
            sCoordinateUnits = "Feet";
        else if (eCoordinateUnitType == AeccDistanceUnitType.aeccDistanceUnitMeter)
            sCoordinateUnits = "Meters";
        else
            sCoordinateUnits = "";
        return sCoordinateUnits;
    }


    /// <summary>
    /// Selects what Calc3PointAngle returns; DIRECTION has no branch there and keeps the initial
    /// o→s minus o→b difference, the same as TURNED_RIGHT.
    /// </summary>
    public enum StakeAngleType
    {
        TURNED_RIGHT,
        TURNED_LEFT,
        DEFLECT_RIGHT,
        DEFLECT_LEFT,
        DIRECTION,
        AZIMUTH
    }



    /// <summary>
    /// 计算在三点间的角度：从 b 点到 o 点；从 o 点到 s 点。
    /// </summary>
    /// <param name="oNorth"></param>
    /// <param name="oEast"></param>
    /// <param name="sNorth"></param>
    /// <param name="sEast"></param>
    /// <param name="bNorth"></param>
    /// <param name="bEast"></param>
    /// <param name="anType"></param>
    /// <returns></returns>
    public static double Calc3PointAngle(double oNorth, double oEast, double sNorth, double sEast,
            double bNorth, double bEast, StakeAngleType anType)
    {
        double dOSDirection = 0, dOBDirection = 0, dBODirection = 0, dRet = 0;
        // When o and b coincide there is no reference direction, so 0 is returned for every angle
        // type.
        if (oNorth == bNorth && oEast == bEast)
        {
            return 0;
        }

        // All three are clockwise-from-north directions from CalcDirRad. Example: o at the origin,
        // b due north, s due east gives o→s π/2, o→b 0, b→o π, so TURNED_RIGHT is π/2, TURNED_LEFT
        // 3π/2, DEFLECT_RIGHT -π/2 normalised to 3π/2, AZIMUTH π/2.
        dOSDirection = CalcDirRad(oNorth, oEast, sNorth, sEast);
        dOBDirection = CalcDirRad(oNorth, oEast, bNorth, bEast);
        dBODirection = CalcDirRad(bNorth, bEast, oNorth, oEast);

        double adjustAngle = dOSDirection - dOBDirection;

        if (anType == StakeAngleType.TURNED_RIGHT)
        {
            adjustAngle = dOSDirection - dOBDirection;
        }
        else if (anType == StakeAngleType.TURNED_LEFT)
        {
            adjustAngle = dOBDirection - dOSDirection;
        }
        else if (anType == StakeAngleType.DEFLECT_RIGHT)// 右转后偏
        {
            adjustAngle = dOSDirection - dBODirection;
        }
        else if (anType == StakeAngleType.DEFLECT_LEFT)
        {
            adjustAngle = dBODirection - dOSDirection;
        }
        else if (anType == StakeAngleType.AZIMUTH)
        {
            adjustAngle = dOSDirection;
        }

        dRet = AdjustAngle2PI(adjustAngle); //转化到正值

        return dRet;
    }

    /// <summary>
    /// adjust to 0~2PI
    /// </summary>
    /// <param name="rawAngle"></param>
    /// <returns></returns>
    public static double AdjustAngle2PI(double rawAngle)
    {
        // Values at or within 1e-8 below 2π lose a full turn, so 2π itself comes out as 0.
        while (rawAngle >= 2 * Math.PI || 2 * Math.PI - rawAngle <= 1e-8)
        {
            rawAngle = rawAngle - 2 * Math.PI;
        }

        // Negatives gain full turns until non-negative, e.g. -π/2 becomes 3π/2; values between
        // -1e-8 and 0 are left for the snap below.
        while (rawAngle < 0 && 0 - rawAngle > 1e-8)
        {
            rawAngle = 2 * Math.PI + rawAngle;
        }

        // Anything within 1e-8 of zero becomes exactly 0, so results lie in [0, 2π − 1e-8).
        if (Math.Abs(0 - rawAngle) <= 1e-8)
        {
            rawAngle = 0;
        }

        return rawAngle;
    }

    /// <summary>
    /// 计算起始角度，均是小于 2PI 大于等于0
    /// </summary>
    /// <param name="sEast"></param>
    /// <param name="sNorth"></param>
    /// <param name="eEast"></param>
    /// <param name="eNorth"></param>
    /// <returns></returns>
    public static double CalcDirRad(double sNorth, double sEast, double eNorth, double eEast)
    {
        double rad = 0, dx = 0, dy = 0;

        // The result is measured clockwise from increasing northing: north 0, east π/2, south π,
        // west 3π/2; coincident points give 0.
        dy = eNorth - sNorth;
        dx = eEast - sEast;

        if (dx == 0 && dy == 0)
        {
            return 0;
        }

        if (dy == 0)
        {
            if (dx > 0)
            {
                rad = Math.PI / 2;
            }
            else
            {
                rad = (Math.PI * 3) / 2;
            }
            return rad;
        }

        if (dx == 0)
        {
            if (dy > 0)
            {
                rad = 0;
            }
            else
            {
                rad = Math.PI;
            }
            return rad;
        }
        // rad is the acute angle between the line and the east-west axis; each quadrant branch
        // turns it into the clockwise-from-north value, e.g. dx=1, dy=1 gives π/4 and dx=-1, dy=1
        // gives 7π/4.
        rad = Math.Atan2((Math.Abs(dy)), (Math.Abs(dx)));

        // 确定正确的角度   
        if (dy > 0 && dx < 0)
        {
            rad = (Math.PI * 3) / 2 + rad;
        }
        else if (dy < 0 && dx < 0)
        {
            rad = (Math.PI * 3) / 2 - rad;
        }
        else if (dy < 0 && dx > 0)
        {
            rad = Math.PI / 2 + rad;
        }
        else
        {
            rad = Math.PI / 2 - rad;
        }
        return rad;
    }
}
