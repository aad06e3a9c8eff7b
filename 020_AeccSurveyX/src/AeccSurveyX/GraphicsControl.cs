using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;

namespace AeccSurveyX
{
    /// <summary>
    /// Panel that draws plan geometry with the Y axis pointing up. All drawing goes through one
    /// cached Graphics of the control given to setGraphicsControl.
    /// </summary>
    public class GraphicsControl : UserControl
    {
        private Control m_ctrl;
        private Graphics m_g;

        public GraphicsControl() : base()
        {
            m_ctrl = new Control();
            m_g = m_ctrl.CreateGraphics();
            initializeComponent();

        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void initializeComponent()
        {
            m_ctrl.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrl_Paint);

        }


        public Graphics getGraphics()
        {
            return m_g;
        }


        /// <summary>
        /// Call this before drawLine so lines go onto ctrl's surface; it replaces the Graphics made
        /// in the constructor.
        /// </summary>
        public void setGraphicsControl(Control ctrl)
        {
            m_ctrl.Paint -= new System.Windows.Forms.PaintEventHandler(this.m_ctrl_Paint);
            m_ctrl = ctrl;
            m_ctrl.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrl_Paint);
            setupGraphics();

        }
        /// <summary>
        /// A new Graphics starts with an identity transform, so any earlier pan and zoom is lost
        /// each time this runs.
        /// </summary>
        private void setupGraphics()
        {
            m_g = m_ctrl.CreateGraphics();
            m_g.PageUnit = GraphicsUnit.Pixel;
            m_g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }

        private void setGraphicsExtents(RectangleF rectExtents)
        {
            // this code is to allow the drawing to appear near the top and on the right of the control

            setupGraphics();
            // The border ends up 25 pixels: 5 scaled by 5.
            float fBorder = 5;		// add a small border around the drawing extents
                                    // scale by 5 to achieve the correct border
            fBorder *= 5;

            float fWidth = fBorder + rectExtents.Width; // new plan width
            float fDepth = fBorder + rectExtents.Height;
            float fx = fBorder + (rectExtents.X - rectExtents.X - rectExtents.X);
            float fy = fBorder + rectExtents.Y;

            float fscaleX = 1;
            float fscaleY = 1;

            float fshiftX = fx;
            float fshiftY = fy;

            float fCWidth = m_g.VisibleClipBounds.Width - fBorder;
            float fCDepth = m_g.VisibleClipBounds.Height - fBorder;

            float fmScaleX = 1;
            float fmScaleY = 1;

            // In-Line code optimised for speed:
            //    Scale to a uniform (smaller) scale factor, so everything fits in the drawing and no distortion occurs

            fmScaleX = fCWidth / fWidth;
            fmScaleY = fCDepth / fDepth;

            // The smaller ratio is used for both axes so the drawing fits without stretching.
            // Example: a 500 by 300 client less 25 gives 475 by 275; extents of 100 by 50 plus 25
            // give 125 by 75; the ratios are 3.8 and about 3.67, so 3.67 is used.
            if (fmScaleX < fmScaleY)
            {
                fscaleX = fmScaleX;
                // The shift is multiplied by the chosen scale so the border offset keeps in step
                // with the zoom.
                fshiftX = fx * fscaleX;
                fshiftY = fy * fscaleX;
                fscaleY = fscaleX;
            }
            else
            {
                fscaleY = fmScaleY;
                fshiftX = fx * fscaleY;
                fshiftY = fy * fscaleY;
                fscaleX = fscaleY;
            }
            // Call pan and zoom functions based on these values
            try
            {
                // Translate comes before scale; swapping the two calls changes where the drawing
                // lands.
                m_g.TranslateTransform(fshiftX, fshiftY);  //these functions change how the graphics is displayed in the graphics control.  Not coodinates
                m_g.ScaleTransform(fscaleX, fscaleY);

            }
            catch (Exception e)
            {
                string sMsg = e.ToString();

            }

        }

        /// <summary>
        /// Returns the point halfway along the segment.
        /// Example: (0,0) and (10,4) give (5,2).
        /// </summary>
        public PointF getMidPoint(PointF ptStart, PointF ptEnd)
        {
            float x1 = ptStart.X;
            float y1 = ptStart.Y;

            float x2 = ptEnd.X;
            float y2 = ptEnd.Y;

            float ym = 0.0f;
            float xm = (x2 - x1) / 2 + x1; // get mid X coord

            ym = (y2 - y1) / 2 + y1;  // get mid Y coord

            PointF ptMid = new PointF(xm, ym);
            return ptMid;
        }

        /// <summary>
        /// Flips the Y axis, so (3,4) becomes (3,-4). Plan coordinates with Y up then draw upward
        /// on a screen whose Y grows downward.
        /// </summary>
        private PointF graphicsTransformPoint(PointF pt)
        {
            PointF[] tPt = { pt };	// the coordinate to convert
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f);
            m.TransformPoints(tPt);		// do the conversion
            return tPt[0];
        }
        public void drawLine(Pen pen, Point2d ptStart, Point2d ptEnd)
        {
            // Point2d doubles are narrowed to float, so large coordinates lose precision. Example:
            // near 500000 a float steps by 0.03125, so 500000.123 is drawn at 500000.125.
            PointF[] tPt1 = { new PointF(Convert.ToSingle(ptStart.X), Convert.ToSingle(ptStart.Y)) };	// the coordinate to convert
            PointF[] tPt2 = { new PointF(Convert.ToSingle(ptEnd.X), Convert.ToSingle(ptEnd.Y)) };	// the coordinate to convert
            tPt1[0] = graphicsTransformPoint(tPt1[0]);
            tPt2[0] = graphicsTransformPoint(tPt2[0]);
            m_g.DrawLine(pen, tPt1[0], tPt2[0]);
        }

        /// <summary>
        /// Forwards paint of the drawn-on control to this control's OnPaint, so paint handlers on
        /// this control redraw it.
        /// </summary>
        private void m_ctrl_Paint(object sender, PaintEventArgs e)
        {
            this.OnPaint(e);
        }
    }
}
