/*
 * Converts an angle between decimal degrees, packed degrees-minutes-seconds, gradians, radians and
 * mils, with one static method per target unit that switches on the source unit. DMS values are
 * packed into one double as D.MMSS, so 30°15'30" is 30.1530. Some paths go through decimal degrees
 * first: DMS input is unpacked by ToDecimalDegrees, and DMS output repacks a decimal-degree value.
 * When the source unit already matches the target, or has no case, the input comes back unchanged.
 */
using System;

namespace Autodesk.CS.AutoCAD.Geometry
{
    public static class AcConvertAngle
    {
        /// <summary>
        /// To the decimal degrees.
        /// </summary>
        /// <param name="dAngle">The angle.</param>
        /// <param name="eAngleUnit">The angle unit.</param>
        public static double ToDecimalDegrees(double dAngle, AngleUnit eAngleUnit)
        {
            switch (eAngleUnit)
            {
                case AngleUnit.DegreesMinutesSeconds:
                    // The casts truncate toward zero, so a negative angle gives negative parts.
                    // For 30.1530: degrees 30, minutes (int)(0.1530*100) = 15, seconds
                    // 10000*(0.1530-0.15) = 30, which gives 30 + 15/60 + 30/3600 = 30.258333.
                    int iDegree = (int)dAngle;
                    // The decimal cast is what keeps the truncation from landing one minute low
                    // when the double fraction falls just under the exact value.
                    int iMinute = (int)(((decimal)dAngle - iDegree) * 100);
                    double dSecond = 10000 * ((dAngle - iDegree) - (iMinute / 100.0));
                    double dTmpMinute = iMinute / 60.0d;
                    double dTmpSecond = dSecond / 3600.0d;
                    dAngle = iDegree + (dTmpMinute + dTmpSecond);
                    break;
                case AngleUnit.Gradians:
                    // Dividing by 10/9 multiplies by 0.9, so 100 gradians gives 90 degrees.
                    dAngle = dAngle / (10.0d / 9.0d);
                    break;
                case AngleUnit.Radians:
                    // Dividing by pi/180 gives degrees, so pi gives 180.
                    dAngle = dAngle / (2 * Math.PI / 360.0d);
                    break;
                case AngleUnit.Mils:
                    // There are 6400 mils in a full circle, so 1600 mils gives 90 degrees.
                    dAngle = dAngle / (6400.0d / 360.0d);
                    break;
                default:
                    //-- do nothing.
                    break;
            }
            return dAngle;
        }

        /// <summary>
        /// To the radians.
        /// </summary>
        /// <param name="dAngle">The angle.</param>
        /// <param name="eAngleUnit">The angle unit.</param>
        public static double ToRadians(double dAngle, AngleUnit eAngleUnit)
        {
            switch (eAngleUnit)
            {
                case AngleUnit.DecimalDegrees:
                    // Dividing by 180/pi gives radians, so 180 degrees gives pi.
                    dAngle = dAngle / (360.0d / (2 * Math.PI));
                    break;
                case AngleUnit.DegreesMinutesSeconds:
                    // The packed D.MMSS value must be unpacked to decimal degrees before scaling.
                    // Scaling it directly would read the minutes and seconds as a decimal
                    // fraction.
                    dAngle = AcConvertAngle.ToDecimalDegrees(dAngle, AngleUnit.DegreesMinutesSeconds);
                    dAngle = dAngle / (360.0d / (2 * Math.PI));
                    break;
                case AngleUnit.Gradians:
                    dAngle = dAngle / (400.0d / (2 * Math.PI));
                    break;
                case AngleUnit.Mils:
                    dAngle = dAngle / (6400.0d / (2 * Math.PI));
                    break;
                case AngleUnit.Radians:
                    break;
            }
            return dAngle;
        }

        /// <summary>
        /// To the degrees minutes seconds.
        /// </summary>
        /// <param name="dAngle">The angle.</param>
        /// <param name="eAngleUnit">The angle unit.</param>
        public static double ToDegreesMinutesSeconds(double dAngle, AngleUnit eAngleUnit)
        {
            switch (eAngleUnit)
            {
                case AngleUnit.DecimalDegrees:
                    /*Convert decimal degrees to DMS*/
                    int iDegree = (int)dAngle;
                    // For 30.258333: the fraction 0.258333 times 60 is 15.5, so minutes are 15 and
                    // seconds are 0.5*60 = 30. Packing then gives 30 + 0.15 + 0.0030 = 30.153.
                    double dFaction = dAngle - iDegree;
                    double dTmp = dFaction * 60;
                    int iMinute = (int)dTmp;
                    double dSecond = ((dTmp - iMinute) * 60);
                    dAngle = iDegree + ((iMinute / 100.0d) + (dSecond / 10000.0d));
                    break;
                case AngleUnit.Gradians:
                    dAngle = dAngle / (10.0d / 9.0d);
                    // Gradians are first scaled to decimal degrees, then packed by the
                    // DecimalDegrees case above. Radians and mils below follow the same two steps.
                    dAngle = ToDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                    break;
                case AngleUnit.Radians:
                    dAngle = dAngle / (2 * Math.PI / 360.0d);
                    dAngle = ToDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                    break;
                case AngleUnit.Mils:
                    dAngle = dAngle / (6400.0d / 360.0d);
                    dAngle = ToDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                    break;
                default:
                    break;
            }
            return dAngle;
        }

        /// <summary>
        /// To the gradians.
        /// </summary>
        /// <param name="dAngle">The angle.</param>
        /// <param name="eAngleUnit">The angle unit.</param>
        public static double ToGradians(double dAngle, AngleUnit eAngleUnit)
        {
            switch (eAngleUnit)
            {
                case AngleUnit.DecimalDegrees:
                    // Dividing by 360/400 gives gradians, so 90 degrees gives 100.
                    dAngle = dAngle / (360.0d / 400.0d);
                    break;
                case AngleUnit.DegreesMinutesSeconds:
                    dAngle = AcConvertAngle.ToDecimalDegrees(dAngle, AngleUnit.DegreesMinutesSeconds);
                    dAngle = dAngle / (360.0d / 400.0d);
                    break;
                case AngleUnit.Radians:
                    // A full circle is 2*pi radians or 400 gradians, so pi/2 gives 100.
                    dAngle = dAngle / (2 * Math.PI / 400d);
                    break;
                case AngleUnit.Mils:
                    dAngle = dAngle / (6400.0d / 400.0d);
                    break;
            }
            return dAngle;
        }

        /// <summary>
        /// To the mils.
        /// </summary>
        /// <param name="dAngle">The angle.</param>
        /// <param name="eAngleUnit">The angle unit.</param>
        public static double ToMils(double dAngle, AngleUnit eAngleUnit)
        {
            switch (eAngleUnit)
            {
                case AngleUnit.DecimalDegrees:
                    // Dividing by 360/6400 gives mils, so 90 degrees gives 1600.
                    dAngle = dAngle / (360.0d / 6400.0d);
                    break;
                case AngleUnit.DegreesMinutesSeconds:
                    dAngle = AcConvertAngle.ToDecimalDegrees(dAngle, AngleUnit.DegreesMinutesSeconds);
                    dAngle = dAngle / (360.0d / 6400.0d);
                    break;
                case AngleUnit.Gradians:
                    // Each gradian is 16 mils, so 100 gradians gives 1600.
                    dAngle = dAngle / (400.0d / 6400.0d);
                    break;
                case AngleUnit.Radians:
                    dAngle = dAngle / (2 * Math.PI / 6400);
                    break;
                case AngleUnit.Mils:
                    break;
            }
            return dAngle;
        }
    }
}
