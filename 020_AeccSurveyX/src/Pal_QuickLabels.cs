/// <summary>
/// The quick labels palette (its controls are in Pal_QuickLabels_Designer.cs).
/// </summary>
public partial class Pal_QuickLabels
{
    /// <summary>
    /// Rebuilds the survey figures' descriptions from the survey database and redraws the drawing,
    /// so that the labels show them.
    /// </summary>
    private void updateFigureDescriptions()
    {
        if (m_sdb != null)
            m_sdb.getSurveyFigureInfosInCurrentDwg();
        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
    }
}
