// Stand-in of the ribbon library's task-dialog callback: answering true keeps the dialog open.

namespace Autodesk.Windows
{
    public delegate bool TaskDialogCallback(ActiveTaskDialog dialog, TaskDialogCallbackArgs e, object sender);
}
