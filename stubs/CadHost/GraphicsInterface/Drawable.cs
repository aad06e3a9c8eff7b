// Stand-in of the CAD host's graphics interface: what can be drawn (every object of a drawing is).
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract partial class Drawable : RXObject
    {
    }

    public abstract partial class Drawable
    {
        /// <summary>The box that holds what is drawn, when it is known.</summary>
        public virtual DatabaseServices.Extents3d? Bounds => null;
    }
}
