using System.Windows;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.View
{
    /// <summary>
    /// The export window: the drawings and their layouts to export and the export settings; Export
    /// saves the settings and runs the export with the progress window open.
    /// </summary>
    public partial class ExportWindow : Window
    {
        public ExportWindow()
        {
            InitializeComponent();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Drawings (*.dwg)|*.dwg", Multiselect = true };
            if (dialog.ShowDialog(this) == true)
            {
                foreach (string file in dialog.FileNames)
                    ((ExportViewModel)DataContext).AddDrawing(file);
            }
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            var model = (ExportViewModel)DataContext;
            model.SaveSettings(Properties.Settings.Default);
            ExportViewModel.PregressInfo.CanceledByUser = false;
            var progress = new ProgressWindow { DataContext = ExportViewModel.PregressInfo, Owner = this };
            progress.Show();
            model.ExportCommand.Execute(null);
            ExportViewModel.PregressInfo.CloseProgressWindow();
        }
    }
}
