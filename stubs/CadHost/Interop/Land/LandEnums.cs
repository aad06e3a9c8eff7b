// Stand-in of the CAD host's COM interop: the land enumerations.

namespace Autodesk.AECC.Interop.Land
{
    public enum AeccAreaUnitType { aeccAreaUnitSquareFoot = 1, aeccAreaUnitSquareMeter = 2, aeccAreaUnitHectare = 3, aeccAreaUnitAcreUs = 4, aeccAreaUnitSquareYard = 5, aeccAreaUnitSquareMile = 6, aeccAreaUnitSquareKilometer = 7 }
    public enum AeccDistanceUnitType { aeccDistanceUnitFoot = 1, aeccDistanceUnitMeter = 2, aeccDistanceUnitInch = 3, aeccDistanceUnitMile = 4, aeccDistanceUnitMillimeter = 5, aeccDistanceUnitCentimeter = 6, aeccDistanceUnitDecimeter = 7, aeccDistanceUnitKilometer = 8, aeccDistanceUnitYard = 9 }
    /// <summary>
    /// Only normal rounding is declared here; the host's enumeration also has rounding up and
    /// truncation.
    /// </summary>
    public enum AeccRoundingType { aeccRoundingNormal = 0 }
    public enum AeccFormatType { aeccFormatDecimal = 0, aeccFormatDegreeMinuteSecond = 1, aeccFormatDegreeMinuteSecondSpaced = 2, aeccFormatDecimalDegreeMinuteSecond = 3 }
    public enum AeccGradeSlopeFormatType { aeccGradeSlopeFormatPercent = 0, aeccGradeSlopeFormatDecimal = 1, aeccGradeSlopeFormatRiseRun = 2, aeccGradeSlopeFormatRunRise = 3 }
    public enum AeccUDPClassificationApplyWay { aeccUDPClassificationApplyAll = 0 }
}
