// Stand-in of the CAD host's ribbon palette: it holds the ribbon control (of the ribbon library's stand-in).

namespace Autodesk.AutoCAD.Ribbon
{
    public partial class RibbonPaletteSet
    {
        internal RibbonPaletteSet() { }
        public Autodesk.Windows.RibbonControl RibbonControl { get; } = new Autodesk.Windows.RibbonControl();
    }
}
