/*
 * Angle kinds: bearing, course and deflection angles each right or left, plus unknown.
 */
namespace IxmeLin
{
  public enum AngleType
  {
    eBearing,
    eCourseAngleRight,
    eCourseAngleLeft,
    eDeflectionAngleRight,
    eDeflectionAngleLeft,
    eUnknown
  }
}
