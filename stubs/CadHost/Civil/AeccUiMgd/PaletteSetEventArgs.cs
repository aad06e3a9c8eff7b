// Stand-in of the civil user interface library: what a civil palette's state event tells.
using System;

namespace Autodesk.Civil.AeccUiMgd
{
    public partial class PaletteSetEventArgs : EventArgs
    {
        public bool Show { get; }
    }
}
