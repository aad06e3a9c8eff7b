/*
 * Converts a double angle from the unit named by an AngleUnit code into decimal degrees, radians,
 * packed degrees-minutes-seconds, grads or mils. Each method switches on the source unit and
 * returns the converted value; a code that matches no case is returned unchanged. DMS values are
 * packed as DDD.MMSS, so 47.1830 means 47°18'30". The DMS inputs are unpacked through
 * toDecimalDegrees, and toDegreesMinutesSeconds brings other units to decimal degrees first and
 * then recurses on its own DecimalDegrees case to pack them. The rate constants assume 360
 * degrees, 400 grads, 6400 mils and 2π radians per circle.
 */
using System;

namespace AeccSurveyX;

public sealed class ConvertAngle
{
    //////////////////////////////////////////////////////////////////////////
    //	Class Constructor
    //////////////////////////////////////////////////////////////////////////
    static ConvertAngle()
    {
    }

    /// <summary>
    /// The AngleUnit codes under the names that UserControl_PropertyValue uses.
    /// </summary>
    public sealed class kType
    {
        public const uint kRadians = AngleUnit.Radians;
        public const uint kDD = AngleUnit.DecimalDegrees;
        public const uint kDMS = AngleUnit.Degrees_Minutes_Seconds;
        public const uint kGon = AngleUnit.Grads;
        public const uint kMil = AngleUnit.Mils;
    }

	/// <summary>
	/// Every case except DMS divides by source units per degree: π/2 radians gives 90, 100 grads
	/// gives 90, and 1600 mils gives 90.
	/// </summary>
	public static double toDecimalDegrees(double dAngle, uint kAngleUnit)
    {	
        switch (kAngleUnit)
        {
                    case AngleUnit.DecimalDegrees:
                        break;
                    // Traced for 47.1830: degrees 47, minutes 18, seconds 10000 × 0.0030 = 30,
                    // result 47 + 0.3 + 0.008333 = 47.308333. A negative input keeps its sign in
                    // all three parts, so -47.1830 gives -47.308333.
                    case AngleUnit.Degrees_Minutes_Seconds:
                        // The cast truncates toward zero. The minutes are the first two decimal
                        // digits, rounded before the cast so that a product just under a whole
                        // number (47.18 gives 17.999...) keeps its minute; the seconds are the
                        // rest, scaled back up by 10000.
                        int iDegrees = (int)dAngle;
                        int iMinutes = (int)Math.Round((dAngle - iDegrees) * 100, 8);
                        double dSeconds = 10000 * (dAngle - iDegrees - (iMinutes / 100.0));
                        double dMin = iMinutes / 60.0;
                        double dSec = dSeconds / 3600.0;
                        dAngle = iDegrees + (dMin + dSec);
                        break;
                    case AngleUnit.Radians:
                        dAngle /= Math.PI / 180.0;
                        break;
                    case AngleUnit.Grads:
                        dAngle /= 400.0 / 360.0;
                        break; 
                    case AngleUnit.Mils:
                        dAngle /= 6400.0 / 360.0;
                        break;
        }

        return dAngle;
    }

    /// <summary>
    /// Degrees, grads and mils are divided by their units per radian (180/π, 200/π, 3200/π), so 180
    /// degrees, 200 grads and 3200 mils all give π; DMS is unpacked to decimal degrees first.
    /// </summary>
    public static double toRadians(double dAngle, uint kAngleUnit)
    {	
        switch (kAngleUnit)
        {
                    case AngleUnit.DecimalDegrees:
                        dAngle /= 180.0 / Math.PI;
                        break;
                    case AngleUnit.Degrees_Minutes_Seconds:
                        dAngle = toDecimalDegrees(dAngle, AngleUnit.Degrees_Minutes_Seconds);
                        dAngle /= 180.0 / Math.PI;
                        break;
                    case AngleUnit.Radians:
                        break;
                    case AngleUnit.Grads:
                        dAngle /= 200.0 / Math.PI;
                        break; 
                    case AngleUnit.Mils:
                        dAngle /= 3200.0 / Math.PI;
                        break;
        }

        return dAngle;
    }

	/// <summary>
	/// Every unit other than DMS is brought to decimal degrees and then packed by the
	/// DecimalDegrees case.
	/// </summary>
	public static double toDegreesMinutesSeconds(double dAngle, uint kAngleUnit)
    {	
        switch (kAngleUnit)
        {
                    // Traced for 47.308333: minutes 0.308333 × 60 = 18.5, whole minutes 18,
                    // seconds 0.5 × 60 = 30, packed as 47 + 0.18 + 0.0030 = 47.1830.
                    case AngleUnit.DecimalDegrees:
                        int iDegrees = (int)dAngle;
                        double dMin = (dAngle - iDegrees)*60;
                        int iMinutes = (int)dMin;
                        double dSec = (dMin - iMinutes) * 60;
                        // Seconds keep their fraction, so 30.5 seconds packs as 0.00305 after the
                        // minutes.
                        dAngle = iDegrees + ((iMinutes/100.0) + (dSec/10000.0));
                        break;
                    case AngleUnit.Degrees_Minutes_Seconds:
                        break;
                    case AngleUnit.Radians:
                        dAngle /= Math.PI / 180.0;
                        dAngle = toDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                        break;
                    case AngleUnit.Grads:
                        dAngle /= 400.0 / 360.0;
                        dAngle = toDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                        break; 
                    case AngleUnit.Mils:
                        dAngle /= 6400.0 / 360.0;
                        dAngle = toDegreesMinutesSeconds(dAngle, AngleUnit.DecimalDegrees);
                        break;
        }

        return dAngle;
    }

    /// <summary>
    /// Divides by source units per grad: 90 degrees / 0.9 = 100, π radians gives 200, and 1600 mils
    /// / 16 = 100.
    /// </summary>
    public static double toGradians(double dAngle, uint kAngleUnit)
    {	
        switch (kAngleUnit)
        {
                    case AngleUnit.DecimalDegrees:
                        dAngle /= 360.0 / 400.0;
                        break;
                    case AngleUnit.Degrees_Minutes_Seconds:
                        dAngle = toDecimalDegrees(dAngle, AngleUnit.Degrees_Minutes_Seconds);
                        dAngle /= 360.0 / 400.0;
                        break;
                    case AngleUnit.Radians:
                        dAngle /= 2.0 * Math.PI / 400.0;
                        break;
                    case AngleUnit.Grads:
                        break;
                    case AngleUnit.Mils:
                        dAngle /= 6400.0 / 400.0;
                        break;
        }

        return dAngle;
    }

    /// <summary>
    /// Divides by source units per mil: 90 degrees / (360/6400) = 1600, π radians gives 3200, and
    /// 100 grads × 16 = 1600.
    /// </summary>
    public static double toMils(double dAngle, uint kAngleUnit)
    {	
        switch (kAngleUnit)
        {
                    case AngleUnit.DecimalDegrees:
                        dAngle /= 360.0 / 6400.0;
                        break;
                    case AngleUnit.Degrees_Minutes_Seconds:
                        dAngle = toDecimalDegrees(dAngle, AngleUnit.Degrees_Minutes_Seconds);
                        dAngle /= 360.0 / 6400.0;
                        break;
                    case AngleUnit.Radians:
                        dAngle /= 2.0 * Math.PI / 6400.0;
                        break;
                    case AngleUnit.Grads:
                        dAngle /= 400.0 / 6400.0;
                        break; 
                    case AngleUnit.Mils:
                        break;
        }


        return dAngle;
    }

} //	End of class definition
