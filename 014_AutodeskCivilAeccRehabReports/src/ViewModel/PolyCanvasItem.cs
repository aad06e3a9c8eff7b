/*
 * An open or closed polyline stored as boxed PointF values. A closed shape repeats the first point
 * at the end, so hit testing and DrawLines need no special case for the closing edge.
 * GetBoundingBox is public and static, and HatchCanvasItem uses it as well. X, Y and move all
 * anchor on the first point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class PolyCanvasItem : AeccCanvasItem
    {
        private ArrayList m_points = new ArrayList();
        public PolyCanvasItem(ArrayList points, bool isClosed)
        {
            m_points.Clear();
            // A non-PointF element in the input throws InvalidCastException from the foreach cast.
            foreach (System.Drawing.PointF p in points)
            {
                m_points.Add(p);
            }

            if (isClosed)
            {
                if (points.Count > 0)
                {
                    m_points.Add(points[0]);
                }
            }
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {
            // Starting squared distance. A single stored point gives no segments, which leaves
            // sqrt(100000), about 316.2, to compare against dist.
            double mDist = 100000.0;
            for (int i = 0; i < m_points.Count - 1; i++)
            {
                // Direct unboxing casts; the constructor stores only PointF values.
                var mp1 = (System.Drawing.PointF)m_points[i];
                var mp2 = (System.Drawing.PointF)m_points[i + 1];

                var mPDist = Geom.segmentToPointSqrDist(mp1, mp2, pnt);
                if (mDist > mPDist)
                {
                    mDist = mPDist;
                }
            }
            return (Math.Sqrt(mDist) < dist);
        }

        public static System.Drawing.RectangleF GetBoundingBox(ArrayList points)
        {
            // points[0] seeds all four extremes, so an empty list throws
            // ArgumentOutOfRangeException.
            float min_x = ((System.Drawing.PointF)points[0]).X;
            float min_y = ((System.Drawing.PointF)points[0]).Y;

            float max_x = ((System.Drawing.PointF)points[0]).X;
            float max_y = ((System.Drawing.PointF)points[0]).Y;

            for (int i = 1; i < points.Count; i++)
            {
                var pi = ((System.Drawing.PointF)points[i]);

                // An else-if is enough because min never exceeds max, so one point cannot set
                // both. Example: (0,0), (4,-2) and (1,3) give x from 0 to 4 and y from -2 to 3, so
                // the result is (0,-2,4,5).
                if (pi.X < min_x)
                {
                    min_x = pi.X;
                }
                else if (pi.X > max_x)
                {
                    max_x = pi.X;
                }

                if (pi.Y < min_y)
                {
                    min_y = pi.Y;
                }
                else if (pi.Y > max_y)
                {
                    max_y = pi.Y;
                }

            }

            // Since min is at most max here, this equals (min_x, min_y, max_x - min_x, max_y -
            // min_y).
            return new System.Drawing.RectangleF(Math.Min(min_x, max_x), Math.Min(min_y, max_y), Math.Abs(max_x - min_x), Math.Abs(max_y - min_y));
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            return GetBoundingBox(m_points);
        }

        public override float X()
        {
            return ((System.Drawing.PointF)(m_points[0])).X;
        }
        public override float Y()
        {
            return ((System.Drawing.PointF)(m_points[0])).Y;
        }

        public override void move(System.Drawing.PointF p)
        {
            // Each point shifts by the offset from the first point to p; the closing copy moves as
            // well, so a closed shape stays closed.
            var dx = p.X - ((System.Drawing.PointF)(m_points[0])).X;
            var dy = p.Y - ((System.Drawing.PointF)(m_points[0])).Y;
            for (int i = 0; i < m_points.Count; i++)
            {
                var pi = new System.Drawing.PointF(((System.Drawing.PointF)m_points[i]).X + dx, ((System.Drawing.PointF)m_points[i]).Y + dy);
                m_points[i] = pi;
            }
        }
        public override void moveBy(float dx, float dy)
        {
            for (int i = 0; i < m_points.Count; i++)
            {
                var pi = new System.Drawing.PointF(((System.Drawing.PointF)m_points[i]).X + dx, ((System.Drawing.PointF)m_points[i]).Y + dy);
                m_points[i] = pi;
            }
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            var pts = new System.Drawing.PointF[m_points.Count];
            m_points.CopyTo(0, pts, 0, m_points.Count);

            trans.TransformPoints(pts);
            graph.DrawLines(new System.Drawing.Pen(Icolor), pts);
        }
    }
}
