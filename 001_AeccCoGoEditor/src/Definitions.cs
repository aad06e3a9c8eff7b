/*
 * Declares three enumerations naming angle kinds, side kinds and adjustment methods, each member
 * with an explicit integer value.
 */
namespace AeccCoGoEditor
{
    public enum AngleType
    {
        eCourseAngle = 1,
        eDeflectionAngle = 2,
        eBearing = 3,
        eUnknown = 4
    }

    public enum SideType
    {
        eLine = 1,
        eTangentCurve = 2,
        eChordCurve = 3,
        eRadialCurve = 4,
        eSideShot = 5
    }

    public enum eAdjustment
    {
        /// <summary>
        /// eNone is the only member with value zero, so a default eAdjustment is eNone, while a
        /// default AngleType or SideType names no member.
        /// </summary>
        eNone = 0,
        eCompas = 1,
        eTransit = 2,
        eCrandall = 3,
        eScaleRotate = 4,
        eResolveUnknowns = 5,
        eLeastSquares = 6
    }
}
