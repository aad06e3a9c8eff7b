// Stand-in of the ribbon library's task-dialog notification: what happened and to which button.

namespace Autodesk.Windows
{
    public partial class TaskDialogCallbackArgs
    {
        internal TaskDialogCallbackArgs(TaskDialogNotification notification, int buttonId) { Notification = notification; ButtonId = buttonId; }
        public TaskDialogNotification Notification { get; }
        public int ButtonId { get; }
    }
}
