// Stand-in of the CAD host's transient graphics: the drawables shown over the drawing for a while.
// The stand-in draws nothing; it keeps the drawables that are shown.
// Stand-in of the CAD host's transient graphics: objects shown on screen but not in the drawing. The
// stand-in has no screen: it keeps the objects shown, in order, so that a caller sees what is on it.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum TransientDrawingMode { DirectShortTerm = 0, Highlight = 1, DirectTopmost = 2, Main = 3, Contrast = 4 }

    public partial class TransientManager
    {
        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        /// <summary>The drawables shown now, by mode.</summary>
        internal readonly List<(Drawable drawable, TransientDrawingMode mode)> Shown = new List<(Drawable, TransientDrawingMode)>();

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            Shown.Add((drawable, mode));
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => Shown.RemoveAll(s => s.drawable == drawable) > 0;

        public void EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers) => Shown.RemoveAll(s => s.mode == mode);
    public partial class TransientManager
    {
        private readonly List<Drawable> shown = new List<Drawable>();
        private TransientManager() { }

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        /// <summary>The transient graphics on screen.</summary>
        internal IReadOnlyList<Drawable> Shown => shown;

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (shown.Contains(drawable)) return false;
            shown.Add(drawable);
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => shown.Remove(drawable);

        /// <summary>Redraws the graphic: nothing to do without a screen.</summary>
        public void UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers) { }
    }
}
