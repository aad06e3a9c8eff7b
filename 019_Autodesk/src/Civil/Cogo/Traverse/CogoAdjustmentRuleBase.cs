/*
 * Corrects a traverse so that it ends on a known closing point, using one of four interchangeable
 * rules that share an abstract base. Each rule takes the point of beginning, the point of closure
 * and the raw traverse points. It returns a new list that starts at the point of beginning and
 * rebuilds every leg with a correction, or null when the input is empty or the correction cannot
 * be computed. The Grant Line rule stores the rotation and scale from its last Adjust call, and
 * DeltaRotation and ScaleFactor read them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Cogo.Traverse
{
  public abstract class CogoAdjustmentRuleBase
  {
    public abstract string Name { get; }

    public abstract List<Point2d> Adjust(Point2d pob, Point2d poc, List<Point2d> points);

    /// <summary>
    /// Absolute tolerance of 1e-6, used by the rules to refuse to divide by a length, sum or
    /// determinant that is effectively zero.
    /// </summary>
    public static bool DoubleEqualsZero(double dValue)
    {
      return (Math.Abs(dValue) < 0.000001);
    }

    public abstract double ScaleFactor { get; }

    public abstract double DeltaRotation { get; }
  }

  public class CogoAdjustmentCompass : CogoAdjustmentRuleBase
  {
    public override string Name => Properties.Resources.AdjustmentCompass;

    public override List<Point2d> Adjust(Point2d pob, Point2d poc, List<Point2d> points)
    {
      if (points == null || points.Count == 0)
        return null;

      // Total traverse length, used to turn the misclosure into a correction per unit of length; a
      // zero-length traverse returns null.
      var sumDistance = 0.0;
      for (var i = 0; i < points.Count - 1; i++)
        sumDistance += points[i].GetDistanceTo(points[i + 1]);

      if (DoubleEqualsZero(sumDistance))
        return null;

      double deltaX = poc.X - points[points.Count - 1].X;
      double deltaY = poc.Y - points[points.Count - 1].Y;

      deltaX /= sumDistance;
      deltaY /= sumDistance;

      var lstOutput = new List<Point2d>();
      lstOutput.Add(pob);

      // Each leg keeps its raw vector plus a share of the misclosure proportional to its length:
      // legs of 30 and 70 with misclosure (1, -2) get (0.3, -0.6) and (0.7, -1.4). The last point
      // lands on pob + (poc - points[0]), which is poc when pob equals the first raw point.
      for (var i = 0; i < points.Count - 1; i++)
      {
        var l = points[i].GetDistanceTo(points[i + 1]);
        var corVector = new Vector2d(l * deltaX, l * deltaY);
        var nxtPoint = lstOutput[i] + (points[i + 1] - points[i]) + corVector;
        lstOutput.Add(nxtPoint);
      }

      return lstOutput;
    }

    public override double ScaleFactor => 1.0;

    public override double DeltaRotation => 0.0;
  }

  public class CogoAdjustmentTransit : CogoAdjustmentRuleBase
  {
    public override string Name => Properties.Resources.AdjustmentTransit;

    public override List<Point2d> Adjust(Point2d pob, Point2d poc, List<Point2d> points)
    {
      if (points == null || points.Count == 0)
        return null;

      var deltaX = poc.X - points[points.Count - 1].X;
      var deltaY = poc.Y - points[points.Count - 1].Y;
      var sumDeltaX = 0.0;
      var sumDeltaY = 0.0;

      // X and Y are balanced separately, each in proportion to the absolute leg component. If no
      // leg moves in X, or no leg moves in Y (for instance a traverse running due north), a sum is
      // zero and null is returned.
      for (var i = 0; i < points.Count - 1; i++)
      {
        var v = points[i + 1] - points[i];
        sumDeltaX += Math.Abs(v.X);
        sumDeltaY += Math.Abs(v.Y);
      }

      if (DoubleEqualsZero(sumDeltaX) || DoubleEqualsZero(sumDeltaY))
        return null;

      var lstOutput = new List<Point2d>();
      lstOutput.Add(pob);

      for (var i = 0; i < points.Count - 1; i++)
      {
        var v = points[i + 1] - points[i];
        var corVector = new Vector2d(Math.Abs(v.X) * deltaX / sumDeltaX, Math.Abs(v.Y) * deltaY / sumDeltaY);
        var nxtPoint = lstOutput[i] + v + corVector;
        lstOutput.Add(nxtPoint);
      }

      return lstOutput;
    }

    public override double ScaleFactor => 1.0;

    public override double DeltaRotation => 0.0;
  }

  public class CogoAdjustmentCrandall : CogoAdjustmentRuleBase
  {
    public override string Name => Properties.Resources.AdjustmentCrandall;

    public override List<Point2d> Adjust(Point2d pob, Point2d poc, List<Point2d> points)
    {
      if (points == null || points.Count == 0)
        return null;

      var deltaX = poc.X - points[points.Count - 1].X;
      var deltaY = poc.Y - points[points.Count - 1].Y;
      var r11 = 0.0;
      var r21 = 0.0;
      var r22 = 0.0;

      // Accumulates the sums of X·Y, X² and Y², each divided by leg length; a zero-length leg
      // returns null.
      for (var i = 0; i < points.Count - 1; i++)
      {
        var v = points[i + 1] - points[i];
        var l = points[i].GetDistanceTo(points[i + 1]);
        if (DoubleEqualsZero(l))
          return null;

        r11 += (v.X * v.Y) / l;
        r21 += (v.X * v.X) / l;
        r22 += (v.Y * v.Y) / l;
      }

      // Determinant of the 2x2 system for the two multipliers. It is zero when all legs are
      // parallel, since r21·r22 then equals r11², and null is returned.
      if (DoubleEqualsZero(r21*r22-r11*r11))
        return null;
      var muX = (deltaX*r11 - deltaY*r21)/(r21*r22 - r11*r11);
      var muY = (deltaY*r11 - deltaX*r22)/(r21*r22 - r11*r11);

      var lstOutput = new List<Point2d>();
      lstOutput.Add(pob);

      for (var i = 0; i < points.Count - 1; i++)
      {
        var v = points[i + 1] - points[i];
        var l = points[i].GetDistanceTo(points[i + 1]);

        var dLeY = (muX*v.Y*v.Y)/l + (muY*v.X*v.Y)/l;
        var dLeX = (muX*v.X*v.Y)/l + (muY*v.X*v.X)/l;
        // dLeX corrects the X component and dLeY the Y component.
        var dl = new Vector2d(v.X - dLeX, v.Y - dLeY);
        lstOutput.Add(lstOutput[i] + dl);
      }

      return lstOutput;
    }

    public override double ScaleFactor => 1.0;

    public override double DeltaRotation => 0.0;
  }

  public class CogoAdjustmentGrantLine : CogoAdjustmentRuleBase
  {
    public override string Name => Properties.Resources.AdjustmentGrantLine;

    private double _scale = 1.0;
    private double _delta;

    public override double ScaleFactor => _scale;

    public override double DeltaRotation
    {
      get
      {
        // Maps the stored angle from 0..2π into -π..π, so 3π/2 becomes -π/2; before any Adjust
        // call the rotation is 0 and ScaleFactor is 1.
        var theta = _delta;
        if (theta > Math.PI)
          theta -= 2*Math.PI;
        return theta;
      }
    }

    private Vector3d ToVector3d(Vector2d vec)
    {
      return new Vector3d(vec.X, vec.Y, 0.0);
    }

    public override List<Point2d> Adjust(Point2d pob, Point2d poc, List<Point2d> points)
    {
      if (points == null || points.Count == 0)
        return null;

      // Compares the raw chord from first to last point with the chord from the first raw point to
      // poc. The counterclockwise angle about Z between them and their length ratio are kept in
      // the fields.
      var vec1 = points.Last() - points.First();
      var vec2 = poc - points.First();
      _delta = ToVector3d(vec1).GetAngleTo(ToVector3d(vec2), Vector3d.ZAxis);
      _scale = vec2.Length / vec1.Length;

      var lstOut = new List<Point2d>();
      lstOut.Add(pob);

      // Every leg is rotated and scaled by the same amounts and chained from pob, so the result
      // stays similar in shape to the raw traverse.
      for (var i = 1; i < points.Count(); i++)
      {
        var v = points[i] - points[i - 1];
        v = v.RotateBy(_delta);
        v *= _scale;
        lstOut.Add(lstOut.Last() + v);
      }

      return lstOut;
    }
  }
}
