/// <summary>
/// Angle unit codes accepted by ConvertAngle (the codes that Network.pAngleUnit holds).
/// </summary>
public sealed class AngleUnit
{
    public const uint Radians = 0;
    public const uint DecimalDegrees = 1;
    public const uint Degrees_Minutes_Seconds = 2;
    public const uint Grads = 3;
    public const uint Mils = 4;

    static AngleUnit()
    {
    }
}
