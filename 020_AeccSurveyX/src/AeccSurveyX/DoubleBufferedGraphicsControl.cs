/*
 * Draws survey geometry in a WinForms control: lines, angle arcs, point symbols and point labels,
 * given as AutoCAD Point2d values or survey eastings and northings, with Y negated so north
 * appears up on screen. All drawing goes to one shared Graphics field. The constructor creates it
 * from the control; each paint replaces it with the paint event's Graphics and then calls the
 * attached Pal_EditLsiFile's drawGraphics, so drawing methods called during that callback render
 * onto the double-buffered paint surface. Each public drawing method forwards to a private
 * overload that takes that Graphics by reference. setGraphicsExtents applies the translate and
 * scale that fit world coordinates to the visible area, and transformDisplayToWorld inverts it. A
 * Form base class with empty, overridable drawGraphics hooks follows.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;

using AeccApplication = Autodesk.Civil.ApplicationServices;
using AeccDatabaseServices = Autodesk.Civil.DatabaseServices;
using UiParcel = Autodesk.AECC.Interop.UiLand;
using UiRoadway = Autodesk.AECC.Interop.UiRoadway;

namespace AeccSurveyX {
/// <summary>
/// A control containing all its own graphics so it will behave correctly when double buffering
/// </summary>
public class DoubleBufferedGraphicsControl : System.Windows.Forms.Control {
    #region Member Variables
    /// <summary>
    /// The one Graphics every drawing method targets; any transform set on it lasts only until
    /// OnPaint swaps in the next paint Graphics.
    /// </summary>
    private System.Drawing.Graphics m_g;
    /// <summary>
    /// Receives drawGraphics on every paint; while it is null, OnPaint draws nothing.
    /// </summary>
    Pal_EditLsiFile m_ctrl;
    #endregion
    #region Constructor and Destructor
    // Constructor
    public DoubleBufferedGraphicsControl() {
        InitializeComponent();
        // ResizeRedraw repaints the whole control on every resize, and OptimizedDoubleBuffer with
        // AllPaintingInWmPaint draws the scene off-screen before showing it.
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        // setGraphics configures m_g, so m_g must exist before that call.
        m_g = CreateGraphics();
        this.setGraphics();
        m_ctrl = null;
    }
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe) {
        // m_g must be replaced before drawGraphics runs, because the callback draws through the
        // public methods, which all read m_g.
        m_g = pe.Graphics;
        if (m_ctrl != null)
            m_ctrl.drawGraphics();
    }
    public void setGraphics() {
        // Display units make page coordinates device pixels on screen, before any world transform
        // is added.
        m_g.PageUnit = GraphicsUnit.Display;
        m_g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        m_g.Clear(BackColor);
    }
    public void setForm(Pal_EditLsiFile ctrl) { m_ctrl = ctrl; }
    public System.Drawing.Graphics getGraphics() { return m_g; }
    public System.Drawing.Graphics pGraphics {    get { return m_g; }  }
    #endregion
    #region Component Designer Code
    private void InitializeComponent() { }
    #endregion

    #region Drawing
    #region Drawing Methods
    /// <summary>
    /// Draws onto m_g, whatever Graphics it currently holds.
    /// </summary>
    public void drawLine(Pen pen, Autodesk.AutoCAD.Geometry.Point2d pt1, Autodesk.AutoCAD.Geometry.Point2d pt2) {
        this.drawLine(ref m_g, pen, pt1, pt2);
    }
    /// <summary>
    /// Each end is narrowed to float and has its Y negated by graphicsTransformPoint before GDI+
    /// draws between them.
    /// </summary>
    void drawLine(ref System.Drawing.Graphics g, Pen pen, Autodesk.AutoCAD.Geometry.Point2d pt1, Autodesk.AutoCAD.Geometry.Point2d pt2) {
        PointF pointFrom = new PointF(Convert.ToSingle(pt1.X), Convert.ToSingle(pt1.Y));
        pointFrom = graphicsTransformPoint(pointFrom);
        PointF pointTo = new PointF(Convert.ToSingle(pt2.X), Convert.ToSingle(pt2.Y));
        pointTo = graphicsTransformPoint(pointTo);
        g.DrawLine(pen, pointFrom, pointTo);
    }
    public void drawAngle(Pen pen, Autodesk.AutoCAD.Geometry.Point2d ptFrom, Autodesk.AutoCAD.Geometry.Point2d ptAt, Autodesk.AutoCAD.Geometry.Point2d ptTo, double dAngle) {
        this.drawAngle(ref m_g, pen, ptFrom, ptAt, ptTo, dAngle);
    }
    /// <summary>
    /// Draws an arc at vertex ptAt that starts on the leg toward ptFrom and sweeps dAngle degrees
    /// clockwise on screen. Any exception during the calculation or drawing is caught and
    /// discarded, so nothing is drawn.
    /// </summary>
    void drawAngle(ref System.Drawing.Graphics g, Pen pen, Autodesk.AutoCAD.Geometry.Point2d ptFrom, Autodesk.AutoCAD.Geometry.Point2d ptAt, Autodesk.AutoCAD.Geometry.Point2d ptTo, double dAngle) {
        try {

        PointF pointFrom = new PointF(Convert.ToSingle(ptFrom.X), Convert.ToSingle(ptFrom.Y));
        pointFrom = graphicsTransformPoint(pointFrom);
        PointF pointAt = new PointF(Convert.ToSingle(ptAt.X), Convert.ToSingle(ptAt.Y));
        pointAt = graphicsTransformPoint(pointAt);
        PointF pointTo = new PointF(Convert.ToSingle(ptTo.X), Convert.ToSingle(ptTo.Y));
        pointTo = graphicsTransformPoint(pointTo);

        // Offsets from the vertex to each leg's midpoint are half the leg vectors, so the arc sits
        // within half of the shorter leg.
        Point2d ptMidFrom = getMidPoint(ptAt, ptFrom);
        Point2d ptMidTo = getMidPoint(ptAt, ptTo);
        double dXFrom = ptMidFrom.X - ptAt.X;
        double dYFrom = ptMidFrom.Y - ptAt.Y;
        double dXTo = ptMidTo.X - ptAt.X;
        double dYTo = ptMidTo.Y - ptAt.Y;
        double dLenghFrom = Math.Sqrt(Math.Pow(dXFrom, 2) + Math.Pow(dYFrom, 2));
        double dLenghTo = Math.Sqrt(Math.Pow(dXTo, 2) + Math.Pow(dYTo, 2));

        RectangleF rectArcTo = new RectangleF();
        float dHeight = 0;
        float dWidth = 0;

        // The radius is half the shorter leg; when both legs are equal, both branches run and give
        // the same value. Example: legs 10 and 6 give a 6 by 6 box, radius 3.
        if (dLenghFrom <= dLenghTo)
            dWidth = dHeight = Convert.ToSingle(dLenghFrom * 2);
        if (dLenghFrom >= dLenghTo)
            dWidth = dHeight = Convert.ToSingle(dLenghTo * 2);

        rectArcTo.Height = dHeight;
        rectArcTo.Width = dWidth;
        // The box is centred on the vertex's screen position, which has already been flipped.
        PointF ptStart = new PointF(pointAt.X - dWidth / 2, pointAt.Y - dHeight / 2);
        PointF ptEnd = new PointF(pointAt.X + dWidth / 2, pointAt.Y + dHeight / 2);
        rectArcTo.Location = ptStart;

        // atan(dx/dy) gives the angle from the north axis. Its absolute value is then adjusted by
        // quadrant into a bearing from 0 to 360, measured clockwise from north.
        double dAngleFrom = Math.Abs(ConvertAngle.toDecimalDegrees(Math.Atan(dXFrom / dYFrom), 0));
        double dAngleTo = Math.Abs(ConvertAngle.toDecimalDegrees(Math.Atan(dXTo / dYTo), 0));
        double dAngleStart = 0;
        double dAngleSweep = dAngle;

        // Example: dx=1, dy=-1 gives atan(-1), abs 45, then 180-45=135. dx=-1, dy=-1 gives 225.
        // dx=-1, dy=1 gives 315. dx=1, dy=1 stays 45.
        if (dXFrom >= 0 && dYFrom < 0)
            dAngleFrom = 180 - dAngleFrom;
        if (dXFrom < 0 && dYFrom < 0)
            dAngleFrom = 180 + dAngleFrom;
        if (dXFrom <= 0 && dYFrom > 0)
            dAngleFrom = 360 - dAngleFrom;

        // DrawArc measures angles clockwise from the +X axis on screen, and north is up after the
        // flip, so a bearing maps to bearing-90. Example: bearing 45 becomes -45.
        dAngleStart = dAngleFrom - 90;

        double dAmount = 360;
        // Brings the start angle into 0 to 360. Example: -45 becomes 315.
        if (dAngleStart >= dAmount) dAngleStart -= dAmount;
        if (dAngleStart < 0) dAngleStart = dAmount + dAngleStart;

        // The sweep is the caller's dAngle unchanged; a positive value runs clockwise on screen.
        g.DrawArc(pen, rectArcTo, (float)dAngleStart, (float)dAngleSweep);
        } catch { }

    }

    public void drawAngle(Pen pen, Autodesk.AutoCAD.Geometry.Point2d ptFrom, Autodesk.AutoCAD.Geometry.Point2d ptAt, Autodesk.AutoCAD.Geometry.Point2d ptTo) {
        this.drawAngle(ref m_g, pen, ptFrom, ptAt, ptTo);
    }
    /// <summary>
    /// Same arc construction as the overload above, but the sweep is derived from the two leg
    /// bearings, and both legs are also drawn dashed from the vertex.
    /// </summary>
    void drawAngle(ref System.Drawing.Graphics g, Pen pen, Autodesk.AutoCAD.Geometry.Point2d ptFrom, Autodesk.AutoCAD.Geometry.Point2d ptAt, Autodesk.AutoCAD.Geometry.Point2d ptTo) {
        try {
        // Dashed pen in the caller's colour at the default width, used only for the two leg lines.
        Pen pen2 = new Pen(pen.Color);
        pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        PointF pointFrom = new PointF(Convert.ToSingle(ptFrom.X), Convert.ToSingle(ptFrom.Y));
        pointFrom = graphicsTransformPoint(pointFrom);
        PointF pointAt = new PointF(Convert.ToSingle(ptAt.X), Convert.ToSingle(ptAt.Y));
        pointAt = graphicsTransformPoint(pointAt);
        PointF pointTo = new PointF(Convert.ToSingle(ptTo.X), Convert.ToSingle(ptTo.Y));
        pointTo = graphicsTransformPoint(pointTo);

        Point2d ptMidFrom = getMidPoint(ptAt, ptFrom);
        Point2d ptMidTo = getMidPoint(ptAt, ptTo);
        double dXFrom = ptMidFrom.X - ptAt.X;
        double dYFrom = ptMidFrom.Y - ptAt.Y;
        double dXTo = ptMidTo.X - ptAt.X;
        double dYTo = ptMidTo.Y - ptAt.Y;
        double dLenghFrom = Math.Sqrt(Math.Pow(dXFrom, 2) + Math.Pow(dYFrom, 2));
        double dLenghTo = Math.Sqrt(Math.Pow(dXTo, 2) + Math.Pow(dYTo, 2));

        RectangleF rectArcTo = new RectangleF();
        float dHeight = 0;
        float dWidth = 0;

        if (dLenghFrom <= dLenghTo)
            dWidth = dHeight = Convert.ToSingle(dLenghFrom * 2);
        if (dLenghFrom >= dLenghTo)
            dWidth = dHeight = Convert.ToSingle(dLenghTo * 2);

        rectArcTo.Height = dHeight;
        rectArcTo.Width = dWidth;
        PointF ptStart = new PointF(pointAt.X - dWidth / 2, pointAt.Y - dHeight / 2);
        PointF ptEnd = new PointF(pointAt.X + dWidth / 2, pointAt.Y + dHeight / 2);
        rectArcTo.Location = ptStart;

        double dAngleFrom = Math.Abs(ConvertAngle.toDecimalDegrees(Math.Atan(dXFrom / dYFrom), 0));
        double dAngleTo = Math.Abs(ConvertAngle.toDecimalDegrees(Math.Atan(dXTo / dYTo), 0));
        double dAngleStart = 0;
        double dAngleSweep = 0;

        if (dXFrom >= 0 && dYFrom < 0)
            dAngleFrom = 180 - dAngleFrom;
        if (dXFrom < 0 && dYFrom < 0)
            dAngleFrom = 180 + dAngleFrom;
        if (dXFrom <= 0 && dYFrom > 0)
            dAngleFrom = 360 - dAngleFrom;

        // The to-leg uses the same quadrant rules to become a clockwise bearing from north.
        if (dXTo >= 0 && dYTo < 0)
            dAngleTo = 180 - dAngleTo;
        if (dXTo < 0 && dYTo < 0)
            dAngleTo = 180 + dAngleTo;
        if (dXTo <= 0 && dYTo > 0)
            dAngleTo = 360 - dAngleTo;

        // The sweep is the clockwise turn from the from-bearing to the to-bearing. Example: from
        // 30 to 120 gives 90, and from 300 to 30 gives 30+360-300=90. Equal bearings leave 0.
        if (dAngleFrom <= 180 && dAngleFrom < dAngleTo)
            dAngleSweep = dAngleTo - dAngleFrom;
        if (dAngleFrom > dAngleTo)
            dAngleSweep = dAngleTo + 360 - dAngleFrom;
        if (dAngleFrom > 180 && dAngleFrom < dAngleTo)
            dAngleSweep = dAngleTo - dAngleFrom;

        dAngleStart = dAngleFrom - 90;

        double dAmount = 360;
        if (dAngleStart >= dAmount) dAngleStart -= dAmount;
        if (dAngleStart < 0) dAngleStart = dAmount + dAngleStart;

        g.DrawArc(pen, rectArcTo, (float)dAngleStart, (float)dAngleSweep);
        // Dashed legs run from the flipped vertex to each flipped end point.
        g.DrawLine(pen2, pointAt, pointFrom);
        g.DrawLine(pen2, pointAt, pointTo);
        } catch { }

    }
    /// <summary>
    /// Draws Symbols to the graphics output given and the EasterNorth Surveyed Point
    /// </summary>
    /// <param name="sp">Survey Point</param>
    /// <param name="iGlyph">Code to Draw Symbol</param>
    /// <param name="pen">Pen to Draw with</param>
    /// <param name="brushPt">Fill Brush to Draw with</param>
    /// <param name="brushPt_ID">Brush to Draw the Point ID with</param>
    /// <param name="font">Font to Display Symbol with</param>
    /// <param name="dPtSize">Symbol Size</param>
    /// <param name="szPNPos">Point Number Position Offest</param>
    /// <param name="bShowPt">Show Survey Point</param>
    /// <param name="bShowPtID">Show Survey Point ID</param>
    public void drawPoint( SurveyPoint sp, uint iGlyph, System.Drawing.Pen pen, System.Drawing.Brush brushPt, System.Drawing.Brush brushPt_ID, System.Drawing.Font font, float dPtSize, SizeF szPNPos, bool bShowPt, bool bShowPtID) {
        this.drawPoint(ref m_g, sp, iGlyph, pen, brushPt, brushPt_ID, font, dPtSize, szPNPos, bShowPt, bShowPtID);
    }
    /// <summary>
    /// Builds every symbol from a square box of half-size dPtSize around the flipped point. The
    /// switch on iGlyph selects which outlines or fills are drawn, and the label is drawn at the
    /// flipped offset position.
    /// </summary>
    void drawPoint(ref System.Drawing.Graphics g, SurveyPoint sp, uint iGlyph, System.Drawing.Pen pen, System.Drawing.Brush brushPt, System.Drawing.Brush brushPt_ID, System.Drawing.Font font, float dPtSize, SizeF szPNPos, bool bShowPt, bool bShowPtID) {
        // The matrix (1,0,0,-1) negates Y, flipping both the point and its label anchor in a
        // single TransformPoints call.
        System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, 0);
        // The label offset is added in world units before the flip, so a positive Height moves the
        // label up on screen.
        PointF pt_ID = new PointF(Convert.ToSingle(sp.pEasting) + szPNPos.Width, Convert.ToSingle(sp.pNorthing) + szPNPos.Height);
        PointF[] srcPoints = { new PointF(Convert.ToSingle(sp.pEasting), Convert.ToSingle(sp.pNorthing)), pt_ID };
        m.TransformPoints(srcPoints);
        // Screen Y grows downward, so Y-dPtSize is the top edge. Going by the code, ptNE is
        // upper-right, ptSE lower-right, ptNW lower-left and ptSW upper-left.
        PointF ptNE = new PointF((Convert.ToSingle(srcPoints[0].X) + (dPtSize)), (Convert.ToSingle(srcPoints[0].Y) - (dPtSize)));
        PointF ptE = new PointF((Convert.ToSingle(srcPoints[0].X) + (dPtSize)), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptSE = new PointF((Convert.ToSingle(srcPoints[0].X) + (dPtSize)), (Convert.ToSingle(srcPoints[0].Y) + (dPtSize)));
        PointF ptN = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y) - (dPtSize)));
        PointF ptC = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptS = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y) + dPtSize));
        PointF ptNW = new PointF((Convert.ToSingle(srcPoints[0].X) - dPtSize), (Convert.ToSingle(srcPoints[0].Y) + dPtSize));
        PointF ptW = new PointF((Convert.ToSingle(srcPoints[0].X) - dPtSize), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptSW = new PointF((Convert.ToSingle(srcPoints[0].X) - dPtSize), (Convert.ToSingle(srcPoints[0].Y) - dPtSize));

        // The inner circle's box has a half-size of one tenth of the symbol. Example: dPtSize 10
        // gives a 2 by 2 box.
        float dInnerCircleLen = dPtSize / 10;
        PointF ptNE_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) + dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y) - dInnerCircleLen));
        PointF ptE_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) + dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptSE_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) + dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y) + dInnerCircleLen));
        PointF ptN_Circle = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y) - dInnerCircleLen));
        PointF ptC_Circle = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptS_Circle = new PointF((Convert.ToSingle(srcPoints[0].X)), (Convert.ToSingle(srcPoints[0].Y) + dInnerCircleLen));
        PointF ptNW_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) - dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y) + dInnerCircleLen));
        PointF ptW_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) - dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y)));
        PointF ptSW_Circle = new PointF((Convert.ToSingle(srcPoints[0].X) - dInnerCircleLen), (Convert.ToSingle(srcPoints[0].Y) - dInnerCircleLen));

        // The order upper-right, lower-right, lower-left, upper-left traces the box edges
        // clockwise, so DrawPolygon yields a square, not a bow-tie.
        PointF[] ptsSquare = { ptNE, ptSE, ptNW, ptSW };
        PointF[] ptsCircle = { ptNE_Circle, ptSE_Circle, ptNW_Circle, ptSW_Circle };
        // Top-centre, lower-right and lower-left form an upward-pointing triangle.
        PointF[] ptsTriangleUp = { ptN, ptSE, ptNW };
        // Both sizes come out negative (-2 times the half-size), so each rectangle is anchored at
        // its lower-right corner and extends up and left over the same box.
        SizeF szSquare = new SizeF(ptSW.X - ptSE.X, ptNE.Y - ptSE.Y);
        SizeF szCircle = new SizeF(ptSW_Circle.X - ptSE_Circle.X, ptNE_Circle.Y - ptSE_Circle.Y);
        RectangleF rectSymSquare = new RectangleF(ptSE, szSquare);
        RectangleF rectSymCircle = new RectangleF(ptSE_Circle, szCircle);
        // When bShowPt is false, no symbol is drawn, but the label can still be drawn below.
        if (bShowPt) {
            switch (iGlyph) {
                case 0: // Circle
                    g.DrawEllipse(pen, rectSymSquare);
                    break;
                case 1: // Plus in Circle
                    g.DrawEllipse(pen, rectSymSquare);
                    // The plus arms reach dPtSize/3 beyond the box on each side. Example: dPtSize
                    // 9 gives a vertical arm from Y-12 to Y+12.
                    g.DrawLine(pen, ptN.X, (ptN.Y - (dPtSize / 3)), ptS.X, (ptS.Y + (dPtSize / 3)));
                    g.DrawLine(pen, (ptW.X - (dPtSize / 3)), ptW.Y, (ptE.X + (dPtSize / 3)), ptE.Y);
                    break;
                case 2: // Area Circle
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawEllipse(pen, rectSymCircle);
                    break;
                case 3: // Area Solid
                    g.FillEllipse(brushPt, rectSymSquare);
                    break;
                case 4: // Diameter Serrated
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawLine(pen, ptC, ptN);
                    break;
                case 5: // Area Serrated
                    g.DrawEllipse(pen, rectSymSquare);
                    // Upper-left to lower-right and upper-right to lower-left draw the box's two
                    // diagonals, an X over the circle.
                    g.DrawLine(pen, ptSW, ptSE);
                    g.DrawLine(pen, ptNE, ptNW);
                    break;
                case 6: // Shape
                    g.DrawLine(pen, ptN, ptS);
                    g.DrawLine(pen, ptW, ptE);
                    break;
                case 7: // Wood Point
                    g.DrawEllipse(pen, rectSymCircle);
                    break;
                case 8: // Square
                    g.DrawPolygon(pen, ptsSquare);
                    break;
                case 9: // Square in Circle
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymSquare);
                    break;
                case 10: // Plus in Square/Circle
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawLine(pen, ptN.X, (ptN.Y - (dPtSize / 3)), ptS.X, (ptS.Y + (dPtSize / 3)));
                    g.DrawLine(pen, (ptW.X - (dPtSize / 3)), ptW.Y, (ptE.X + (dPtSize / 3)), ptE.Y);
                    break;
                case 11: // Area Square/Circle
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawEllipse(pen, rectSymCircle);
                    break;
                case 12: // Diameter Square/Circle
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawLine(pen, ptC, ptN);
                    break;
                case 13: // Area Serated Circle
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymSquare);
                    g.DrawLine(pen, ptSW, ptSE);
                    g.DrawLine(pen, ptNE, ptNW);
                    break;
                case 14: // Plus Square
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawLine(pen, ptN.X, (ptN.Y - (dPtSize / 3)), ptS.X, (ptS.Y + (dPtSize / 3)));
                    g.DrawLine(pen, (ptW.X - (dPtSize / 3)), ptW.Y, (ptE.X + (dPtSize / 3)), ptE.Y);
                    break;
                case 15: // Area Square
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawEllipse(pen, rectSymCircle);
                    break;
                case 16: // Square Solid
                    g.FillPolygon(brushPt, ptsSquare);
                    break;
                case 17: // Square Diameter
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawLine(pen, ptC, ptN);
                    break;
                case 18: // Area Serated Square
                    g.DrawPolygon(pen, ptsSquare);
                    g.DrawLine(pen, ptSW, ptSE);
                    g.DrawLine(pen, ptNE, ptNW);
                    break;
                case 19: // Iron Pin Heading
                    g.DrawLine(pen, ptC, ptN);
                    break;
                case 20: // Triangle
                    g.DrawPolygon(pen, ptsTriangleUp);
                    break;
                case 21: // Triangle Area Circle
                    g.DrawPolygon(pen, ptsTriangleUp);
                    g.DrawEllipse(pen, rectSymCircle);
                    break;
                case 22: // Mine Solid
                    g.FillPolygon(brushPt, ptsTriangleUp);
                    break;
                case 23: // Survey Cross
                    g.DrawLine(pen, ptSW, ptSE);
                    g.DrawLine(pen, ptNE, ptNW);
                    break;
                // Any code above 23 falls back to the plain circle of case 0.
                default: // Circle
                    g.DrawEllipse(pen, rectSymSquare);
                    break;
            }
        }

        // The number is drawn only when the name is empty and the number is positive, and the name
        // only when the number is 0. With both set or neither set, no label appears. DrawString
        // exceptions are swallowed.
        if (bShowPtID) {
            StringFormat sfStringFormat = new StringFormat();
            sfStringFormat.Alignment = StringAlignment.Near;
            if (sp.pName == "" && sp.pPointNumber > 0) {
                try {
                    g.DrawString(sp.pPointNumber.ToString(), font, brushPt_ID, srcPoints[1], sfStringFormat);
                } catch { }
            } else if (sp.pName != "" && sp.pPointNumber == 0) {
                try {
                    g.DrawString(sp.pName, font, brushPt_ID, srcPoints[1], sfStringFormat);
                } catch { }
            }
        }
    }
    /// <summary>
    /// Returns a PointF which has been translated (Y) to display a graphics item
    /// </summary>
    /// <param name="pt"></param>
    /// <returns></returns>
    public PointF graphicsTransformPoint(PointF pt) {
        // Maps (x, y) to (x, -y). Example: (3, 4) becomes (3, -4).
        System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, 0);
        PointF[] srcPoints = { pt };
        m.TransformPoints(srcPoints);
        return srcPoints[0];
    }
    /// <summary>
    /// Translates a PointF (Y) in place to display a graphics item
    /// </summary>
    /// <param name="pt"></param>
    public void graphicsTransformPoint(ref PointF pt) {
        System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, 0);
        PointF[] srcPoints = { pt };
        m.TransformPoints(srcPoints);
        pt = srcPoints[0];
    }


    /// <summary>
    /// Start plus half the difference on each axis. Example: (0,0) and (4,2) give (2,1).
    /// </summary>
    public Point2d getMidPoint(Point2d ptStart, Point2d ptEnd) {
        double dStartX = ptStart.X;
        double dStartY = ptStart.Y;
        double dEndX = ptEnd.X;
        double dEndY = ptEnd.Y;
        double dMidX = 0;
        double dMidY = 0;
        dMidX = (((dEndX - dStartX) / 2) + dStartX);
        dMidY = (((dEndY - dStartY) / 2) + dStartY);
        return new Point2d(dMidX, dMidY);
    }
    #endregion
    #region Graphics Output Methods
    /// <summary>
    /// Change a point from the page space to the world space
    /// </summary>
    /// <param name="pt"></param>
    public void transformDisplayToWorld(ref System.Drawing.PointF pt) {
        this.transformDisplayToWorld(ref m_g, ref pt);
    }
    /// <summary>
    /// Maps a page-space point back through the inverse of g's current world transform, so it
    /// undoes whatever setGraphicsExtents applied to the same Graphics.
    /// </summary>
    void transformDisplayToWorld(ref System.Drawing.Graphics g, ref System.Drawing.PointF pt) {
        PointF[] ptsConvert = new PointF[1];
        ptsConvert[0] = pt;
        g.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.World, System.Drawing.Drawing2D.CoordinateSpace.Page, ptsConvert);
        pt = ptsConvert[0];
    }
    /// <summary>
    /// Centers the drawing and scales it to fit in the drawing extents.
    /// </summary>
    /// <param name="rectExtents">Drawing Extents</param>
    /// <param name="fBuffer">Screen Buffer</param>
    public void setGraphicsExtents(System.Drawing.RectangleF rectExtents, float fBuffer) {
        this.setGraphicsExtents(ref m_g, rectExtents, fBuffer);
    }

    /// <summary>
    /// Picks one uniform scale so the extents plus buffer fit the visible clip, then translates and
    /// scales g. The transform composes with any transform g already holds, so repeated calls on
    /// one Graphics accumulate.
    /// </summary>
    void setGraphicsExtents(ref System.Drawing.Graphics g, System.Drawing.RectangleF rectExtents, float fBuffer) {
        //Get the graphical objects area from buffer
        float fGraphicsWidth = fBuffer + rectExtents.Width;
        // The width allows one buffer and the height two.
        float fGraphicsHeight = (fBuffer * 2) + rectExtents.Height;

        //Calculate Graphics Extents
        float pnt2X = fBuffer + (rectExtents.X - rectExtents.X - rectExtents.X);
        float pnt2Y = fBuffer + rectExtents.Y;

        float fScaleX = 1;
        float fScaleY = 1;
        float xExtentout = pnt2X;
        float yExtentout = pnt2Y;
        // The visible area loses one buffer on each axis.
        float fDispWidth = g.VisibleClipBounds.Width - fBuffer;
        float fDispHeight = g.VisibleClipBounds.Height - fBuffer;
        float fRatioX = 1;
        float fRatioY = 1;

        fRatioX = fDispWidth / fGraphicsWidth;
        fRatioY = fDispHeight / fGraphicsHeight;

        // The smaller ratio wins so both axes fit. Example: 420/210=2 and 220/120≈1.83 take 1.83
        // for both axes.
        if (fRatioX < fRatioY) {
            //Take Width Ratio
            fScaleX = fRatioX;
            xExtentout = pnt2X * fScaleX;
            yExtentout = pnt2Y * fScaleX;
            fScaleY = fScaleX;
        } else {
            //Take Height Ratio
            fScaleY = fRatioY;
            xExtentout = pnt2X * fScaleY;
            yExtentout = pnt2Y * fScaleY;
            fScaleX = fScaleY;
        }
        try {
            // The translation is pre-multiplied by the scale because ScaleTransform is applied
            // first to drawn points: screen x = (x - X + buffer) times scale.
            g.TranslateTransform(xExtentout, yExtentout);
            g.ScaleTransform(fScaleX, fScaleY);
        } catch (Exception ex) {
            ex.ToString();
        }
    }
    #endregion
    #endregion
}
/// <summary>
/// A Form whose drawGraphics overloads do nothing here; derived forms override them to supply
/// drawing.
/// </summary>
public class Form_Custom : System.Windows.Forms.Form {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public Form_Custom() {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        // Only managed components are released, and only when called from Dispose rather than from
        // the finaliser.
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = "Form_Custom";
    }
    #endregion
    /// <summary>
    /// Overridable drawing hook that receives a Graphics by reference; it does nothing in this
    /// class.
    /// </summary>
    public virtual void drawGraphics(ref System.Drawing.Graphics g) { }
    public virtual void drawGraphics() { }
}
}
