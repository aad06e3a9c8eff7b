// Stand-in of the CAD host's ribbon services: the one ribbon palette of the session.

namespace Autodesk.AutoCAD.Ribbon
{
    public static partial class RibbonServices
    {
        public static RibbonPaletteSet RibbonPaletteSet { get; } = new RibbonPaletteSet();
    }
}
