// Stand-in of the CAD host's window wrapper: the stand-in's main window has no native handle.
using System;

namespace Autodesk.AutoCAD.Windows
{
    public partial class Window
    {
        public IntPtr Handle => IntPtr.Zero;
    }
}
