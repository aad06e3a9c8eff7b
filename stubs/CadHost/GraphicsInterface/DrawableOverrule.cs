// Stand-in of the CAD host's graphics interface: an overrule of how objects of a class are drawn.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public partial class DrawableOverrule : Overrule
    {
    }
}
