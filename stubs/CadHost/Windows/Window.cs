// Stand-in of the CAD host's main window: the stand-in has no window of its own, so it has no handle;
// it counts as shown while the host runs.
using System;

namespace Autodesk.AutoCAD.Windows
{
    public partial class Window
    {
        internal Window() { }
        public bool Visible => true;
        public IntPtr Handle => IntPtr.Zero;
    }
}
