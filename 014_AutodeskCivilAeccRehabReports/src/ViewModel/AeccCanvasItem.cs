/*
 * Defines the shared contract for shapes drawn on a GDI+ canvas. Each item reports its bounds, its
 * anchor coordinates and whether it is near a point, can be moved, and draws itself through a
 * transform matrix the caller supplies. The selection flag lives here, and subclasses read it when
 * they choose a pen.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using System.Reflection.Emit;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public abstract class AeccCanvasItem
    {
        /// <summary>
        /// Set by select and read by subclass draw methods.
        /// </summary>
        protected bool is_selected = false;
        private System.Drawing.Color color = System.Drawing.Color.Purple;
        public System.Drawing.Color Icolor { get => color; set => color = value; }

        public abstract System.Drawing.RectangleF BoundingBox();

        public abstract float X();

        public abstract float Y();

        public abstract void move(System.Drawing.PointF p);

        public abstract void moveBy(float x, float y);

        public abstract void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans);

        public abstract bool isCloseToPoint(System.Drawing.PointF pnt, float dist);

        public virtual bool isSelected()
        {
            return is_selected;
        }

        public virtual void select(bool m)
        {
            is_selected = m;
        }
    }
}
