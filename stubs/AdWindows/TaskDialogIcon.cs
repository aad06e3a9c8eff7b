// Stand-in of the ribbon library's task-dialog icons.

namespace Autodesk.Windows
{
    public enum TaskDialogIcon { None = 0, Warning = 1 }
}
