/*
 * Balances the angular misclosure of a traverse by rotating its legs by growing shares of the
 * error. For a closed traverse, the misclosure is measured at the second-to-last point and signed
 * by the polygon's orientation. For an open traverse, it is the difference between an observed
 * direction and a closing direction. Both adjust methods rebuild the points from the first point
 * by chaining the rotated leg vectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Cogo.Traverse
{
  public class CogoAngularBalanceRule
  {
    public string Name => Properties.Resources.AngularBalance;

    private bool CheckIsCCW(List<Point2d> points)
    {
      var polyLine = new PolylineCurve2d(new Point2dCollection(points.ToArray()));
      // Retries the area computation with a tolerance ten times larger after each exception; once
      // the tolerance passes 1e10 the loop stops and the default of true is returned. A
      // non-negative area counts as counterclockwise.
      var epsilon = 1e-10;
      bool result = true;
      while (true)
      {
        try
        {
          result = polyLine.GetArea(polyLine.StartParameter, polyLine.EndParameter, new Tolerance(epsilon, epsilon)) >= 0.0;
          break;
        }
        catch
        {
          epsilon *= 10.0;
        }
        if (epsilon > 1e10) break;
      }
      return result;
    }

    public double CalculateClosedAngularMisclosure(List<Point2d> points)
    {
      // Needs at least two points. The misclosure is the angle at the second-to-last point between
      // the last point and the first point, normalized to (-π, π].
      var closurePoint = points[points.Count - 2];
      var vecStartOfTraverse = (points.Last() - closurePoint);
      var vecEndOfTraverse = (points.First() - closurePoint);
      var angularMisclosure = vecStartOfTraverse.Angle - vecEndOfTraverse.Angle;
      angularMisclosure += angularMisclosure <= -Math.PI ? 2 * Math.PI : 0;
      angularMisclosure -= angularMisclosure > Math.PI ? 2 * Math.PI : 0;
      var multiplier = CheckIsCCW(points) ? -1 : 1;
      return angularMisclosure * multiplier;
    }

    public List<Point2d> AdjustClosedTraverse(List<Point2d> points)
    {
      var angularMisclosure = CalculateClosedAngularMisclosure(points);
      // The error is shared over Count - 1 legs. With 5 points and 0.04 rad, each step is 0.01, so
      // the first three legs turn by 0.01, 0.02 and 0.03, in a direction set by orientation.
      var adjustedAngle = angularMisclosure / (points.Count - 1);
      var vectors = new List<Vector2d>();
      for (int idx = 1; idx < points.Count; idx++)
      {
        var ptPrevious = points[idx - 1];
        var ptCurrent = points[idx];

        vectors.Add(ptCurrent - ptPrevious);
      }
      var checkIsCCW = CheckIsCCW(points);

      var adjustedVectors = new List<Vector2d>();
      for (int idx = 0; idx < vectors.Count - 1; idx++)
      {
        if (checkIsCCW)
        {
          adjustedVectors.Add(vectors[idx].RotateBy((idx + 1) * adjustedAngle));
        }
        else
        {
          adjustedVectors.Add(vectors[idx].RotateBy(-(idx + 1) * adjustedAngle));
        }
      }

      var lstOut = new List<Point2d> { points.First() };
      adjustedVectors.ForEach(i => lstOut.Add(lstOut.Last() + i));

      // The last leg is not rotated. It is rebuilt to point from the last adjusted point back to
      // the first point, keeping the length of the original last leg.
      var closingVector = (lstOut.Last().GetVectorTo(lstOut.First()));
      var newClosingVector = closingVector.MultiplyBy(vectors.Last().Length / closingVector.Length);
      lstOut.Add(lstOut.Last() + newClosingVector);

      return lstOut;
    }

    public double CalculateOpenAngularMisclosure(double observeDirection, double closureDirection)
    {
      // Compares the directions as unit vectors, so inputs outside 0..2π wrap correctly. The
      // result is the closing direction minus the observed direction: 0.12 and 0.10 give 0.02.
      var vecOb = Vector2d.XAxis.RotateBy(observeDirection);
      var vecCl = Vector2d.XAxis.RotateBy(closureDirection);
      var angularMisclosure = -(vecOb.Angle - vecCl.Angle);
      angularMisclosure += angularMisclosure <= -Math.PI ? 2 * Math.PI : 0;
      angularMisclosure -= angularMisclosure > Math.PI ? 2 * Math.PI : 0;
      return angularMisclosure;
    }

    public List<Point2d> AdjustOpenTraverse(List<Point2d> points, double observeDirection, double closureDirection)
    {
      double angularMisclosure = CalculateOpenAngularMisclosure(observeDirection, closureDirection);
      // Divides by the point count, not the leg count. With 4 points and 0.04 rad, the three legs
      // turn by 0.01, 0.02 and 0.03, so the last leg takes three quarters of the misclosure.
      var adjustedAngle = angularMisclosure / points.Count;
      var vectors = new List<Vector2d>();
      for (int idx = 1; idx < points.Count; idx++)
      {
        var ptPrevious = points[idx - 1];
        var ptCurrent = points[idx];

        vectors.Add(ptCurrent - ptPrevious);
      }

      for (int idx = 0; idx < vectors.Count; idx++)
      {
        vectors[idx] = vectors[idx].RotateBy((idx + 1) * adjustedAngle);
      }

      var lstOut = new List<Point2d> { points.First() };
      vectors.ForEach(i => lstOut.Add(lstOut.Last() + i));

      return lstOut;
    }
  }
}
