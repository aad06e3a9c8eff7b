/*
 * Defines kNullValue, the -1e20 sentinel SurveyPoint assigns to unset numeric fields.
 */
namespace AeccSurveyX
{
	public class SurveyConstants
	{

		public const double kNullValue = -1e20;
	}
}
