// Stand-in of the host library's task dialog: it prints its title, instruction, text and buttons on
// the command line (standard output) and reports its OK button as clicked.
using System;

namespace Autodesk.Windows
{
    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1 }

    public enum TaskDialogIcon { None, Warning }

    public enum TaskDialogNotification { ButtonClicked }

    public class TaskDialogCallbackArgs : EventArgs
    {
        public TaskDialogNotification Notification { get; internal set; }
        public int ButtonId { get; internal set; }
    }

    /// <summary>The dialog while it is shown, as its callback gets it.</summary>
    public class ActiveTaskDialog
    {
        internal ActiveTaskDialog(TaskDialog dialog) { Dialog = dialog; }
        public TaskDialog Dialog { get; }
    }

    public delegate bool TaskDialogCallback(ActiveTaskDialog taskDialog, TaskDialogCallbackArgs e, object sender);

    public partial class TaskDialog
    {
        public bool AllowDialogCancellation { get; set; }
        public string WindowTitle { get; set; }
        public int Width { get; set; }
        public bool UseCommandLinks { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public string MainInstruction { get; set; }
        public string ContentText { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogCallback Callback { get; set; }

        public void Show(IntPtr owner)
        {
            Console.WriteLine();
            Console.WriteLine("[" + WindowTitle + "] " + MainInstruction);
            if (!string.IsNullOrEmpty(ContentText)) Console.WriteLine(ContentText);
            Console.WriteLine("[ " + CommonButtons + " ]");
            Callback?.Invoke(new ActiveTaskDialog(this), new TaskDialogCallbackArgs { Notification = TaskDialogNotification.ButtonClicked, ButtonId = (int)TaskDialogCommonButtons.Ok }, this);
        }
    }
}
