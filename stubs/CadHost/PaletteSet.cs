// Stand-in of the CAD host's palette set: a dockable window holding the plug-in's WinForms controls.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public partial class PaletteSet
    {
    }
}
