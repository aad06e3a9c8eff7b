/*
 * Stores a closed polygon as boxed PointF values, then draws it through the canvas transform,
 * outlined in Icolor and filled with FillColor. The constructor copies the input and repeats the
 * first point at the end, so each consecutive pair, the closing edge included, is a segment for
 * hit testing, moving and drawing. Bounds come from PolyCanvasItem.GetBoundingBox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection.Emit;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class HatchCanvasItem : AeccCanvasItem
    {
        private System.Drawing.Color fillcolor = System.Drawing.Color.LightGray;
        public System.Drawing.Color FillColor { get => fillcolor; set => fillcolor = value; }
        private ArrayList m_points = new ArrayList();
        public HatchCanvasItem(ArrayList points)
        {
            m_points.Clear();
            // The foreach casts each element to PointF, so a non-PointF element throws
            // InvalidCastException here.
            foreach (System.Drawing.PointF p in points)
            {
                m_points.Add(p);
            }

            if (points.Count > 0)
            {
                m_points.Add(points[0]);
            }
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {
            // Starting squared distance. With fewer than two stored points, no segment is tested
            // and the result is sqrt(100000), about 316.2, so the test passes only when dist
            // exceeds that.
            double mDist = 100000.0;
            for (int i = 0; i < m_points.Count - 1; i++)
            {
                if (m_points[i] is System.Drawing.PointF mp1
                    && m_points[i + 1] is System.Drawing.PointF mp2)
                {
                    var mPDist = Geom.segmentToPointSqrDist(mp1, mp2, pnt);
                    if (mDist > mPDist)
                    {
                        mDist = mPDist;
                    }
                }

            }
            return (Math.Sqrt(mDist) < dist);
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            return PolyCanvasItem.GetBoundingBox(m_points);
        }

        public override float X()
        {
            // An empty list makes this index throw ArgumentOutOfRangeException; a non-PointF entry
            // returns 0.
            if (m_points[0] is System.Drawing.PointF mp1)
            {
                return mp1.X;
            }

            return 0.0f;
        }
        public override float Y()
        {
            if (m_points[0] is System.Drawing.PointF mp1)
            {
                return mp1.Y;
            }

            return 0.0f;
        }

        public override void move(System.Drawing.PointF p)
        {
            // Shifts every point by the offset that lands the first point on p, so first point
            // (1,1) and p (4,5) give a shift of (3,4). The closing copy moves with the others,
            // which keeps the ring closed.
            if (m_points[0] is System.Drawing.PointF mp1)
            {
                var dx = p.X - mp1.X;
                var dy = p.Y - mp1.Y;
                for (int i = 0; i < m_points.Count; i++)
                {
                    if (m_points[i] is System.Drawing.PointF mpi)
                    {
                        var pi = new System.Drawing.PointF(mpi.X + dx, mpi.Y + dy);
                        m_points[i] = pi;
                    }

                }
            }
        }
        public override void moveBy(float dx, float dy)
        {
            for (int i = 0; i < m_points.Count; i++)
            {
                if (m_points[i] is System.Drawing.PointF mpi)
                {
                    var pi = new System.Drawing.PointF(mpi.X + dx, mpi.Y + dy);
                    m_points[i] = pi;
                }

            }
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            var pts = new System.Drawing.PointF[m_points.Count];
            m_points.CopyTo(0, pts, 0, m_points.Count);

            trans.TransformPoints(pts);
            graph.DrawPolygon(new System.Drawing.Pen(Icolor), pts);

            // The fill is painted after the outline, on top of it.
            var sb = new SolidBrush(FillColor);
            graph.FillPolygon(sb, pts);
        }
    }
}
