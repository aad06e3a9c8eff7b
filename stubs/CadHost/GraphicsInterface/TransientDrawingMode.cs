// Stand-in of the CAD host's graphics interface: where a transient graphic is drawn.

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum TransientDrawingMode
    {
        DirectShortTerm = 0,
        Highlight = 1,
        DirectTopmost = 2,
        Main = 3,
        Contrast = 4,
    }
}
