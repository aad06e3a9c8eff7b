// Stand-in of the ribbon library's task-dialog button: its id (what the dialog answers) and its text.

namespace Autodesk.Windows
{
    public partial class TaskDialogButton
    {
        public TaskDialogButton(int id, string text) { Id = id; Text = text; }
        public int Id { get; }
        public string Text { get; }
    }
}
