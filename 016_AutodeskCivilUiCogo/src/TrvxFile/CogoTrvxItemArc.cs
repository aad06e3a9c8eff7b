/*
 * Computes a circular arc that starts where the previous traverse item ends. DoCalculation first
 * copies palette values into fields through IsDataValid. When a line angle, distance and radius
 * are given, DoLineCalculation places the chord end and the centre is derived from that chord;
 * otherwise the radial angle fixes the centre and the end point follows by rotation. It then sets
 * one or two PI points and the displayed chord bearing and length. GetArcPILines and GetBulge both
 * read these results, so DoCalculation must run first.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Cogo;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Settings;
using Autodesk;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class CogoTrvxItemArc : CogoTrvxItemBase
    {
        public double arcAngle = double.NaN, arcRadius = double.NaN, arcDeltaAngle = double.NaN, arcLength = double.NaN;
        public double lineAngle = double.NaN, lineDistance = double.NaN;
        /// <summary>
        /// PI points for the tangent lines; middlePoint and piPoint2 are set only when the arc is
        /// split into halves.
        /// </summary>
        public Point2d piPoint, middlePoint, piPoint2;
        private bool isDeltaAngleBigThanPi;
        private bool isFromLineChord;
        private Point3d centerPoint;

        public CogoTrvxItemArc(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData) : base(previousTrvxItem, cogoPaletteData)
        { 

        }

        public override bool DoCalculation()
        {
            if (!IsDataValid())
                return false;

            if (_cogoPaletteData.LineAngle.IsValid() && _cogoPaletteData.LineDistance.IsValid() && _cogoPaletteData.ArcRadius.IsValid())
            {
                isFromLineChord = true;
                if (!DoLineCalculation())
                {
                    
                }
            }
            else
            {
                isFromLineChord = false;
            }

            //from trvx file, the arc direction is opposite to AEGP.
            double dDeltaAngle = -arcDeltaAngle;

            // The centre lies radius away from the start along arcAngle. For example, radius 10
            // with arcAngle 0 gives start + (10, 0).
            // Without a radial angle, it follows from the chord direction and the delta angle.
            double radialAngle = arcAngle;
            if (isFromLineChord && double.IsNaN(radialAngle))
            {
                Vector2d chord = _previousTrvxItem._calculatedPoint.GetVectorTo(_calculatedPoint);
                // Example: a chord angle of 0 with dDeltaAngle π/2 gives 0 + π/2 − π/4 = π/4.
                // Rotating the start by π/2 about that centre lands back on the chord line.
                radialAngle = chord.Angle + (dDeltaAngle >= 0 ? 1 : -1) * Math.PI / 2 - dDeltaAngle / 2;
            }
            Vector3d radialVector = new Vector3d(arcRadius, 0, 0);
            radialVector = radialVector.RotateBy(radialAngle, new Vector3d(0, 0, 1));
            Point3d startPoint = GetPreviousItemEndPoint();
            centerPoint = startPoint + radialVector;
            
            // An arc within 0.0001 rad of a half turn, or larger, is split at its middle, because
            // GetPiPoint's cosine divisor tends to zero as the delta nears π. A NaN delta makes
            // both tests false.
            this.isDeltaAngleBigThanPi = 
                (arcDeltaAngle >= Math.PI - 0.0001 ||
                 arcDeltaAngle <= -(Math.PI - 0.0001));

            if (isFromLineChord == false) //如果是使用RadialAngle和radius，计算出endpoint。如果是使用LineAngle和radius，endpoint已经求出了。
            {
                Vector3d v1 = centerPoint.GetVectorTo(startPoint);
                // Example: start (0,0), radius 10 and arcAngle 0 give centre (10,0). An
                // arcDeltaAngle of −π/2 becomes π/2, so (−10,0) turns to (0,−10) and the end point
                // is (10,−10).
                Vector3d v2 = v1.RotateBy(dDeltaAngle, new Vector3d(0, 0, 1));
                Point3d endPoint0 = centerPoint + v2;
                _calculatedPoint = new Point2d(endPoint0.X, endPoint0.Y);
            }

            Point2d centerPoint2d = new Point2d(centerPoint.X, centerPoint.Y);
            if (isDeltaAngleBigThanPi)
            {
                Vector3d v1 = centerPoint.GetVectorTo(startPoint);
                Vector3d v2 = v1.RotateBy(dDeltaAngle / 2, new Vector3d(0, 0, 1));
                Point3d middlePoint0 = centerPoint + v2;
                this.middlePoint = new Point2d(middlePoint0.X, middlePoint0.Y);

                piPoint = GetPiPoint(_previousTrvxItem._calculatedPoint, middlePoint, centerPoint2d, dDeltaAngle / 2);
                piPoint2 = GetPiPoint(middlePoint, _calculatedPoint, centerPoint2d, dDeltaAngle / 2);
            }
            else
            {
                piPoint = GetPiPoint(_previousTrvxItem._calculatedPoint, _calculatedPoint, centerPoint2d, dDeltaAngle);
            }

            // The bearing and LineDistance shown for an arc are those of its chord, overwriting
            // any distance read from the file.
            Vector2d direction = _previousTrvxItem._calculatedPoint.GetVectorTo(_calculatedPoint);
            _bearingDisplayed = direction.Angle.ToACADBearing();
            _cogoPaletteData.LineDistance = direction.Length;

            return true;
        }

        /// <summary>
        /// The chord midpoint lies R·cos(Δ/2) from the centre, and the PI lies R/cos(Δ/2) away
        /// along the same ray, hence the double division. Example: R 10 and Δ π/2 put the midpoint
        /// 7.07 away; dividing by 0.5 gives 14.14. The sign of rotateAngle is ignored.
        /// </summary>
        public static Point2d GetPiPoint(Point2d startPoint, Point2d endPoint, Point2d centerPoint2d, double rotateAngle)
        {
            Vector2d direction = startPoint.GetVectorTo(endPoint);
            //Midpoint is the midpoint of chord
            Point2d midPoint = startPoint + (direction / 2);
            Vector2d vector = centerPoint2d.GetVectorTo(midPoint);
            double delta = Math.Abs(rotateAngle / 2);
            double cosDe = Math.Cos(delta);
            Point2d arcPoint = centerPoint2d + (vector / cosDe / cosDe);

            return arcPoint;
        }

        /// <summary>
        /// Builds a chain of line items from the previous item's end through each PI to the arc's
        /// end: three lines for a split arc, otherwise two. Each line is computed as it is created
        /// and labelled Arc1, Arc2, Arc3 in order.
        /// </summary>
        public List<CogoTrvxItemLine> GetArcPILines()
        {
            List<CogoTrvxItemLine> result = new List<CogoTrvxItemLine>();
            if (isDeltaAngleBigThanPi)
            {
                CogoTrvxItemLine line1 = CogoTrvxItemLine.CreateTrvxItemLineByEndpointAndDoCal(_previousTrvxItem, piPoint);
                CogoTrvxItemLine line2 = CogoTrvxItemLine.CreateTrvxItemLineByEndpointAndDoCal(line1, piPoint2);
                CogoTrvxItemLine line3 = CogoTrvxItemLine.CreateTrvxItemLineByEndpointAndDoCal(line2, _calculatedPoint);

                result.Add(line1);
                result.Add(line2);
                result.Add(line3);

                line1.IsFromArc = true; line2.IsFromArc = true; line3.IsFromArc = true;
                line1._type = string.Format("{0}1", TraverseFileImporterBase.TRVX_ARC);
                line2._type = string.Format("{0}2", TraverseFileImporterBase.TRVX_ARC);
                line3._type = string.Format("{0}3", TraverseFileImporterBase.TRVX_ARC); 
            }
            else
            {
                CogoTrvxItemLine line1 = CogoTrvxItemLine.CreateTrvxItemLineByEndpointAndDoCal(_previousTrvxItem, piPoint);
                CogoTrvxItemLine line2 = CogoTrvxItemLine.CreateTrvxItemLineByEndpointAndDoCal(line1, _calculatedPoint);

                result.Add(line1);
                result.Add(line2);

                line1.IsFromArc = true; line2.IsFromArc = true;
                line1._type = string.Format("{0}1", TraverseFileImporterBase.TRVX_ARC);
                line2._type = string.Format("{0}2", TraverseFileImporterBase.TRVX_ARC);
            }

            return result;
        }

        /// <summary>
        /// Lifts the previous end point to 3D with Z 0 so the rotation about the Z axis can be
        /// applied.
        /// </summary>
        private Point3d GetPreviousItemEndPoint()
        {
            if (_previousTrvxItem != null)
            {
                return new Point3d(_previousTrvxItem._calculatedPoint.X, _previousTrvxItem._calculatedPoint.Y, 0);
            }

            throw new InvalidOperationException("An arc requires a previous traverse item.");
        }

        /// <summary>
        /// Copies each valid palette value into its field and leaves the rest NaN; it never rejects
        /// the data.
        /// </summary>
        public override bool IsDataValid()
        {
            if (this._cogoPaletteData.ArcRadius.IsValid())
            { this.arcRadius = _cogoPaletteData.ArcRadius; }

            if (this._cogoPaletteData.ArcAngle.IsValid())
            { this.arcAngle = _cogoPaletteData.ArcAngle; }

            if (this._cogoPaletteData.LineAngle.IsValid())
            { this.lineAngle = _cogoPaletteData.LineAngle; }

            if (this._cogoPaletteData.LineDistance.IsValid())
            { this.lineDistance = _cogoPaletteData.LineDistance; }

            if (this._cogoPaletteData.ArcDeltaAngle.IsValid())
            { this.arcDeltaAngle = _cogoPaletteData.ArcDeltaAngle; }

            if (this._cogoPaletteData.ArcLength.IsValid())
            { this.arcLength = _cogoPaletteData.ArcLength; }

            if (this._cogoPaletteData.ArcRadius.IsValid())
            { this.arcRadius = _cogoPaletteData.ArcRadius; }

            return true;
        }


        /// <summary>
        /// Takes the radius as the centre-to-start distance and the direction from the sign of the
        /// file's delta angle.
        /// </summary>
        internal double GetBulge()
        {
            Point2d start = this._previousTrvxItem._calculatedPoint;
            Point2d end = this._calculatedPoint;

            Point2d centerPoint = this.centerPoint.ToPoint2d();
            double value = AeccCogoOpUtils.CalculateBulge(start, end, centerPoint.GetDistanceTo(start), centerPoint, arcDeltaAngle >= 0);

            return value;
        }
    }
}
