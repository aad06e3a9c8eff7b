using Autodesk.AutoCAD.GraphicsInterface;

/// <summary>
/// The draw overrule of the quick labels: while it is on, polylines, 3D polylines, feature lines
/// and survey figures are drawn with labels of the properties ticked in the settings. Its settings
/// are read once into static fields, shared by every drawing.
/// </summary>
public partial class MyDrawOverrule : DrawableOverrule
{
    /// <summary>The survey database whose figures are labelled with their extended properties; null for none.</summary>
    public static ProjectInfo.SurveyDatabase SvDb;
    /// <summary>Whether the labels are shown.</summary>
    public static bool bOverrule;
    /// <summary>Whether the labels mask what lies behind them.</summary>
    public static bool bMaskLabels;

    // The label settings as ReadSettings last read them.
    public static bool bPolyline2D, bPolyline3D, bFeatureLine, bSurveyFigure;
    public static bool bName, bDescription, bElevations, bSlope, bSlopeArrow, bDirection, bDistance2D, bDistance3D, bDelta, bRadius;
    public static int iSizeType;
    public static double dTextHeight, dFixedHeight, dScreenHeight;

    /// <summary>Reads the label settings (objects, properties, text size, mask) from the settings.</summary>
    public static void ReadSettings()
    {
        AeccSurveyX.Properties.Settings s = AeccSurveyX.Properties.Settings.Default;
        bPolyline2D = s.Polyline2D;
        bPolyline3D = s.Polyline3D;
        bFeatureLine = s.FeatureLine;
        bSurveyFigure = s.SurveyFigure;
        bName = s.Name;
        bDescription = s.Description;
        bElevations = s.Elevations;
        bSlope = s.Slope;
        bSlopeArrow = s.SlopeArrow;
        bDirection = s.Direction;
        bDistance2D = s.Distance2D;
        bDistance3D = s.Distance3D;
        bDelta = s.Delta;
        bRadius = s.Radius;
        iSizeType = s.SizeType;
        dTextHeight = s.TextHeight;
        dFixedHeight = s.FixedHeight;
        dScreenHeight = s.ScreenHeight;
        bMaskLabels = s.MaskLabels;
    }
}
