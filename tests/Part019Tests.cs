/*
 * Tests the linear rules that close a traverse on its target point, and the angular balance for
 * closed and open traverses. Each test compares an adjusted point list with the computed one leg
 * by leg. The Correction helper shows how much a rule moved each leg. The shared loop from (0,0)
 * misses its start by (0.3, −0.4), so the rules must spread a correction of (−0.3, 0.4).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo.Traverse;
using Xunit;

namespace Tests
{
    public class Part019Tests
    {
        // A four-sided loop from (0,0) whose computed end misses the start by (0.3, -0.4).
        private static readonly Point2d Start = new Point2d(0, 0);
        /// <summary>
        /// Legs run 100 east, 60 north, 100 west, then 60.4 south and 0.3 east back to near the
        /// start.
        /// </summary>
        private static readonly List<Point2d> Computed = new List<Point2d>
        {
            new Point2d(0, 0), new Point2d(100, 0), new Point2d(100, 60), new Point2d(0, 60), new Point2d(0.3, -0.4),
        };

        /// <summary>
        /// The adjusted leg vector minus the computed one, which is the share of the misclosure
        /// that this leg took.
        /// </summary>
        private static Vector2d Correction(List<Point2d> adjusted, int leg) =>
            (adjusted[leg + 1] - adjusted[leg]) - (Computed[leg + 1] - Computed[leg]);

        [Fact]
        public void EveryRuleClosesTheTraverseOnItsClosingPoint()
        {
            Assert.Equal(new[] { "Compass", "Transit", "Crandall", "Grant Line" }, CogoAdjustmentRuleManager.Rules.Select(r => r.Name));
            foreach (var rule in CogoAdjustmentRuleManager.Rules)
            {
                // Start is both the first point and the closing target, so the loop must end where
                // it began.
                var adjusted = rule.Adjust(Start, Start, Computed);
                Assert.Equal(Computed.Count, adjusted.Count);
                Assert.True(adjusted.Last().GetDistanceTo(Start) < 1e-9, rule.Name + " ends at " + adjusted.Last());
            }
        }

        [Fact]
        public void CompassSharesTheErrorByLegLength()
        {
            var adjusted = new CogoAdjustmentCompass().Adjust(Start, Start, Computed);
            // Legs 100, 60, 100, 60.4: the long first leg takes 100/320.4 of (-0.3, 0.4).
            var perimeter = 100 + 60 + 100 + Computed[3].GetDistanceTo(Computed[4]);
            // Compass gives the first leg −0.3·100/320.4 ≈ −0.0936 in x.
            Assert.Equal(-0.3 * 100 / perimeter, Correction(adjusted, 0).X, 9);
            Assert.Equal(0.4 * 60 / perimeter, Correction(adjusted, 1).Y, 9);
        }

        [Fact]
        public void TransitSharesEachAxisByThatAxisOfTheLeg()
        {
            var adjusted = new CogoAdjustmentTransit().Adjust(Start, Start, Computed);
            // The north-south legs take no east-west correction, and the east-west legs no north-south one.
            Assert.Equal(0, Correction(adjusted, 1).X, 9);
            Assert.Equal(0, Correction(adjusted, 0).Y, 9);
            // The sum of the east-west extents is 100 + 0 + 100 + 0.3 = 200.3, and the first leg
            // takes 100 of it.
            Assert.Equal(-0.3 * 100 / 200.3, Correction(adjusted, 0).X, 9);
        }

        [Fact]
        public void GrantLineTurnsAndScalesEveryLegAlike()
        {
            var rule = new CogoAdjustmentGrantLine();
            // The first four points form an open traverse ending at (0, 60), and the target
            // extends it straight on to (0, 61).
            var open = Computed.Take(4).ToList();
            var target = new Point2d(0, 61);
            var adjusted = rule.Adjust(Start, target, open);
            Assert.True(adjusted.Last().GetDistanceTo(target) < 1e-9);
            // The target lies in the same direction, so only the scale changes: 61/60 with no
            // rotation.
            Assert.Equal(61.0 / 60.0, rule.ScaleFactor, 12);
            Assert.Equal(0, rule.DeltaRotation, 12);
            // The 100 east leg becomes 101.667.
            Assert.Equal(100 * 61.0 / 60.0, adjusted[0].GetDistanceTo(adjusted[1]), 9);
        }

        [Fact]
        public void RulesRefuseATraverseWithoutLength()
        {
            // Two equal points make a traverse of zero length, and these rules return null rather
            // than a list.
            var same = new List<Point2d> { Start, Start };
            Assert.Null(new CogoAdjustmentCompass().Adjust(Start, Start, same));
            Assert.Null(new CogoAdjustmentTransit().Adjust(Start, Start, same));
            Assert.Null(new CogoAdjustmentCrandall().Adjust(Start, Start, same));
        }

        [Fact]
        public void AngularBalanceOfAClosedTraverseTurnsItsLegsBackOntoTheStart()
        {
            // A square whose last leg comes back 0.004 rad off its first point.
            var err = 0.004;
            // The last leg is (0, −100) turned by 0.004 rad, so it comes back almost onto (0, 0).
            var last = new Point2d(0, 100) + new Vector2d(0, -100).RotateBy(err);
            var points = new List<Point2d> { new Point2d(0, 0), new Point2d(100, 0), new Point2d(100, 100), new Point2d(0, 100), last };
            var rule = CogoAdjustmentRuleManager.AngularRule;
            Assert.Equal("Angular Balance", rule.Name);
            Assert.Equal(err, Math.Abs(rule.CalculateClosedAngularMisclosure(points)), 9);

            var adjusted = rule.AdjustClosedTraverse(points);
            Assert.Equal(0, rule.CalculateClosedAngularMisclosure(adjusted), 9);
            // Only the directions change: every leg keeps its length, so a linear misclosure stays for the rules.
            for (int leg = 0; leg < 4; leg++)
                Assert.Equal(points[leg].GetDistanceTo(points[leg + 1]), adjusted[leg].GetDistanceTo(adjusted[leg + 1]), 9);

            // Seen from the closure station (-100,0), the first point lies due east and the last just below east.
            var straddling = new List<Point2d> { new Point2d(0, 0), new Point2d(0, 100), new Point2d(-100, 100), new Point2d(-100, 0) };
            // The closing leg's direction is just below 0 while the first leg's reference is at 0.
            // The check sees a misclosure of 0.004 rather than one near 2π.
            straddling.Add(straddling[3] + new Vector2d(100, 0).RotateBy(-err));
            Assert.Equal(err, Math.Abs(rule.CalculateClosedAngularMisclosure(straddling)), 9);
            Assert.Equal(0, rule.CalculateClosedAngularMisclosure(rule.AdjustClosedTraverse(straddling)), 9);
        }

        [Fact]
        public void AngularBalanceOfAnOpenTraverseSharesTheMisclosureOverThePoints()
        {
            var rule = CogoAdjustmentRuleManager.AngularRule;
            // The misclosure is the closing direction minus the expected one: 0.12 − 0.10 = 0.02.
            Assert.Equal(0.02, rule.CalculateOpenAngularMisclosure(0.10, 0.12), 12);
            // 0.01 − (2π − 0.01) wraps to 0.02 instead of about −6.26.
            Assert.Equal(0.02, rule.CalculateOpenAngularMisclosure(2 * Math.PI - 0.01, 0.01), 9);

            var points = new List<Point2d> { new Point2d(0, 0), new Point2d(100, 0), new Point2d(200, 0), new Point2d(300, 0) };
            var adjusted = rule.AdjustOpenTraverse(points, 0.10, 0.12);
            // Four points: leg n turns by n quarters of 0.02.
            for (int leg = 0; leg < 3; leg++)
                Assert.Equal((leg + 1) * 0.005, (adjusted[leg + 1] - adjusted[leg]).Angle, 12);
        }
    }
}
