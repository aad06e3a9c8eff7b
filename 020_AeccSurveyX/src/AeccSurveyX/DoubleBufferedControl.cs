/*
 * Draws survey geometry in a double-buffered WinForms control. On each paint it stores the paint
 * Graphics in m_g and calls drawGraphics on the host form, and every public drawing helper here
 * draws on m_g, so helper calls made during that callback land in the paint. World easting and
 * northing are converted to floats and mirrored about the x axis so northing grows upward on
 * screen. setGraphicsExtents then adds a uniform scale and offset to m_g that fits a rectangle
 * into the visible area. Because the helpers, the extents and transformDisplayToWorld all act on
 * m_g, the extents must be set on the current Graphics before drawing for the drawing to land in
 * the fitted view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
namespace AeccSurveyX
{
	public class DoubleBufferedControl : Control
	{

		/// <summary>
		/// Every public helper draws on this Graphics. It starts as a CreateGraphics surface in the
		/// constructor and is replaced by the paint Graphics at each OnPaint, so transforms set by
		/// setGraphicsExtents belong to whichever object is current.
		/// </summary>
		Graphics m_g;
		Form_Custom m_form;

		public DoubleBufferedControl()
		{
			InitializeComponent();
			// UserPaint and AllPaintingInWmPaint route all painting through OnPaint,
			// OptimizedDoubleBuffer renders it off screen first to avoid flicker, and ResizeRedraw
			// repaints the whole control on every resize.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			// A CreateGraphics surface keeps m_g non-null before the first paint, and setGraphics
			// configures and clears it.
			m_g = CreateGraphics();
			setGraphics();
			// A null FindForm result stays null through the cast, while a host form of another
			// type would raise InvalidCastException.
			m_form = (Form_Custom)FindForm();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// m_g is replaced before the callback so the helpers draw into this paint's buffer.
			// The host must be a Form_Custom, because getForm casts to it before drawGraphics is
			// called.
			m_g = pe.Graphics;
			getForm().drawGraphics();
		}

		private void setGraphics()
		{
			// Display units and high-quality smoothing are set only on this CreateGraphics
			// surface; the paint Graphics that later replaces m_g is a separate object with its
			// own settings.
			m_g.PageUnit = GraphicsUnit.Display;
			m_g.SmoothingMode = SmoothingMode.HighQuality;
			m_g.Clear(this.BackColor);
		}

		public void setForm(ref Form_Custom form)
		{
			m_form = form;
		}
		/// <summary>
		/// Returns the host form, found again on every call; it does not use or change m_form.
		/// </summary>
		public Form_Custom getForm()
		{
			return (Form_Custom)this.FindForm();
		}

		/// <summary>
		/// getGraphics and pGraphics both return whatever m_g currently holds: the paint Graphics
		/// during a paint, otherwise the constructor's surface or the last paint's object.
		/// </summary>
		public Graphics getGraphics()
		{
			return m_g;
		}
		public Graphics pGraphics {
			get { return m_g; }
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Converts both points to single precision, mirrors them about the x axis and draws one
		/// segment. For example, (10, 5) to (20, 8) is drawn from (10, -5) to (20, -8) under m_g's
		/// current transform.
		/// </summary>
		public void drawLine(System.Drawing.Pen pen, Point2d pt1, Point2d pt2)
		{
			drawLine(ref m_g, pen, pt1, pt2);
		}
		private void drawLine(ref System.Drawing.Graphics g, System.Drawing.Pen pen, Point2d pt1, Point2d pt2)
		{
			PointF pt1F = new PointF(Convert.ToSingle(pt1.X), Convert.ToSingle(pt1.Y));
			pt1F = graphicsTransformPoint((pt1F));
			PointF pt2F = new PointF(Convert.ToSingle(pt2.X), Convert.ToSingle(pt2.Y));
			pt2F = graphicsTransformPoint((pt2F));
			g.DrawLine(pen, pt1F, pt2F);
		}

		/// <summary>
		/// Draws an arc of dAngle degrees at ptAt, starting from the direction of ptFrom, without
		/// leg lines.
		/// </summary>
		public void drawAngle(Pen pen, Point2d ptFrom, Point2d ptAt, Point2d ptTo, double dAngle)
		{
			drawAngle(ref m_g, pen, ptFrom, ptAt, ptTo, dAngle);
		}
		/// <summary>
		/// The arc radius is half the shorter leg: dA and dB are the lengths from the vertex to
		/// each leg's midpoint, and the bounding square has a side of twice the smaller one and is
		/// centred on the mirrored vertex. The start direction comes from the ptFrom leg, and
		/// dAngle is used unchanged as the sweep. Any exception inside is swallowed; DrawArc is the
		/// last step, so nothing is drawn then.
		/// </summary>
		private void drawAngle(ref System.Drawing.Graphics g, System.Drawing.Pen pen, Point2d ptFrom, Point2d ptAt, Point2d ptTo, double dAngle)
		{
			try {
				PointF pt2F = new PointF(Convert.ToSingle(ptAt.X), Convert.ToSingle(ptAt.Y));
				pt2F = graphicsTransformPoint((pt2F));
				Point2d ptM1 = getMidPoint(ptAt, ptFrom);
				Point2d ptM2 = getMidPoint(ptAt, ptTo);
				double a = ptM1.X - ptAt.X;
				double b = ptM1.Y - ptAt.Y;
				double c = ptM2.X - ptAt.X;
				double d = ptM2.Y - ptAt.Y;
				double dA = Math.Sqrt(System.Math.Pow(a, 2) + System.Math.Pow(b, 2));
				double dB = Math.Sqrt(System.Math.Pow(c, 2) + System.Math.Pow(d, 2));
				float dist = 0;
				float dist2 = 0;
				RectangleF rectangleFO = default(RectangleF);
				// When both half-legs are equal, both branches run and set the same value;
				// otherwise the smaller one wins. For example, legs of 10 and 6 give half-legs 5
				// and 3, a 6-by-6 square and radius 3.
				if (dA <= dB) {
					dist2 = dist = (float)dA * 2f;
				}
				if (dA >= dB) {
					dist2 = dist = (float)dB * 2f;
				}
				rectangleFO.Height = dist;
				rectangleFO.Width = dist2;
				// The top-left corner is offset by half the side in each axis so the square is
				// centred on the mirrored vertex pt2F.
				PointF pt1FO = new PointF(pt2F.X - (dist2 / 2f), pt2F.Y - (dist / 2f));
				rectangleFO.Location = pt1FO;
				// atan(a/b) measures the leg against the northing axis, and Math.Abs plus the
				// branches below turn it into a clockwise azimuth in degrees, as the 180 and 360
				// offsets treat it. For example, with a = 3 and b = -3 (south-east), -45 becomes
				// 45 and then 135.
				double aAngle = Math.Abs(ConvertAngle.toDecimalDegrees(System.Math.Atan(a / b), 0));
				double cAngle = Math.Abs(ConvertAngle.toDecimalDegrees(System.Math.Atan(c / d), 0));
				double targetAngle = 0;
				double thetaAngle = dAngle;
				// The quadrant is chosen from the signs: a ≥ 0 with b < 0 gives 180 − x, both
				// negative gives 180 + x, a ≤ 0 with b > 0 gives 360 − x, and a > 0 with b > 0
				// keeps x.
				if (a >= 0 & b < 0) {
					aAngle = 180 - aAngle;
				}
				if (a < 0 & b < 0) {
					aAngle = 180 + aAngle;
				}
				if (a <= 0 & b > 0) {
					aAngle = 360 - aAngle;
				}
				// DrawArc measures angles clockwise from the +x axis on screen. With y mirrored so
				// north points up, azimuth 0 sits at 270, so subtracting 90 converts an azimuth to
				// a DrawArc angle, and the wrap keeps it within 0 to 360. For example, azimuth 45
				// gives -45, which wraps to 315.
				targetAngle = aAngle - 90;
				double divValue = 360;
				if (targetAngle >= divValue) {
					targetAngle -= divValue;
				}
				if (targetAngle < 0) {
					targetAngle = divValue + targetAngle;
				}

				g.DrawArc(pen, rectangleFO, (float)targetAngle, (float)thetaAngle);
			} catch {
			}
		}
		/// <summary>
		/// Draws the same arc as the dAngle overload, but computes the sweep from both legs and
		/// adds dotted lines from the vertex to ptFrom and ptTo.
		/// </summary>
		public void drawAngle(Pen pen, Point2d ptFrom, Point2d ptAt, Point2d ptTo)
		{
			drawAngle(ref m_g, pen, ptFrom, ptAt, ptTo);
		}
		private void drawAngle(ref System.Drawing.Graphics g, System.Drawing.Pen pen, Point2d ptFrom, Point2d ptAt, Point2d ptTo)
		{
			try {
				// A dotted pen in the caller's colour is used only for the two leg lines; the arc
				// keeps the caller's pen.
				Pen p = new Pen((pen.Color));
				p.DashStyle = DashStyle.Dot;
				PointF pt1F = new PointF(Convert.ToSingle(ptFrom.X), Convert.ToSingle(ptFrom.Y));
				pt1F = graphicsTransformPoint((pt1F));
				PointF pt2F = new PointF(Convert.ToSingle(ptAt.X), Convert.ToSingle(ptAt.Y));
				pt2F = graphicsTransformPoint((pt2F));
				PointF pt3F = new PointF(Convert.ToSingle(ptTo.X), Convert.ToSingle(ptTo.Y));
				pt3F = graphicsTransformPoint((pt3F));
				Point2d ptM1 = getMidPoint(ptAt, ptFrom);
				Point2d ptM2 = getMidPoint(ptAt, ptTo);
				double a = ptM1.X - ptAt.X;
				double b = ptM1.Y - ptAt.Y;
				double c = ptM2.X - ptAt.X;
				double d = ptM2.Y - ptAt.Y;
				double dA = Math.Sqrt(System.Math.Pow(a, 2) + System.Math.Pow(b, 2));
				double dB = Math.Sqrt(System.Math.Pow(c, 2) + System.Math.Pow(d, 2));
				float dist = 0;
				float dist2 = 0;
				RectangleF rectangleF = default(RectangleF);
				if (dA <= dB) {
					dist2 = dist = (float)dA * 2f;
				}
				if (dA >= dB) {
					dist2 = dist = (float)dB * 2f;
				}
				rectangleF.Height = dist;
				rectangleF.Width = dist2;
				PointF pt1FO = new PointF(pt2F.X - (dist2 / 2f), pt2F.Y - (dist / 2f));
				rectangleF.Location = pt1FO;
				double aAngle = Math.Abs(ConvertAngle.toDecimalDegrees(System.Math.Atan(a / b), 0));
				double cAngle = Math.Abs(ConvertAngle.toDecimalDegrees(System.Math.Atan(c / d), 0));
				double targetAngle = 0;
				double thetaAngle = 0;
				if (a >= 0 & b < 0) {
					aAngle = 180 - aAngle;
				}
				if (a < 0 & b < 0) {
					aAngle = 180 + aAngle;
				}
				if (a <= 0 & b > 0) {
					aAngle = 360 - aAngle;
				}
				// The ptTo leg gets the same quadrant treatment, which gives its azimuth in
				// cAngle.
				if (c >= 0 & d < 0) {
					cAngle = 180 - cAngle;
				}
				if (c < 0 & d < 0) {
					cAngle = 180 + cAngle;
				}
				if (c <= 0 & d > 0) {
					cAngle = 360 - cAngle;
				}
				// The sweep is the clockwise turn from the ptFrom azimuth to the ptTo azimuth. The
				// first and third tests together cover aAngle < cAngle (c − a), and the second
				// adds 360 when the turn passes north. For example, 135 to 45 gives 45 + 360 − 135
				// = 270, and equal azimuths leave 0.
				if (aAngle <= 180 & aAngle < cAngle) {
					thetaAngle = cAngle - aAngle;
				}
				if (aAngle > cAngle) {
					thetaAngle = cAngle + 360 - aAngle;
				}
				if (aAngle > 180 & aAngle < cAngle) {
					thetaAngle = cAngle - aAngle;
				}
				targetAngle = aAngle - 90;
				double divValue = 360;
				if (targetAngle >= divValue) {
					targetAngle -= divValue;
				}
				if (targetAngle < 0) {
					targetAngle = divValue + targetAngle;
				}

				g.DrawArc(pen, rectangleF, (float)targetAngle, (float)thetaAngle);
				// The leg lines are drawn after the arc, from the mirrored vertex to each mirrored
				// end point.
				g.DrawLine(p, pt2F, pt1F);
				g.DrawLine(p, pt2F, pt3F);
			} catch {
			}
		}

		/// <summary>
		/// Draws one point glyph and, optionally, its label on m_g.
		/// </summary>
		public void drawPoint(SurveyPoint sp, uint iGlyph, Pen pen, Brush brushPt, Brush brushPt_ID, Font font, float dPtSize, SizeF szPNPos, bool bShowPt, bool bShowPtID)
		{
			drawPoint(ref m_g, sp, iGlyph, pen, brushPt, brushPt_ID, font, dPtSize, szPNPos, bShowPt, bShowPtID);
		}
		private void drawPoint(ref System.Drawing.Graphics g, SurveyPoint sp, uint iGlyph, Pen pen, Brush brushPt, Brush brushPt_ID, Font font, float dPtSize, SizeF szPNPos, bool bShowPt, bool bShowPtID)
		{
			// This matrix maps (x, y) to (x, -y). Transforming the point and its label position
			// together puts both in the same mirrored space.
			Matrix mtx = new Matrix(1, 0, 0, -1, 0, 0);
			// szPNPos is added in world units before mirroring, so a positive Height moves the
			// label up on screen and a positive Width moves it right.
			PointF ptNOffsetF = new PointF(Convert.ToSingle(sp.pEasting) + szPNPos.Width, Convert.ToSingle(sp.pNorthing) + szPNPos.Height);
			PointF[] pt1Offset = new[] {
				new PointF(Convert.ToSingle(sp.pEasting), Convert.ToSingle(sp.pNorthing)),
				ptNOffsetF
			};
			mtx.TransformPoints(pt1Offset);
			// Nine reference points lie around the mirrored centre at distance dPtSize: U above
			// and D below on screen, UR, DR, DL and UL at the square's corners, RU to the right
			// and RD to the left.
			PointF UR = new PointF(pt1Offset[0].X + dPtSize, pt1Offset[0].Y - dPtSize);
			PointF RU = new PointF(pt1Offset[0].X + dPtSize, pt1Offset[0].Y);
			PointF DR = new PointF(pt1Offset[0].X + dPtSize, pt1Offset[0].Y + dPtSize);
			PointF U = new PointF(pt1Offset[0].X, pt1Offset[0].Y - dPtSize);
			PointF O = new PointF(pt1Offset[0].X, pt1Offset[0].Y);
			PointF D = new PointF(pt1Offset[0].X, pt1Offset[0].Y + dPtSize);
			PointF DL = new PointF(pt1Offset[0].X - dPtSize, pt1Offset[0].Y + dPtSize);
			PointF RD = new PointF(pt1Offset[0].X - dPtSize, pt1Offset[0].Y);
			PointF UL = new PointF(pt1Offset[0].X - dPtSize, pt1Offset[0].Y - dPtSize);
			// dFan, a tenth of the point size, sizes the inner circle. For example, size 10 gives
			// a 2-by-2 circle inside the 20-by-20 outer one.
			float dFan = dPtSize / 10f;
			PointF UR2 = new PointF(pt1Offset[0].X + dFan, pt1Offset[0].Y - dFan);
			PointF DR2 = new PointF(pt1Offset[0].X + dFan, pt1Offset[0].Y + dFan);
			PointF DL2 = new PointF(pt1Offset[0].X - dFan, pt1Offset[0].Y + dFan);
			PointF[] ptsSquare = new[] { UR, DR, DL, UL };
			PointF[] ptsTriangle = new[] {
				 U,  DR,  DL
			};
			// Both rectangles are anchored at a lower-right corner with a width and height of
			// minus twice their half-size. rectDefaultPoint therefore spans the square from UL to
			// DR, and rectDefaultPointF spans the inner one.
			SizeF szOut = new SizeF(DL.X - DR.X, UR.Y - DR.Y);
			SizeF szOut2 = new SizeF(DL2.X - DR2.X, UR2.Y - DR2.Y);
			RectangleF rectDefaultPoint = new RectangleF(DR, szOut);
			RectangleF rectDefaultPointF = new RectangleF(DR2, szOut2);
			if (bShowPt) {
				// iGlyph picks a combination of shapes: 0–5 and 7 are circle based, 8–18 use the
				// square, 20–22 use the triangle, and 6, 19 and 23 are a bare cross, tick and X.
				// Fills (3, 16, 22) use brushPt and everything else uses the pen; any value above
				// 23 falls back to the plain circle.
				switch (iGlyph) {
					case 0:
						g.DrawEllipse(pen, rectDefaultPoint);
						break;
					case 1:
						g.DrawEllipse(pen, rectDefaultPoint);
						// The cross arms overshoot the outline by a third of the point size at
						// each end.
						g.DrawLine(pen, U.X, U.Y - (dPtSize / 3f), D.X, D.Y + (dPtSize / 3f));
						g.DrawLine(pen, RD.X - (dPtSize / 3f), RD.Y, RU.X + (dPtSize / 3f), RU.Y);
						break;
					case 2:
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawEllipse(pen, rectDefaultPointF);
						break;
					case 3:
						g.FillEllipse(brushPt, rectDefaultPoint);
						break;
					case 4:
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawLine(pen, O, U);
						break;
					case 5:
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawLine(pen, UL, DR);
						g.DrawLine(pen, UR, DL);
						break;
					case 6:
						g.DrawLine(pen, U, D);
						g.DrawLine(pen, RD, RU);
						break;
					case 7:
						g.DrawEllipse(pen, rectDefaultPointF);
						break;
					case 8:
						g.DrawPolygon(pen, ptsSquare);
						break;
					case 9:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPoint);
						break;
					case 10:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawLine(pen, U.X, U.Y - (dPtSize / 3f), D.X, D.Y + (dPtSize / 3f));
						g.DrawLine(pen, RD.X - (dPtSize / 3f), RD.Y, RU.X + (dPtSize / 3f), RU.Y);
						break;
					case 11:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawEllipse(pen, rectDefaultPointF);
						break;
					case 12:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawLine(pen, O, U);
						break;
					case 13:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPoint);
						g.DrawLine(pen, UL, DR);
						g.DrawLine(pen, UR, DL);
						break;
					case 14:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawLine(pen, U.X, U.Y - (dPtSize / 3f), D.X, D.Y + (dPtSize / 3f));
						g.DrawLine(pen, RD.X - (dPtSize / 3f), RD.Y, RU.X + (dPtSize / 3f), RU.Y);
						break;
					case 15:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawEllipse(pen, rectDefaultPointF);
						break;
					case 16:
						g.FillPolygon(brushPt, ptsSquare);
						break;
					case 17:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawLine(pen, O, U);
						break;
					case 18:
						g.DrawPolygon(pen, ptsSquare);
						g.DrawLine(pen, UL, DR);
						g.DrawLine(pen, UR, DL);
						break;
					case 19:
						g.DrawLine(pen, O, U);
						break;
					case 20:
						g.DrawPolygon(pen, ptsTriangle);
						break;
					case 21:
						g.DrawPolygon(pen, ptsTriangle);
						g.DrawEllipse(pen, rectDefaultPointF);
						break;
					case 22:
						g.FillPolygon(brushPt, ptsTriangle);
						break;
					case 23:
						g.DrawLine(pen, UL, DR);
						g.DrawLine(pen, UR, DL);
						break;
					default:
						g.DrawEllipse(pen, rectDefaultPoint);
						break;
				}
			}

			// A label is drawn only when exactly one identifier is set: the point number when the
			// name is empty and the number is positive, or the name when the number is 0. A point
			// with both or neither gets no label, and any DrawString exception is swallowed.
			if (bShowPtID) {
				System.Drawing.StringFormat drawFormat;
				drawFormat = new System.Drawing.StringFormat();
				drawFormat.Alignment = StringAlignment.Near;
				if (sp.pName == "" & sp.pPointNumber > 0) {
					try {
						g.DrawString(sp.pPointNumber.ToString(), font, brushPt_ID, pt1Offset[1], drawFormat);
					} catch { }
				} else if (sp.pName != "" & sp.pPointNumber == 0) {
					try {
						g.DrawString(sp.pName, font, brushPt_ID, pt1Offset[1], drawFormat);
					} catch { }
				}
			}
		}

		/// <summary>
		/// Mirrors a point about the x axis, so (3, 4) becomes (3, -4); the ref overload below does
		/// the same in place, and drawPoint applies the same flip with its own matrix.
		/// </summary>
		public PointF graphicsTransformPoint(PointF pt)
		{
			Matrix mtx = new Matrix(1, 0, 0, -1, 0, 0);
			PointF[] pts = new[] { pt };
			mtx.TransformPoints(pts);
			return pts[0];
		}
		public void graphicsTransformPoint(ref PointF pt)
		{
			Matrix mtx = new Matrix(1, 0, 0, -1, 0, 0);
			PointF[] pts = new[] { pt };
			mtx.TransformPoints(pts);
			pt = pts[0];
		}

		/// <summary>
		/// Computes the halfway point as the start plus half the difference. For example, (0, 0)
		/// and (4, 2) give (2, 1).
		/// </summary>
		public Point2d getMidPoint(Point2d ptStart, Point2d ptEnd)
		{
			double x1 = ptStart.X;
			double y1 = ptStart.Y;
			double x2 = ptEnd.X;
			double y2 = ptEnd.Y;
			double x = ((x2 - x1) / 2) + x1;
			double y3 = ((y2 - y1) / 2) + y1;
			return new Point2d(x, y3);
		}

		/// <summary>
		/// Maps a page-space point back into m_g's world space by inverting its current transform.
		/// The result is still mirrored, so its y is the negated northing, and it matches the
		/// drawing only while m_g still holds the transform set by setGraphicsExtents.
		/// </summary>
		public void transformDisplayToWorld(ref PointF pt)
		{
			transformDisplayToWorld(ref m_g, ref pt);
		}
		private void transformDisplayToWorld(ref System.Drawing.Graphics g, ref PointF pt)
		{
			PointF[] pts = new PointF[1];
			pts[0] = pt;
			g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Page, pts);
			pt = pts[0];
		}
		/// <summary>
		/// Fits rectExtents into the visible clip area with one uniform scale, the smaller of the
		/// width and height ratios, so the aspect ratio is kept and the whole rectangle fits.
		/// </summary>
		public void setGraphicsExtents(RectangleF rectExtents, float fBuffer)
		{
			setGraphicsExtents(ref m_g, rectExtents, fBuffer);
		}
		private void setGraphicsExtents(ref System.Drawing.Graphics g, RectangleF rectExtents, float fBuffer)
		{
			// Height allows for the buffer twice and width once; the available area is the clip
			// size less one buffer.
			float dX = fBuffer + rectExtents.Width;
			float dY = (fBuffer * 2) + rectExtents.Height;
			// X − X − X reduces to −X, so dXRes = buffer − X moves the rectangle's left edge to
			// the buffer.
			float dXRes = fBuffer + (rectExtents.X - rectExtents.X - rectExtents.X);
			float dYRes = fBuffer + rectExtents.Y;
			float dScaleX = 1;
			float dScaleY = 1;
			float dTransX = dXRes;
			float dTransY = dYRes;
			float dNewCX = g.VisibleClipBounds.Width - fBuffer;
			float dNewCY = g.VisibleClipBounds.Height - fBuffer;
			float dScaleXR = 1;
			float dScaleYR = 1;
			dScaleXR = dNewCX / dX;
			dScaleYR = dNewCY / dY;
			// Translation is multiplied by the chosen scale because ScaleTransform is prepended
			// after TranslateTransform, so points are scaled first and then shifted. Traced:
			// X=100, Y=200, W=50, H=30, buffer 10 and a 400×300 clip give ratios 6.5 and 5.8,
			// scale 5.8 and translation (−522, 1218), so the mirrored point (100, −200) lands at
			// (58, 58).
			if (dScaleXR < dScaleYR) {
				dScaleX = dScaleXR;
				dTransX = dXRes * dScaleX;
				dTransY = dYRes * dScaleX;
				dScaleY = dScaleX;
			} else {
				dScaleY = dScaleYR;
				dTransX = dXRes * dScaleY;
				dTransY = dYRes * dScaleY;
				dScaleX = dScaleY;
			}
			try {
				// Both calls multiply into m_g's existing transform, so repeating the fit on the
				// same Graphics compounds it.
				g.TranslateTransform(dTransX, dTransY);
				g.ScaleTransform(dScaleX, dScaleY);
			} catch (Exception exc) {
				exc.ToString();
			}
		}

	}
}
