// Stand-in of the civil product's native module that part 002 wraps: only the functions that 002 calls.
using System;

/// <summary>The native functions behind 002's COGO conversion and rehab limits.</summary>
public static partial class Module1
{
    /// <summary>Turns a bearing (clockwise from north) into an angle (counter-clockwise from east), and back: the same formula both ways, in [0, 2π).</summary>
    public static double ji(double bearingOrAngle)
    {
        var a = (Math.PI / 2 - bearingOrAngle) % (2 * Math.PI);
        return a < 0 ? a + 2 * Math.PI : a;
    }

    // The rehab limits of the session: the lane-break slope (a ratio) and the relative gradient (in percent).
    private static double laneBreakSlopeLimit = 0.04;
    private static double relativeGradientLimit = 0.5;

    public static double ku() => laneBreakSlopeLimit;
    public static double kv() => relativeGradientLimit;
    public static void kw(double maxRelativeGradient) => relativeGradientLimit = maxRelativeGradient;
    public static void kx(double maxLaneBreakSlope) => laneBreakSlopeLimit = maxLaneBreakSlope;
}
