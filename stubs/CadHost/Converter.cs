// Stand-in of the CAD host's runtime converter between angles and their text. Surveyor's units: a quadrant
// bearing such as N45d30'15"E (degrees marked d); angles are in radians, counter-clockwise from east.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.AutoCAD.Runtime
{
    public static partial class Converter
    {
        /// <summary>Degrees, minutes and seconds in any unit's input: -30d12'34.56".</summary>
        private static readonly Regex DmsText = new Regex(@"^\s*(-)?(\d+(?:\.\d*)?)d(?:(\d+(?:\.\d*)?)')?(?:(\d+(?:\.\d*)?)"")?\s*$", RegexOptions.IgnoreCase);
        /// <summary>Feet and inches: 65'7", 65'-7 1/2", 7", 1/2".</summary>
        private static readonly Regex FeetInches = new Regex(@"^\s*(-)?(?:(\d+(?:\.\d*)?)')?-?(?:(\d+(?:\.\d*)?)?(?:[ -]?(\d+)/(\d+))?"")?\s*$");

        private static readonly Regex Bearing = new Regex(@"^\s*([NS])\s*(?:(\d+(?:\.\d*)?)d)?\s*(?:(\d+(?:\.\d*)?)')?\s*(?:(\d+(?:\.\d*)?)"")?\s*([EW])\s*$", RegexOptions.IgnoreCase);

        /// <summary>Reads an angle; text in another form than the units' throws, as the host does.</summary>
        public static double StringToAngle(string value, AngularUnitFormat unitType)
        {
            if (unitType != AngularUnitFormat.Surveyor)
            {
                var dms = DmsText.Match(value ?? "");
                Func<int, double> of = i => dms.Groups[i].Success ? double.Parse(dms.Groups[i].Value, CultureInfo.InvariantCulture) : 0;
                var number = dms.Success ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
                var radians = dms.Success ? (dms.Groups[1].Success ? -1 : 1) * (of(2) + of(3) / 60 + of(4) / 3600) * Math.PI / 180 :
                    unitType == AngularUnitFormat.Radians ? number : unitType == AngularUnitFormat.Gradians ? number * Math.PI / 200 : number * Math.PI / 180;
                radians %= 2 * Math.PI;
                return radians < 0 ? radians + 2 * Math.PI : radians;
            }
            var m = Bearing.Match(value ?? "");
            if (!m.Success || !m.Groups[2].Success && !m.Groups[3].Success && !m.Groups[4].Success)
                throw new Exception(ErrorStatus.InvalidInput, "Not a bearing: " + value);
            Func<int, double> part = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture) : 0;
            var turn = (part(2) + part(3) / 60 + part(4) / 3600) * Math.PI / 180;
            var north = char.ToUpperInvariant(m.Groups[1].Value[0]) == 'N';
            var east = char.ToUpperInvariant(m.Groups[5].Value[0]) == 'E';
            var azimuth = north ? (east ? turn : 2 * Math.PI - turn) : (east ? Math.PI - turn : Math.PI + turn);
            var angle = (Math.PI / 2 - azimuth) % (2 * Math.PI);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>Reads a distance; in architectural units it is feet and inches, returned in inches (a bare number is inches).</summary>
        public static double StringToDistance(string value, DistanceUnitFormat unitType)
        {
            // The unit format is ignored here: text in any unit is read as feet and inches, with a
            // bare number taken as inches, whereas the host reads the text by the unit format
            // given.
            var m = FeetInches.Match(value ?? "");
            if (!m.Success || !m.Groups[2].Success && !m.Groups[3].Success && !m.Groups[4].Success)
                throw new Exception(ErrorStatus.InvalidInput, "Not a distance: " + value);
            Func<int, double> of = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture) : 0;
            var total = of(2) * 12 + of(3) + (m.Groups[4].Success ? of(4) / of(5) : 0);
            return m.Groups[1].Success ? -total : total;
        }

        /// <summary>The text of an angle with the precision given (for degrees-minutes-seconds: the digits after the degrees).</summary>
        public static string AngleToString(double value, AngularUnitFormat unitType, int precision)
        {
            if (unitType == AngularUnitFormat.Radians) return value.ToString("F" + precision, CultureInfo.InvariantCulture) + "r";
            if (unitType == AngularUnitFormat.Degrees) return (value * 180 / Math.PI).ToString("F" + precision, CultureInfo.InvariantCulture);
            if (unitType == AngularUnitFormat.Gradians) return (value * 200 / Math.PI).ToString("F" + precision, CultureInfo.InvariantCulture) + "g";
            if (unitType == AngularUnitFormat.DegreesMinutesSeconds) return Dms(value, precision);
            var azimuth = (Math.PI / 2 - value) % (2 * Math.PI);
            if (azimuth < 0) azimuth += 2 * Math.PI;
            if (azimuth <= Math.PI / 2) return "N" + Dms(azimuth, precision) + "E";
            if (azimuth <= Math.PI) return "S" + Dms(Math.PI - azimuth, precision) + "E";
            if (azimuth < 1.5 * Math.PI) return "S" + Dms(azimuth - Math.PI, precision) + "W";
            return "N" + Dms(2 * Math.PI - azimuth, precision) + "W";
        }

        /// <summary>Degrees (0–1 digits), minutes (2–3) and seconds (4), then decimals of the seconds: 45d30'15.5".</summary>
        private static string Dms(double radians, int precision)
        {
            int decimals = Math.Max(0, precision - 4);
            double unit = precision >= 4 ? 1 : precision >= 2 ? 60 : 3600;
            double seconds = Math.Round(Math.Abs(radians) * 180 / Math.PI * 3600 / unit, decimals, MidpointRounding.AwayFromZero) * unit;
            int degrees = (int)Math.Floor(seconds / 3600 + 1e-9);
            int minutes = (int)Math.Floor((seconds - degrees * 3600) / 60 + 1e-9);
            seconds = Math.Max(0, seconds - degrees * 3600 - minutes * 60);
            var text = (radians < 0 ? "-" : "") + degrees + "d";
            if (precision >= 2) text += minutes + "'";
            if (precision >= 4) text += seconds.ToString("F" + decimals, CultureInfo.InvariantCulture) + "\"";
            return text;
        }
    }
}
