/*
 * Converts angles between degrees and radians, and wraps radian angles into [-π, π) or [0, 2π) by
 * adding or subtracting whole turns.
 */
using System;

namespace Autodesk.Civil.UiCogo
{
    public static class AngleExtensionClas
    {
        public static double ToDegree(this double radian)
        {
            return radian*(180/Math.PI);
        }

        public static double ToRadian(this double degree)
        {
            return degree * (Math.PI / 180);
        }

        /// <summary>
        /// Returns the angle unchanged if it already lies in [min, max), otherwise steps by 2π
        /// toward the range until it lands inside; for example, 7.0 with range [0, 2π) is at least
        /// max, so one step of -2π gives about 0.717.
        /// </summary>
        private static double Normalize(this double angle, double min, double max)
        {
            Func<double, bool> IsValid = val => val >= min && val < max;
            if (IsValid(angle))
                return angle;
            var add = angle >= max ? -1 : 1;
            do
            {
                angle += add * 2 * Math.PI;
            } while (IsValid(angle) == false);
            return angle;
        }

        //Returns the angle normalized between -π and π. 
        public static double NormalizePi(this double angle)
        {
            return angle.Normalize(-Math.PI, Math.PI);
        }

        //Returns the angle normalized between 0 and 2π.
        public static double Normalize2Pi(this double angle)
        {
            return angle.Normalize(0, 2*Math.PI);
        }
    }
}
