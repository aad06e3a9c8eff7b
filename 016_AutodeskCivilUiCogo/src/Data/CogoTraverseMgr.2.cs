/*
 * Loads a traverse from a trv2 file into rows of input results, then runs angular balance and
 * every adjustment rule over a chosen span of those rows to produce adjusted rows and closure
 * summaries. LoadTrv2FileAndBuildInputResults imports the file, keeps the raw leg list, can swap
 * arcs for lines through their PI and merge collinear lines, then fills InputResults and sets the
 * span to the whole traverse. The SetSubSet family moves the span by row or by drawing point, and
 * each accepted span keeps at least three non-side-shot rows. BuildAdjustedResultsCollection must
 * run before the closure summary builders and InputAndAdjustedResults, because it stores the
 * adjust options they read and decides whether angular-balanced rows replace the input rows as
 * every rule's source. The arc flags and the set of missing point numbers are static, so all
 * instances share them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Cogo;
using Autodesk.Civil.Cogo.Traverse;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.UiCogo.TrvxFile;
using Autodesk.Civil.UiCogo.ViewModel;

namespace Autodesk.Civil.UiCogo.Data
{
    /// <summary>
    /// Keeps the loaded traverse rows, the current span, the angular-balanced rows and one adjusted
    /// row set per rule together for one balance view model.
    /// </summary>
    public class CogoTraverseMgr
    {
        /// <summary>
        /// When true, HandleArcItems replaces each arc with the lines from its GetArcPILines; being
        /// static, one value serves every instance and SetAdjustCurveParameters overwrites it from
        /// the view model.
        /// </summary>
        public static bool g_ARC_PI = true;
        /// <summary>
        /// When true and g_ARC_PI is also true, consecutive collinear lines where at least one came
        /// from an arc are merged into a single line.
        /// </summary>
        public static bool g_ARC_PI_EXTENSION = true;

        /// <summary>
        /// Smallest number of non-side-shot rows a traverse or span may have; loading, span
        /// changes, adjustment and the closed summary all check against it.
        /// </summary>
        public static readonly int MIN_VALID_POINTS_NUM = 3;
        /// <summary>
        /// Position in InputResults of the span's first row; only the InputAndAdjustedResults
        /// getter writes it and its partner below.
        /// </summary>
        public int SubsetStartIndex { get; set; }
        public int SubsetEndIndex { get; set; }

        /// <summary>
        /// Supplies the arc options and the angular balance colour used by the summaries.
        /// </summary>
        private BalanceViewModel balanceViewModel;

        // input+adjusted results together
        public ObservableCollection<AdjustedResultViewModel> InputAndAdjustedResults
        {
            // Interleaves rows for display: each input row, and after the span's first row also
            // its angular-balanced row and each included rule's row at the same index. Rows are
            // matched by index, so an empty collection comes back when there are no input rows or
            // when the angular or any rule row count differs from the input count.
            get
            {
                var lstInputAndAdjustedResults = new ObservableCollection<AdjustedResultViewModel>();
                var countInputItems = InputResults.Count;

                if (countInputItems == 0)
                {
                    return new ObservableCollection<AdjustedResultViewModel>();
                }

                if (AngularBalanceResults != null && AngularBalanceResults.Count != countInputItems)
                {
                    return lstInputAndAdjustedResults;
                }

                // A snapshot list, so the loops below work over a fixed set of rule results.
                var lstAdjustedResultsCollection = AdjustedResultsCollection.ToList();
                foreach (var ss in lstAdjustedResultsCollection)
                {
                    if (ss.AdjustedResults.Count != countInputItems)
                    {
                        return lstInputAndAdjustedResults;
                    }
                }

                //Build Total Sides
                SubsetStartIndex = InputResults.IndexOf(SubSetInputResults.First());
                // Reading the property needs a span to exist, and it stores the span's start and
                // end positions as a side effect.
                SubsetEndIndex   = InputResults.IndexOf(SubSetInputResults.Last());

                for (var j = 0; j < countInputItems; j++)
                {
                    lstInputAndAdjustedResults.Add(InputResults[j]);
                    // Side numbers are 1-based positions in the full input, so row 0 gets "1"; the
                    // same label is copied onto the matching angular and rule rows.
                    InputResults[j].SideNumber =  (j + 1).ToString();

                    // Only rows after the span's first row get angular and rule rows; the first
                    // row and any before it show the input row alone.
                    if (j > SubsetStartIndex)
                    {
                        if (AngularBalanceResults != null)
                        {
                            AngularBalanceResults[j].SideNumber = InputResults[j].SideNumber;
                            lstInputAndAdjustedResults.Add(AngularBalanceResults[j]);
                        }

                        // Single needs exactly one adjust option whose rule name matches each
                        // result set, and _adjustOptionViewModel must already be set by
                        // BuildAdjustedResultsCollection; sets whose option is not Included are
                        // left out.
                        foreach (var ss in lstAdjustedResultsCollection.Where(results => _adjustOptionViewModel.AdjustOptions.Single(k => k.Rule.Name == results.AdjustRuleName).Included))
                        {
                            ss.AdjustedResults[j].SideNumber =  InputResults[j].SideNumber;
                            lstInputAndAdjustedResults.Add(ss.AdjustedResults[j]);
                        }
                    }
                }

                // Distinct drops a row object added more than once, keeping its first position.
                return new ObservableCollection<AdjustedResultViewModel>(lstInputAndAdjustedResults.Distinct());
            }
        }

        /// <summary>
        /// One CogoAdjustResults per rule in CogoAdjustmentRuleManager.Rules, in that order; the
        /// display and the adjust loop both walk it.
        /// </summary>
        public List<CogoAdjustResults> AdjustedResultsCollection => _ssAdjustedResultsCollection;
        
        private List<CogoAdjustResults> _ssAdjustedResultsCollection = new List<CogoAdjustResults>();


        /// <summary>
        /// Copies the arc options into the static flags before any load, then creates an empty
        /// result set for each registered rule.
        /// </summary>
        public CogoTraverseMgr(BalanceViewModel balanceViewModelInput)
        {
            balanceViewModel = balanceViewModelInput;
            SetAdjustCurveParameters();
            // Only the constructor fills the per-rule list; elsewhere only each rule's results are cleared.
            _ssAdjustedResultsCollection.Clear();
            foreach (var rule in CogoAdjustmentRuleManager.Rules)
                _ssAdjustedResultsCollection.Add(new CogoAdjustResults(rule));
        }

        /// <summary>
        /// Holds the unadjusted rows read from the file; it is built with a null rule.
        /// </summary>
        private CogoAdjustResults _inputResults = new CogoAdjustResults(null);
        public ObservableCollection<AdjustedResultViewModel> InputResults => _inputResults.AdjustedResults;
        /// <summary>
        /// The current span, a separate list holding a contiguous range of InputResults; null until
        /// a SetSubSet call succeeds.
        /// </summary>
        internal List<AdjustedResultViewModel> SubSetInputResults => _ssInputResults;

        /// <summary>
        /// Both rows must be in InputResults with start at or before end, and the inclusive range
        /// must hold at least MIN_VALID_POINTS_NUM non-side-shot rows; start at index 2 and end at
        /// index 6 give five rows, with any side shots among them kept. On any failure it returns
        /// false and the previous span stays.
        /// </summary>
        internal bool SetSubSet(AdjustedResultViewModel start, AdjustedResultViewModel end)
        {
            if (start == null || end == null)
            {
                return false;
            }
            if (InputResults == null || InputResults.Count == 0)
            {
                return false;
            }
            var index1 = InputResults.IndexOf(start);
            var index2 = InputResults.IndexOf(end);
            if (index1 < 0 || index2 < 0)
            {
                return false;
            }
            if (index1 > index2)
            {
                return false;
            }
            // ToList and GetRange build new lists, so clearing the span list later leaves
            // InputResults intact.
            var subResults = InputResults.ToList().GetRange(index1, index2 - index1 + 1);
            if (CogoAdjustResults.ItemsCountWithoutSideShot(subResults) < MIN_VALID_POINTS_NUM)
            {
                return false;
            }

            _ssInputResults = subResults;

            return true;
        }

        /// <summary>
        /// Returns the first row whose point equals pt within tolerance, used for both parts of the
        /// Tolerance, skipping side shots by default; null when nothing matches or there are no
        /// rows.
        /// </summary>
        internal AdjustedResultViewModel GetInputResultItem(Point2d pt, bool excludeSideShot = true, double tolerance = 0.0001)
        {
            if (InputResults == null || !InputResults.Any())
            {
                return null;
            }
            var tol = new Tolerance(tolerance, tolerance);
            var items = excludeSideShot ? InputResults.Where(i => !i.IsSideShot) : InputResults;
            return items.FirstOrDefault(i => i.LocationPoint2d.IsEqualTo(pt, tol));
        }

        /// <summary>
        /// Returns the row nearest to pt by straight distance; OrderBy is stable, so on a tie the
        /// earlier row wins.
        /// </summary>
        internal AdjustedResultViewModel GetNearestInputResultItem(Point2d pt, bool excludeSideShot = true)
        {
            if (InputResults == null || !InputResults.Any())
            {
                return null;
            }
            var items = excludeSideShot ? InputResults.Where(i => !i.IsSideShot) : InputResults;
            return items.OrderBy(i => pt.GetDistanceTo(i.LocationPoint2d)).First();
        }

        /// <summary>
        /// Both points are resolved to vertex rows first; if either matches no vertex the span is
        /// left as it was.
        /// </summary>
        internal bool SetSubSet(Point2d ptStart, Point2d ptEnd, double tolerance = 0.0001)
        {
            var sideShotExcluded = true;
            var startvm = GetInputResultItem(ptStart, sideShotExcluded, tolerance);
            var endvm = GetInputResultItem(ptEnd, sideShotExcluded, tolerance);
            if (startvm == null || endvm == null)
            {
                return false;
            }

            return SetSubSet(startvm, endvm);
        }


        /// <summary>
        /// Moves only the span start and keeps the current last row, so a span must already exist;
        /// a point matching no vertex yields a null start, which SetSubSet rejects.
        /// </summary>
        internal bool SetSubSetStart(Point2d ptStart, double tolerance = 0.0001)
        {
            if (InputResults == null || !InputResults.Any() || SubSetInputResults == null || !SubSetInputResults.Any())
            {
                return false;
            }

            var sideShotExcluded = true;
            var startvm = GetInputResultItem(ptStart, sideShotExcluded, tolerance);
            var endvm = SubSetInputResults.Last();
            return SetSubSet(startvm, endvm);
        }

        /// <summary>
        /// Like the point overload, but the new start row is given directly.
        /// </summary>
        internal bool SetSubSetStart(AdjustedResultViewModel start)
        {
            if (InputResults == null || !InputResults.Any() || SubSetInputResults == null || !SubSetInputResults.Any())
            {
                return false;
            }

            var endvm = SubSetInputResults.Last();
            return SetSubSet(start, endvm);
        }

        /// <summary>
        /// Moves only the span end and keeps the current first row; a point matching no vertex
        /// yields a null end and no change.
        /// </summary>
        internal bool SetSubSetEnd(Point2d ptEnd, double tolerance = 0.0001)
        {
            if (InputResults == null || !InputResults.Any() || SubSetInputResults == null || !SubSetInputResults.Any())
            {
                return false;
            }

            var startvm = SubSetInputResults.First();
            var sideShotExcluded = true;
            var endvm = GetInputResultItem(ptEnd, sideShotExcluded, tolerance);
            return SetSubSet(startvm, endvm);
        }

        /// <summary>
        /// Like the point overload, but the new end row is given directly.
        /// </summary>
        internal bool SetSubSetEnd(AdjustedResultViewModel end)
        {
            if (InputResults == null || !InputResults.Any() || SubSetInputResults == null || !SubSetInputResults.Any())
            {
                return false;
            }

            var startvm = SubSetInputResults.First();
            return SetSubSet(startvm, end);
        }

        /// <summary>
        /// Spans from the first to the last non-side-shot row, so side shots at either end fall
        /// outside the span.
        /// </summary>
        public bool ResetSubset()
        {
            if (InputResults == null || !InputResults.Any())
            {
                return false;
            }
            var verticesInputResults = InputResults.Where(i => !i.IsSideShot).ToList();
            var startVm = verticesInputResults.First();
            var endVm = verticesInputResults.Last();

            return SetSubSet(startVm, endVm);
        }

        /// <summary>
        /// Null when angular balance was not requested; the display and SubSetAngularBalanceResults
        /// index its rows with InputResults positions.
        /// </summary>
        private CogoAngularBalanceResults _angularBalanceResults = null;
        public ObservableCollection<AdjustedResultViewModel> AngularBalanceResults
        {
            get
            {
                if (_angularBalanceResults == null)
                {
                    return null;
                }
                return _angularBalanceResults.AdjustedResults;
            }
        }
        /// <summary>
        /// Takes from the angular-balanced rows the same index range the span occupies in
        /// InputResults; a span starting at input row 3 with 5 rows gives angular rows 3 to 7. It
        /// reads _angularBalanceResults, so it is used only when that is set.
        /// </summary>
        private List<AdjustedResultViewModel> SubSetAngularBalanceResults => _angularBalanceResults.AdjustedResults.ToList().GetRange(InputResults.IndexOf(SubSetInputResults.First()), SubSetInputResults.Count()).ToList();

        AdjustOptionViewModel _adjustOptionViewModel = null;
        private List<AdjustedResultViewModel> _ssInputResults;

        /// <summary>
        /// Stores the adjust options for later summary and display calls, recomputes the angular
        /// balance, then runs every rule's DoAdjust over the span. DoAngularBalance must come first
        /// because each rule then adjusts the angular-balanced rows and points when they exist, and
        /// the input rows otherwise.
        /// </summary>
        public void BuildAdjustedResultsCollection(bool needAngularBalance, Point2d pob, Point2d poc, double observeDirection, double closureDirection, AdjustOptionViewModel adjustOp)
        {
            _adjustOptionViewModel = adjustOp;
            // Cleared first so an early return below leaves no angular rows from an earlier run.
            _angularBalanceResults = null;
            // With too few vertices, all results are wiped; the rule list stays.
            if (CogoAdjustResults.ItemsCountWithoutSideShot(SubSetInputResults) < MIN_VALID_POINTS_NUM)
            {
                InputResults.Clear();
                foreach (CogoAdjustResults ss in _ssAdjustedResultsCollection)
                {
                    ss.AdjustedResults.Clear();
                }
                return;
            }
            // Sets or clears _angularBalanceResults, which picks the branch taken for every rule
            // below.
            DoAngularBalance(needAngularBalance, pob, poc, observeDirection, closureDirection);
            foreach (CogoAdjustResults ss in _ssAdjustedResultsCollection)
            {
                if (_angularBalanceResults == null)
                {
                    // Side shots are dropped, so points holds only the span's vertices in order.
                    var points = GetPointsToBeAdjusted(SubSetInputResults);
                    ss.DoAdjust(InputResults, SubSetInputResults, points, poc);
                }
                else
                {
                    var ss2 = SubSetAngularBalanceResults;
                    var points = GetPointsAngularBalanced(ss2);
                    // Rules get the full angular-balanced row list plus its span slice, mirroring
                    // the input branch.
                    ss.DoAdjust(_angularBalanceResults.AdjustedResults, ss2, points,poc);
                }
            }

        }

        /// <summary>
        /// Replaced by a new collection on each summary build; null before the first one.
        /// </summary>
        private ObservableCollection<ClosureSummaryViewModel> _closureSummaries;
        public ObservableCollection<ClosureSummaryViewModel> ClosureSummaries => _closureSummaries;

        /// <summary>
        /// Builds closed-loop summaries in order: input points, angular-balanced points if present,
        /// then each included rule's adjusted points, each entry coloured by its option. Nothing is
        /// added when the span has fewer than MIN_VALID_POINTS_NUM vertices; _adjustOptionViewModel
        /// must be set by BuildAdjustedResultsCollection first.
        /// </summary>
        public void BuildClosedClosureSummaryCollection(Point2d pob, Point2d poc)
        {
            _closureSummaries = new ObservableCollection<ClosureSummaryViewModel>();
            var points = GetPointsToBeAdjusted(_ssInputResults);
            if (points != null && points.Count >= MIN_VALID_POINTS_NUM)
            {
                var closureSummaryViewModelInput = new ClosureSummaryViewModel(Properties.Resources.STR_INPUT, CogoClosureSummary.CalculateClosedClosureSummary(points, poc));
                _closureSummaries.Add(closureSummaryViewModelInput);

                if (_angularBalanceResults != null)
                {
                    var ss2 = SubSetAngularBalanceResults;
                    var pointsAngularBalanced = GetPointsAngularBalanced(ss2);
                    var closureSummaryViewModelAngularBalanced = new ClosureSummaryViewModel(Properties.Resources.STR_ANGULARBALANCE,
                        CogoClosureSummary.CalculateClosedClosureSummary(pointsAngularBalanced, poc))
                        { BackgroundBrush = new SolidColorBrush(balanceViewModel.AdjustOptionData.AngularColor) };
                    _closureSummaries.Add(closureSummaryViewModelAngularBalanced);
                }
                foreach (var adjustOption in _adjustOptionViewModel.AdjustOptions.Where((i) => i.Included))
                {
                    if (_angularBalanceResults != null)
                    {
                        var ss2 = SubSetAngularBalanceResults;
                        // With angular balance each rule adjusts the balanced points rather than
                        // the input points; the list is rebuilt for every rule.
                        points = GetPointsAngularBalanced(ss2);
                    }
                    var rule = adjustOption.Rule;
                    // A rule result with fewer than three points gets no summary entry.
                    var adjustedPoints = rule.Adjust(pob, poc, points);

                    if (adjustedPoints != null && adjustedPoints.Count >= MIN_VALID_POINTS_NUM)
                    {
                        var summaryVm = new ClosureSummaryViewModel(rule.Name,
                            CogoClosureSummary.CalculateClosedClosureSummary(adjustedPoints, poc))
                            { BackgroundBrush = new SolidColorBrush(adjustOption.Color) };
                        _closureSummaries.Add(summaryVm);
                    }
                }
            }
        }


        /// <summary>
        /// Open traverse: same order of entries as the closed case, but each summary uses
        /// CalculateOpenClosureSummary with the observed and closing directions, and one point is
        /// enough for an entry.
        /// </summary>
        public void BuildOpenClosureSummaryCollection(Point2d pob, Point2d poc, double ObserveDirection, double ClosureDirection)
        {
            _closureSummaries = new ObservableCollection<ClosureSummaryViewModel>();
            var points = GetPointsToBeAdjusted(_ssInputResults);
            if (points != null && points.Count > 0)
            {

                var closureSummaryViewModelInput = new ClosureSummaryViewModel(Properties.Resources.STR_INPUT,
                    CogoClosureSummary.CalculateOpenClosureSummary(points, poc, ObserveDirection, ClosureDirection));

                _closureSummaries.Add(closureSummaryViewModelInput);
                if (AngularBalanceResults != null)
                {
                    var ss2 = SubSetAngularBalanceResults;
                    var pointsAngularBalanced = GetPointsAngularBalanced(ss2);
                    var closureSummaryViewModelAngularBalanced = new ClosureSummaryViewModel(Properties.Resources.STR_ANGULARBALANCE,
                        CogoClosureSummary.CalculateOpenClosureSummary(pointsAngularBalanced, poc, ObserveDirection, ClosureDirection))
                        { BackgroundBrush = new SolidColorBrush(balanceViewModel.AdjustOptionData.AngularColor) };
                    _closureSummaries.Add(closureSummaryViewModelAngularBalanced);
                }
                foreach (var adjustOption in _adjustOptionViewModel.AdjustOptions.Where((i) => i.Included))
                {
                    if (AngularBalanceResults != null)
                    {
                        var ss2 = SubSetAngularBalanceResults;
                        points = GetPointsAngularBalanced(ss2);
                    }
                    var rule = adjustOption.Rule;
                    var adjustedPoints = rule.Adjust(pob, poc, points);

                    if (adjustedPoints != null && adjustedPoints.Count > 0)
                    {
                        var summaryVm = new ClosureSummaryViewModel(rule.Name,
                        CogoClosureSummary.CalculateOpenClosureSummary(adjustedPoints, poc, ObserveDirection, ClosureDirection));

                        // Only the rule named "Grant Line" also shows its scale and rotation.
                        if (rule.Name == "Grant Line")
                        {
                            var doc = CivilApplication.ActiveDocument;
                            var precision = doc.Settings.DrawingSettings.AmbientSettings.Distance.Precision.Value;
                            // The digit count comes from the drawing's distance precision:
                            // precision 3 gives "{0:f3}", so a scale of 1.0004567 shows as
                            // "1.000".
                            var scaleFactor = string.Format("{0:f" + precision.ToString() + "}", rule.ScaleFactor);
                            var dPrecision = doc.Settings.DrawingSettings.AmbientSettings.Angle.Precision.Value;
                            // DeltaRotation is converted from radians to degrees and shown with
                            // the angle precision: 0.001 rad at precision 4 becomes 0.0572958
                            // degrees, shown as "0.0573 (d)".
                            var dRotation = string.Format("{0:f" + dPrecision.ToString() + "} (d)", rule.DeltaRotation * 180 / Math.PI);
                            summaryVm.Scale =   scaleFactor;
                            summaryVm.Rotation = dRotation;
                        }
                        summaryVm.BackgroundBrush = new SolidColorBrush(adjustOption.Color);
                        _closureSummaries.Add(summaryVm);
                    }
                }
            }
        }



        /// <summary>
        /// need make consider the observed closured directions, so as to make better angle balance
        /// </summary>
        /// <param name="pob"></param>
        /// <param name="poc"></param>
        private void DoAngularBalance(bool needAngularBalance, Point2d pob, Point2d poc, double observeDirection, double closureDirection)
        {
            // Without angular balance the field stays null, which sends every later step to the
            // input rows.
            if (!needAngularBalance)
            {
                _angularBalanceResults = null;
                return;
            }
            // A new result set is built for each run from the given directions, then adjusted from
            // the span's vertex points.
            _angularBalanceResults = new CogoAngularBalanceResults(observeDirection, closureDirection);

            var points = GetPointsToBeAdjusted(SubSetInputResults);
            _angularBalanceResults.DoAdjust(InputResults, SubSetInputResults, points, poc);
        }

        /// <summary>
        /// Returns false when the file is missing, the import fails, fewer than three non-side-shot
        /// legs remain before or after arc handling, or building the rows fails; the count and data
        /// failures also show a message box.
        /// </summary>
        public bool LoadTrv2FileAndBuildInputResults(string trv2File)
        {
            if (!File.Exists(trv2File))
            {
                return false;
            }
            // Set before the import, so the view model is marked closed even when loading fails
            // afterwards.
            balanceViewModel.IsOpenTraverse = false;
            var import = new Cogo2Trv2FileImporter(trv2File);
            if (import.DoImport())
            {
                // Kept as built, before any arc handling, for CalculateCurveClosureSummary.
                _lstRawTrvxItems = CogoTrvxItemBase.BuildTrvxListAndDoCalculation(import.Cogo2Data);
                if (ItemsCountWithoutSideShot(_lstRawTrvxItems) < MIN_VALID_POINTS_NUM)
                {

                    string message = string.Format(Properties.Resources.TRVS_LESS_POINTS, trv2File);
                    MessageBox.Show(message,
                                    Properties.Resources.TITLE_IMPORT_TRVX_FILE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    return false;
                }

                // The static flags decide how arcs appear in the rows, so SetAdjustCurveParameters
                // must run first for changed options to take effect.
                var trvxItems = HandleArcItems(_lstRawTrvxItems, g_ARC_PI, g_ARC_PI_EXTENSION);

                return BuildInputResults(trvxItems, trv2File);
            }
            
            return false;
        }

        /// <summary>
        /// Raw legs of the last file whose import succeeded, arcs still as arcs; null until then.
        /// </summary>
        private List<CogoTrvxItemBase> _lstRawTrvxItems = null;

        /// <summary>
        /// Returns the raw list itself when use_arc_pi is false. Otherwise each arc becomes its PI
        /// lines and every item is re-linked to the item now before it; with arc_pi_extension,
        /// collinear line pairs with at least one from an arc are then merged.
        /// </summary>
        private static List<CogoTrvxItemBase> HandleArcItems(List<CogoTrvxItemBase> lstRawTrvxItems, bool use_arc_pi, bool arc_pi_extension)
        {
            if (!use_arc_pi)
            {
                return lstRawTrvxItems;
            }

            var lstProcessedTrvxItems = new List<CogoTrvxItemBase>();
            CogoTrvxItemBase prevCogoTrvxItem = null;
            foreach (CogoTrvxItemBase item in lstRawTrvxItems)
            {
                if (item is CogoTrvxItemArc arcItem)
                {
                    var PILines = arcItem.GetArcPILines();
                    foreach (var line in PILines)
                    {
                        // Re-linking makes each line's previous item the one that now precedes it
                        // in the processed list.
                        line.SetPreviousTrvxItem(prevCogoTrvxItem);
                        lstProcessedTrvxItems.Add(line);
                        prevCogoTrvxItem = line;
                    }
                }
                else
                {
                    item.SetPreviousTrvxItem(prevCogoTrvxItem);
                    lstProcessedTrvxItems.Add(item);
                    prevCogoTrvxItem = item;
                }
            }

            if (!arc_pi_extension)
            {
                return lstProcessedTrvxItems;
            }
            var newlstProcessedTrvxItems = new List<CogoTrvxItemBase>();
            // Item 0 is kept as it is; merging starts by comparing item 1 with item 2.
            newlstProcessedTrvxItems.Add(lstProcessedTrvxItems[0]);
            CogoTrvxItemBase prevLine = lstProcessedTrvxItems[1];
            var count = lstProcessedTrvxItems.Count;
            // flag tracks whether the last item looked at was a side shot; a side shot just before
            // a line blocks the merge.
            var flag = prevLine.IsSideShot;
            for (int i = 2; i < count; i++)
            {
                CogoTrvxItemLine toAddLine = null;
                var lineItem = lstProcessedTrvxItems[i] as CogoTrvxItemLine;
                if (lineItem != null && prevLine is CogoTrvxItemLine prevLineItem && !flag && !lineItem.IsSideShot)
                {
                    if (prevLineItem.IsFromArc || lineItem.IsFromArc)
                    {
                        // For items A, B, C, D where B came from an arc and shares C's direction,
                        // C merges into BC; D does not match, so BC is added and D becomes
                        // pending, then is added at the end, giving A, BC, D.
                        if (prevLineItem.AngleFromStartToEnd.AngleEquals(lineItem.AngleFromStartToEnd))
                        {
                            toAddLine = prevLineItem.Extend(lineItem);
                        }
                    }
                }
                flag = lstProcessedTrvxItems[i].IsSideShot;

                if (toAddLine == null)
                {
                    newlstProcessedTrvxItems.Add(prevLine);
                    prevLine = lstProcessedTrvxItems[i];
                }
                else
                {
                    // The merged line stays pending so a further collinear line can extend it
                    // again.
                    prevLine = toAddLine;
                }

                // No later item will push the pending line out, so it is added on the last index.
                if (i == count - 1)
                {
                    newlstProcessedTrvxItems.Add(prevLine);
                }
            }

            return newlstProcessedTrvxItems;
        }

        /// <summary>
        /// Counts items that are not side shots; zero for a null list.
        /// </summary>
        public static int ItemsCountWithoutSideShot(IList<CogoTrvxItemBase> inputResults)
        {
            if (inputResults != null)
            {
                return inputResults.Count(i => !(i.IsSideShot));
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds InputResults from the items and sets the span to all rows. Returns false with
        /// the rows cleared when any point number is missing from the drawing, checked first, or
        /// when any item fails IsDataValid; each failure shows a message box.
        /// </summary>
        private bool BuildInputResults(List<CogoTrvxItemBase> trvxItems, string trv2File)
        {
            if (ItemsCountWithoutSideShot(trvxItems) < MIN_VALID_POINTS_NUM)
            {

                string message = string.Format(Properties.Resources.TRVS_LESS_POINTS, trv2File);
                MessageBox.Show(message,
                                Properties.Resources.TITLE_IMPORT_TRVX_FILE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return false;
            }
            bool bResult = true;
            InputResults.Clear();

            // The set is static and shared, so it is emptied here to report only this load's
            // missing numbers.
            notExistingPointNumSet.Clear();
            AdjustedResultViewModel previtem = null;
            foreach (CogoTrvxItemBase item in trvxItems)
            {
                // Each row is given the row before it, linking them in file order.
                var curitem = new AdjustedResultViewModel(previtem);
                previtem = curitem;
                InputResults.Add(curitem);
                ConvertCogo2DataToAdjustedResult(item, curitem);
                // The loop does not stop on invalid data, so every item is converted and every
                // missing point number collected.
                if (!item.IsDataValid()) //item validation
                {
                    bResult = false;
                }
            }

            if (notExistingPointNumSet.Count > 0)
            {
                // The message lists at most six numbers in the set's order, then " ..." if a
                // seventh exists: nine missing numbers give "n1, n2, n3, n4, n5, n6 ...".
                int i = 1;
                string text = string.Empty;
                foreach (var num in notExistingPointNumSet)
                {
                    if (i > 7)
                        break;
                    if (string.IsNullOrEmpty(text))
                        text += num.ToString();
                    else if (i <= 6)
                        text += ", " + num.ToString();
                    else
                        text += " ...";
                    ++i;
                }
                InputResults.Clear();
                var msg = string.Format(Properties.Resources.NO_POINT_NUM_IN_DRAWING, text);
                MessageBox.Show(msg, Properties.Resources.TITLE_IMPORT_TRVX_FILE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                notExistingPointNumSet.Clear();
                return false;
            }
            if (bResult)
            {
                // On success the span covers the first to the last row, side shots at the ends
                // included; if SetSubSet fails the load returns false but the rows stay.
                bResult &= SetSubSet(InputResults.First(), InputResults.Last());
            }
            else
            {
                InputResults.Clear();
                if (SubSetInputResults != null)
                {
                    // SubSetInputResults is the span list itself, so this empties the span without
                    // touching InputResults.
                    SubSetInputResults.Clear();
                }
                var msg = string.Format(Properties.Resources.MSG_INVALID_TRVX_FILE, trv2File);
                MessageBox.Show(msg, Properties.Resources.TITLE_IMPORT_TRVX_FILE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bResult;
        }

        /// <summary>
        /// Point numbers from the current load that have no point in the drawing; static, so every
        /// instance shares it.
        /// </summary>
        private static System.Collections.Generic.HashSet<uint> notExistingPointNumSet = new System.Collections.Generic.HashSet<uint>();

        /// <summary>
        /// Copies a leg's type, bearing, distance, location and calculated point into the row and
        /// blanks the delta columns. Only legs with an existing point number get northing and
        /// easting; the others are recorded in notExistingPointNumSet and keep those fields unset.
        /// </summary>
        private static void ConvertCogo2DataToAdjustedResult(CogoTrvxItemBase cogo2item, AdjustedResultViewModel adjustedResult)
        {
            adjustedResult.Type = cogo2item._type;
            adjustedResult.Bearing = cogo2item.Bearing;
            adjustedResult.Distance = cogo2item.Distance;
            adjustedResult.Location = cogo2item.Location;
            adjustedResult.LocationPoint2d = cogo2item._calculatedPoint;
            adjustedResult.DeltaX = string.Empty;
            adjustedResult.DeltaY = string.Empty;
            adjustedResult.DeltaAngle = string.Empty;
            adjustedResult.DeltaDistance = string.Empty;

            #region seIoParams
            adjustedResult.seIoPointDescription = cogo2item._cogoPaletteData.seIoPointDescription;
            adjustedResult.seIoPointNumOrName = cogo2item._cogoPaletteData.seIoPointNumOrName;
            adjustedResult.seIoTBD = cogo2item._cogoPaletteData.seIoTBD;
            #endregion

            if (cogo2item._existingPointNumber)
            {
                string northing = string.Empty;
                string easting = string.Empty;
                // X is passed as the easting and Y as the northing.
                AeccCogoOpUtils.FormatNorthingEasting(cogo2item._calculatedPoint.X, cogo2item._calculatedPoint.Y, ref easting, ref northing);
                adjustedResult.Northing = northing;
                adjustedResult.Easting = easting;
                adjustedResult.LocationPoint2d = cogo2item._calculatedPoint;
            }
            else
            {
                notExistingPointNumSet.Add(cogo2item._pointNumber);
            }
            adjustedResult.getOccupiedPoint();
            adjustedResult.getEndingPoint();
        }

        /// <summary>
        /// Vertex points of the given rows in order, side shots left out; an empty list for null or
        /// empty input.
        /// </summary>
        private static List<Point2d> GetPointsToBeAdjusted(IList<AdjustedResultViewModel> vms)
        {
            if (vms == null || !vms.Any())
            {
                return new List<Point2d>();
            }

            return vms.Where(i => !i.IsSideShot).Select(j=>j.LocationPoint2d).ToList();
        }

        /// <summary>
        /// Same filter as GetPointsToBeAdjusted, applied to angular-balanced rows.
        /// </summary>
        private List<Point2d> GetPointsAngularBalanced(IList<AdjustedResultViewModel> vms)
        {
            if (vms == null || !vms.Any())
            {
                return new List<Point2d>();
            }

            return vms.Where(i => !i.IsSideShot).Select(j => j.LocationPoint2d).ToList();
        }


        /// <summary>
        /// Copies the arc options into the static flags, so the change reaches every instance.
        /// </summary>
        internal void SetAdjustCurveParameters()
        {
            g_ARC_PI                   = balanceViewModel.AdjustOptionData.IsAtPISet;
            g_ARC_PI_EXTENSION         = balanceViewModel.AdjustOptionData.IsExtendToPI;
        }




        /// <summary>
        /// Works on the raw legs, arcs still arcs. Finds the first legs whose points equal pob and
        /// poe; returns null if either is missing, poe's leg is not after pob's, or no arc lies
        /// between them. Returns the length and, only when pob equals poc, the enclosed area,
        /// otherwise NaN.
        /// </summary>
        internal System.Tuple<double, double> CalculateCurveClosureSummary(Point2d pob, Point2d poe, Point2d poc)
        {
            if (_lstRawTrvxItems == null || !_lstRawTrvxItems.Any())
            {
                return null;
            }
            var trvxItemStart = _lstRawTrvxItems.FirstOrDefault(i => i._calculatedPoint == pob);
            if (trvxItemStart == null)
            {
                return null;
            }
            var trvxItemEnd = _lstRawTrvxItems.FirstOrDefault(i => i._calculatedPoint == poe);
            if (trvxItemEnd == null)
            {
                return null;
            }

            var startIndex = _lstRawTrvxItems.IndexOf(trvxItemStart);
            var endIndex = _lstRawTrvxItems.IndexOf(trvxItemEnd);
            if (startIndex >= endIndex)
            {
                return null;
            }

            var lstSubRawItems = _lstRawTrvxItems.GetRange(startIndex, endIndex - startIndex + 1).Where(i => !(i is CogoTrvxItemSideShot)).ToList();
            if (!lstSubRawItems.Any(i => i is CogoTrvxItemArc))
            {
                return null;
            }

            double totalLength = 0;
            // Sums legs after the start through the end: a line adds the distance from its
            // previous leg's point to its own, an arc adds its arcLength, and side shots add
            // nothing.
            for (int i = startIndex + 1; i < endIndex + 1; i++)
            {
                var item = _lstRawTrvxItems[i];
                if (item is CogoTrvxItemLine && !(item is CogoTrvxItemSideShot))
                {
                    var tempStartItem  = item._previousTrvxItem;
                    var tempStartPoint = tempStartItem._calculatedPoint;
                    var tempEndpoint   = item._calculatedPoint;
                    totalLength += tempStartPoint.GetDistanceTo(tempEndpoint);
                }
                else if (item is CogoTrvxItemArc arcItem)
                {
                    totalLength += arcItem.arcLength;
                }
            }

            var area = double.NaN;
            // Area is computed only when the start point is also the closing point.
            if (pob == poc)
            {
                using (var pLine = new Polyline())
                {
                    var index = 0;
                    for (int i = 0; i < lstSubRawItems.Count() - 1; i++)
                    {
                        var curitem  = lstSubRawItems[i];
                        var nextitem = lstSubRawItems[i + 1];
                        double bulge = 0.0;
                        // A vertex takes the bulge of the arc that follows it, since the polyline
                        // segment from vertex i to i+1 is that arc.
                        if (nextitem is CogoTrvxItemArc arc)
                        {
                            bulge = arc.GetBulge();
                        }
                        pLine.AddVertexAt(index++, curitem._calculatedPoint, bulge, 0.0, 0.0);
                    }
                    // The last leg point is added with no bulge, then the first point is added
                    // again to close the outline before Area is read.
                    pLine.AddVertexAt(index++, lstSubRawItems.Last()._calculatedPoint, 0.0,0.0,0.0);
                    pLine.AddVertexAt(index, lstSubRawItems.First()._calculatedPoint, 0.0,0.0,0.0);
                    area = pLine.Area;
                }
            }
            return new Tuple<double, double>(totalLength, area);
        }

        /// <summary>
        /// Scans the drawing's COGO points in order and returns the first whose X and Y each lie
        /// within 0.000001 of pt; null when there is no document, no points or no match.
        /// </summary>
        internal static CogoPoint GetCogoPointByLocation(Point2d pt)
        {
            CogoPoint cogoPt = null;
            var doc = CivilApplication.ActiveDocument;
            if (doc != null)
            {
                CogoPointCollection cogoPoints = doc.CogoPoints;
                if (cogoPoints != null)
                {
                    var transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                    foreach (ObjectId objId in cogoPoints)
                    {
                        if (objId.GetObject(OpenMode.ForRead) is CogoPoint dbPt)
                        {
                            if (Math.Abs(dbPt.Location.X - pt.X) < 0.000001)
                            {
                                if (Math.Abs(dbPt.Location.Y - pt.Y) < 0.000001)
                                {
                                    cogoPt = dbPt;
                                    break;
                                }
                            }
                        }
                    }
                    // Only reads are made, so the transaction is aborted rather than committed.
                    transaction.Abort();
                }
            }
            return cogoPt;
        }


    }
}
