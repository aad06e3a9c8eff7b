/*
 * Backs the traverse balance window: it holds the adjustment options, a traverse manager with
 * input, adjusted and closure results, and the begin, end and closure points and directions shown
 * in the window. The manager is created lazily on first access and can be replaced with
 * NewCogoTraverseMgr. The selected adjustment is kept as an index into the included-only list of
 * options, and GetRealIndex turns it back into a position in the full option list and the matching
 * results list. Several setters call back into the bound window to refresh its grid or rebuild
 * closure summaries, so a window must be bound first.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo.Traverse;
using Autodesk.Civil.UiCogo.Data;
using Autodesk.Civil.UiCogo.TransientPreview;
using Autodesk.Civil.UiCogo.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class BalanceViewModel: CogoViewModelBase
    {
        /// <summary>
        /// Created once per view model; each preview refresh passes this view model in.
        /// </summary>
        private AdjustPreview _adjustPreview = new AdjustPreview();
        public AdjustPreview adjustPreview
        {
            get
            {
                return _adjustPreview;
            }
        }
        private BalanceWindow _window;
        public BalanceViewModel(BalanceWindow window)
        {
            _window = window;
        }

        /// <summary>
        /// Rebinds to a new window when a stored view model is reused for a freshly opened window.
        /// </summary>
        public void SetBalanceWindow(BalanceWindow window)
        {
            _window = window;
        }

        /// <summary>
        /// Raises changes for the computed properties together, so the UI re-reads them after the
        /// results change.
        /// </summary>
        internal void NotifyPropertyChanged_All()
        {
            NotifyPropertyChanged_POB();
            NotifyPropertyChanged_POE();
            NotifyPropertyChanged_POC();
            NotifyPropertyChanged_ObservedDirection();
            NotifyPropertyChanged_ClosureDirection();
            NotifyPropertyChanged_AdjustmentsSelected();
            NotifyClosureSummariesChanged();
        }

        public void NotifyPreviewUpdate()
        {
            adjustPreview.UpdatePreview(this);
        }

        private AdjustOptionViewModel _adjustOptionViewModel = new AdjustOptionViewModel();
        public AdjustOptionViewModel AdjustOptionData
        {
            get { return _adjustOptionViewModel; }
            set
            {
                _adjustOptionViewModel = value;
                NotifyPropertyChanged("AdjustOptionData");
            }
        }

        private CogoPointInfo _poc;

        public CogoPointInfo POB
        {
            get
            {
                // With no input results, a placeholder with an empty name and NaN coordinates is
                // returned.
                if (CogoTraverseManager == null || CogoTraverseManager.SubSetInputResults == null || CogoTraverseManager.SubSetInputResults.Any() == false)
                {
                    return new CogoPointInfo("", new Autodesk.AutoCAD.Geometry.Point2d(double.NaN, double.NaN));
                }
                // The first result that is not a side shot is the point of beginning; First throws
                // if every result is a side shot.
                var firstItem = CogoTraverseManager.SubSetInputResults.Where(i => !i.IsSideShot).First();
                ValidateCogoPoint(firstItem);
                return firstItem.GetCogoPointInfo();
            }
        }

        /// <summary>
        /// Blanks the point name and description on the result unless a stored cogo point still
        /// sits at its location under the same name.
        /// </summary>
        internal void ValidateCogoPoint(AdjustedResultViewModel vm)
        {
            var cogoPoint = CogoTraverseMgr.GetCogoPointByLocation(vm.LocationPoint2d);
            if (cogoPoint == null)
            {
                vm.seIoPointNumOrName = string.Empty;
                vm.seIoPointDescription = string.Empty;
            }
            else
            {
                // A point without a name is shown by its number.
                string name = (string.IsNullOrEmpty(cogoPoint.PointName) ? cogoPoint.PointNumber.ToString() : cogoPoint.PointName);
                // Blanks when the name differs or either coordinate is off by more than 0.000001;
                // e.g. a stored name "12" with an unnamed point number 12 at the same spot is
                // kept.
                if (name != vm.seIoPointNumOrName || ((Math.Abs(cogoPoint.Location.X - vm.LocationPoint2d.X) > 0.000001) || (Math.Abs(cogoPoint.Location.Y - vm.LocationPoint2d.Y) > 0.000001)))
                {
                    vm.seIoPointNumOrName = string.Empty;
                    vm.seIoPointDescription = string.Empty;
                }
            }
        }

        internal void NotifyPropertyChanged_POC()
        {
            NotifyPropertyChanged("POC");
        }

        internal void NotifyPropertyChanged_POE()
        {
            NotifyPropertyChanged("POE");
        }

        internal void NotifyPropertyChanged_POB()
        {
            NotifyPropertyChanged("POB");
        }

        public CogoPointInfo POC
        {
            get { return _poc; }
            set
            {
                _poc = value;
                NotifyPropertyChanged("POC");
            }
        }

        public CogoPointInfo POE
        {
            get
            {
                if (CogoTraverseManager == null || CogoTraverseManager.SubSetInputResults == null || CogoTraverseManager.SubSetInputResults.Any() == false)
                {
                    return new CogoPointInfo("", new Autodesk.AutoCAD.Geometry.Point2d(double.NaN, double.NaN));
                }
                // The last result that is not a side shot is the point of ending.
                var lastItem = CogoTraverseManager.SubSetInputResults.Where(i => !i.IsSideShot).Last();
                ValidateCogoPoint(lastItem);
                return lastItem.GetCogoPointInfo();
            }
        }

        public bool _canApply;

        public List<string> AdjustmentsSelected
        {
            get
            {
                _adjustmentsSelected.Clear();
                // A new list of included rule names, in option order, is built on each read.
                return AdjustOptionData.AdjustOptions.ToList().Where(o => o.Included == true).Select(o => o.Rule.Name).ToList();
            }
        }

        private List<string> _adjustmentsSelected = new List<string>();

        /// <summary>
        /// CanApply depends on this list, so it is raised here too.
        /// </summary>
        internal void NotifyPropertyChanged_AdjustmentsSelected()
        {
            NotifyPropertyChanged("AdjustmentsSelected");
            NotifyPropertyChanged("AdjustmentsSelectedIndex");
            NotifyPropertyChanged("CanApply");
        }

        /// <summary>
        /// Minus one means the index has not been worked out yet.
        /// </summary>
        int _adjustmentsSelectedIndex = -1;

        public int AdjustmentsSelectedIndex
        {
            get
            {
                // Worked out once as the default's position among included options: with Compass
                // included, Transit excluded and Crandall included as default, the index is 1.
                // Without an included default it ends as the count of included options.
                if (_adjustmentsSelectedIndex == -1)
                {
                    _adjustmentsSelectedIndex = 0;
                    foreach (var o in AdjustOptionData.AdjustOptions)
                    {
                        if (o.Included)
                        {
                            if (o.IsDefault)
                                break;
                            _adjustmentsSelectedIndex++;
                        }
                    }
                }
                return _adjustmentsSelectedIndex;
            }
            set
            {
                if (_adjustmentsSelectedIndex != value)
                {
                    _adjustmentsSelectedIndex = value;
                    NotifyPropertyChanged("AdjustmentsSelectedIndex");
                    // A new selection redraws the transient preview.
                    NotifyPreviewUpdate();
                }
            }
        }

        public bool CanApply
        {
            // Apply needs both the flag set by the caller and at least one included rule.
            get { return _canApply && (AdjustmentsSelected.Count > 0); }
            set
            {
                _canApply = value;
                NotifyPropertyChanged("CanApply");
            }
        }
        public ObservableCollection<AdjustedResultViewModel> InputResults
        {
            get
            {
                if (CogoTraverseManager == null)
                {
                    return null;
                }
                return CogoTraverseManager.InputResults;
            }
        }


        public void NotifyClosureSummariesChanged()
        {
            NotifyPropertyChanged("ClosureSummaries");
        }

        public ObservableCollection<ClosureSummaryViewModel> ClosureSummaries
        {
            get
            {
                if (CogoTraverseManager == null)
                {
                    return null;
                }

                return CogoTraverseManager.ClosureSummaries;
            }
        }

        CogoTraverseMgr _cogoTraverseMgr;

        public CogoTraverseMgr CogoTraverseManager
        {
            get
            {
                // Created on first access with a back reference to this view model.
                if (_cogoTraverseMgr == null)
                {
                    _cogoTraverseMgr = new CogoTraverseMgr(this);
                }

                return _cogoTraverseMgr;
            }
        }
        /// <summary>
        /// Replaces the manager, so results held by the old one are no longer reachable from here.
        /// </summary>
        public void NewCogoTraverseMgr()
        {
            _cogoTraverseMgr = new CogoTraverseMgr(this);
        }

        /// <summary>
        /// Turns the selected index among included options into the index in the full option list:
        /// with options A included, B excluded, C included and selection 1, the result is 2.
        /// Returns -1 when the selection is past the included options.
        /// </summary>
        private int GetRealIndex()
        {
            var selectedAdjustmentIndex = this.AdjustmentsSelectedIndex;
            int newIndex = -1;
            var adjustOptions = AdjustOptionData;

            var i = 0;
            var options = adjustOptions.AdjustOptions;
            for (int index = 0; index < options.Count; index++)
            {
                if (options[index].Included)
                {
                    if (i == selectedAdjustmentIndex)
                    {
                        newIndex = index;
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            return newIndex;
        }

        /// <summary>
        /// The results list is indexed by the same position as the option list, so the option's
        /// color is copied onto the chosen results before they are returned.
        /// </summary>
        public CogoAdjustResults SelectedCogoAdjustResults
        {
            get
            {
                int index = GetRealIndex();
                if (index < 0)
                    return null;

                if (null == CogoTraverseManager)
                    return null;

                // Null when the manager holds fewer result sets than the option position.
                if (index >= CogoTraverseManager.AdjustedResultsCollection.Count)
                    return null;

                var list = CogoTraverseManager.AdjustedResultsCollection;
                list[index].BackgroudColor = AdjustOptionData.AdjustOptions[index].Color;
                return list[index];
            }
        }

        private bool _isAngularBalance;
        public bool IsAngularBalance
        {
            get
            {
                return _isAngularBalance;
            }
            set
            {
                if (_isAngularBalance != value)
                {
                    _isAngularBalance = value;
                    NotifyPropertyChanged("IsAngularBalance");
                    // Switching angular balance mode redraws the window's grid.
                    _window.RefreshDataGridAfterInputChanged();
                }
            }
        }

        private string _traverseSource;        
        public string TraverseSource
        {
            get
            {
                return _traverseSource;
            }
            set
            {
                if (_traverseSource != value)
                {
                    _traverseSource = value;
                    NotifyPropertyChanged("TraverseSource");
                }
            }
        }

        private CogoDirectionInfo _observedDirection = new CogoDirectionInfo("0", 0.0);
        public void NotifyPropertyChanged_ObservedDirection()
        {
            NotifyPropertyChanged("ObservedDirection");
        }
        public CogoDirectionInfo ObservedDirection
        {
            get
            {
                return _observedDirection;
            }
            set
            {
                // Compared by reference, so assigning a new instance with equal values still
                // counts as a change.
                if (_observedDirection != value)
                {
                    _observedDirection = value;
                    if (IsAngularBalance)
                    {
                        // The grid depends on this direction only in angular balance mode, but
                        // closure summaries are rebuilt in every case.
                        _window.RefreshDataGridAfterInputChanged();
                    }
                    _window.BuildClosureSummary();
                    NotifyPropertyChanged("ObservedDirection");
                }
            }
        }

        private CogoDirectionInfo _closureDirection = new CogoDirectionInfo("0", 0.0);
        public void NotifyPropertyChanged_ClosureDirection()
        {
            NotifyPropertyChanged("ClosureDirection");
        }
        public CogoDirectionInfo ClosureDirection
        {
            get
            {
                return _closureDirection;
            }
            set
            {
                if (_closureDirection != value)
                {
                    _closureDirection = value;                    
                    if (IsAngularBalance)
                    {
                        _window.RefreshDataGridAfterInputChanged();
                    }
                    // Rebuilt before the change notification so bindings read updated summaries.
                    _window.BuildClosureSummary();
                    NotifyPropertyChanged("ClosureDirection");
                }
            }
        }

        internal void ResetAdjustCurveParameters()
        {
            // Passes through to the traverse manager.
            CogoTraverseManager.SetAdjustCurveParameters();
        }

        private  bool _isOpenTraverse;

        public bool IsOpenTraverse
        {
            get
            {
                return _isOpenTraverse;
            }
            set
            {
                if (_isOpenTraverse != value)
                {
                    _isOpenTraverse = value;
                    NotifyPropertyChanged("IsOpenTraverse");
                }
            }
        }
    }
}
