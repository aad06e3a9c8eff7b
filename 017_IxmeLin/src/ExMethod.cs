/*
 * Extension methods that compare doubles within a fixed tolerance and turn a Civil AngleType value
 * into a fixed label string.
 */
using Autodesk.Civil;
using System;
using System.Windows.Forms;

namespace IxmeLin
{
    public static class ExMethod
    {
        /// <summary>
        /// True when the values differ by less than 1e-6, so 1.0000005 counts as equal to 1.0.
        /// </summary>
        public static bool EqualsTo(this double v1, double v2)
        {
            return Math.Abs(v1 - v2) < 1.0E-06;
        }
        
        /// <summary>
        /// Any value without its own case, including an out-of-range cast, yields
        /// "AngleType.eUnknown".
        /// </summary>
        public static string AngleTypeToString(this AngleType value)
        {
            switch (value)
            {
                case AngleType.eBearing:
                    return "AngleType.eBearing";
                case AngleType.eCourseAngleRight:
                    return "AngleType.eCourseAngleRight";
                case AngleType.eCourseAngleLeft:
                    return "AngleType.eCourseAngleLeft";
                case AngleType.eDeflectionAngleRight:
                    return "AngleType.eDeflectionAngleRight";
                case AngleType.eDeflectionAngleLeft:
                    return "AngleType.eDeflectionAngleLeft";
                default:
                    return "AngleType.eUnknown";
            }
        }
    }
}
