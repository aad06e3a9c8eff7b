/// <summary>
/// Codes for how a direction is expressed, stored as a uint in Direction.
/// </summary>
public class DirectionType
{
	/// Default
	public const uint kAzimuth = 0;
	/// The direction is a "Bearing_NE"
	public const uint kBearing_NE = 1;
	/// The direction is a "Bearing_SE"
	public const uint kBearing_SE = 2;
	/// The direction is a "Bearing_SW"
	public const uint kBearing_SW = 3;
	/// The direction is a "Bearing_NW"
	public const uint kBearing_NW = 4;
	/// The direction is a "none"
	public const uint kNone = 5;

	static DirectionType()
	{
	}
}
