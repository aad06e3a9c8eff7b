/*
 * Turns a list of traverse result rows into adjusted rows. DoAdjust splits the input around the
 * chosen subset and asks ApplyRule for new locations of the subset's points. It then joins those
 * with the unchanged locations of the rows before and after the subset. Last, it rebuilds
 * AdjustedResults by cloning every input row and writing formatted coordinates and deltas into the
 * clones. Side-shot rows and rows after the subset get no adjusted point of their own; they keep
 * their offset from the last ordinary row. Subclasses change the adjustment by overriding
 * ApplyRule and AdjustRuleName.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo.Traverse;
using Autodesk.Civil.UiCogo.Properties;
using Autodesk.Civil.UiCogo.ViewModel;

namespace Autodesk.Civil.UiCogo.Data
{
    public class CogoAdjustResults : CogoViewModelBase
    {
        /// <summary>
        /// Text written into every displayed field of every row when no adjusted locations come
        /// back.
        /// </summary>
        public static readonly string NASTR = "NaN";

        /// <summary>
        /// May be null: AdjustRuleName then falls back to the input label, and the angular subclass
        /// passes null and overrides ApplyRule.
        /// </summary>
        protected CogoAdjustmentRuleBase _cogoAdjustRule;

        protected ObservableCollection<AdjustedResultViewModel> _results = new ObservableCollection<AdjustedResultViewModel>();

        public Color BackgroudColor;

        public CogoAdjustResults(CogoAdjustmentRuleBase adjustRule)
        {
            _cogoAdjustRule = adjustRule;
        }

        /// <summary>
        /// The copy's collection holds the same row objects as this one, not copies of them, so
        /// editing a row through either object shows in both.
        /// </summary>
        public CogoAdjustResults Clone()
        {
            CogoAdjustResults newObj = new CogoAdjustResults(_cogoAdjustRule)
            {
                BackgroudColor = this.BackgroudColor,
            };

            if (_results == null)
            {
                newObj._results = null;
            }
            else
            {
                _results.ToList().ForEach(i => newObj._results.Add(i));
            }

            return newObj;
        }

        public ObservableCollection<AdjustedResultViewModel> AdjustedResults
        {
            get { return _results; }
        }

        public virtual string AdjustRuleName
        {
            get { return _cogoAdjustRule == null ? Resources.STR_INPUT : _cogoAdjustRule.Name; }
        }

        #region Members

        /// <summary>
        /// Counts rows that are not side shots; a null list counts as zero.
        /// </summary>
        public static int ItemsCountWithoutSideShot(IList<AdjustedResultViewModel> inputResults)
        {
            if (inputResults != null)
            {
                return inputResults.Count(i => !i.IsSideShot);
            }
            return 0;
        }

        internal void DoAdjust(IList<AdjustedResultViewModel> allInputResults,
            IList<AdjustedResultViewModel> subsetInputResults, List<Point2d> pointsToBeAdjusted, Point2d poc)
        {
            // Missing input leaves AdjustedResults exactly as it was.
            if (allInputResults == null || subsetInputResults == null || pointsToBeAdjusted == null)
                return;

            // With too few traverse points in the subset, the table is emptied rather than left
            // holding rows from an earlier adjustment.
            if (ItemsCountWithoutSideShot(subsetInputResults) < CogoTraverseMgr.MIN_VALID_POINTS_NUM)
            {
                AdjustedResults.Clear();
                return;
            }

            // The first point is taken as the point of beginning, so pointsToBeAdjusted must not
            // be empty; poc is passed through unchanged.
            var pob = pointsToBeAdjusted.First();
            var adjustedLocations = ApplyRule(pob, poc, pointsToBeAdjusted);

            // Rows before the first subset row: with 10 rows and a subset starting at index 3,
            // these are rows 0 to 2.
            var prew = allInputResults.ToList().
                            GetRange(0, allInputResults.IndexOf(subsetInputResults.First())).ToList();

            var afterw = new List<AdjustedResultViewModel>();
            // Index just past the subset's last row: if the subset ends at index 6 of 10, rows 7
            // to 9 go into afterw.
            int llpos = allInputResults.IndexOf(subsetInputResults.Last()) + 1;
            if (llpos < allInputResults.Count())
            {
                afterw = allInputResults.ToList().GetRange(llpos, allInputResults.Count - llpos).ToList();
            }

            // The flag is cleared on all rows first so a setting from an earlier call does not
            // persist. Only the trailing rows are then marked, and the later loop places them from
            // the preceding traverse point instead of giving them an adjusted location.
            allInputResults.ToList().ForEach(i => i.UpdateLikeSideShot = false);
            afterw.ToList().ForEach(i => i.UpdateLikeSideShot = true);

            // Stays null when the rule returns null, which makes every row show NASTR.
            List<Point2d> adjPntsPlus = null;
            if (adjustedLocations != null)
            {
                adjPntsPlus = new List<Point2d>();
                // Order is unadjusted points before the subset, then the rule's points, then
                // unadjusted points after. The count check in CloneInputResultsAndAdjust needs the
                // total to equal the number of non-side-shot rows.
                adjPntsPlus.AddRange(prew.Where(i => !i.IsSideShot).Select(i => i.LocationPoint2d));
                adjPntsPlus.AddRange(adjustedLocations);
                adjPntsPlus.AddRange(afterw.Where(i => !i.IsSideShot).Select(i => i.LocationPoint2d));
            }
            CloneInputResultsAndAdjust(allInputResults, adjPntsPlus);
            // Runs only after every row's location has been written.
            CaculateOccupiedAndEndingPoint();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read straight from the rule.
        /// </summary>
        public double DeltaRotation
        {
            get { return _cogoAdjustRule.DeltaRotation; }
        }

        public double ScaleFactor
        {
            get { return _cogoAdjustRule.ScaleFactor; }
        }

        #endregion Properties

        #region Overriding Methods

        /// <summary>
        /// By default the adjustment is delegated to the rule given to the constructor.
        /// </summary>
        protected virtual List<Point2d> ApplyRule(Point2d pob, Point2d poc, List<Point2d> pointsToBeAdjusted)
        {
            return _cogoAdjustRule.Adjust(pob, poc, pointsToBeAdjusted);
        }

        #endregion Overriding Methods

        #region Privates

        protected void CaculateOccupiedAndEndingPoint()
        {
            foreach (AdjustedResultViewModel item in AdjustedResults)
            {
                item.getOccupiedPoint();
                item.getEndingPoint();
            }
        }

        protected void CloneInputResultsAndAdjust(IList<AdjustedResultViewModel> inputResults, List<Point2d> adjustedLocations)
        {
            // Rows are cloned before any check, so even the early returns below leave fresh copies
            // of the input in AdjustedResults.
            CloneInputResults(inputResults);
            if (adjustedLocations == null)
            {
                //如果是无法计算的情况直接填充out值
                foreach (AdjustedResultViewModel item in AdjustedResults)
                {
                    item.Northing = NASTR;
                    item.Easting = NASTR;
                    item.Bearing = NASTR;
                    item.Distance = NASTR;
                    item.DeltaX = NASTR;
                    item.DeltaY = NASTR;
                    item.DeltaAngle = NASTR;
                    item.DeltaDistance = NASTR;
                }
                return;
            }

            // This list holds the side-shot rows, used only to check the point
            // count below.
            List<KeyValuePair<int, AdjustedResultViewModel>> sideShotIndexLst = (inputResults.Select((v, i) => new KeyValuePair<int, AdjustedResultViewModel>(i, v))).Where(t => t.Value.IsSideShot).ToList();

            // A mismatch leaves the clones with their unadjusted input values.
            if (inputResults.Count != adjustedLocations.Count + sideShotIndexLst.Count)
            {
                return;
            }


            // The first row is the start point: it gets only a shift from its input location, with
            // no bearing or distance.
            var deltaEast = adjustedLocations[0].X - inputResults[0].LocationPoint2d.X;
            var deltaNorth = adjustedLocations[0].Y - inputResults[0].LocationPoint2d.Y;
            string north = string.Empty, east = string.Empty, strX = string.Empty, strY = string.Empty;
            Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(
                     adjustedLocations[0].X, adjustedLocations[0].Y, ref east, ref north);
            // strX takes the east component for DeltaX and strY the north one for DeltaY,
            // as in the later rows.
            Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(
                deltaEast, deltaNorth, ref strX, ref strY);

            AdjustedResults[0].Northing = north;
            AdjustedResults[0].Easting = east;
            AdjustedResults[0].Bearing = string.Empty;
            AdjustedResults[0].Distance = string.Empty;

            AdjustedResults[0].DeltaX = strX;
            AdjustedResults[0].DeltaY = strY;
            AdjustedResults[0].DeltaAngle = string.Empty;
            AdjustedResults[0].DeltaDistance = string.Empty;
            AdjustedResults[0].LocationPoint2d = adjustedLocations[0];

            //后视
            var pBackSight = AdjustedResults[0];
            //普通点对应下标
            int bakPost = 1;
            // pBackSight holds the most recent ordinary row and bakPost the next unused adjusted
            // location; side-shot-like rows advance neither.
            for (int i = 1; i < inputResults.Count; i++)
            {
                var outResult = AdjustedResults[i];
                var inResult = inputResults[i];

                if (outResult.IsSideShot || outResult.UpdateLikeSideShot)    //如果是立面点
                {
                    //偏移量
                    Vector2d atov = inResult.LocationPoint2d - inResult.OccupiedPoint2d;

                    //out满足应用和边形相同的偏移
                    string strYY = "";
                    string strXX = "";
                    Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(
                                atov.X, atov.Y, ref strXX, ref strYY);
                    // The row keeps its original offset from its occupied point but is rebuilt
                    // from the back-sight's adjusted location, so it shifts rigidly with that
                    // point. DeltaX and DeltaY show the offset itself, and the angle and distance
                    // changes are zero.
                    outResult.LocationPoint2d = pBackSight.LocationPoint2d + atov;
                    outResult.DeltaX = strXX;
                    outResult.DeltaY = strYY;
                    outResult.DeltaAngle = Civil.Cogo.AeccCogoOpUtils.FormatAngle(0);
                    outResult.DeltaDistance = Civil.Cogo.AeccCogoOpUtils.FormatDistance(0);
                    string strYYY = "";
                    string strXXX = "";
                    Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(
                              outResult.LocationPoint2d.X, outResult.LocationPoint2d.Y, ref strXXX, ref strYYY);
                    outResult.Northing = strYYY;
                    outResult.Easting = strXXX;
                }
                else
                {
                    pBackSight = outResult; //把当前点做下个点的后视
                    // Adjusted locations are consumed in order: with rows 0 ordinary, 1 side shot
                    // and 2 ordinary, row 2 takes adjustedLocations[1].
                    var endPoint = adjustedLocations[bakPost++];
                    outResult.LocationPoint2d = endPoint;

                    //the delta X distance between out point and in point
                    var sDeltaX = endPoint.X - inResult.LocationPoint2d.X;

                    //the delta Y distance between ouut point and in point
                    var sDeltaY = endPoint.Y - inResult.LocationPoint2d.Y;

                    //the delta angle between inpoint and outpoint
                    Vector2d dVectorIn = inResult.LocationPoint2d - inResult.OccupiedPoint2d;	//the angle of pre-adjusted vector
                    Vector2d dVectorOut = endPoint - outResult.OccupiedPoint2d;		//the angle of post-adjusted vector

                    // Change of direction from the occupied point, folded into [-π, π]: an input
                    // angle of 6.2 and an output angle of 0.1 give -6.1, which becomes about
                    // 0.183.
                    var sDeltaAngle = dVectorOut.Angle - dVectorIn.Angle;
                    if (sDeltaAngle > System.Math.PI && sDeltaAngle <= System.Math.PI * 2)
                    {
                        sDeltaAngle = sDeltaAngle - System.Math.PI * 2;
                    }
                    if (sDeltaAngle >= -System.Math.PI * 2 && sDeltaAngle < -System.Math.PI)
                    {
                        sDeltaAngle = sDeltaAngle + System.Math.PI * 2;
                    }

                    //the delta distance between inpoint and outpoint
                    var sDeltaDist = endPoint.GetDistanceTo(outResult.OccupiedPoint2d) - inResult.LocationPoint2d.GetDistanceTo(inResult.OccupiedPoint2d);


                    // strX from the first row is reused here to hold the easting.
                    string strZ = string.Empty, strAX = string.Empty, strAY = string.Empty, strO = string.Empty;
                    Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(endPoint.X, endPoint.Y, ref strX, ref strZ);
                    Civil.Cogo.AeccCogoOpUtils.FormatNorthingEasting(sDeltaX, sDeltaY, ref strAX, ref strAY);

                    outResult.Northing = strZ;
                    outResult.Easting = strX;
                    outResult.Bearing = dVectorOut.Angle.ToACADBearing();
                    // Distance is measured from the clone's occupied point to the adjusted
                    // location.
                    outResult.Distance = (endPoint.GetDistanceTo(outResult.OccupiedPoint2d)).ToDistance();
                    outResult.DeltaX = strAX;
                    outResult.DeltaY = strAY;
                    outResult.DeltaAngle = Civil.Cogo.AeccCogoOpUtils.FormatAngle(sDeltaAngle);
                    outResult.DeltaDistance = Civil.Cogo.AeccCogoOpUtils.FormatDistance(sDeltaDist);
                }
            }
        }

        /// <summary>
        /// Each clone receives the previous clone, and the first receives null, so rows are rebuilt
        /// in input order.
        /// </summary>
        protected void CloneInputResults(IList<AdjustedResultViewModel> inputResults)
        {
            AdjustedResults.Clear();
            AdjustedResultViewModel lastOne = null;
            foreach (AdjustedResultViewModel inResult in inputResults)
            {
                AdjustedResultViewModel newOne = inResult.Clone(lastOne);
                lastOne = newOne;
                newOne.Method = AdjustRuleName;
                AdjustedResults.Add(newOne);	//populate AdjustedResults
            }
        }

        #endregion Privates
    }
}
