/*
 * Defines two match conditions, numbered implicitly with Equals as 0 and Contains as 1.
 */
namespace ObroVel.Support
{
	public enum AcMatchCondition
	{
		Equals,
		Contains
	}
}
