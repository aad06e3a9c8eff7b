using System.Collections.Generic;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    /// <summary>
    /// What the progress window shows while the export runs: three lines of text, the progress,
    /// the failed files and the state of its buttons; closing or cancelling the window sets CanceledByUser.
    /// </summary>
    public class ProgressViewModel : ViewModelBase
    {
        /// <summary>The property name that asks the progress window to close.</summary>
        public const string CloseProgressWindowPropertyName = "CloseProgressWindow";

        private string _info1 = string.Empty;
        public string Info1 { get { return _info1; } set { _info1 = value; NotifyPropertyChanged("Info1"); } }

        private string _info2 = string.Empty;
        public string Info2 { get { return _info2; } set { _info2 = value; NotifyPropertyChanged("Info2"); } }

        private string _info3 = string.Empty;
        public string Info3 { get { return _info3; } set { _info3 = value; NotifyPropertyChanged("Info3"); } }

        private double _progressValue;
        public double ProgressValue { get { return _progressValue; } set { _progressValue = value; NotifyPropertyChanged("ProgressValue"); } }

        private bool _errorInfoIsVisible;
        public bool ErrorInfoIsVisible { get { return _errorInfoIsVisible; } set { _errorInfoIsVisible = value; NotifyPropertyChanged("ErrorInfoIsVisible"); } }

        private bool _okButtonIsEnabled = true;
        public bool OKButtonIsEnabled { get { return _okButtonIsEnabled; } set { _okButtonIsEnabled = value; NotifyPropertyChanged("OKButtonIsEnabled"); } }

        private bool _cancelButtonIsEnabled;
        public bool CancelButtonIsEnabled { get { return _cancelButtonIsEnabled; } set { _cancelButtonIsEnabled = value; NotifyPropertyChanged("CancelButtonIsEnabled"); } }

        private bool _canceledByUser;
        public bool CanceledByUser { get { return _canceledByUser; } set { _canceledByUser = value; NotifyPropertyChanged("CanceledByUser"); } }

        private readonly List<string> _exportFailedFileList = new List<string>();
        public IEnumerable<string> ExportFailedFileList => _exportFailedFileList;
        public int ExportFailedFileListCount => _exportFailedFileList.Count;

        public void AddFailedFile(string file)
        {
            _exportFailedFileList.Add(file);
            NotifyPropertyChanged("ExportFailedFileList");
        }

        public void ClearFailedFileList()
        {
            _exportFailedFileList.Clear();
            NotifyPropertyChanged("ExportFailedFileList");
        }

        /// <summary>Asks the progress window to close (it listens once the user has cancelled).</summary>
        public void CloseProgressWindow() => NotifyPropertyChanged(CloseProgressWindowPropertyName);
    }
}
