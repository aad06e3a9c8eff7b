// Stand-in of the CAD host's graphics interface: what can be drawn (every object of a drawing is).
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract partial class Drawable : RXObject
    {
    }
}
