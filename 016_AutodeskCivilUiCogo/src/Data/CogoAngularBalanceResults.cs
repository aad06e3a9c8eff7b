/*
 * Angular-balance variant of the adjustment results. It passes no rule to the base and reports the
 * angular rule's name. When the start and closing points coincide it picks a closed-traverse
 * adjustment; otherwise it picks an open-traverse adjustment using the stored observed and closing
 * directions.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo.Traverse;

namespace Autodesk.Civil.UiCogo.Data
{
    public class CogoAngularBalanceResults : CogoAdjustResults
    {
        private double _observeDirection;

        private double _closureDirection;

        public CogoAngularBalanceResults(double observeDirection, double closureDirection)
            : base(null) //CogoAdjustResults-->CogoViewModelBase
        {
            SetDirections(observeDirection, closureDirection);
        }

        private void SetDirections(double observeDirection, double closureDirection)
        {
            _observeDirection = observeDirection;
            _closureDirection = closureDirection;
        }

        public override string AdjustRuleName
        {
            get { return CogoAdjustmentRuleManager.AngularRule.Name; }
        }

        protected override List<Point2d> ApplyRule(Point2d pob, Point2d poc, List<Point2d> pointsToBeAdjusted)
        {
            // Points within 1e-6 in both tolerances count as the same, so the traverse is treated
            // as closed and the stored directions go unused.
            if (pob.IsEqualTo(poc, new Tolerance(1e-06, 1e-06)))
            {
                return CogoAdjustmentRuleManager.AngularRule.AdjustClosedTraverse(pointsToBeAdjusted);
            }
            else
            {
                return CogoAdjustmentRuleManager.AngularRule.AdjustOpenTraverse
                    (pointsToBeAdjusted, _observeDirection, _closureDirection);
            }
        }
    }

}
