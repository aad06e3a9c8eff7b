/*
 * Draws a string in white at an insertion point and sizes an Arial font so the text fits a box
 * given in model units. draw maps the insertion point and the box size through the canvas
 * transform. GetFont then searches font sizes in one-point steps, measuring the string with the
 * target Graphics. Every override other than draw and BoundingBox throws NotImplementedException.
 */
using Autodesk;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Reflection.Emit;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class TextCanvasItem : AeccCanvasItem
    {
        private static string fontName = "Arial";

        private Point2d _insertUpperLeftPoint;
        private string _textContent;
        private float _textWidth;
        private float _textHeight;

        public TextCanvasItem(Point2d insertUpperLeftPoint, string textContent, float textWidth, float textHeight)
        {
            _insertUpperLeftPoint = insertUpperLeftPoint;
            _textContent = textContent;
            _textWidth = textWidth;
            _textHeight = textHeight;
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
            // The origin and (width, height) are transformed together, so their difference gives
            // the box size in device units with the transform's translation cancelled out.
            var pts = new System.Drawing.PointF[]
            {
                new System.Drawing.PointF((float)_insertUpperLeftPoint.X, (float)_insertUpperLeftPoint.Y),
                new System.Drawing.PointF(0,0),
                new System.Drawing.PointF(_textWidth,_textHeight)
            };

            trans.TransformPoints(pts);

            var fon = GetFont(graph, _textContent, Math.Abs(pts[1].X - pts[2].X), Math.Abs(pts[1].Y - pts[2].Y));

            var txb = new System.Drawing.SolidBrush(System.Drawing.Color.White);

            graph.DrawString(_textContent, fon, txb, pts[0]);
        }

        public static System.Drawing.Font GetFont(System.Drawing.Graphics graph, string content, float textWidth, float textHeight)
        {
            var initialSize = 16f;
            var fon = new System.Drawing.Font(fontName, initialSize);
            var textBoundingBox = graph.MeasureString(content, fon);
            // Fit status at the 16-point start; the loop steps down if the text overflows and up
            // otherwise.
            var initBig = textBoundingBox.Width > textWidth || textBoundingBox.Height > textHeight;

            while (true)
            {
                var nextSize = initialSize;
                if (initBig)
                {
                    // If no positive size fits, as with a zero-width box, the size stops at 1
                    // point, since the Font constructor rejects a size of 0.
                    if (initialSize <= 1)
                    {
                        break;
                    }
                    nextSize--;
                }
                else
                {
                    nextSize++;
                }

                // Each pass measures initialSize, not nextSize. The loop therefore stops at the
                // first measured size whose fit differs from that at 16 points, and returns that
                // size. Example: if 16 and 15 overflow and 14 fits, the passes measure 16, 15 and
                // 14, and 14 is returned.
                fon = new System.Drawing.Font(fontName, initialSize);
                textBoundingBox = graph.MeasureString(content, fon);
                var nextBig = textBoundingBox.Width > textWidth || textBoundingBox.Height > textHeight;

                if (nextBig != initBig)
                {
                    break;
                }
                else
                {
                    initialSize = nextSize;
                }
            }

            return new System.Drawing.Font(fontName, initialSize);
        }

        public override System.Drawing.RectangleF BoundingBox()
        {
            // The insertion point marks the corner with the larger Y, so the rectangle spans Y
            // minus height up to Y; (2,10) with height 3 covers y from 7 to 10.
            return new System.Drawing.RectangleF((float)_insertUpperLeftPoint.X, (float)_insertUpperLeftPoint.Y - _textHeight, _textWidth, _textHeight);
        }

        public override float X()
        {
            throw new NotImplementedException();
        }

        public override float Y()
        {
            throw new NotImplementedException();
        }

        public override void move(System.Drawing.PointF p)
        {
            throw new NotImplementedException();
        }

        public override void moveBy(float x, float y)
        {
            throw new NotImplementedException();
        }

        public override bool isCloseToPoint(System.Drawing.PointF pnt, float dist)
        {
            throw new NotImplementedException();
        }
    }
}
