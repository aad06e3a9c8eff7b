namespace AeccSurveyX
{
    /// <summary>
    /// What a Point3dInfo's point stands for: a point of a line or of an arc.
    /// </summary>
    public enum PointType
    {
        Line,
        Arc
    }
}
