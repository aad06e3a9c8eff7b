using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Cogo.Traverse
{
  /// <summary>
  /// How well a traverse closes: its computed end against the point of closure. Distances are in
  /// drawing units, directions and angles in radians (counter-clockwise from east).
  /// </summary>
  public class CogoClosureSummary
  {
    /// <summary>Perimeter over error distance (1 : Precision); infinite when the traverse closes exactly.</summary>
    public double Precision { get; private set; }

    /// <summary>Length of the linear misclosure, from the point of closure to the computed end.</summary>
    public double ErrorDistance { get; private set; }

    /// <summary>Direction of the linear misclosure, from the point of closure to the computed end.</summary>
    public double ErrorDirection { get; private set; }

    /// <summary>Enclosed area of a closed traverse; NaN for an open one.</summary>
    public double Area { get; private set; }

    public double AngularMisclosure { get; private set; }

    /// <summary>Total length of the sides.</summary>
    public double Perimeter { get; private set; }

    /// <summary>
    /// A traverse that returns to its start: the points run from the point of beginning to the
    /// computed end, which should fall on the point of closure.
    /// </summary>
    public static CogoClosureSummary CalculateClosedClosureSummary(List<Point2d> points, Point2d poc)
    {
      var summary = Calculate(points, poc);
      double twiceArea = 0.0;
      for (int i = 0; i < points.Count; i++)
      {
        var a = points[i];
        var b = points[(i + 1) % points.Count];
        twiceArea += a.X * b.Y - b.X * a.Y;
      }
      summary.Area = Math.Abs(twiceArea) / 2.0;
      summary.AngularMisclosure = CogoAdjustmentRuleManager.AngularRule.CalculateClosedAngularMisclosure(points);
      return summary;
    }

    /// <summary>
    /// A traverse that ends on another known point; the angular misclosure is that of the observed
    /// direction against the closing direction.
    /// </summary>
    public static CogoClosureSummary CalculateOpenClosureSummary(List<Point2d> points, Point2d poc, double observedDirection, double closingDirection)
    {
      var summary = Calculate(points, poc);
      summary.Area = double.NaN;
      summary.AngularMisclosure = CogoAdjustmentRuleManager.AngularRule.CalculateOpenAngularMisclosure(observedDirection, closingDirection);
      return summary;
    }

    private static CogoClosureSummary Calculate(List<Point2d> points, Point2d poc)
    {
      var summary = new CogoClosureSummary();
      for (int i = 1; i < points.Count; i++)
      {
        summary.Perimeter += points[i - 1].GetDistanceTo(points[i]);
      }
      var error = points.Last() - poc;
      summary.ErrorDistance = error.Length;
      summary.ErrorDirection = error.Angle;
      summary.Precision = summary.ErrorDistance == 0.0 ? double.PositiveInfinity : summary.Perimeter / summary.ErrorDistance;
      return summary;
    }
  }
}
