/*
 * Code-behind for the WPF traverse adjustment window. It loads a traverse file, takes the point of
 * beginning, point of ending and point of closure plus, for angular balance, the observed and
 * closure directions, and shows input and adjusted results in a WinForms DataGridView. Input
 * arrives as typed text (on Enter or focus loss) or as a pick in the drawing made while the window
 * is hidden; each handler updates the BalanceViewModel and then calls
 * RefreshDataGridAfterInputChanged, which asks the CogoTraverseMgr to rebuild adjusted results,
 * refills the grid and rebuilds closure summaries. The traverse manager is reached only through
 * the current view model, so swapping the view model in SetDataContext or Reset swaps the manager
 * too. Reports are assembled into an AdjustmentReport and written as HTML or PDF with a bitmap of
 * the preview, and Apply writes the selected adjustment to a trv2 file before making the preview
 * entities permanent.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using WinForms = System.Windows.Forms;
using WinFormsIntegration = System.Windows.Forms.Integration; // for winforms integration
using System.Security.Cryptography;
using Microsoft.Win32;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Acap = Autodesk.AutoCAD.ApplicationServices;

using AcGe = Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo;

using CogoPoint = Autodesk.Civil.DatabaseServices.CogoPoint;
using CmdResult = Autodesk.Civil.UiCogo.CmdResult;
using TraverseAdjustmentCommands = Autodesk.Civil.UiCogo.TraverseAdjustmentCommands;
using BalanceViewModel = Autodesk.Civil.UiCogo.ViewModel.BalanceViewModel;
using BalanceViewModelMgr = Autodesk.Civil.UiCogo.ViewModel.BalanceViewModelMgr;
using Autodesk.Civil.UiCogo.ViewModel;
using Autodesk.Civil.UiCogo.Data;
using Autodesk.Civil.UiCogo.Report;
using Autodesk.Civil.UiCogo.TrvxFile;
using ExpertPdf.HtmlToPdf;

namespace Autodesk.Civil.UiCogo.View
{
    /// <summary>
    /// 
    /// </summary>
    public partial class BalanceWindow : Window
    {
        #region class private members
        //Balance viewModel object
        private BalanceViewModel _balanceViewModel;
        /// <summary>
        /// Name of the single DataTable built in SetdataGridData; the grid's DataMember is set to
        /// the same constant, so the table name and binding always match.
        /// </summary>
        const string Name_TableName = "tbl_main";
        /// <summary>
        /// Column names are the strings "1" to "12", added in this order in SetdataGridData.
        /// AddRowToTable fills cells by position and AutoSizeDataGrid aligns columns by index 0 to
        /// 11, so adding or reordering a column means changing all three places together.
        /// </summary>
        const string Name_Row_Side = "1";
        const string Name_Row_Method = "2";
        const string Name_Row_OccupiedPoint = "3";
        const string Name_Row_EndingPoint = "4";
        const string Name_Row_Northing = "5";
        const string Name_Row_Easting = "6";
        const string Name_Row_Bearing = "7";
        const string Name_Row_Distance = "8";
        const string Name_Row_DeltaX = "9";
        const string Name_Row_DeltaY = "10";
        const string Name_Row_DeltaAngle = "11";
        const string Name_Row_DeltaDistance = "12";
        /// <summary>
        /// dataSet_1 receives the freshly built table and dataSet_2 a copy of it taken through
        /// DefaultView.ToTable(); the grid binds to dataSet_2. Both are replaced with new DataSet
        /// objects on every SetdataGridData call.
        /// </summary>
        DataSet dataSet_1;
        DataSet dataSet_2;
        #endregion

        /// <summary>
        /// CLIENT and OWNER are passed as the first argument to ToolBoxSettingParse.GetSettingValue
        /// in CreateReportHeader and the remaining names as the second; COMPANY and ADDRESS1 are
        /// read under both CLIENT and OWNER.
        /// </summary>
        const string CLIENT = "Client";
        //連絡先
        const string CONTACT = "Contact";
        //会社名
        const string COMPANY = "Company";
        //住所
        const string ADDRESS1 = "Address1";
        const string OWNER = "Owner";
        const string PREPARER = "Preparer";
        //暗号化キー
        const string CIV = "YOUR_DES_IV";
        const string CKEY = "YOUR_DES_KEY";

        #region static fields

        /// <summary>
        /// trv file header
        /// </summary>
        const string STR_TRVHEADER = "TrvFileHeader";

        /// <summary>
        /// trv file version word
        /// </summary>
        const string STR_VERSION = "Version";

        /// <summary>
        /// SI unit word
        /// </summary>
        const string STR_UNITISMETRIC = "UnitIsMetric";

        /// <summary>
        /// decimal direction format
        /// </summary>
        const string STR_DIRECTIONISDECIMALDMS = "DirectionIsDecimalDms";

        #endregion

        #region .ctor

        /// <summary>
        /// 
        /// </summary>
        public BalanceWindow()
        {
            // InitializeComponent has to run first so that tbSelectedContent and the WinForms grid
            // exist before the lines below touch them.
            InitializeComponent();
            // The view model is built with a reference to this window; SetDataContext and Reset
            // may later replace this instance.
            _balanceViewModel = new Autodesk.Civil.UiCogo.ViewModel.BalanceViewModel(this);
            // The path box starts empty. BalanceWindow_Loaded passes its text to
            // UpdateUIWithFileNameChange, so unless SetDataContext put a TraverseSource here
            // before Loaded, the first load finds no file and returns false after creating a fresh
            // traverse manager.
            this.tbSelectedContent.Text = "";

            Loaded += BalanceWindow_Loaded;
            _dataGridView.SelectionChanged += dataGrid_SelectionChanged;
            // On Closing the static window reference is dropped and the transient preview is
            // cleared.
            Closing += new System.ComponentModel.CancelEventHandler(BalanceWindow_Closing);
        }

        #endregion

        #region public properties
        /// <summary>
        /// 
        /// </summary>
        public BalanceViewModel balanceViewModel
        {
            get
            {
                return _balanceViewModel;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ForceUpdateUI()
        {
            // A nested dispatcher loop runs until ExitFrames, queued at Background priority, ends
            // it. Background sits below render and input priorities, so layout and rendering work
            // already queued is processed first, which lets the window repaint in the middle of a
            // long synchronous operation.
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                      new DispatcherOperationCallback(ExitFrames), frame);
            try
            {
                // If PushFrame throws InvalidOperationException, the exception is logged and the
                // method returns without pumping.
                Dispatcher.PushFrame(frame);
            }
            catch (System.InvalidOperationException ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        private object ExitFrames(object frame)
        {
            (frame as DispatcherFrame).Continue = false;
            // Setting Continue to false ends the frame pushed by ForceUpdateUI. The callback's
            // return value is not used.
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="vm"></param>
        public void SetDataContext(BalanceViewModel vm)
        {
            // vm becomes the current view model and the binding source, and the file box shows its
            // TraverseSource. The view model is then registered with BalanceViewModelMgr for the
            // active document; when no document is active, registration is skipped.
            if (vm != _balanceViewModel)
            {
                _balanceViewModel = vm;
            }
            this.DataContext = vm;
            //可能已更新，請手動更新
            this.tbSelectedContent.Text = vm.TraverseSource;

            // Registration is keyed by the document active at the time of the call.
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                BalanceViewModelMgr.AddBalanceViewModel(doc, vm);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BalanceWindow_Closing(object sender, CancelEventArgs e)
        {
            // TraverseAdjustmentCommands keeps a static reference to the window, which is cleared
            // here. The preview is cleared only when a view model exists.
            TraverseAdjustmentCommands.TraverseAdjustmentWindow = null;
            if (balanceViewModel != null)
            {
                balanceViewModel.adjustPreview.ClearPreview();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            var dataGridView = sender as WinForms.DataGridView;
            if (dataGridView != null)
            {
                var cell = dataGridView.CurrentCell;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BalanceWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Fill mode is set before the first load so that the columns SetdataGridData generates
            // stretch to the grid width.
            _dataGridView.AutoSizeColumnsMode = WinForms.DataGridViewAutoSizeColumnsMode.Fill;
            // Reloads whatever path tbSelectedContent holds, either set by SetDataContext or
            // empty. This rebuilds the traverse manager, the grid and the layout.
            UpdateUIWithFileNameChange(tbSelectedContent.Text);
            this.UpdateLayout();
        }

        /// <summary>
        /// 
        /// </summary>
        public void RefreshDataGridAfterInputChanged()
        {
            // Central recompute path after any input change. It requires a traverse manager and
            // both POB and POC; with those, adjusted results are rebuilt from the angular-balance
            // flag, the POB and POC locations, both direction angles and the adjust options, then
            // the grid is refilled and the closure summary rebuilt. If any of them is missing, the
            // whole window is reset to a new, empty view model.
            if (_curTraverseMgr != null && _balanceViewModel != null && _balanceViewModel.POB != null && _balanceViewModel.POC != null)
            {
                _curTraverseMgr.BuildAdjustedResultsCollection(IsAngularBalance, _balanceViewModel.POB.Location, _balanceViewModel.POC.Location, ObserveDirection.Angle, ClosureDirection.Angle, _balanceViewModel.AdjustOptionData);
                SetdataGridData(_curTraverseMgr.InputAndAdjustedResults);
                BuildClosureSummary();
            }
            else
            {
                Reset();
            }
        }

        /// <summary>
        /// Builds the closure summary collection.
        /// </summary>
        public void BuildClosureSummary()
        {
            // Callers must have set POB and POC. Closed versus open is decided here by exact
            // equality of the two locations, with no tolerance applied.
            bool isClosedTraverse = _balanceViewModel.POB.Location == _balanceViewModel.POC.Location;

            if (isClosedTraverse)
            {
                _curTraverseMgr.BuildClosedClosureSummaryCollection(_balanceViewModel.POB.Location, _balanceViewModel.POC.Location);
            }
            else
            {
                _curTraverseMgr.BuildOpenClosureSummaryCollection(_balanceViewModel.POB.Location, _balanceViewModel.POC.Location, ObserveDirection.Angle, ClosureDirection.Angle);
            }

            // Curve-based perimeter and area over POB, POE and POC. A null result leaves the
            // summaries exactly as the Build call above produced them.
            Tuple<double, double> curvePerimeterAndArea = _curTraverseMgr.CalculateCurveClosureSummary(_balanceViewModel.POB.Location, _balanceViewModel.POE.Location, _balanceViewModel.POC.Location);

            //Update the precision and perimteter here
            if (curvePerimeterAndArea != null)
            {
                double errorDist = double.NaN;
                // The first summary's formatted error distance is parsed back into a number. If
                // parsing fails the value stays NaN and nothing is appended. This step needs
                // ClosureSummaries to hold at least one entry after the Build call.
                if (!AeccCogoOpUtils.ParseDistance(_balanceViewModel.ClosureSummaries[0].ErrorDistance, ref errorDist))
                {
                    errorDist = double.NaN;
                }

                if (!double.IsNaN(errorDist))
                {
                    double curvePerimter = curvePerimeterAndArea.Item1;
                    _balanceViewModel.ClosureSummaries[0].Perimeter += " | " + AeccCogoOpUtils.FormatDistance(curvePerimeterAndArea.Item1);
                    // Precision is curve perimeter over error distance, printed with four
                    // decimals. For example, an error of 0.05 on a curve perimeter of 500 gives 1
                    // / (0.05 / 500) = 10000.0000. Each figure is appended after " | " to the
                    // existing text, so the first summary shows the line-based and curve-based
                    // values side by side.
                    _balanceViewModel.ClosureSummaries[0].Precision += " | " + string.Format("{0:0.0000}", 1.0 / (errorDist / curvePerimter));

                    // The curve area is appended only when it was computed, that is, when it is
                    // not NaN.
                    if (!double.IsNaN(curvePerimeterAndArea.Item2))
                    {
                        _balanceViewModel.ClosureSummaries[0].Area += " | " + AeccCogoOpUtils.FormatArea(curvePerimeterAndArea.Item2);
                    }
                }
            }

            // A single change notification after all edits lets the bound view pick up the
            // appended strings at once.
            _balanceViewModel.NotifyClosureSummariesChanged();
        }

        /// <summary>
        /// try parse to point, if successful returns a tuple,
        /// Item1 : Point2d, possible null;
        /// Item2 : name, possible empty string.
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private Tuple<AcGe.Point2d?, string> parsePoint(string txt)
        {
            // Text containing a comma is read as a coordinate pair and named by its formatted
            // northing and easting. Any other text is read as a point number, which must be a
            // valid cogo point; the raw text then becomes the name. Empty or unreadable input
            // returns a tuple whose point and name are both null.
            AcGe.Point2d? point = null;
            string name = null;
            if (!string.IsNullOrEmpty(txt))
            {
                if (txt.Contains(","))
                {
                    Point3d cogoPointLocation = new Point3d();
                    if (CogoTraverseMgr.ParseLocationFromString(txt, out cogoPointLocation))
                    {
                        // The parsed X and Y are used as they are, and FormatNorthingEasting gets
                        // them in the same order the picked-point path in POCButton_Click uses.
                        point = new AcGe.Point2d(cogoPointLocation.X, cogoPointLocation.Y);
                        name = AeccCogoOpUtils.FormatNorthingEasting(cogoPointLocation.X, cogoPointLocation.Y);
                    }
                }
                else
                {
                    uint pointNumber = 0;
                    if (CogoTraverseMgr.ParsePointNumberFromString(txt, out pointNumber) && pointNumber.CogoPoint_IsValidCogoPointNum())
                    {
                        double n = 0.0;
                        double e = 0.0;
                        if (pointNumber.CogoPoint_GetNorthEast(ref n, ref e))
                        {
                            // GetNorthEast yields northing first and easting second, so the two
                            // are swapped to build the point with easting as X and northing as Y.
                            point = new AcGe.Point2d(e, n); // x, y
                            name = string.Format("{0}", txt);
                        }
                    }
                }
            }
            return new Tuple<AcGe.Point2d?, string>(point, name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="poc"></param>
        private void UpdatePOC(AcGe.Point2d poc, string displayName)
        {
            // The new closure point is stored and results are recomputed before IsOpenTraverse is
            // set. A POC within 0.0001 of POB counts as closed. POB must already be set, because
            // its location is read here.
            if (_balanceViewModel != null)
            {
                _balanceViewModel.POC = new CogoPointInfo(displayName, poc);
                RefreshDataGridAfterInputChanged();

                _balanceViewModel.IsOpenTraverse = !poc.IsEqualTo(_balanceViewModel.POB.Location, new Tolerance(0.0001, 0.0001));

                _balanceViewModel.NotifyPropertyChanged_POC();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void POCButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing until a traverse with input results is loaded. The window hides while
            // the drawing prompt runs and is shown again whether or not a point was picked.
            if (_balanceViewModel == null || _balanceViewModel.InputResults.Count == 0)
            {
                return;
            }
            Hide();
            var pickedPoint = PickPointInDrawingArea(string.Format("\n{0}\n", Properties.Resources.STR_PICK_CLOSURE_POINT_LOCATION));
            Show();

            if (pickedPoint.HasValue)
            {
                AcGe.Point2d poc = pickedPoint.Value;

                // If a cogo point lies at the picked location, its name is shown, or its number
                // when it has no name; otherwise the formatted coordinates are shown. In both
                // cases the picked location, not the cogo point's location, becomes POC.
                var nearestNoramlizedPOC = CogoTraverseMgr.GetCogoPointByLocation(poc);
                if (nearestNoramlizedPOC != null)
                {
                    UpdatePOC(poc, string.IsNullOrEmpty(nearestNoramlizedPOC.PointName) ? nearestNoramlizedPOC.PointNumber.ToString() : nearestNoramlizedPOC.PointName);
                }
                else
                {
                    UpdatePOC(poc, AeccCogoOpUtils.FormatNorthingEasting(poc.X, poc.Y));
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="txt"></param>
        private void ProcessInputPOCText(string txt)
        {
            // Text equal to the current display name means nothing changed, so no recompute
            // happens. This keeps a focus loss that follows an Enter from doing the same work
            // twice.
            if (txt == _balanceViewModel.POC.DisplayName)
            {
                return;
            }

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Tuple<AcGe.Point2d?, string> pointSet = parsePoint(txt);
            AcGe.Point2d? point = pointSet.Item1;
            string name = pointSet.Item2;

            if (point.HasValue)
            {
                // A parsed point that matches a traverse input item within 0.0001 takes that
                // item's display name. Any other parsed point keeps the name parsePoint produced,
                // so unlike POB and POE, the closure point need not lie on the traverse.
                AdjustedResultViewModel traverseItemPOC = _curTraverseMgr.GetInputResultItem(point.Value, true, 0.0001);

                if (traverseItemPOC != null)
                {
                    UpdatePOC(point.Value, traverseItemPOC.GetCogoPointInfo().DisplayName);
                }
                else
                {
                    UpdatePOC(point.Value, name);
                }
            }
            else
            {
                // Unreadable text writes a command-line message that names the expected form: the
                // northing/easting text when the input contains a comma, the point-number text
                // otherwise. POC is left unchanged.
                doc.Editor.WriteMessage(string.Format("\n{0} {1}\n", Properties.Resources.STR_CLOSURE_POINT_IS_INVALID,
                        txt.Contains(",") ? Properties.Resources.STR_NE : Properties.Resources.STR_POINTNUMBER));
            }

            // The notification is raised whether parsing succeeded or failed; on success UpdatePOC
            // has already raised it once.
            if (_balanceViewModel != null)
            {
                _balanceViewModel.NotifyPropertyChanged_POC();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter is consumed only when a POC exists, because ProcessInputPOCText starts by
                // reading POC.DisplayName.
                if (_balanceViewModel.POC != null)
                {
                    e.Handled = true;
                    string txt = tbPointOfClosure.Text.Trim();
                    ProcessInputPOCText(txt);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POC_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_balanceViewModel.POC != null)
            {
                string txt = tbPointOfClosure.Text.Trim();
                ProcessInputPOCText(txt);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="trvsItem"></param>
        private void UpdatePOB(AdjustedResultViewModel trvsItem)
        {
            // SetSubSetStart makes trvsItem the first item of the working subset, and results are
            // recomputed only when it accepts. When it refuses, the message shown says the subset
            // would have fewer than three items. IsOpenTraverse is then set by comparing the item
            // with POC within 0.0001, so trvsItem and POC must both be set.
            if (_balanceViewModel != null)
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                if (_curTraverseMgr.SetSubSetStart(trvsItem))
                {
                    RefreshDataGridAfterInputChanged();
                }
                else
                {
                    doc.Editor.WriteMessage(string.Format("\n{0}\n", Properties.Resources.STR_SUBSET_HAS_LESS_THAN_3_ITEMS));
                }
                if (_balanceViewModel != null)
                {
                    _balanceViewModel.IsOpenTraverse = !trvsItem.LocationPoint2d.IsEqualTo(_balanceViewModel.POC.Location, new Tolerance(0.0001, 0.0001));
                    _balanceViewModel.NotifyPropertyChanged_POB();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void POBButton_Click(object sender, RoutedEventArgs e)
        {
            if (_balanceViewModel == null || _balanceViewModel.InputResults.Count == 0)
            {
                return;
            }
            Hide();
            var pickedPoint = PickPointInDrawingArea(string.Format("\n{0}\n", Properties.Resources.STR_PICK_LOCATION_FOR_START_POINT));
            Show();

            if (pickedPoint.HasValue)
            {
                // The traverse input item nearest the pick is taken, so no exact hit is required.
                // ValidateInput then reconciles that item's label with any cogo point at its
                // location before it becomes POB.
                AdjustedResultViewModel traverseItem = _curTraverseMgr.GetNearestInputResultItem(pickedPoint.Value, true);
                if(traverseItem != null) ValidateInput(traverseItem);
                UpdatePOB(traverseItem);
            }
        }

        /// <summary>
        /// Synchronizes the item's point name and location with the cogo point found at its location.
        /// </summary>
        /// <param name="trvsItem"></param>
        private static void ValidateInput(AdjustedResultViewModel trvsItem)
        {
            // There are four outcomes. An unlabeled item takes the cogo point's name, or its
            // number when unnamed, and moves to that point's exact location. A labeled item whose
            // label differs, or whose X or Y is more than 1e-6 away, loses its label. An item with
            // a matching label and location is left alone. With no cogo point at the location, the
            // label is cleared.
            CogoPoint cogoPoint = CogoTraverseMgr.GetCogoPointByLocation(trvsItem.LocationPoint2d);
            if (cogoPoint != null)
            {
                string pointNumOrName = string.IsNullOrEmpty(cogoPoint.PointName) ? cogoPoint.PointNumber.ToString() : cogoPoint.PointName;
                if (string.IsNullOrEmpty(trvsItem.seIoPointNumOrName))
                {
                    trvsItem.seIoPointNumOrName = pointNumOrName;
                    trvsItem.LocationPoint2d = new AcGe.Point2d(cogoPoint.Location.X, cogoPoint.Location.Y);
                }
                else if (pointNumOrName != trvsItem.seIoPointNumOrName
                    || Math.Abs(cogoPoint.Location.X - trvsItem.LocationPoint2d.X) > 1e-6
                    || Math.Abs(cogoPoint.Location.Y - trvsItem.LocationPoint2d.Y) > 1e-6)
                {
                    trvsItem.seIoPointNumOrName = string.Empty;
                }
            }
            else
            {
                trvsItem.seIoPointNumOrName = string.Empty;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="txt"></param>
        private void ProcessInputPOBText(string txt)
        {
            // POB must be a point of the traverse. A parsed location that matches no input item
            // within 0.0001 is rejected with a message, and so is text parsePoint cannot read. The
            // name from parsePoint is not used; UpdatePOB works from the matched item.
            if (txt == _balanceViewModel.POB.DisplayName)
            {
                return;
            }

            Tuple<AcGe.Point2d?, string> pointSet = parsePoint(txt);
            AcGe.Point2d? point = pointSet.Item1;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            if (point.HasValue)
            {
                AdjustedResultViewModel traverseItem = _curTraverseMgr.GetInputResultItem(point.Value, true, 0.0001);

                if (traverseItem != null)
                {
                    UpdatePOB(traverseItem);
                }
                else
                {
                    doc.Editor.WriteMessage(string.Format("\n{0}\n", Autodesk.Civil.UiCogo.Properties.Resources.STR_START_POINT_NOT_IN_TRAVERSE));
                }

            }
            else
            {
                doc.Editor.WriteMessage(string.Format("\n{0} {1}\n", Properties.Resources.STR_START_POINT_IS_INVALID,
                        txt.Contains(",") ? Properties.Resources.STR_NE : Properties.Resources.STR_POINTNUMBER));
            }

            if (_balanceViewModel != null)
            {
                _balanceViewModel.NotifyPropertyChanged_POB();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POB_KeyDown(object sender, KeyEventArgs e)
        {
            // ProcessInputPOBText reads POB.DisplayName first, so POB must be set whenever Enter
            // reaches this handler.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                string txt = tbPointOfBeginning.Text.Trim();
                ProcessInputPOBText(txt);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POB_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus runs the same processing as Enter; the early return on unchanged text
            // keeps it from recomputing when nothing changed.
            string txt = tbPointOfBeginning.Text.Trim();
            ProcessInputPOBText(txt);
        }

        /// <summary>
        /// Works like UpdatePOB but moves the end of the subset through SetSubSetEnd.
        /// IsOpenTraverse is not touched, because in this window openness depends only on POB and
        /// POC.
        /// </summary>
        private void UpdatePOE(AdjustedResultViewModel trvsItem)
        {
            if (_balanceViewModel != null)
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                if (_curTraverseMgr.SetSubSetEnd(trvsItem))
                {
                    RefreshDataGridAfterInputChanged();
                }
                else
                {
                    doc.Editor.WriteMessage(string.Format("\n{0}\n", Properties.Resources.STR_SUBSET_HAS_LESS_THAN_3_ITEMS));
                }
                _balanceViewModel.NotifyPropertyChanged_POE();
            }
        }

        /// <summary>
        /// Same flow as POBButton_Click: hide, pick, show, take the nearest input item, reconcile
        /// it with any cogo point, then set it as the subset end.
        /// </summary>
        private void POEButton_Click(object sender, RoutedEventArgs e)
        {
            if (_balanceViewModel == null || _balanceViewModel.InputResults.Count == 0)
            {
                return;
            }
            Hide();
            var pickedPoint = PickPointInDrawingArea(string.Format("\n{0}\n", Properties.Resources.STR_PICK_LOCATION_FOR_END_POINT));
            Show();

            if (pickedPoint.HasValue)
            {
                AdjustedResultViewModel traverseItem = _curTraverseMgr.GetNearestInputResultItem(pickedPoint.Value, true);
                if (traverseItem != null) ValidateInput(traverseItem);
                UpdatePOE(traverseItem);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="txt"></param>
        private void ProcessInputPOEText(string txt)
        {
            // Same rules as ProcessInputPOBText. The end point must match a traverse input item
            // within 0.0001, or a message is written and POE stays unchanged.
            if (txt == _balanceViewModel.POE.DisplayName)
            {
                return;
            }

            Tuple<AcGe.Point2d?, string> pointSet = parsePoint(txt);
            AcGe.Point2d? point = pointSet.Item1;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (point.HasValue)
            {
                AdjustedResultViewModel traverseItem = _curTraverseMgr.GetInputResultItem(point.Value, true, 0.0001);
                if (traverseItem != null)
                {
                    UpdatePOE(traverseItem);
                }
                else
                {
                    doc.Editor.WriteMessage(string.Format("\n{0}\n", Properties.Resources.STR_END_POINT_NOT_IN_TRAVERSE));
                }
            }
            else
            {
                doc.Editor.WriteMessage(string.Format("\n{0} {1}\n", Properties.Resources.STR_END_POINT_IS_INVALID,
                        txt.Contains(",") ? Properties.Resources.STR_NE : Properties.Resources.STR_POINTNUMBER));
            }

            if (_balanceViewModel != null)
            {
                _balanceViewModel.NotifyPropertyChanged_POE();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POE_KeyDown(object sender, KeyEventArgs e)
        {
            // ProcessInputPOEText reads POE.DisplayName first, so POE must be set whenever Enter
            // reaches this handler.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                string txt = tbPointOfEnding.Text.Trim();
                ProcessInputPOEText(txt);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void POE_LostFocus(object sender, RoutedEventArgs e)
        {
            string txt = tbPointOfEnding.Text.Trim();
            ProcessInputPOEText(txt);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="txt"></param>
        private void ProcessInputObservedDirectionText(string txt)
        {
            // The value is read from tbObservedDirection itself; both callers pass that same
            // trimmed text. Text equal to the current display name returns at once.
            string text = tbObservedDirection.Text.Trim();
            if (text == _balanceViewModel.ObservedDirection.DisplayName)
            {
                return;
            }

            double direction = 0.0;
            // On a successful parse, the raw text is kept as the display name together with the
            // parsed angle, and results are recomputed. On failure a message is written and the
            // stored direction is left unchanged.
            if (DirectionStringParser.TryParse(text, out direction))
            {
                // SetDataContext keeps DataContext equal to _balanceViewModel, so this cast
                // reaches the same view model.
                BalanceViewModel viewModel = (BalanceViewModel)this.DataContext;
                viewModel.ObservedDirection = new CogoDirectionInfo(text, direction);
                RefreshDataGridAfterInputChanged();
            }
            else
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                doc.Editor.WriteMessage(string.Format("\n{0}\n", Properties.Resources.STR_OBSERVED_DIRECTION_VALUE_INVALID));
            }

            // The notification is raised on success and on failure alike.
            _balanceViewModel.NotifyPropertyChanged_ObservedDirection();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ObservedDirection_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                ProcessInputObservedDirectionText(tbObservedDirection.Text.Trim());
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ObservedDirection_LostFocus(object sender, RoutedEventArgs e)
        {
            string txt = tbObservedDirection.Text.Trim();
            ProcessInputObservedDirectionText(txt);
        }

        /// <summary>
        /// The angle comes from an AutoCAD angle prompt, and ToACADBearing formats it as the
        /// display text. There is no guard for an empty traverse here, so if POB or POC is missing
        /// the recompute resets the window.
        /// </summary>
        private void ObservedDirectionButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            var pickedDirection = PickDirectionInDrawingArea(Properties.Resources.STR_PICK_A_DIRECTION);
            Show();

            if (pickedDirection.HasValue)
            {
                BalanceViewModel viewModel = (BalanceViewModel)this.DataContext;
                double direction = pickedDirection.Value;
                viewModel.ObservedDirection = new CogoDirectionInfo(direction.ToACADBearing(), direction);
                RefreshDataGridAfterInputChanged();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="txt"></param>
        private void ProcessInputClosureDirectionText(string txt)
        {
            // Mirrors the observed-direction handler for the closure direction, using the same
            // parser, display rule and notification.
            string text = tbClosureDirection.Text.Trim();
            if (text == _balanceViewModel.ClosureDirection.DisplayName)
            {
                return;
            }

            double direction = 0.0;
            if (DirectionStringParser.TryParse(text, out direction))
            {
                BalanceViewModel viewModel = (BalanceViewModel)this.DataContext;
                viewModel.ClosureDirection = new CogoDirectionInfo(text, direction);
                RefreshDataGridAfterInputChanged();
            }
            else
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                doc.Editor.WriteMessage(string.Format("\n{0}\n", Properties.Resources.STR_CLOSURE_DIRECTION_VALUE_INVALID));
            }
            _balanceViewModel.NotifyPropertyChanged_ClosureDirection();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClosureDirection_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                ProcessInputClosureDirectionText(tbClosureDirection.Text.Trim());
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClosureDirection_LostFocus(object sender, RoutedEventArgs e)
        {
            string txt = tbClosureDirection.Text.Trim();
            ProcessInputClosureDirectionText(txt);
        }

        /// <summary>
        /// Mirrors ObservedDirectionButton_Click but stores the picked angle as the closure
        /// direction.
        /// </summary>
        private void ClosureDirectionButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            var pickedDirection = PickDirectionInDrawingArea(Properties.Resources.STR_PICK_A_DIRECTION);
            Show();

            if (pickedDirection.HasValue)
            {
                BalanceViewModel viewModel = (BalanceViewModel)this.DataContext;
                double direction = pickedDirection.Value;
                viewModel.ClosureDirection = new CogoDirectionInfo(direction.ToACADBearing(), direction);
                RefreshDataGridAfterInputChanged();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        WinForms.DataGridView _dataGridView
        {
            // Typed access to the WinForms DataGridView field dataGrid, which every grid operation
            // in the window goes through.
            get
            {
                return dataGrid;
            }
        }

        /// <summary>
        /// To trigger transient entity updates
        /// </summary>
        public void NotifyPreviewUpdate()
        {
            // The preview is rebuilt from the whole view model state. SetdataGridData calls this
            // first, so every grid refresh also refreshes the transient drawing preview.
            if (_balanceViewModel != null)
            {
                _balanceViewModel.adjustPreview.UpdatePreview(_balanceViewModel);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="adjustedResults"></param>
        void SetdataGridData(ObservableCollection<AdjustedResultViewModel> adjustedResults)
        {
            // The grid is rebuilt from scratch on every call: the preview is updated, a new table
            // with twelve text columns gets one row per result, a copy of it is bound to the grid,
            // fixed read-only single-cell styling is applied, and AutoSizeDataGrid colors the
            // rows. Passing null gives an empty table and disables Apply.
            if (_dataGridView == null) return;
            NotifyPreviewUpdate();
            dataSet_1 = new DataSet();
            dataSet_2 = new DataSet();

            DataTable tbl_main = new DataTable(Name_TableName);
            tbl_main.Columns.Add(Name_Row_Side);
            tbl_main.Columns.Add(Name_Row_Method);
            tbl_main.Columns.Add(Name_Row_OccupiedPoint);
            tbl_main.Columns.Add(Name_Row_EndingPoint);
            tbl_main.Columns.Add(Name_Row_Northing);
            tbl_main.Columns.Add(Name_Row_Easting);
            tbl_main.Columns.Add(Name_Row_Bearing);
            tbl_main.Columns.Add(Name_Row_Distance);
            tbl_main.Columns.Add(Name_Row_DeltaX);
            tbl_main.Columns.Add(Name_Row_DeltaY);
            tbl_main.Columns.Add(Name_Row_DeltaAngle);
            tbl_main.Columns.Add(Name_Row_DeltaDistance);

            if (adjustedResults != null)
            {
                
                //add data
                foreach (AdjustedResultViewModel result in adjustedResults)
                {
                    AddRowToTable(tbl_main, result);
                }
            }

            dataSet_1.Tables.Add(tbl_main);
            // The grid binds to the copy produced by DefaultView.ToTable(), not to the table held
            // in dataSet_1.
            dataSet_2.Tables.Add(dataSet_1.Tables[Name_TableName].DefaultView.ToTable());

            _dataGridView.BorderStyle = WinForms.BorderStyle.None;
            // The WPF system control brush color is converted to a WinForms color, so the grid
            // background matches the surrounding WPF window.
            _dataGridView.BackgroundColor = SystemColors.ControlBrush.Color.ToWinformColor();
            _dataGridView.DataSource = dataSet_2;
            _dataGridView.DataMember = Name_TableName;
            _dataGridView.MultiSelect = false;
            _dataGridView.AllowUserToResizeRows = false;
            _dataGridView.ReadOnly = true;
            _dataGridView.SelectionMode = WinForms.DataGridViewSelectionMode.CellSelect;
            _dataGridView.ColumnHeadersHeightSizeMode = WinForms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // Has to run after DataSource and DataMember are set, because it indexes Columns 0 to
            // 11 and walks the rows the binding generated.
            AutoSizeDataGrid();
  

            _dataGridView.Update();
            _dataGridView.Refresh();

            if (adjustedResults != null)
            {
                // Apply is enabled only when at least one result row exists.
                _balanceViewModel.CanApply = adjustedResults.Count > 0;
            }
            else
            {
                _balanceViewModel.CanApply = false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tbl_main"></param>
        /// <param name="result"></param>
        private void AddRowToTable(DataTable tbl_main, AdjustedResultViewModel result)
        {
            // Values are written by position, so the order of properties here must match the
            // column order added in SetdataGridData.
            var row = tbl_main.NewRow();
            int i = 0;
            row[i++] = result.SideAndType;
            Utils.WriteLog("AddRowToTable result.SideAndType:" + result.SideAndType);

            row[i++] = result.Method;
            Utils.WriteLog("result.Method:" + result.Method);
            row[i++] = result.OccupiedPoint;            
            row[i++] = result.EndingPoint;
            row[i++] = result.Northing;
            row[i++] = result.Easting;
            row[i++] = result.Bearing;
            row[i++] = result.Distance;
            row[i++] = result.DeltaX;
            row[i++] = result.DeltaY;
            row[i++] = result.DeltaAngle;
            Utils.WriteLog("result.DeltaAngle:" + result.DeltaAngle);
            row[i++] = result.DeltaDistance;
            tbl_main.Rows.Add(row);
        }

        /// <summary>
        /// 
        /// </summary>
        private void AutoSizeDataGrid()
        {
            // Columns 0 to 3 are centered, and columns 4, 5 and 7 to 11 are right-aligned; column
            // 6 keeps the grid's default alignment.
            _dataGridView.AutoSizeColumnsMode = WinForms.DataGridViewAutoSizeColumnsMode.Fill;

            _dataGridView.Columns[0].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleCenter;
            _dataGridView.Columns[1].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleCenter;
            _dataGridView.Columns[2].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleCenter;
            _dataGridView.Columns[3].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleCenter;
            _dataGridView.Columns[4].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[5].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[7].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[8].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[9].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[10].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;
            _dataGridView.Columns[11].DefaultCellStyle.Alignment = WinForms.DataGridViewContentAlignment.MiddleRight;

            BalanceViewModel balanceViewModel = this.DataContext as BalanceViewModel;

            // Rows are read in groups: a first row, then an angular-balance row when angular
            // balance is on, then one row per included adjust option. columnSet counts the rows in
            // a group, and the dictionary maps a row's position in its group to that option's
            // index in AdjustOptions. For example, with angular balance on and options 0 and 2
            // included, columnSet ends at 4 and the map is {2→0, 3→2}.
            Dictionary<int, int> colIndexToAdjustOptionsIndex = new Dictionary<int, int>();
    
            int columnSet = 1;
            if (_balanceViewModel.IsAngularBalance)
            {
                columnSet++;
            }
            int columnOption = 0;
            foreach (var option in _balanceViewModel.AdjustOptionData.AdjustOptions)
            {
                if (option.Included)
                {
                    colIndexToAdjustOptionsIndex.Add(columnSet, columnOption);
                    columnSet++;
                }
                columnOption++;
            }

            // subsetEnd is derived from the total count of input results, not from the point of
            // ending.
            int subsetStart = balanceViewModel.CogoTraverseManager.SubsetStartIndex;
            int subsetEnd = balanceViewModel.CogoTraverseManager.InputResults.Count() - 1;

            int rowCount = 0;
            int colCount = 0;
            // mulNum is the last row that can be colored: subsetStart + (subsetEnd − subsetStart)
            // × columnSet. For example, subsetStart 1, five input results (subsetEnd 4) and
            // columnSet 4 give 1 + 3 × 4 = 13, so rows 2 to 13 can be colored.
            int mulNum = subsetStart + (subsetEnd - subsetStart) * columnSet;

            foreach (WinForms.DataGridViewRow row in _dataGridView.Rows)
            {
                // Rows up to and including subsetStart are skipped and never counted. Grouping
                // starts at row subsetStart + 1 with position 0, and position returns to 0 after
                // every columnSet rows.
                if (rowCount > subsetStart)
                {
                    // Every row after the first in a group has its first cell blanked, colored or
                    // not, so each side label appears only once per group.
                    if (colCount != 0)
                    {
                        //set style
                        if (rowCount <= mulNum)
                        {
                            System.Drawing.Color tempColor = row.Cells[0].Style.BackColor;
                            // Within a group, position 1 takes AngularColor when angular balance
                            // is on. Every other nonzero position takes the color of the adjust
                            // option the map gives for it.
                            if (_balanceViewModel.IsAngularBalance && colCount == 1)
                            {
                                row.DefaultCellStyle.BackColor = balanceViewModel.AdjustOptionData.AngularColor.ToWinformColor();
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = balanceViewModel.AdjustOptionData.AdjustOptions[colIndexToAdjustOptionsIndex[colCount]].Color.ToWinformColor();
                            }
                        }
                        //set value
                        row.Cells[0].Value = "";
                    }
                    colCount++;
                    if (colCount >= columnSet)
                    {
                        colCount = 0;
                    }
                }
                rowCount++;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAppliedAdjustmentMenu_Click(Object sender, RoutedEventArgs e)
        {
            // A report of the applied adjustment only: header, traverse data, the closure
            // summaries for input and the selected adjustment, and only the rows for input,
            // angular balance and the selected rule. It requires a selected adjustment result.
            if (_balanceViewModel.SelectedCogoAdjustResults == null)
            {
                return;
            }
            AdjustmentReport report = new AdjustmentReport();
            CreateReportHeader(report);
            CreateTraverseData(report);
            CreateAppliedClosureSummaryData(report);
            CreateAppliedAdjustmentData(report);
            CreateImageAndReport(report);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAvailableAjustmentsMenu_Click(Object sender, RoutedEventArgs e)
        {
            // Same sequence as the applied export, but all closure summaries and all result rows
            // go into the report, so every computed adjustment appears.
            if (_balanceViewModel.SelectedCogoAdjustResults == null)
            {
                return;
            }
            AdjustmentReport report = new AdjustmentReport();
            CreateReportHeader(report);
            CreateTraverseData(report);
            CreateAvailableClosureSummaryData(report);
            CreateAvailableAdjustmentData(report);
            CreateImageAndReport(report);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateReportHeader(AdjustmentReport report)
        {
            //Get the setting of text item from XML
            ToolBoxSettingParse toolboxSetting = new ToolBoxSettingParse();
            // Client and owner details for the report header are read from the toolbox settings
            // using the section and key constants above.
            report.ClientContact = toolboxSetting.GetSettingValue(CLIENT, CONTACT);
            report.ClientCompany = toolboxSetting.GetSettingValue(CLIENT, COMPANY);
            report.ClientAddress1 = toolboxSetting.GetSettingValue(CLIENT, ADDRESS1);
            report.OwnerPreparer = toolboxSetting.GetSettingValue(OWNER, PREPARER);
            report.OwnerCompany = toolboxSetting.GetSettingValue(OWNER, COMPANY);
            report.OwnerAddress1 = toolboxSetting.GetSettingValue(OWNER, ADDRESS1);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateTraverseData(AdjustmentReport report)
        {
            // Only the file name of the loaded traverse goes into the report, without its folder.
            // Backsight and closure directions are included only when angular balance is on.
            report.TraverseFile = Path.GetFileName(tbSelectedContent.Text);
            report.AdjustmentMethod = _balanceViewModel.SelectedCogoAdjustResults.AdjustRuleName;
            report.StartPt = _balanceViewModel.POB.DisplayName;
            report.EndPt = _balanceViewModel.POE.DisplayName;
            report.IsAngularBalance = _balanceViewModel.IsAngularBalance;
            report.POC = _balanceViewModel.POC.DisplayName;
            if (_balanceViewModel.IsAngularBalance)
            {
                report.BacksightDirection = _balanceViewModel.ObservedDirection.DisplayName;
                report.ClosureDirection = _balanceViewModel.ClosureDirection.DisplayName;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateAppliedClosureSummaryData(AdjustmentReport report)
        {
            // The manager's summaries are taken in this layout: index 0 is the first summary,
            // index 1 is the angular-balance input closure when angular balance is on, then one
            // entry per adjustment. The selected adjustment is at AdjustmentsSelectedIndex + 1,
            // plus one more with angular balance. For example, selected index 2 with angular
            // balance takes index 1 and then index 4. A missing entry ends the list early.
            if (_curTraverseMgr.ClosureSummaries.Count == 0)
            {
                return;
            }

            report.ClosureSummaries.Add(_curTraverseMgr.ClosureSummaries[0]);

            if (_curTraverseMgr.ClosureSummaries.Count == 1)
            {
                return; //none
            }

            int index = _balanceViewModel.AdjustmentsSelectedIndex + 1;
            //For angular balance, input closures will be in index 1
            if (_balanceViewModel.IsAngularBalance)
            {
                report.ClosureSummaries.Add(_curTraverseMgr.ClosureSummaries[1]);
                index++;
            }

            if (_curTraverseMgr.ClosureSummaries.Count <= index)
            {
                return;
            }

            report.ClosureSummaries.Add(_curTraverseMgr.ClosureSummaries[index]);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateAvailableClosureSummaryData(AdjustmentReport report)
        {
            // Every closure summary computed by the traverse manager goes into the report.
            report.ClosureSummaries = _curTraverseMgr.ClosureSummaries;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateAppliedAdjustmentData(AdjustmentReport report)
        {
            // Rows are chosen by their Method text: input rows, angular-balance rows, and rows
            // whose method equals the rule name at the selected index of AdjustmentsSelected. That
            // index must be valid.
            string selectedAdjustRule = _balanceViewModel.AdjustmentsSelected[_balanceViewModel.AdjustmentsSelectedIndex];
            foreach (AdjustedResultViewModel item in _curTraverseMgr.InputAndAdjustedResults)
            {
                if (item.Method == Properties.Resources.STR_INPUT || item.Method == Properties.Resources.STR_ANGULARBALANCE || item.Method == selectedAdjustRule) 
                {
                    report.InputAndAdjustedResults.Add(item);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="report"></param>
        private void CreateAvailableAdjustmentData(AdjustmentReport report)
        {
            // All input and adjusted rows go into the report.
            report.InputAndAdjustedResults = _curTraverseMgr.InputAndAdjustedResults;
        }

        private void CreateImageAndReport(AdjustmentReport report)
        {
            // Asks for the report path. The preview image is written next to it with the same base
            // name and a .bmp extension, or with a "(n)" suffix when that bitmap already exists.
            // For example, choosing rep.pdf while rep.bmp exists writes rep(1).bmp and records
            // "rep(1).bmp" as TraverseImageName.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(tbSelectedContent.Text);
            dlg.Title = Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DIALOG_TITLE;
            dlg.FileName = "adjustmentReport";
            dlg.Filter = Properties.Resources.STR_REPORT_DIALOG_FILTER;
            bool? dlgresult = dlg.ShowDialog();

            if (dlgresult == true)
            {
                string fileName = dlg.FileName;
                string reportName = Path.GetFileNameWithoutExtension(fileName);
                string reportPath = Path.GetDirectoryName(fileName) + "\\" + reportName + ".bmp";
                if (File.Exists(reportPath))
                {
                    reportPath = NotExistingFileName(reportPath);
                }
                //export image
                if (balanceViewModel != null)
                {
                    // The image export is given the chosen bitmap path without its extension.
                    string exportimageName = Path.GetDirectoryName(reportPath) + "\\" + Path.GetFileNameWithoutExtension(reportPath);
                    balanceViewModel.adjustPreview.ExportTransientEntitiesToImage(_balanceViewModel, exportimageName);
                }
                report.TraverseImageName = Path.GetFileName(reportPath);

                //get the extension of the file
                string fileExtension = System.IO.Path.GetExtension(fileName).ToLower();

                // The extension is lowercased and stripped of its dot, so "HTML" and "html" both
                // match. Any other extension writes no report, although the image has already been
                // exported at this point.
                fileExtension = fileExtension.TrimStart('.');
                fileExtension = fileExtension.TrimEnd();
                switch (fileExtension)
                {
                    case "html":
                        try {
                            // TransformText renders the report as HTML, which is written straight
                            // to the chosen file. Any failure shows the exception message in a
                            // message box.
                            string myResults = report.TransformText();
                            File.WriteAllText(fileName, myResults);
                        }
                        catch(Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        break;
                    case "pdf":
                        //convert html to  PDF
                        try
                        {
                            // A PDF is made by writing the HTML to tmp.html in the target folder,
                            // converting that file with PdfConverter to the chosen path, and then
                            // deleting it. Any existing tmp.html in that folder is overwritten.
                            string tmpFileName = Path.Combine(Path.GetDirectoryName(fileName), "tmp.html");
                            String myResults = report.TransformText();
                            File.WriteAllText(tmpFileName, myResults);

                            PdfConverter converter = new PdfConverter();

                            converter.LicenseKey = DecryptString("");
                            // convert simple HTML file to PDF document and save it to the filesystem
                            converter.SavePdfFromHtmlFileToFile(tmpFileName, fileName);

                            //delete tmp file
                            File.Delete(tmpFileName);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string DecryptString(string value)
        {
            // Base64-decodes the key and IV constants and the input, runs the input bytes through
            // a DES decryptor via a CryptoStream that writes into memory, and reads the result as
            // UTF-8. FlushFinalBlock processes the last block and removes padding. Invalid Base64
            // or bad padding throws, and the PDF export's catch block reports it.
            DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();

            //Transforms the specified region of the specified byte array. 
            ICryptoTransform desTransform = dsp.CreateDecryptor(
            Convert.FromBase64String(CKEY),
            Convert.FromBase64String(CIV));

            byte[] inputByteArray = Convert.FromBase64String(value);//Base64位解碼
            MemoryStream msDecrypt = new MemoryStream();
            //Defines a stream that links data streams to cryptographic transformations.
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, desTransform, CryptoStreamMode.Write);
            csDecrypt.Write(inputByteArray, 0, inputByteArray.Length);
            csDecrypt.FlushFinalBlock();
            csDecrypt.Close();
            //Converts the specified array of Unicode characters into its UTF-8 byte encoded representation.
            return Encoding.UTF8.GetString(msDecrypt.ToArray());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveTraverseButton_Click(object sender, RoutedEventArgs e)
        {
            // A left click opens the button's context menu below the button. sender must be a
            // Button that has a ContextMenu.
            Button btn = sender as Button;
            btn.ContextMenu.IsEnabled = true;
            btn.ContextMenu.PlacementTarget = btn;
            btn.ContextMenu.Placement = PlacementMode.Bottom;
            btn.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdjustOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no view model is bound. The current rule selection is handed to
            // the options dialog, whose DataContext is the view model's AdjustOptionData.
            BalanceViewModel vm = this.DataContext as BalanceViewModel;
            if (vm == null)
            {
                return;
            }
            
            string adjustmentRuleToSaveSelect = 
                cmbAdjustmentRules.SelectedValue as string;

            AdjustOptionWindow dlg = new AdjustOptionWindow(adjustmentRuleToSaveSelect);
            dlg.Owner = this;
            dlg.DataContext = vm.AdjustOptionData;

            // Shown through AutoCAD's ShowModalWindow with this window as owner. Only an OK result
            // leads to UpdateFromSettings.
            bool? dlgOk = Acap.Core.Application.ShowModalWindow(dlg);
            if (dlgOk == true)
            {
                bool oldIsAtPISet = vm.AdjustOptionData.IsAtPISet;
                bool oldIsExtendToPI = vm.AdjustOptionData.IsExtendToPI;
                adjustmentRuleToSaveSelect = cmbAdjustmentRules.SelectedValue as string;
                UpdateFromSettings(oldIsAtPISet, oldIsExtendToPI, ref adjustmentRuleToSaveSelect);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="oldIsAtPISet"></param>
        /// <param name="oldIsExtendToPI"></param>
        /// <param name="oldSelectedRuleName"></param>
        internal void UpdateFromSettings(bool oldIsAtPISet, bool oldIsExtendToPI, ref string oldSelectedRuleName)
        {
            // Refreshes the rule list, asks AdjustOptionData for the rule name to select in place
            // of the old one, returns that name through the ref argument and selects it in the
            // combo box. If either PI flag differs from the old value passed in, the curve
            // parameters are reset and the file is reloaded; otherwise results are only
            // recomputed.
            _balanceViewModel.NotifyPropertyChanged_AdjustmentsSelected();
            string ruleNameOutput = _balanceViewModel.AdjustOptionData.GetNewSelectedRuleName(oldSelectedRuleName);
            oldSelectedRuleName = ruleNameOutput;
            cmbAdjustmentRules.SelectedValue = ruleNameOutput;

            if (oldIsAtPISet != _balanceViewModel.AdjustOptionData.IsAtPISet
                || oldIsExtendToPI != _balanceViewModel.AdjustOptionData.IsExtendToPI)
            {
                // Point2d is a value type, so these copies keep the old POB and POE locations
                // through the reload.
                var oldPOB = _balanceViewModel.POB.Location;
                var oldPOE = _balanceViewModel.POE.Location;

                _balanceViewModel.ResetAdjustCurveParameters();

                // If the file is missing or fails to load, nothing is recomputed and the grid
                // keeps its previous contents.
                if (System.IO.File.Exists(tbSelectedContent.Text) &&
                    _curTraverseMgr.LoadTrv2FileAndBuildInputResults(tbSelectedContent.Text))
                {
                    _balanceViewModel.IsOpenTraverse = !oldPOB.IsEqualTo(_balanceViewModel.POC.Location, new Tolerance(0.0001, 0.0001));

                    // The old POB and POE are matched within 0.0001 in the reloaded traverse; if
                    // that fails, the subset falls back to ResetSubset.
                    if (!_curTraverseMgr.SetSubSet(oldPOB, oldPOE, 0.0001))
                    {
                        _curTraverseMgr.ResetSubset();
                    }

                    RefreshDataGridAfterInputChanged();
                }
            }
            else
            {
                RefreshDataGridAfterInputChanged();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            // Filter index 1 selects the first pair in trv2AndAllFileFilter, which is the .trv2
            // entry. The dialog accepts only files that exist.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = trv2AndAllFileFilter;
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;
            dlg.FilterIndex = 1; // Set the first file filter as default one
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                string fileName = dlg.FileName;
                UpdateUIWithFileNameChange(fileName);
            }
        }

        /// <summary>
        /// Null when no view model exists; callers that can run before a load have to check for
        /// that.
        /// </summary>
        private CogoTraverseMgr _curTraverseMgr 
        {
            get
            { 
                if (_balanceViewModel != null)
                {
                    return _balanceViewModel.CogoTraverseManager;
                }
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        public bool UpdateUIWithFileNameChange(string filePath)
        {
            // A fresh traverse manager is always created first and the path is shown, even if the
            // file does not exist. After a successful load, each subset point is validated, POC
            // defaults to the first subset item, and results and closure summary are built before
            // the view model is rebound and the grid filled. A failed load resets the window, and
            // exceptions are logged and return false.
            try
            {
                this._balanceViewModel.NewCogoTraverseMgr();
                this.tbSelectedContent.Text = filePath;
                if (!System.IO.File.Exists(filePath))
                {
                    return false;
                }
                if (_curTraverseMgr.LoadTrv2FileAndBuildInputResults(filePath))
                {
                    var subset = _curTraverseMgr.SubSetInputResults;
                    if (subset != null && subset.Any())
                    {
                        foreach (var item in _curTraverseMgr.SubSetInputResults)
                        {
                            _balanceViewModel.ValidateCogoPoint(item);
                        }
                        AdjustedResultViewModel traverseItemPOC = _curTraverseMgr.SubSetInputResults.First();
                        // The first subset item becomes the point of closure.
                        this._balanceViewModel.POC = traverseItemPOC.GetCogoPointInfo();

                        var POB = _balanceViewModel.POB.Location;
                        var POC = _balanceViewModel.POC.Location;
                        _curTraverseMgr.BuildAdjustedResultsCollection(IsAngularBalance, POB, POC, ObserveDirection.Angle, ClosureDirection.Angle, _balanceViewModel.AdjustOptionData);
                        BuildClosureSummary();
                    }
                    else
                    {
                        // With an empty subset POC is null, so later calls to
                        // RefreshDataGridAfterInputChanged fall through to Reset.
                        _balanceViewModel.POC = null;
                    }

                    _balanceViewModel.TraverseSource = filePath;
                    // Rebinding also registers the view model with BalanceViewModelMgr for the
                    // active document.
                    SetDataContext(_balanceViewModel);

                    SetdataGridData(_curTraverseMgr.InputAndAdjustedResults);
                    _balanceViewModel.NotifyPropertyChanged_All();
                    return true;
                }
                _balanceViewModel.TraverseSource = filePath;
                Reset();

                return false;
            }
            catch (System.Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }

            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        private void Reset()
        {
            // Clears the preview of the current view model, then binds a new, empty view model
            // with its own traverse manager. Emptying the grid afterwards also disables Apply.
            balanceViewModel.adjustPreview.ClearPreview();
            //Ensure that POB and POE textboxes are not disabled. Also, the POB value is properly
            //set to null. This is required when you selected a empty trv file (but valid trv file).
            this.SetDataContext(new BalanceViewModel(this));
            this.SetdataGridData(null);
            this.UpdateLayout();
        }

        private AcGe.Point2d GetPointOfClosure()
        {
            AcGe.Point2d value = new AcGe.Point2d();
            return value;
        }

        private AcGe.Point2d GetPointOfBeginning()
        {
            AcGe.Point2d value = new AcGe.Point2d();
            return value;
        }

        /// <summary>
        /// Index of the selected adjustment, read straight from the view model; a negative value
        /// means nothing is selected.
        /// </summary>
        private int _applyRuleIndex
        {
            get
            {
                return _balanceViewModel.AdjustmentsSelectedIndex;
            }
        }

        private string trv2Filter
        {
            get
            {
                // A single "description (*.trv2)|*.trv2" pair. The Apply save dialog uses it
                // alone, and the open dialog uses it as its first entry.
                return string.Format("{0} ({1})|{1}", Properties.Resources.FILE_DLG_FILTER_TRV2, "*.trv2");
            }
        }

        private string trv2AndAllFileFilter
        {
            get
            {
                // The trv2 filter comes first, then all files, giving "<trv2 text>
                // (*.trv2)|*.trv2|<all files text> (*.*)|*.*".
                return string.Format("{2}|{0} ({1})|{1}", Properties.Resources.STR_TRAVERSE_SELECTION_DIALOG_FILTER_ALLFILES, "*.*", trv2Filter);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyAdjustButton_Click(object sender, RoutedEventArgs e)
        {
            // Returns silently when there is no manager, no adjusted results, or a selected index
            // past the end. A message is shown when no adjustment is listed or when none is
            // selected (negative index).
            if (_curTraverseMgr == null)
            {
                return;
            }
            List<CogoAdjustResults> adjRs = _curTraverseMgr.AdjustedResultsCollection;
            if ((adjRs == null) || (adjRs.Count == 0) || (_applyRuleIndex >= adjRs.Count))
            {
                return;
            }

            if (_balanceViewModel.AdjustmentsSelected.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.APPLY_NO_INTEM,
                    Properties.Resources.APPLY_ADJUSTMENT, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information);
                return;
            }
            if (_applyRuleIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.APPLY_SELECT_AN_ADJUSTMENT,
                    Properties.Resources.APPLY_ADJUSTMENT, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information);
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = Path.GetDirectoryName(this.tbSelectedContent.Text);
            string adjustRuleName = _balanceViewModel.AdjustmentsSelected[_balanceViewModel.AdjustmentsSelectedIndex];
            // The suggested name is the traverse file's base name plus "-" and the rule name; for
            // example, site.trv2 with rule R suggests site-R.
            dlg.FileName = Path.GetFileNameWithoutExtension(this.tbSelectedContent.Text) + "-" + adjustRuleName;
            dlg.Filter = trv2Filter;
            dlg.FilterIndex = 1; // Set the first file filter as default one
            bool? dlgresult = dlg.ShowDialog();

            if (dlgresult == true)
            {
                string fileName = dlg.FileName;
                // The save shows its own success or failure message. After it, the preview
                // entities are written into the working database under a document lock, which
                // AutoCAD requires for database changes made from a window that is not modal.
                doSaveToTrv2File(fileName, _applyRuleIndex);

                //On OK click, apply the tranisent entities to database
                using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    balanceViewModel.adjustPreview.CreatePermanentEntities(Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string NotExistingFileName(string fileName)
        {
            // Tries name(1).ext, then name(2).ext and so on until a path is free. It never returns
            // the name without a suffix, so callers check File.Exists before calling it.
            string directry = Path.GetDirectoryName(fileName) + "\\";
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);
            int index = 1;

            string fullPath = string.Format("{0}{1}({2}){3}", directry, name, index++, ext);
            while (File.Exists(fullPath))
            {
                fullPath = string.Format("{0}{1}({2}){3}", directry, name, index++, ext);
            }
            return fullPath;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        internal static string GetTRVFileHeader(int version)
        {
            // Version 1 gives "TrvFileHeader,Version=1,Others TBD". Version 2 gives
            // "TrvFileHeader,Version=2,UnitIsMetric=True|False,DirectionIsDecimalDms=False", with
            // the metric flag taken from the drawing settings. Any other version gives an empty
            // string.
            if (version == 1)
            {
                return string.Format("{0},{1}={2},Others TBD", STR_TRVHEADER, STR_VERSION, version);
            }
            if (version == 2)
            {
                return string.Format("{0},{1}={2},{3}={4},{5}={6}", STR_TRVHEADER, STR_VERSION, version, STR_UNITISMETRIC
                    , Cogo2Trv2FileImporter.IsDrawingSettingMeters() ? "True" : "False", STR_DIRECTIONISDECIMALDMS, "False");
            }
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="applyRuleIndex"></param>
        private void doSaveToTrv2File(string fileName, int applyRuleIndex)
        {
            try
            {
                // Writes the version 2 header, then one line per adjusted result of the selected
                // adjustment. ExportToString is told which line is the first. A failed index check
                // throws into the catch block, which shows the failure message; the success
                // message appears only after the writer is closed.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName);
                if (_curTraverseMgr != null && _curTraverseMgr.AdjustedResultsCollection != null && applyRuleIndex < _curTraverseMgr.AdjustedResultsCollection.Count)
                {
                    sw.WriteLine(GetTRVFileHeader(2));

                    CogoAdjustResults adjAdjectedResults = _balanceViewModel.SelectedCogoAdjustResults;

                    bool first = true;
                    foreach (AdjustedResultViewModel adjustResult in adjAdjectedResults.AdjustedResults)
                    {
                        sw.WriteLine(adjustResult.ExportToString(first));
                        first = false;
                    }
                }
                else
                {
                    throw new Exception("doSaveToTrv2File() applyRuleIndex wrong parameter value.");
                }

                sw.Close();
                string message = string.Format(Properties.Resources.APPLY_OK, fileName);
                System.Windows.Forms.MessageBox.Show(message,
                    Properties.Resources.APPLY_ADJUSTMENT, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string message = string.Format(Properties.Resources.APPLY_FAIL, ex.Message);
                System.Windows.Forms.MessageBox.Show(message,
                    Properties.Resources.APPLY_ADJUSTMENT, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
            }
        }

        void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, which clears the preview and the static window reference.
            Close();
        }

        void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens AutoCAD help at the topic for this dialog.
            Acap.Application.InvokeHelp(null, "IDH_AECC_COGO_TRAVERSE_ADJUSTMENT_DLG");
        }

        /// <summary>
        /// Shortcut to view model state that dereferences _balanceViewModel directly, so a view
        /// model must exist whenever it is read.
        /// </summary>
        private bool IsAngularBalance
        {
            get
            {
                return _balanceViewModel.IsAngularBalance;
            }
        }

        private CogoDirectionInfo ObserveDirection
        {
            get
            {
                return _balanceViewModel.ObservedDirection;
            }
        }

        private CogoDirectionInfo ClosureDirection
        {
            get
            {
                return _balanceViewModel.ClosureDirection;
            }
        }

        private void HandleColumnHeaderSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // Keeps a WPF GridView column at least 50 units wide by setting any smaller width back
            // to 50. sender must be a GridViewColumnHeader.
            double newWidth = sizeChangedEventArgs.NewSize.Width;
            if (newWidth < 50)
            {
                sizeChangedEventArgs.Handled = true;
                (sender as GridViewColumnHeader).Column.Width = 50;
            }
        }

        private AcGe.Point2d? PickPointInDrawingArea(string promptMsg)
        {
            // Prompts on the active document's command line. Cancel or any status other than OK
            // returns null, and the Z coordinate of the picked point is dropped.
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.PromptPointOptions prPtOption = new Autodesk.AutoCAD.EditorInput.PromptPointOptions(promptMsg);
            Autodesk.AutoCAD.EditorInput.PromptPointResult prPtRes = acDoc.Editor.GetPoint(prPtOption);
            if (prPtRes.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                return null;
            }

            var point = prPtRes.Value;
            return new AcGe.Point2d(point.X, point.Y);
        }

        private double? PickDirectionInDrawingArea(string promptMsg)
        {
            // Editor.GetAngle returns the angle in radians. Any status other than OK returns null,
            // so the direction buttons leave the stored direction unchanged.
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.PromptAngleOptions prPtOption = new Autodesk.AutoCAD.EditorInput.PromptAngleOptions(promptMsg);
            Autodesk.AutoCAD.EditorInput.PromptDoubleResult prDblRes = acDoc.Editor.GetAngle(prPtOption);
            if (prDblRes.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                return null;
            }

            return prDblRes.Value;
        }
    }
}
