// Stand-in of the civil conversion between feet and metres: the international foot or the US survey foot.

namespace Autodesk.Civil
{
    public enum ImperialToMetricConversionType
    {
        InternationalFoot, UsSurveyFoot,
    }
}
