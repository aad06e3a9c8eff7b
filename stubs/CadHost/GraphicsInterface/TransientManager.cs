// Stand-in of the CAD host's transient graphics: objects shown on screen but not in the drawing. The
// stand-in has no screen: it keeps the objects shown, so that each is added and erased once.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public partial class TransientManager
    {
        private readonly List<Drawable> shown = new List<Drawable>();
        private readonly Dictionary<Drawable, TransientDrawingMode> modes = new Dictionary<Drawable, TransientDrawingMode>();
        private TransientManager() { }

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (shown.Contains(drawable)) return false;
            shown.Add(drawable);
            modes[drawable] = mode;
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => shown.Remove(drawable);

        /// <summary>Takes every graphic of that mode off the screen.</summary>
        public void EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers) =>
            shown.RemoveAll(d => modes.TryGetValue(d, out var m) && m == mode);

        /// <summary>Redraws the graphic: nothing to do without a screen.</summary>
        public void UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers) { }
    }
}
