// Stand-in of the CAD host's graphics interface: what can be drawn (every object of a drawing is).
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract partial class Drawable : RXObject
    {
        /// <summary>Draws the object itself: the stand-in has no screen, so its own graphics are not kept.</summary>
        internal virtual bool WorldDraw(WorldDraw wd) => true;
    }

    public abstract partial class Drawable
    {
        /// <summary>The box that holds what is drawn, when it is known.</summary>
        public virtual DatabaseServices.Extents3d? Bounds => null;
    }
}
