/*
 * Groups canvas items into one composite that is itself an AeccCanvasItem. It passes draw and hit
 * tests to each child in insertion order and keeps a rectangle that encloses the children. Add
 * appends an item and widens that rectangle step by step, while the parameterless
 * CalculateBoundingBox rebuilds it from scratch. Geom holds the squared-distance helpers that the
 * line, polyline and hatch items use for hit testing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class AeccCanvasModel : AeccCanvasItem
    {
        /// <summary>
        /// Children in the order added, which is also the drawing order, so later items paint over
        /// earlier ones.
        /// </summary>
        private List<AeccCanvasItem> m_canvas_objects = new List<AeccCanvasItem>();
        private System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 0, 0);

        public void Add(AeccCanvasItem canvasItem)
        {
            m_canvas_objects.Add(canvasItem);
            CalculateBoundingBox(canvasItem);
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            return rect;
        }

        public void CalculateBoundingBox(AeccCanvasItem addedCanvasItem)
        {
            // The count is read after Add has appended, so a count of 1 means this is the first
            // child. Its box replaces the zero rectangle rather than being unioned with it, which
            // would pull the origin into the bounds.
            if (m_canvas_objects.Count == 1)
            {
                rect = addedCanvasItem.BoundingBox();
            }
            else
            {
                var bb = addedCanvasItem.BoundingBox();
                rect = System.Drawing.RectangleF.Union(rect, bb);
            }
        }

        public void CalculateBoundingBox()
        {
            // An empty list resets the bounds to zero. Otherwise, boxes (0,0,2,2) and (5,-1,1,1)
            // give a min of (0,-1) and a max of (6,2), so the result is (0,-1,6,3).
            if (m_canvas_objects.Count == 0)
            {
                rect = new System.Drawing.RectangleF(0, 0, 0, 0);
            }
            else
            {
                var c0 = m_canvas_objects[0];
                var bb_0 = c0.BoundingBox();
                float min_x = bb_0.X;
                float min_y = bb_0.Y;

                float max_x = bb_0.Width + bb_0.X;
                float max_y = bb_0.Height + bb_0.Y;

                for (int i = 1; i < m_canvas_objects.Count; i++)
                {

                    var ci = m_canvas_objects[i];
                    var bb_i = ci.BoundingBox();
                    if (min_x > bb_i.X) { min_x = bb_i.X; }
                    if (min_y > bb_i.Y) { min_y = bb_i.Y; }

                    if (max_x < bb_i.Width + bb_i.X) { max_x = bb_i.Width + bb_i.X; }
                    if (max_y < bb_i.Height + bb_i.Y) { max_y = bb_i.Height + bb_i.Y; }
                }


                rect = new System.Drawing.RectangleF(min_x, min_y, max_x - min_x, max_y - min_y);
            }
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            foreach (var c in m_canvas_objects)
            {
                c.draw(graph, trans);
            }
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {
            // Returns true at the first child within dist; an empty model returns false.
            foreach (var c in m_canvas_objects)
            {
                if (c.isCloseToPoint(pnt, dist))
                {
                    return true;
                }
            }
            return false;
        }

        public override void move(System.Drawing.PointF p)
        {
            throw new NotImplementedException();
        }

        public override void moveBy(float x, float y)
        {
            throw new NotImplementedException();
        }

        public override float X()
        {
            throw new NotImplementedException();
        }

        public override float Y()
        {
            throw new NotImplementedException();
        }
    }

    public class Geom
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
        public static double triArea2(System.Drawing.PointF p0, System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            // Twice the triangle's signed area; segmentToPointSqrDist squares it, so the sign from
            // winding order drops out.
            return (p0.Y - p2.Y) * (p1.X - p2.X) - (p1.Y - p2.Y) * (p0.X - p2.X);
        }

        public static double sqrDistance(System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            var dx = p1.X - p2.X;
            var dy = p1.Y - p2.Y;

            return dx * dx + dy * dy;
        }
        /// <summary>
        /// This routine computes the squared distance from a segment to a point in 2D.
        /// </summary>
        public static double segmentToPointSqrDist(System.Drawing.PointF s0, System.Drawing.PointF s1, System.Drawing.PointF p)
        {
            var v2 = sqrDistance(s1, p);
            var u2 = sqrDistance(p, s0);
            var l2 = sqrDistance(s0, s1);
            // These are law-of-cosines tests on squared lengths. When l2 + v2 <= u2, the angle at
            // s1 is right or obtuse, so s1 is the nearest point and v2 is returned; when l2 + u2
            // <= v2, the same holds for s0 and u2 is returned. A zero-length segment (l2 = 0, v2 =
            // u2) reaches the last branch and returns u2, so the division below never divides by
            // zero.
            if (v2 < l2)
            {
                if (l2 < u2 && l2 + v2 <= u2) return v2;
            }
            else
            {
                if (v2 < u2)
                {
                    if (v2 + l2 <= u2) return v2;
                }
                else
                {
                    if (l2 + u2 <= v2) return u2;
                }
            }
            // Otherwise the perpendicular foot lies on the segment, and the squared height is
            // (2·area)²/l2. Example: s0 (0,0), s1 (2,0) and p (1,1) give v2 = u2 = 2 and l2 = 4,
            // so no early return; triArea2 is -2, and the result is 4/4 = 1.
            var area = triArea2(s0, s1, p);

            return area * area / l2;
        }
    }
}
