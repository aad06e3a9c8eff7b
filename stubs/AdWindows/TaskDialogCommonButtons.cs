// Stand-in of the ribbon library's common task-dialog buttons.
using System;

namespace Autodesk.Windows
{
    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1 }
}
