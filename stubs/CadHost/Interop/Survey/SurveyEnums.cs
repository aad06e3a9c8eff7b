// Stand-in of the CAD host's COM interop: the survey enumerations.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AECC.Interop.Survey
{
    public enum AeccSurveyAngleUnit { aeccSurveyAngleUnitDegreeDMS = 1, aeccSurveyAngleUnitDecimalDegree = 2, aeccSurveyAngleUnitGrads = 3, aeccSurveyAngleUnitMils = 4, aeccSurveyAngleUnitRadians = 5 }
    public enum AeccSurveyDistanceUnit { aeccSurveyDistanceUnitFeet = 1, aeccSurveyDistanceUnitMeters = 2, aeccSurveyDistanceUnitSurveyFeet = 3 }
    public enum AeccSurveyAngleType { aeccSurveyAngleTypeAzimuth = 0, aeccSurveyAngleTypeBearingNE = 1, aeccSurveyAngleTypeBearingSE = 2, aeccSurveyAngleTypeBearingSW = 3, aeccSurveyAngleTypeBearingNW = 4 }
    public enum AeccSurveyDirectionType { aeccSurveyDirectionTypeAzimuth = 0, aeccSurveyDirectionTypeBearingNE = 1, aeccSurveyDirectionTypeBearingSE = 2, aeccSurveyDirectionTypeBearingSW = 3, aeccSurveyDirectionTypeBearingNW = 4 }
    public enum AeccSurveyFeatureType { aeccSurveyFeatureTypePoint = 0, aeccSurveyFeatureTypeFigure = 1 }
    public enum AeccSurveyXPropertyType { aeccSurveyXPropertyTypeString = 0, aeccSurveyXPropertyTypeStringList = 1 }
    // The unit codes of the survey database's settings tables (the values as the code's comments give them).
    public enum AeccSurveyAngleUnitType { aecc_surv_ang_DMS = 1, aecc_surv_ang_DEC = 2, aecc_surv_ang_GR = 3, aecc_surv_ang_MIL = 4, aecc_surv_ang_RAD = 5 }
    public enum AeccSurveyDirectionUnitType { aecc_surv_diru_BRNG = 1, aecc_surv_diru_SAZM = 2, aecc_surv_diru_NAZM = 3 }
    public enum AeccSurveyDistanceUnitType { aecc_surv_disu_FT = 1, aecc_surv_disu_M = 2, aecc_surv_disu_IUS = 3 }
    public enum AeccSurveyTemperatureUnitType { aecc_surv_tmpu_F = 1, aecc_surv_tmpu_C = 2, aecc_surv_tmpu_K = 3 }
    public enum AeccSurveyPressureUnitType { aecc_surv_pru_IHG = 1, aecc_surv_pru_MMHG = 2, aecc_surv_pru_MBAR = 3 }
}
