// Stand-in of WPF's file dialogs (Mono has no WPF): each shows the WinForms file dialog of the same kind with
// the same settings (a real dialog: the start's typed lines act on it) and keeps the file chosen.
using WinForms = System.Windows.Forms;

namespace Microsoft.Win32
{
    public abstract class CommonDialog
    {
        public bool? ShowDialog() => Run();
        internal abstract bool Run();
    }

    public abstract class FileDialog : CommonDialog
    {
        public string FileName { get; set; } = "";
        public string Filter { get; set; } = "";
        public int FilterIndex { get; set; } = 1;
        public string InitialDirectory { get; set; } = "";
        public bool RestoreDirectory { get; set; }
        public string Title { get; set; } = "";
        public bool CheckFileExists { get; set; }

        internal bool Run(WinForms.FileDialog dialog)
        {
            using (dialog)
            {
                dialog.FileName = FileName;
                dialog.Filter = Filter;
                dialog.FilterIndex = FilterIndex;
                dialog.InitialDirectory = InitialDirectory;
                dialog.RestoreDirectory = RestoreDirectory;
                dialog.Title = Title;
                dialog.CheckFileExists = CheckFileExists;
                if (dialog.ShowDialog() != WinForms.DialogResult.OK) return false;
                FileName = dialog.FileName;
                FilterIndex = dialog.FilterIndex;
                return true;
            }
        }
    }

    public sealed class OpenFileDialog : FileDialog
    {
        public OpenFileDialog() { CheckFileExists = true; }
        internal override bool Run() => Run(new WinForms.OpenFileDialog());
    }

    public sealed class SaveFileDialog : FileDialog
    {
        internal override bool Run() => Run(new WinForms.SaveFileDialog());
    }
}
