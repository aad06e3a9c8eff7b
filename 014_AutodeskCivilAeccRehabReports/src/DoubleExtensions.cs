using System;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// Comparisons of doubles within a tolerance: values closer than the tolerance are equal, so "greater"
    /// means greater by at least the tolerance. Stations and slopes have tolerances of their own.
    /// </summary>
    public static class DoubleExtensions
    {
        public const double Tolerance = 1e-6;
        public const double StationTolerance = 1e-4;
        public const double SlopeTolerance = 1e-5;

        public static bool EqualTo(this double a, double b)
        {
            return Math.Abs(a - b) < Tolerance;
        }

        public static bool GreaterThan(this double a, double b)
        {
            return a - b >= Tolerance;
        }

        public static bool GreaterEqualThan(this double a, double b)
        {
            return a - b > -Tolerance;
        }

        public static bool LessThan(this double a, double b)
        {
            return b - a >= Tolerance;
        }

        public static bool LessEqualThan(this double a, double b)
        {
            return b - a > -Tolerance;
        }

        public static bool StationEqualTo(this double a, double b)
        {
            return Math.Abs(a - b) < StationTolerance;
        }

        public static bool StationGreaterEqualThan(this double a, double b)
        {
            return a - b > -StationTolerance;
        }

        public static bool SlopeGreaterThan(this double a, double b)
        {
            return a - b >= SlopeTolerance;
        }
    }
}
