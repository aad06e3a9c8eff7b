// Stand-in of the civil conversion between feet and metres: the international foot or the US survey foot
// (by the codes that the parts read).

namespace Autodesk.Civil
{
    public enum ImperialToMetricConversionType
    {
        InternationalFoot = 536870912, UsSurveyFoot = 1073741824,
    }
}
