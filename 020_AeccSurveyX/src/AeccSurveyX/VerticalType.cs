namespace AeccSurveyX
{
	/// <summary>
	/// Vertical measurement codes 0 to 3; no other values are named.
	/// </summary>
	public class VerticalType
	{

		// Zenith angle
		public const uint kZenithAngle = 0;
		// Vertical Angle.
		public const uint kVerticalAngle = 1;
		// Vertical Distance.
		public const uint kVerticalDistance = 2;
		// No measurements taken.
		public const uint kNone = 3;
	}
}
