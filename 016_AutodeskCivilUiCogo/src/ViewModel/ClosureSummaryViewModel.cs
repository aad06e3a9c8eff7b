/*
 * Turns one closure summary into display strings for a results grid, with the formatting done once
 * in the constructor. Each setter replaces a string and raises its change, and the background
 * brush raises only when it really changes.
 */
using Autodesk.Civil.Cogo;
using Autodesk.Civil.Cogo.Traverse;
using Autodesk.Civil.UiCogo.Properties;
using System.Windows.Media;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class ClosureSummaryViewModel: CogoViewModelBase
    {
        private string _Name;
        private string _Precision;        
        private string _ErrorDistance;
        private string _ErrorDirection;
        private string _Area;
        private string _AngularMisclosure;
        private string _Perimeter;
        private string _Rotation;
        private string _Scale;

        public ClosureSummaryViewModel(string name, CogoClosureSummary summary)
        {
            _Name = name;

            // Infinite precision shows a resource text; otherwise the ratio gets group separators
            // and no decimals, e.g. 12345.6 becomes "1 : 12,346" under a culture that uses commas.
            _Precision = double.IsInfinity(summary.Precision) ? Resources.STR_INFINITY : string.Format("1 : {0:n0}", summary.Precision);
            _ErrorDirection = summary.ErrorDirection.ToACADBearing();
            _ErrorDistance = AeccCogoOpUtils.FormatDistance(summary.ErrorDistance);
            // An area of NaN shows a resource text instead of a number.
            _Area = double.IsNaN(summary.Area) ? Resources.STR_REPORT_NA : AeccCogoOpUtils.FormatArea(summary.Area);
            _AngularMisclosure = AeccCogoOpUtils.FormatAngle(summary.AngularMisclosure);
            _Perimeter = AeccCogoOpUtils.FormatDistance(summary.Perimeter);
            // Rotation and scale start blank; only their setters fill them.
            _Rotation = "";
            _Scale = "";
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public string Precision
        {
            get
            {
                return _Precision;
            }
            set
            {
                _Precision = value;
                NotifyPropertyChanged("Precision");
            }
        }        

        #region ErrorDistance
        public string ErrorDistance
        {
            get
            {
                return _ErrorDistance;
            }
            set
            {
                _ErrorDistance = value;
                NotifyPropertyChanged("ErrorDistance");
            }
        }
        #endregion
        #region ErrorDirection
        public string ErrorDirection
        {
            get
            {
                return _ErrorDirection;
            }
            set
            {
                _ErrorDirection = value;
                NotifyPropertyChanged("ErrorDirection");
            }
        }
        #endregion
        #region Area
        public string Area
        {
            get
            {
                return _Area;
            }
            set
            {
                _Area = value;
                NotifyPropertyChanged("Area");
            }
        }
        #endregion
        #region AngularMisclosure
        /// <summary>
        /// The property name differs from the field; the change raised uses the property name,
        /// which bindings need.
        /// </summary>
        public string AngleMisclosure
        {
            get
            {
                return _AngularMisclosure;
            }
            set
            {
                _AngularMisclosure = value;
                NotifyPropertyChanged("AngleMisclosure");
            }
        }
        #endregion
        #region Perimeter
        public string Perimeter
        {
            get
            {
                return _Perimeter;
            }
            set
            {
                _Perimeter = value;
                NotifyPropertyChanged("Perimeter");
            }
        }
        #endregion
        #region Rotation
        public string Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                _Rotation = value;
                NotifyPropertyChanged("Rotation");
            }
        }
        #endregion
        #region Scale
        public string Scale
        {
            get
            {
                return _Scale;
            }
            set
            {
                _Scale = value;
                NotifyPropertyChanged("Scale");
            }
        }
        #endregion

        private System.Windows.Media.Brush _BackgroundBrush;
        public System.Windows.Media.Brush BackgroundBrush
        {
            get
            {
                return _BackgroundBrush;
            }
            set
            {
                if (_BackgroundBrush != value)
                {
                    _BackgroundBrush = value;
                    NotifyPropertyChanged("BackgroundBrush");
                }
            }
        }
        /// <summary>
        /// Always 1 for closure summary rows.
        /// </summary>
        public int AdjustType
        {
            get
            {
                return 1;
            }
        }
    }
}
