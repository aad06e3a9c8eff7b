/*
 * Reads and writes the lane-break slope and relative gradient limits by forwarding to Module1, and
 * converts rehab values between doubles and invariant-culture text. Every Format method except
 * FormatArea has a matching Parse method. The parsers share ParseNumber, which turns percents back
 * into ratios. The class holds no state, and its constructor is private, so code outside it can
 * use only the static members.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
 
 
namespace Autodesk.Civil.Rehab
{
    public class AeccRehabUtils : IDisposable
    {
        public static double GetLaneBreakSlopeLimit()
        {
            return Module1.ku();
        }
 
        public static double GetRelativeGradientLimit()
        {
            return Module1.kv();
        }
 
 
        public static void SetRelativeGradientLimit(double maxRelativeGradient)
        {
            Module1.kw(maxRelativeGradient);
        }
 
        public static void SetLaneBreakSlopeLimit(double maxLaneBreakSlope)
        {
            Module1.kx(maxLaneBreakSlope);
        }

        // The rehab reports' units: stations as "1+234.56", distances, dimensions and elevations with three
        // decimals, areas with two, slopes (ratios) as percents with two decimals and relative grades as
        // percents with three. Parsing takes what formatting gives (a percent sign may follow a percent).
        private static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

        public static string FormatStationRehab(double station)
        {
            // The absolute value gets two decimals and is padded to at least seven characters, so
            // the last six always hold the three digits within a thousand plus the decimals: 12.5
            // becomes "0012.50" and then "0+012.50", and 1234.56 gives "1+234.56".
            string text = Math.Abs(station).ToString("0.00", Invariant).PadLeft(7, '0');
            // The sign goes ahead of the thousands, so -12.5 gives "-0+012.50".
            return (station < 0 ? "-" : "") + text.Substring(0, text.Length - 6) + "+" + text.Substring(text.Length - 6);
        }

        public static bool ParseStationRehab(string text, out double station)
        {
            station = 0;
            if (text == null)
            {
                return false;
            }
            // Text with no plus sign is read as a plain number, and text with more than one plus
            // sign fails.
            string[] parts = text.Trim().Split('+');
            double thousands = 0, rest;
            if (parts.Length > 2 || (parts.Length == 2 && !double.TryParse(parts[0], System.Globalization.NumberStyles.Float, Invariant, out thousands))
                || !double.TryParse(parts[parts.Length - 1], System.Globalization.NumberStyles.Float, Invariant, out rest))
            {
                return false;
            }
            // The sign comes from the text rather than from thousands, because "-0+012.50" parses
            // thousands as zero. The rest is then negated, so "-1+234.56" gives -1000 - 234.56 =
            // -1234.56.
            bool negative = parts.Length == 2 && parts[0].Trim().StartsWith("-");
            station = parts.Length == 2 ? thousands * 1000 + (negative ? -rest : rest) : rest;
            return true;
        }

        public static string FormatDistance(double distance) { return distance.ToString("0.000", Invariant); }
        public static bool ParseDistance(string text, out double distance) { return ParseNumber(text, 1, out distance); }
        public static string FormatDimension(double dimension) { return dimension.ToString("0.000", Invariant); }
        public static bool ParseDimension(string text, out double dimension) { return ParseNumber(text, 1, out dimension); }
        public static string FormatElevation(double elevation) { return elevation.ToString("0.000", Invariant); }
        public static bool ParseElevation(string text, ref double elevation) { return ParseNumber(text, 1, out elevation); }
        public static string FormatArea(double area) { return area.ToString("0.00", Invariant); }
        public static string FormatSlope(double slope) { return (slope * 100).ToString("0.00", Invariant); }
        public static bool ParseSlope(string text, out double slope) { return ParseNumber(text, 100, out slope); }
        public static string FormatRelativeGrade(double grade) { return (grade * 100).ToString("0.000", Invariant); }
        public static bool ParseRelativeGrade(string text, out double grade) { return ParseNumber(text, 100, out grade); }

        /// <summary>
        /// Divisor 1 reads plain numbers, and divisor 100 turns a percent into a ratio, so "2.50%"
        /// gives 0.025. On any failure, value stays zero.
        /// </summary>
        private static bool ParseNumber(string text, double divisor, out double value)
        {
            value = 0;
            if (text == null)
            {
                return false;
            }
            string number = text.Trim();
            // A trailing percent sign is dropped only for percents; in any other value it makes
            // the parse fail.
            if (divisor != 1 && number.EndsWith("%"))
            {
                number = number.Substring(0, number.Length - 1);
            }
            if (!double.TryParse(number, System.Globalization.NumberStyles.Float, Invariant, out value))
            {
                return false;
            }
            value /= divisor;
            return true;
        }
 
        private AeccRehabUtils()
        {
        }
 
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
