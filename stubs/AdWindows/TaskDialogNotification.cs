// Stand-in of the ribbon library's task-dialog notifications.

namespace Autodesk.Windows
{
    public enum TaskDialogNotification { ButtonClicked = 2 }
}
