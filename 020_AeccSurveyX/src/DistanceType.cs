/// <summary>
/// Distance type codes: slope, horizontal, or none.
/// </summary>
public class DistanceType
{
    public const uint kSlope = 0;
    public const uint kHorizontal = 1;
    public const uint kNone = 2;

    static DistanceType()
    {
    }
}
