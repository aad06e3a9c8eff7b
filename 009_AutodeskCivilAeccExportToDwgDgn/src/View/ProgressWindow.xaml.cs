/*
 * Shows export progress for a ProgressViewModel set as DataContext and lets the user cancel,
 * close, or copy the files that failed to export. Cancel sets the model's CanceledByUser flag and
 * subscribes once to its PropertyChanged, so the window closes itself when the model raises
 * CloseProgressWindowPropertyName. Any close also sets the flag and drops that subscription. Close
 * requests from other threads go through the window's dispatcher.
 */
using System.ComponentModel;
using System.Windows;

using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.View
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// True once progress_PropertyChanged is attached, so it is added at most once and removed
        /// only if it was added.
        /// </summary>
        private bool _addPropertyChangedEvent = false;

        public ProgressWindow()
        {
            InitializeComponent();

            this.Closing += new CancelEventHandler(ProgressWindow_Closing);
        }

        private void ProgressWindow_Closing(object sender, CancelEventArgs e)
        {
            ProgressViewModel model = this.DataContext as ProgressViewModel;
            if (model != null)
            {
                // Set on every close, including one through the OK button, whenever the data
                // context is a ProgressViewModel.
                model.CanceledByUser = true;
                if (_addPropertyChangedEvent)
                    model.PropertyChanged -= new PropertyChangedEventHandler(progress_PropertyChanged);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ProgressViewModel model = this.DataContext as ProgressViewModel;
            if (model != null)
            {
                model.CanceledByUser = true;
                if (!_addPropertyChangedEvent)
                {
                    model.PropertyChanged += new PropertyChangedEventHandler(progress_PropertyChanged);
                    _addPropertyChangedEvent = true;
                }
            }
            this.CancelButton.IsEnabled = false;
        }

        private void progress_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ProgressViewModel.CloseProgressWindowPropertyName)
                CloseProgressWindow();
        }

        private delegate void ProgressWindowDispatcherInvoker();
        private void CloseProgressWindow()
        {
            // PropertyChanged can arrive off the UI thread; the method then re-enters itself
            // through Dispatcher.Invoke, where CheckAccess succeeds and Close runs.
            if (this.Dispatcher.CheckAccess())
            {
                // running on the UI thread
                this.Close();
            }
            else
            {
                // invokde Dispatcher
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ProgressWindowDispatcherInvoker(CloseProgressWindow));
            }
        }

        /// <summary>
        /// Processes the click on the OK button of the widow.
        /// </summary>
        /// <param name="sender"> The sender of the event. </param>
        /// <param name="e"> The arguments of the event. </param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void CopyInfoButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ProgressViewModel model = this.DataContext as ProgressViewModel;
                if (model == null)
                    return;

                string list = string.Empty;
                var fileList = model.ExportFailedFileList;
                int i = 0;
                // Entries are joined by newlines with none at the end: a, b, c give three lines,
                // and an empty list copies an empty string.
                foreach (var file in fileList)
                {
                    if (i++ > 0)
                        list += System.Environment.NewLine;
                    list += file;
                }

                // The true argument keeps the text on the clipboard after the application exits;
                // any exception in this method is swallowed by the empty catch.
                System.Windows.Clipboard.SetDataObject(list, true);
            }
            catch { }
        }
    }
}
