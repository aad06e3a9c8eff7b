/// <summary>
/// Converts a distance between meters, international feet of 0.3048 m and US survey feet of
/// 0.30480060960121924 m. Each method takes the source unit code and returns the value in its own
/// unit, or returns it unchanged when the code matches no case, DistanceUnit.None included.
/// Conversions between the two feet pass through meters: toUSFoot multiplies international feet by
/// 0.3048 and then by 39.37/12, so 1 international foot gives 0.999998 US feet.
/// </summary>
public sealed class ConvertDistance
{
    static ConvertDistance()
    {
    }

    public static double toMeters(double dDistance, uint kDistanceUnit)
    {
        switch (kDistanceUnit)
        {
        case DistanceUnit.Meters:
            break;
        case DistanceUnit.InternationalFoot:
            // one international foot is .3048
            dDistance *= .3048;
            break;
        case DistanceUnit.USFoot:
            dDistance *= 0.30480060960121924;
            break;
        }

        return dDistance;
    }

    public static double toInternationalFoot(double dDistance, uint kDistanceUnit)
    {
        switch (kDistanceUnit)
        {
        case DistanceUnit.Meters:
            // one international foot is .3048
            dDistance /= .3048;
            break;
        case DistanceUnit.InternationalFoot:
            break;
        case DistanceUnit.USFoot:
            dDistance *= 0.30480060960121924;
            dDistance /= 0.3048;
            break;
        }

        return dDistance;
    }

    public static double toUSFoot(double dDistance, uint kDistanceUnit)
    {
        switch (kDistanceUnit)
        {
        case DistanceUnit.Meters:
            dDistance /= 0.30480060960121924;
            break;
        case DistanceUnit.InternationalFoot:
            dDistance *= .3048;
            dDistance = dDistance * 39.37 / 12;
            break;
        case DistanceUnit.USFoot:
            break;
        }

        return dDistance;
    }
} //	End of class definition
