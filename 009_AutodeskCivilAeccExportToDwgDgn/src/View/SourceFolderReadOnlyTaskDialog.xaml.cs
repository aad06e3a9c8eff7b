/*
 * Shows a task dialog owned by ExtensionApplication.mainWind that reports read-only source folders
 * and turns the user's choice into a FolderReadonlyOption.
 */
using System.Windows.Interop;

namespace Autodesk.Civil.AeccExportToDwgDgn.View
{
    /// <summary>
    /// Interaction logic for SourceFolderReadOnlyTaskDialog.xaml
    /// </summary>
    public partial class SourceFolderReadOnlyTaskDialog : global::Autodesk.Windows.TaskDialog
    {
        public enum FolderReadonlyOption
        {
            IgnoreAffectedFiles,
            CancelExport,
        }

        public SourceFolderReadOnlyTaskDialog()
        {
            InitializeComponent();
        }

        public SourceFolderReadOnlyTaskDialog(string folderNames)
        {
            InitializeComponent();

            // set content
            this.ContentText = string.Format(Properties.Resources.TaskDialogSourceFolderContentText, folderNames);
        }

        public FolderReadonlyOption ShowDialog()
        {
            WindowInteropHelper ownerInteropHelper = new WindowInteropHelper((System.Windows.Window)ExtensionApplication.mainWind);
            int optionResult = base.Show(ownerInteropHelper.Handle);
            // Only the result 1001 means ignoring the affected files; any other result cancels the
            // export.
            if (optionResult == 1001)
                return FolderReadonlyOption.IgnoreAffectedFiles;

            return FolderReadonlyOption.CancelExport;
        }
    }
}
