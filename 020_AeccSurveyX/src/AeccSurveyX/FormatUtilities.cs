/*
 * Turns metric values into the drawing's units by dividing by the size of one target unit in
 * meters or square meters, or by multiplying for units smaller than a meter. It then formats any
 * value as fixed-decimal text. Unit types without a case return the value unchanged.
 */
using System;
using Autodesk.AECC.Interop.Land;

namespace AeccSurveyX
{
    /// <summary>
    /// Converts parcel areas and distances (given in square meters and meters) to the units of the
    /// drawing's parcel settings and rounds them for display.
    /// </summary>
    public static class FormatUtilities
    {
        public static double ConvertAreaUnit(double dArea, AeccAreaUnitType type)
        {
            switch (type)
            {
                // Area factors are squared lengths: 1 m² / (0.3048 × 0.3048) = 1 / 0.09290304 ≈
                // 10.764 square feet.
                case AeccAreaUnitType.aeccAreaUnitSquareFoot: return dArea / (0.3048 * 0.3048);
                case AeccAreaUnitType.aeccAreaUnitSquareYard: return dArea / (0.9144 * 0.9144);
                case AeccAreaUnitType.aeccAreaUnitHectare: return dArea / 10000.0;
                case AeccAreaUnitType.aeccAreaUnitAcreUs: return dArea / 4046.8726098743;
                case AeccAreaUnitType.aeccAreaUnitSquareMile: return dArea / (1609.344 * 1609.344);
                case AeccAreaUnitType.aeccAreaUnitSquareKilometer: return dArea / 1000000.0;
                // Square meters, and any type not listed above, fall through with no change.
                default: return dArea;
            }
        }

        public static double ConvertDistanceUnit(double dDistance, AeccDistanceUnitType type)
        {
            switch (type)
            {
                case AeccDistanceUnitType.aeccDistanceUnitFoot: return dDistance / 0.3048;
                case AeccDistanceUnitType.aeccDistanceUnitInch: return dDistance / 0.0254;
                case AeccDistanceUnitType.aeccDistanceUnitYard: return dDistance / 0.9144;
                case AeccDistanceUnitType.aeccDistanceUnitMile: return dDistance / 1609.344;
                // 1.5 m × 1000 gives 1500 mm.
                case AeccDistanceUnitType.aeccDistanceUnitMillimeter: return dDistance * 1000.0;
                case AeccDistanceUnitType.aeccDistanceUnitCentimeter: return dDistance * 100.0;
                case AeccDistanceUnitType.aeccDistanceUnitDecimeter: return dDistance * 10.0;
                case AeccDistanceUnitType.aeccDistanceUnitKilometer: return dDistance / 1000.0;
                default: return dDistance;
            }
        }

        /// <summary>The value rounded to the precision (halves away from zero), with that many decimals.</summary>
        public static string RoundVal(double dValue, int iPrecision, AeccRoundingType roundingType)
        {
            // Midpoints round up in size, so RoundVal(2.5, 0) gives "3" and not "2". Math.Round
            // throws if the precision is outside 0 to 15, and the current culture sets the decimal
            // separator.
            return Math.Round(dValue, iPrecision, MidpointRounding.AwayFromZero).ToString("F" + iPrecision);
        }
    }
}
