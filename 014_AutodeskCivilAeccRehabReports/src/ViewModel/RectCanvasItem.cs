/*
 * An axis-aligned rectangle given by an origin and a size. It is hit-tested only near its outline
 * and drawn by mapping two opposite corners through the canvas transform. move sets the origin and
 * keeps the size.
 */
using System;
using System.Linq;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class RectCanvasItem : AeccCanvasItem
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public RectCanvasItem(float px, float py, float nx, float ny)
        {
            x = px;
            y = py;
            width = nx;
            height = ny;
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {

            // Tests four bands of thickness 2·dist, one centred on each edge in the order top,
            // bottom, left, right, so points deep inside are not hits. Example: (0,0,10,4) with
            // dist 1 gives a top band of (-1,-1,12,2). The point (5,2) lies in no band and returns
            // false, while (5,0.5) hits the top band.
            var nr = new System.Drawing.RectangleF(x - dist, y - dist, width + dist * 2, dist * 2);
            if (nr.Contains(pnt))
            {
                return true;
            };

            nr = new System.Drawing.RectangleF(x - dist, y - dist + height, width + dist * 2, dist * 2);
            if (nr.Contains(pnt))
            {
                return true;
            };


            nr = new System.Drawing.RectangleF(x - dist, y - dist, dist * 2, dist * 2 + height);
            if (nr.Contains(pnt))
            {
                return true;
            };

            nr = new System.Drawing.RectangleF(x - dist + width, y - dist, dist * 2, dist * 2 + height);
            if (nr.Contains(pnt))
            {
                return true;
            };

            return false;
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            return new System.Drawing.RectangleF(x, y, width, height);
        }

        public override float X()
        {
            return x;
        }
        public override float Y()
        {
            return y;
        }

        public override void move(System.Drawing.PointF p)
        {
            x = p.X;
            y = p.Y;
        }

        public override void moveBy(float xs, float ys)
        {
            x += xs;
            y += ys;
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            var pts = new System.Drawing.PointF[]
            {
            new System.Drawing.PointF(x, y),
            new System.Drawing.PointF(x + width, y + height)
            };

            trans.TransformPoints(pts);

            // The size in device units is the difference between the transformed corners,
            // truncated to int. A transform that flips an axis makes that difference negative.
            int px = (int)(pts[1].X - pts[0].X);
            int py = (int)(pts[1].Y - pts[0].Y);

            if (is_selected)
            {
                graph.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Cyan), (int)pts[0].X, (int)pts[0].Y, px, py);
            }
            else
            {
                graph.DrawRectangle(new System.Drawing.Pen(Icolor), (int)pts[0].X, (int)pts[0].Y, px, py);
            }
        }
    }
}
