// Stand-in of the CAD host's unit conversion: factors between lengths, computed from each unit's length in metres.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class UnitsConverter
    {
        private static readonly Dictionary<UnitsValue, double> metres = new Dictionary<UnitsValue, double>
        {
            [UnitsValue.Undefined] = 1, [UnitsValue.Inches] = 0.0254, [UnitsValue.Feet] = 0.3048, [UnitsValue.Miles] = 1609.344,
            [UnitsValue.Millimeters] = 0.001, [UnitsValue.Centimeters] = 0.01, [UnitsValue.Meters] = 1, [UnitsValue.Kilometers] = 1000,
            [UnitsValue.Yards] = 0.9144, [UnitsValue.Decimeters] = 0.1,
        };

        /// <summary>The factor that turns a length in the first unit into the second (metres to feet: 3.28…).</summary>
        public static double GetConversionFactor(UnitsValue from, UnitsValue to) => metres[from] / metres[to];
    }
}
