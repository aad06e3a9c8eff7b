/*
 * A straight segment between two public endpoints, hit-tested with Geom.segmentToPointSqrDist. It
 * is drawn through the canvas transform in cyan when selected and in Icolor otherwise. X and Y
 * report the first endpoint, which is also the anchor for move.
 */
using System;
using System.Linq;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class LineCanvasItem : AeccCanvasItem
    {
        public float x1;
        public float y1;
        public float x2;
        public float y2;

        public LineCanvasItem(float x_1, float y_1, float x_2, float y_2)
        {
            x1 = x_1;
            y1 = y_1;
            x2 = x_2;
            y2 = y_2;
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {
            var mDist = Geom.segmentToPointSqrDist(new System.Drawing.PointF(x1, y1), new System.Drawing.PointF(x2, y2), pnt);
            return (Math.Sqrt(mDist) < dist);
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            // Puts the endpoints in min/max order, so (5,2)-(1,6) gives (1,2,4,4); a horizontal or
            // vertical line yields a zero height or width.
            return new System.Drawing.RectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }

        public override float X()
        {
            return x1;
        }
        public override float Y()
        {
            return y1;
        }

        public override void move(System.Drawing.PointF p)
        {
            // Translates both endpoints so the first lands on p, and the line keeps its length and
            // direction.
            var dx = p.X - x1;
            var dy = p.Y - y1;

            x1 += dx;
            y1 += dy;
            x2 += dx;
            y2 += dy;
        }
        public override void moveBy(float xs, float ys)
        {
            x1 += xs;
            y1 += ys;
            x2 += xs;
            y2 += ys;
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            var pts = new System.Drawing.PointF[]
            {
            new System.Drawing.PointF(x1, y1),
            new System.Drawing.PointF(x2, y2)
            };

            // The transformed coordinates are truncated to int for the integer DrawLine overload.
            trans.TransformPoints(pts);
            if (is_selected)
            {
                graph.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Cyan), (int)pts[0].X, (int)pts[0].Y, (int)pts[1].X, (int)pts[1].Y);
            }
            else
            {
                graph.DrawLine(new System.Drawing.Pen(Icolor), (int)pts[0].X, (int)pts[0].Y, (int)pts[1].X, (int)pts[1].Y);
            }
        }
    }
}
