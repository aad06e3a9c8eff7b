namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// A title of a report's header, as a report lists them (RegionReportBase.HeaderTitle).
    /// </summary>
    public class HeaderTitle
    {
    }
}
