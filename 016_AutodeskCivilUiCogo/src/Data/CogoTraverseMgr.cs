/*
 * Loads a traverse from a trv2 file into rows of input results, then runs angular balance and
 * every adjustment rule over a chosen span of those rows to produce adjusted rows and closure
 * summaries. LoadTrv2FileAndBuildInputResults imports the file, keeps the raw leg list, can
 * replace arcs with lines through their PI and merge collinear lines, then fills InputResults and
 * sets the span to the whole traverse. The SetSubSet family moves the span by row or by drawing
 * point, and every accepted span keeps at least three non-side-shot rows.
 * BuildAdjustedResultsCollection has to run before the closure summary builders and
 * InputAndAdjustedResults, because it stores the adjust options they read and chooses whether
 * angular-balanced rows replace the input rows as every rule's source. Two small helpers turn
 * typed text into a location or a point number.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
    /// Holds the loaded traverse rows, the current span, the angular-balanced rows and one adjusted
    /// row set per rule for one balance view model.
    /// </summary>
    public class CogoTraverseMgr
    {
        /// <summary>
        /// When true, HandleArcItems swaps each arc for the lines from its GetArcPILines; the field
        /// is static, so all instances share it and SetAdjustCurveParameters overwrites it from the
        /// view model.
        /// </summary>
        public static bool g_ARC_PI = true;
        /// <summary>
        /// When true and g_ARC_PI is also true, consecutive collinear lines where at least one came
        /// from an arc are merged into one line.
        /// </summary>
        public static bool g_ARC_PI_EXTENSION = true;

        /// <summary>
        /// Minimum number of non-side-shot rows for a traverse or span; loading, span changes,
        /// adjustment and the closed summary all test against it.
        /// </summary>
        public static readonly int MIN_VALID_POINTS_NUM = 3;
        /// <summary>
        /// Index in InputResults of the span's first row; only the InputAndAdjustedResults getter
        /// writes it and the end index below.
        /// </summary>
        public int SubsetStartIndex { get; set; }
        public int SubsetEndIndex { get; set; }

        /// <summary>
        /// Source of the arc options and the angular balance colour used in the summaries.
        /// </summary>
        private BalanceViewModel balanceViewModel;

        // input+adjusted results together
        public ObservableCollection<AdjustedResultViewModel> InputAndAdjustedResults
        {
            // Interleaves rows for display: every input row, and after the span's first row also
            // its angular-balanced row and each included rule's row at the same index. Since rows
            // are paired by index, an empty collection is returned when there are no input rows or
            // any angular or rule row count differs from the input count.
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

                // A snapshot list, so both loops below see a fixed set of rule results.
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
                // The property needs a span to exist, and reading it stores the span's start and
                // end positions as a side effect.
                SubsetEndIndex = InputResults.IndexOf(SubSetInputResults.Last());

                for (var j = 0; j < countInputItems; j++)
                {
                    lstInputAndAdjustedResults.Add(InputResults[j]);
                    // Side numbers are 1-based positions in the whole input, so row 0 becomes "1";
                    // matching angular and rule rows receive the same label.
                    InputResults[j].SideNumber = (j + 1).ToString();

                    // Angular and rule rows are added only after the span's first row; that row
                    // and any earlier ones appear as input rows alone.
                    if (j > SubsetStartIndex)
                    {
                        if (AngularBalanceResults != null)
                        {
                            AngularBalanceResults[j].SideNumber = InputResults[j].SideNumber;
                            lstInputAndAdjustedResults.Add(AngularBalanceResults[j]);
                        }

                        // Single requires exactly one adjust option per rule name, and
                        // _adjustOptionViewModel must be set by BuildAdjustedResultsCollection
                        // beforehand; result sets whose option is not Included are skipped.
                        foreach (var ss in lstAdjustedResultsCollection.Where(results => _adjustOptionViewModel.AdjustOptions.Single(k => k.Rule.Name == results.AdjustRuleName).Included))
                        {
                            ss.AdjustedResults[j].SideNumber = InputResults[j].SideNumber;
                            lstInputAndAdjustedResults.Add(ss.AdjustedResults[j]);
                        }
                    }
                }

                // Distinct removes a row object added more than once, keeping its first position.
                return new ObservableCollection<AdjustedResultViewModel>(lstInputAndAdjustedResults.Distinct());
            }
        }

        /// <summary>
        /// One CogoAdjustResults per rule in CogoAdjustmentRuleManager.Rules, in that order; the
        /// display and the adjust loop both iterate it.
        /// </summary>
        public List<CogoAdjustResults> AdjustedResultsCollection => _ssAdjustedResultsCollection;
        private List<CogoAdjustResults> _ssAdjustedResultsCollection = new List<CogoAdjustResults>();


        /// <summary>
        /// Loads the arc options into the static flags before any file is read, then creates an
        /// empty result set for each registered rule.
        /// </summary>
        public CogoTraverseMgr(BalanceViewModel balanceViewModelInput)
        {
            this.balanceViewModel = balanceViewModelInput;
            SetAdjustCurveParameters();
            // The constructor is the only place that fills the per-rule result list; elsewhere only
            // each rule's results are cleared.
            _ssAdjustedResultsCollection.Clear();
            foreach (var rule in CogoAdjustmentRuleManager.Rules)
                _ssAdjustedResultsCollection.Add(new CogoAdjustResults(rule));
        }

        /// <summary>
        /// Holds the unadjusted rows from the file; it is created with a null rule.
        /// </summary>
        private CogoAdjustResults _inputResults = new CogoAdjustResults(null);
        public ObservableCollection<AdjustedResultViewModel> InputResults => _inputResults.AdjustedResults;
        /// <summary>
        /// The current span, a separate list holding a contiguous range of InputResults; null until
        /// a SetSubSet call succeeds.
        /// </summary>
        internal List<AdjustedResultViewModel> SubSetInputResults => _ssInputResults;

        /// <summary>
        /// Both rows must belong to InputResults with start at or before end, and the inclusive
        /// range needs at least MIN_VALID_POINTS_NUM non-side-shot rows; indices 2 to 6 give five
        /// rows, any side shots among them kept. Any failure returns false and keeps the previous
        /// span.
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
        /// Finds the first row whose point equals pt within tolerance, applied to both parts of the
        /// Tolerance, ignoring side shots by default; null when nothing matches or there are no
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
        /// Picks the row nearest to pt by straight distance; OrderBy is stable, so the earlier row
        /// wins a tie.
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
        /// Both points are first resolved to vertex rows; if either matches no vertex the span is
        /// not changed.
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
        /// Changes only the span start and keeps the current last row, so a span must already
        /// exist; a point matching no vertex gives a null start that SetSubSet rejects.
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
        /// Same as the point overload, with the new start row given directly.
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
        /// Changes only the span end and keeps the current first row; an unmatched point gives a
        /// null end and no change.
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
        /// Same as the point overload, with the new end row given directly.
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
        /// Spans from the first to the last non-side-shot row, leaving side shots at either end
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
        /// Null when angular balance was not requested; its rows are indexed with InputResults
        /// positions by the display and by SubSetAngularBalanceResults.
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
        /// Slices the angular-balanced rows over the index range the span covers in InputResults; a
        /// span of 5 rows starting at input row 3 gives angular rows 3 to 7. It reads
        /// _angularBalanceResults, so it is only used when that is set.
        /// </summary>
        private List<AdjustedResultViewModel> SubSetAngularBalanceResults => _angularBalanceResults.AdjustedResults.ToList().GetRange(InputResults.IndexOf(SubSetInputResults.First()), SubSetInputResults.Count()).ToList();

        AdjustOptionViewModel _adjustOptionViewModel = null;
        private List<AdjustedResultViewModel> _ssInputResults;

        /// <summary>
        /// Saves the adjust options for the later summary and display calls, recomputes the angular
        /// balance, then runs each rule's DoAdjust over the span. DoAngularBalance has to come
        /// first, because each rule then adjusts the angular-balanced rows and points when they
        /// exist and the input rows otherwise.
        /// </summary>
        public void BuildAdjustedResultsCollection(bool needAngularBalance, Point2d pob, Point2d poc, double observeDirection, double closureDirection, AdjustOptionViewModel adjustOp)
        {
            _adjustOptionViewModel = adjustOp;
            // Reset first so an early return leaves no angular rows from a previous run.
            _angularBalanceResults = null;
            // With too few vertices, input and every rule result are wiped; the rule list stays.
            if (CogoAdjustResults.ItemsCountWithoutSideShot(SubSetInputResults) < MIN_VALID_POINTS_NUM)
            {
                InputResults.Clear();
                foreach (CogoAdjustResults ss in _ssAdjustedResultsCollection)
                {
                    ss.AdjustedResults.Clear();
                }
                return;
            }
            // Sets or clears _angularBalanceResults, which selects the branch used for every rule
            // below.
            DoAngularBalance(needAngularBalance, pob, poc, observeDirection, closureDirection);
            foreach (CogoAdjustResults ss in _ssAdjustedResultsCollection)
            {
                if (_angularBalanceResults == null)
                {
                    // Side shots are removed, so points contains only the span's vertices in
                    // order.
                    var points = GetPointsToBeAdjusted(SubSetInputResults);
                    ss.DoAdjust(InputResults, SubSetInputResults, points, poc);
                }
                else
                {
                    var ss2 = SubSetAngularBalanceResults;
                    var points = GetPointsAngularBalanced(ss2);
                    // Rules receive the complete angular-balanced row list and its span slice,
                    // mirroring the input branch.
                    ss.DoAdjust(_angularBalanceResults.AdjustedResults, ss2, points, poc);
                }
            }

        }

        /// <summary>
        /// Each summary build replaces it with a new collection; null before the first build.
        /// </summary>
        private ObservableCollection<ClosureSummaryViewModel> _closureSummaries;
        public ObservableCollection<ClosureSummaryViewModel> ClosureSummaries => _closureSummaries;

        /// <summary>
        /// Adds closed-loop summaries in order: input points, angular-balanced points when present,
        /// then each included rule's adjusted points, each coloured by its option. Nothing is added
        /// when the span has fewer than MIN_VALID_POINTS_NUM vertices; _adjustOptionViewModel must
        /// already be set by BuildAdjustedResultsCollection.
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
                        // With angular balance every rule adjusts the balanced points instead of
                        // the input points; the list is rebuilt per rule.
                        points = GetPointsAngularBalanced(ss2);
                    }
                    var rule = adjustOption.Rule;
                    // A rule result with fewer than three points produces no summary entry.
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
        /// Open traverse: entries follow the closed order, but each uses
        /// CalculateOpenClosureSummary with the observed and closing directions, and a single point
        /// suffices for an entry.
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

                        // Only the rule named "Grant Line" additionally shows its scale and
                        // rotation.
                        if (rule.Name == "Grant Line")
                        {
                            var doc = CivilApplication.ActiveDocument;
                            var precision = doc.Settings.DrawingSettings.AmbientSettings.Distance.Precision.Value;
                            // The digit count follows the drawing's distance precision: precision
                            // 3 builds "{0:f3}", so a scale of 1.0004567 reads "1.000".
                            var scaleFactor = string.Format("{0:f" + precision.ToString() + "}", rule.ScaleFactor);
                            var dPrecision = doc.Settings.DrawingSettings.AmbientSettings.Angle.Precision.Value;
                            // DeltaRotation is turned from radians into degrees and shown at the
                            // angle precision: 0.001 rad at precision 4 is 0.0572958 degrees,
                            // shown as "0.0573 (d)".
                            var dRotation = string.Format("{0:f" + dPrecision.ToString() + "} (d)", rule.DeltaRotation * 180 / Math.PI);
                            summaryVm.Scale = string.Format("{0}", scaleFactor);
                            summaryVm.Rotation = string.Format("{0}", dRotation);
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
        private void DoAngularBalance(bool needAngularBalance, Point2d pob, Point2d poc, double observeDirection,
            double closureDirection)
        {
            // Without angular balance the field remains null, so every later step works on the
            // input rows.
            if (!needAngularBalance)
            {
                _angularBalanceResults = null;
                return;
            }
            // A fresh result set is built each run from the given directions and then adjusted
            // from the span's vertex points.
            _angularBalanceResults = new CogoAngularBalanceResults(observeDirection, closureDirection);

            var points = GetPointsToBeAdjusted(SubSetInputResults);
            _angularBalanceResults.DoAdjust(InputResults, SubSetInputResults, points, poc);
        }

        /// <summary>
        /// Returns false when the file does not exist, the import fails, fewer than three
        /// non-side-shot legs remain before or after arc handling, or the rows cannot be built; the
        /// count and data failures also show a message box.
        /// </summary>
        public bool LoadTrv2FileAndBuildInputResults(string trv2File)
        {
            if (!System.IO.File.Exists(trv2File))
            {
                return false;
            }
            // Set before importing, so the view model is marked closed even if the load fails
            // afterwards.
            balanceViewModel.IsOpenTraverse = false;
            var import = new Cogo2Trv2FileImporter(trv2File);
            if (import.DoImport())
            {
                // Stored exactly as built, before arc handling, for CalculateCurveClosureSummary.
                _lstRawTrvxItems = CogoTrvxItemBase.BuildTrvxListAndDoCalculation(import.Cogo2Data);
                if (ItemsCountWithoutSideShot(_lstRawTrvxItems) < MIN_VALID_POINTS_NUM)
                {

                    string message = string.Format(Properties.Resources.TRVS_LESS_POINTS, trv2File);
                    System.Windows.Forms.MessageBox.Show(message,
                                    Properties.Resources.TITLE_IMPORT_TRVX_FILE,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                // The static flags control how arcs appear in the rows, so
                // SetAdjustCurveParameters must run first for changed options to apply.
                var trvxItems = HandleArcItems(_lstRawTrvxItems, g_ARC_PI, g_ARC_PI_EXTENSION);

                return BuildInputResults(trvxItems, trv2File);
            }
            return false;
        }

        /// <summary>
        /// Raw legs of the last successfully imported file, with arcs still as arcs; null before
        /// that.
        /// </summary>
        private List<CogoTrvxItemBase> _lstRawTrvxItems = null;

        /// <summary>
        /// Returns the input list itself when use_arc_pi is false. Otherwise each arc is replaced
        /// by its PI lines and every item is linked to the item now before it; with
        /// arc_pi_extension, collinear line pairs where one came from an arc are then merged.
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
                        // Linking makes each line's previous item the one now before it in the
                        // processed list.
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
            // Item 0 passes through unchanged; merging begins by comparing item 1 with item 2.
            newlstProcessedTrvxItems.Add(lstProcessedTrvxItems[0]);
            CogoTrvxItemBase prevLine = lstProcessedTrvxItems[1];
            var count = lstProcessedTrvxItems.Count;
            // flag records whether the last item examined was a side shot; a side shot right
            // before a line prevents the merge.
            var flag = prevLine.IsSideShot;
            for (int i = 2; i < count; i++)
            {
                CogoTrvxItemLine toAddLine = null;
                var lineItem = lstProcessedTrvxItems[i] as CogoTrvxItemLine;
                if (lineItem != null && prevLine is CogoTrvxItemLine prevLineItem && !flag && !lineItem.IsSideShot)
                {
                    if (prevLineItem.IsFromArc || lineItem.IsFromArc)
                    {
                        // For items A, B, C, D where B came from an arc and points the same way as
                        // C, C merges into BC; D does not match, so BC is added and D becomes
                        // pending and is added at the end, giving A, BC, D.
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
                    // The merged line stays pending so another collinear line can extend it again.
                    prevLine = toAddLine;
                }

                // Nothing later will push the pending line out, so it is added on the last index.
                if (i == count - 1)
                {
                    newlstProcessedTrvxItems.Add(prevLine);
                }
            }

            return newlstProcessedTrvxItems;
        }

        /// <summary>
        /// Counts the items that are not side shots; returns zero for a null list.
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
        /// Rebuilds InputResults from the items and sets the span to all rows. Returns false and
        /// clears the rows when any point number is missing from the drawing, checked first, or
        /// when any item fails IsDataValid; each failure shows a message box.
        /// </summary>
        private bool BuildInputResults(List<CogoTrvxItemBase> trvxItems, string trv2File)
        {
            if (ItemsCountWithoutSideShot(trvxItems) < MIN_VALID_POINTS_NUM)
            {

                string message = string.Format(Properties.Resources.TRVS_LESS_POINTS, trv2File);
                System.Windows.Forms.MessageBox.Show(message,
                                Properties.Resources.TITLE_IMPORT_TRVX_FILE,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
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
                // Each new row receives the row before it, chaining rows in file order.
                var curitem = new AdjustedResultViewModel(previtem);
                previtem = curitem;
                InputResults.Add(curitem);
                ConvertCogo2DataToAdjustedResult(item, curitem);
                // Invalid data does not stop the loop, so every item is converted and all missing
                // point numbers are gathered.
                if (!item.IsDataValid()) //item validation
                {
                    bResult = false;
                }
            }

            if (notExistingPointNumSet.Count > 0)
            {
                // The message shows at most six numbers in the set's order, then " ..." when a
                // seventh exists: nine missing numbers produce "n1, n2, n3, n4, n5, n6 ...".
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
                System.Windows.Forms.MessageBox.Show(msg, Properties.Resources.TITLE_IMPORT_TRVX_FILE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                notExistingPointNumSet.Clear();
                return false;
            }
            if (bResult)
            {
                // On success the span runs from the first to the last row, end side shots
                // included; if SetSubSet fails the load returns false but the rows remain.
                bResult &= SetSubSet(InputResults.First(), InputResults.Last());
            }
            else
            {
                InputResults.Clear();
                if (SubSetInputResults != null)
                {
                    // SubSetInputResults is the span list itself, so this empties the span and
                    // leaves InputResults alone.
                    SubSetInputResults.Clear();
                }
                var msg = string.Format(Properties.Resources.MSG_INVALID_TRVX_FILE, trv2File);
                System.Windows.Forms.MessageBox.Show(msg, Properties.Resources.TITLE_IMPORT_TRVX_FILE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return bResult;
        }

        /// <summary>
        /// Point numbers from the current load with no point in the drawing; static, shared by all
        /// instances.
        /// </summary>
        private static System.Collections.Generic.HashSet<uint> notExistingPointNumSet = new System.Collections.Generic.HashSet<uint>();

        /// <summary>
        /// Copies a leg's type, bearing, distance, location and calculated point into the row and
        /// blanks the delta columns. Northing and easting are filled only for legs with an existing
        /// point number; the rest are added to notExistingPointNumSet and keep those fields unset.
        /// </summary>
        private static void ConvertCogo2DataToAdjustedResult(Autodesk.Civil.UiCogo.TrvxFile.CogoTrvxItemBase cogo2item, AdjustedResultViewModel adjustedResult)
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
                // X is passed in as the easting and Y as the northing.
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
        /// Vertex points of the given rows in order with side shots removed; an empty list for null
        /// or empty input.
        /// </summary>
        private static List<Point2d> GetPointsToBeAdjusted(IList<AdjustedResultViewModel> vms)
        {
            if (vms == null || !vms.Any())
            {
                return new List<Point2d>();
            }

            return vms.Where(i => !i.IsSideShot).Select(j => j.LocationPoint2d).ToList();
        }

        /// <summary>
        /// Applies the same filter as GetPointsToBeAdjusted to angular-balanced rows.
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
        /// Writes the arc options into the static flags, so every instance sees the change.
        /// </summary>
        internal void SetAdjustCurveParameters()
        {
            g_ARC_PI = balanceViewModel.AdjustOptionData.IsAtPISet;
            g_ARC_PI_EXTENSION = balanceViewModel.AdjustOptionData.IsExtendToPI;
        }




        /// <summary>
        /// Uses the raw legs with arcs intact. Finds the first legs whose points equal pob and poe;
        /// returns null if either is absent, poe's leg is not after pob's, or no arc lies between
        /// them. Returns the length and, only when pob equals poc, the enclosed area, otherwise
        /// NaN.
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
            // Adds up legs after the start through the end: a line contributes the distance from
            // its previous leg's point to its own, an arc its arcLength, and a side shot nothing.
            for (int i = startIndex + 1; i < endIndex + 1; i++)
            {
                var item = _lstRawTrvxItems[i];
                if (item is CogoTrvxItemLine && !(item is CogoTrvxItemSideShot))
                {
                    var tempStartItem = item._previousTrvxItem;
                    var tempStartPoint = tempStartItem._calculatedPoint;
                    var tempEndpoint = item._calculatedPoint;
                    totalLength += tempStartPoint.GetDistanceTo(tempEndpoint);
                }
                else if (item is CogoTrvxItemArc arcItem)
                {
                    totalLength += arcItem.arcLength;
                }
            }

            var area = double.NaN;
            // The area is found only when the start point is also the closing point.
            if (pob == poc)
            {
                using (var pLine = new Polyline())
                {
                    var index = 0;
                    for (int i = 0; i < lstSubRawItems.Count() - 1; i++)
                    {
                        var curitem = lstSubRawItems[i];
                        var nextitem = lstSubRawItems[i + 1];
                        double bulge = 0.0;
                        // A vertex carries the bulge of the arc after it, because the polyline
                        // segment from vertex i to i+1 is that arc.
                        if (nextitem is CogoTrvxItemArc arc)
                        {
                            bulge = arc.GetBulge();
                        }
                        pLine.AddVertexAt(index++, curitem._calculatedPoint, bulge, 0.0, 0.0);
                    }
                    // The final leg point is added without bulge, then the first point is repeated
                    // to close the outline before Area is read.
                    pLine.AddVertexAt(index++, lstSubRawItems.Last()._calculatedPoint, 0.0, 0.0, 0.0);
                    pLine.AddVertexAt(index, lstSubRawItems.First()._calculatedPoint, 0.0, 0.0, 0.0);
                    area = pLine.Area;
                }
            }
            return new Tuple<double, double>(totalLength, area);
        }

        /// <summary>
        /// Walks the drawing's COGO points in order and returns the first whose X and Y are each
        /// within 0.000001 of pt; null if there is no document, no point collection or no match.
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
                    // Nothing is written, so the transaction is aborted instead of committed.
                    transaction.Abort();
                }
            }
            return cogoPt;
        }

        /// <summary>
        /// Reads a typed location ("northing,easting") into a point; false when it is not one.
        /// </summary>
        internal static bool ParseLocationFromString(string text, out Point3d location)
        {
            // location starts as the origin so the out value is set before ParseLocation fills it
            // through ref.
            location = new Point3d();
            return AeccCogoOpUtils.ParseLocation(text, ref location);
        }

        /// <summary>
        /// Reads a typed point number; false when the text is not one.
        /// </summary>
        internal static bool ParsePointNumberFromString(string text, out uint pointNumber)
        {
            // pointNumber starts at zero so the out value is set before ParsePointNumber fills it
            // through ref.
            pointNumber = 0;
            return AeccCogoOpUtils.ParsePointNumber(text, ref pointNumber);
        }
    }
}
