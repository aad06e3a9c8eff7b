/*
 * Groups the uint codes, 0 through 4, that classify a survey point's role.
 */
namespace AeccSurveyX
{
	public class SurveyPointType
	{

		// Unclassified point.
		public const uint kUnclassified = 0;
		public const uint kControlPoint = 1;
		public const uint kNonControlPoint = 2;
		public const uint kSetup = 3;
		public const uint kSideShot = 4;
	}
}
