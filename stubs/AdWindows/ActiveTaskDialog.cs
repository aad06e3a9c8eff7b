// Stand-in of the ribbon library's handle on a task dialog that is showing (handed to its callback).

namespace Autodesk.Windows
{
    public partial class ActiveTaskDialog
    {
        internal ActiveTaskDialog() { }
    }
}
