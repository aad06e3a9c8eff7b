/// <summary>
/// Unit codes that ConvertDistance switches on; None matches no conversion case.
/// </summary>
public sealed class DistanceUnit
{
    public const uint None = 0;
    public const uint InternationalFoot = 1;
    public const uint Meters = 2;
    public const uint USFoot = 3;

    static DistanceUnit()
    {
    }
}
