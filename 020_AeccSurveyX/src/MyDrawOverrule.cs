using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;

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

    /// <summary>
    /// Draws the object, then, while the labels are on and its kind is ticked, its labels: the name
    /// and description at its start, the elevation of each vertex, and for each segment its
    /// direction and distances above it, its slope (with an arrow pointing downhill), radius and
    /// delta below it.
    /// </summary>
    public override bool WorldDraw(Drawable drawable, WorldDraw wd)
    {
        bool bDrawn = base.WorldDraw(drawable, wd);
        if (!bOverrule)
            return bDrawn;

        List<Point3d> pts = new List<Point3d>();
        List<double> bulges = new List<double>();
        List<string> heading = new List<string>();
        ProjectInfo.SurveyFigureInfo sfi = null;
        if (SvDb != null && drawable is Autodesk.AutoCAD.DatabaseServices.Entity)
            SvDb.SvFiguresDwg.TryGetValue(((Autodesk.AutoCAD.DatabaseServices.Entity)drawable).ObjectId, out sfi);

        if (sfi != null || drawable is FeatureLine)
        {
            if ((sfi != null && !bSurveyFigure) || (sfi == null && !bFeatureLine))
                return bDrawn;
            FeatureLine fl = drawable as FeatureLine;
            if (bName)
                heading.Add(sfi != null ? sfi.Name : fl.Name);
            if (bDescription && fl != null && !string.IsNullOrEmpty(fl.Description))
                heading.Add(fl.Description);
            if (sfi != null)
                foreach (ProjectInfo.SurveyFigureXPropertyInfo xp in sfi.XProperties)
                    if (xp.bLabel)
                        heading.Add(xp.DisplayName + ": " + xp.Value);
            if (fl != null)
            {
                Point3dCollection flPts = fl.GetPoints(Autodesk.Civil.FeatureLinePointType.AllPoints);
                for (int i = 0; i < flPts.Count; i++)
                {
                    pts.Add(flPts[i]);
                    bulges.Add(fl.GetBulge(i));
                }
            }
            else
            {
                Curve curve = (Curve)drawable;
                for (int i = 0; i <= (int)curve.EndParam; i++)
                {
                    pts.Add(curve.GetPointAtParameter(i));
                    bulges.Add(0.0);
                }
            }
        }
        else if (drawable is Polyline3d)
        {
            if (!bPolyline3D)
                return bDrawn;
            Polyline3d pl3d = (Polyline3d)drawable;
            for (int i = 0; i <= (int)pl3d.EndParam; i++)
            {
                pts.Add(pl3d.GetPointAtParameter(i));
                bulges.Add(0.0);
            }
        }
        else if (drawable is Polyline)
        {
            if (!bPolyline2D)
                return bDrawn;
            Polyline pl = (Polyline)drawable;
            for (int i = 0; i < pl.NumberOfVertices; i++)
            {
                pts.Add(pl.GetPoint3dAt(i));
                bulges.Add(pl.GetBulgeAt(i));
            }
            if (pl.Closed && pl.NumberOfVertices > 1)
            {
                pts.Add(pl.GetPoint3dAt(0));
                bulges.Add(0.0);
            }
        }
        else
            return bDrawn;

        if (pts.Count == 0)
            return bDrawn;

        double dHt = getTextHeight();
        int iPrec = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("LUPREC"));
        string sFmt = "F" + iPrec;
        Vector3d vFirst = pts.Count > 1 ? pts[1] - pts[0] : Vector3d.XAxis;

        if (heading.Count > 0)
            drawLabel(wd, string.Join("  ", heading), pts[0], vFirst, dHt, 1.5);

        if (bElevations)
            for (int i = 0; i < pts.Count; i++)
                drawLabel(wd, pts[i].Z.ToString(sFmt, CultureInfo.InvariantCulture), pts[i], i + 1 < pts.Count ? pts[i + 1] - pts[i] : vFirst, dHt, -1.5);

        for (int i = 0; i + 1 < pts.Count; i++)
        {
            Point3d p0 = pts[i], p1 = pts[i + 1];
            double dx = p1.X - p0.X, dy = p1.Y - p0.Y, dz = p1.Z - p0.Z;
            double dChord = Math.Sqrt(dx * dx + dy * dy);
            if (dChord == 0)
                continue;
            double dBulge = bulges[i];
            double dDelta = 4 * Math.Atan(Math.Abs(dBulge));
            double dRadius = dBulge == 0 ? 0 : dChord / (2 * Math.Sin(dDelta / 2));
            double dDist2D = dBulge == 0 ? dChord : dRadius * dDelta;
            double dDist3D = Math.Sqrt(dDist2D * dDist2D + dz * dz);
            // An arc's labels stand at its middle: the chord's middle moved off by the arc's height.
            Point3d ptMid = new Point3d((p0.X + p1.X) / 2 + dy * dBulge / 2, (p0.Y + p1.Y) / 2 - dx * dBulge / 2, (p0.Z + p1.Z) / 2);
            Vector3d vDir = new Vector3d(dx, dy, 0);

            List<string> above = new List<string>();
            List<string> below = new List<string>();
            if (bDirection)
                above.Add(Converter.AngleToString(Math.Atan2(dy, dx), AngularUnitFormat.Surveyor, 4));
            if (bDistance2D)
                above.Add(dDist2D.ToString(sFmt, CultureInfo.InvariantCulture));
            if (bDistance3D)
                above.Add(dDist3D.ToString(sFmt, CultureInfo.InvariantCulture));
            if (bSlope)
                below.Add((dz / dDist2D * 100).ToString("F2", CultureInfo.InvariantCulture) + "%");
            if (bRadius && dBulge != 0)
                below.Add("R=" + dRadius.ToString(sFmt, CultureInfo.InvariantCulture));
            if (bDelta && dBulge != 0)
                below.Add("D=" + Converter.AngleToString(dDelta, AngularUnitFormat.DegreesMinutesSeconds, 4));

            if (above.Count > 0)
                drawLabel(wd, string.Join("  ", above), ptMid, vDir, dHt, 0.5);
            if (below.Count > 0)
                drawLabel(wd, string.Join("  ", below), ptMid, vDir, dHt, -1.5);

            if (bSlopeArrow && dz != 0)
            {
                // The arrow lies below the slope, pointing downhill.
                Vector3d vDown = (dz > 0 ? -vDir : vDir).GetNormal() * dHt;
                Vector3d vSide = new Vector3d(-vDir.Y, vDir.X, 0).GetNormal() * dHt;
                Point3d ptTip = ptMid + vDown - vSide * 2.5;
                Point3d ptTail = ptMid - vDown - vSide * 2.5;
                wd.Geometry.WorldLine(ptTail, ptTip);
                wd.Geometry.WorldLine(ptTip, ptTip - vDown * 0.5 + vSide * 0.25);
                wd.Geometry.WorldLine(ptTip, ptTip - vDown * 0.5 - vSide * 0.25);
            }
        }
        return bDrawn;
    }

    /// <summary>
    /// The text height for the size type: the drawing-scale height divided by the annotation scale,
    /// the fixed height, or the screen share of the view's height.
    /// </summary>
    private static double getTextHeight()
    {
        switch (iSizeType)
        {
            case 1:
                return dFixedHeight;
            case 2:
                return dScreenHeight * Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetCurrentView().Height;
            default:
                return dTextHeight / Convert.ToDouble(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CANNOSCALEVALUE"));
        }
    }

    /// <summary>
    /// Draws a text centred on the point, read along the direction (turned round where it would read
    /// upside down), moved off the line by dOffset text heights (positive to the left of the text);
    /// with the mask on, a filled box lies behind it.
    /// </summary>
    private static void drawLabel(WorldDraw wd, string sText, Point3d pt, Vector3d vDir, double dHt, double dOffset)
    {
        vDir = new Vector3d(vDir.X, vDir.Y, 0);
        if (vDir.Length == 0)
            vDir = Vector3d.XAxis;
        vDir = vDir.GetNormal();
        if (vDir.X < 0 || (vDir.X == 0 && vDir.Y < 0))
            vDir = -vDir;
        Vector3d vUp = new Vector3d(-vDir.Y, vDir.X, 0);
        double dWidth = sText.Length * dHt * 0.8;
        Point3d ptStart = pt - vDir * (dWidth / 2) + vUp * (dOffset * dHt);
        if (bMaskLabels)
        {
            Point3dCollection box = new Point3dCollection();
            box.Add(ptStart - vUp * (dHt * 0.25));
            box.Add(ptStart + vDir * dWidth - vUp * (dHt * 0.25));
            box.Add(ptStart + vDir * dWidth + vUp * (dHt * 1.25));
            box.Add(ptStart + vUp * (dHt * 1.25));
            wd.Geometry.Polygon(box);
        }
        wd.Geometry.Text(ptStart, Vector3d.ZAxis, vDir, dHt, 1.0, 0.0, sText);
    }
}
