namespace AeccSurveyX
{
	/// <summary>
	/// Target codes 0 to 2; no other values are named.
	/// </summary>
	public class TargetType
	{

		// Prism.
		public const uint kPrism = 0;
		// Stadia rod.
		public const uint kStadia = 1;
		// No rod is used.
		public const uint kNone = 2;
	}
}
