/*
 * Holds a picture rectangle, a center point and the canvas size for a background grid item. draw
 * paints nothing, and BoundingBox returns the stored rectangle unchanged. X, Y, move, moveBy and
 * isCloseToPoint throw NotImplementedException, so this item can serve in an AeccCanvasModel for
 * bounds but not for hit tests or moves.
 */
using Autodesk;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Reflection.Emit;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class BackgroudGridCanvasItem : AeccCanvasItem
    {
        private System.Drawing.RectangleF _pictureRect;
        private Point2d _centerPoint;
        private float _canvasHeight;
        private float _canvasWidth;
        private readonly int minGridNum = 10;

        /// <summary>
        /// Values are stored as given; nothing is checked or derived here.
        /// </summary>
        public BackgroudGridCanvasItem(System.Drawing.RectangleF pictureRect, Point2d centerPoint, float canvasWidth, float canvasHeight)
        {
            _pictureRect = pictureRect;
            _centerPoint = centerPoint;
            _canvasWidth = canvasWidth;
            _canvasHeight = canvasHeight;
        }

        public override void draw(System.Drawing.Graphics graph, System.Drawing.Drawing2D.Matrix trans)
        {
        }

        /// <summary>
        /// Adding this item to an AeccCanvasModel widens the model's bounds to this rectangle.
        /// </summary>
        public override System.Drawing.RectangleF BoundingBox()
        {
            return _pictureRect;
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
