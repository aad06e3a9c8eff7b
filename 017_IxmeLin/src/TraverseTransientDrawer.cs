/*
 * Draws traverse preview graphics as AutoCAD transient entities: labelled lines, arcs, angular
 * dimensions and an occupied-point marker. Every entity added through AddTransientEnt is recorded
 * both in m_drawn and in the caller's drawList, so a caller can erase just its own group with
 * ClearDrawList or everything with Clear. The occupied-point marker is tracked separately in
 * m_transitForOccupiedPoint and replaced whenever a new one is drawn. The draw and clear methods
 * return early when no document is current, and most of them log exceptions rather than pass them
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using IxmeLin.Properties;

namespace IxmeLin
{
	public class TraverseTransientDrawer
	{
		/// <summary>
		/// Reads the current transient manager on each access instead of keeping one.
		/// </summary>
		private TransientManager TM
		{
			get
			{
				return TransientManager.CurrentTransientManager;
			}
		}

		/// <summary>
		/// Erases each given drawable and removes it from m_drawn, leaving the other groups on
		/// screen; the caller's list is not emptied.
		/// </summary>
		public void ClearDrawList(List<Drawable> drawList)
		{
			if (drawList == null) return;
			try
			{
				if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
				{
					return;
				}

				IntegerCollection NoTempDrawn = new IntegerCollection();
				foreach (Drawable dTemp in drawList)
				{
					TM.EraseTransient(dTemp, NoTempDrawn);
					// Updating after the erase refreshes the display so the entity disappears at
					// once.
					TM.UpdateTransient(dTemp, NoTempDrawn);

					this.m_drawn.Remove(dTemp);
				}
				Utilities.AcadRegen(this);
			}
			catch (Exception e)
			{
				Utils.WriteDebugLog(e);
			}
		}

		public void Clear()                     // Erase all Transient Graphs
		{
			try
			{
				if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
				{
					return;
				}

				// Both groups are merged so one erase pass covers them; the tracking lists are
				// emptied only after the erase.
				List<Drawable> allDrawList = new List<Drawable>();
				allDrawList.AddRange(m_drawn);
				allDrawList.AddRange(this.m_transitForOccupiedPoint);
				this.ClearTransitEnts(allDrawList);

				this.m_drawn.Clear();
				this.m_transitForOccupiedPoint.Clear();

				Utilities.AcadRegen(this);
			}
			catch (Exception exc)
			{
				Utils.WriteDebugLog(exc);
			}
		}

		/// <summary>
		/// Erases the drawables without touching any tracking list, so callers must empty those
		/// themselves, as Clear and DrawTransitOccupiedPoint do.
		/// </summary>
		public void ClearTransitEnts(List<Drawable> drawables)
		{
			if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null ||
				drawables == null)
			{
				return;
			}

			foreach (Drawable dTemp in drawables)
			{
				IntegerCollection NoTempDrawn = new IntegerCollection();
				TM.EraseTransient(dTemp, NoTempDrawn);
				TM.UpdateTransient(dTemp, NoTempDrawn);
			}

			Utilities.AcadRegen(this);
		}

		//draw temp line with 1 additional segment for labels
		public void DrawLine(Line line, bool bCurrent, bool bAsDashed, bool bAsVector, bool bBackSignt, eLabel eLablePos,
							ref List<Drawable> drawList, bool bSideshot = false)
		{
			// A current line is drawn in Highlight mode; any other line is hidden and drawn in
			// DirectTopmost mode.
			try
			{
				if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
				{
					return;
				}

				if (line == null) return;
				Point3d pStart = line.StartPoint;
				Point3d pEnd = line.EndPoint;

				TransientDrawingMode modeOfDraw = TransientDrawingMode.DirectTopmost;
				if (bCurrent)
				{
					modeOfDraw = TransientDrawingMode.Highlight;
				}
				else
				{
					//In non-highlight mode, hide the line
					line.Visible = false;
				}

				if (bAsDashed)
				{
					// If assigning the Dashed linetype throws, the error is ignored and only the
					// linetype scale is applied.
					try
					{
						line.Linetype = "Dashed";
					}
					catch
					{ }
					line.LinetypeScale = 10.0;
				}
				//In non-backstemp mode, draw a line
				if (bAsVector == false || bBackSignt == true)
					AddTransientEnt(drawList, line, modeOfDraw);

				//In the back station reversal mode, draw the arrows
				if (bAsVector & bBackSignt)
				{
					// Arrowhead strokes run from the origin back at ±45°, each about 7.07 long;
					// scaled by 0.4 to about 2.83, rotated to the line angle and moved so the tip
					// sits on the line's end point.
					Line line1 = new Line(new Point3d(0.0, 0.0, 0.0), new Point3d(-5.0, -5.0, 0.0));
					Line line2 = new Line(new Point3d(0.0, 0.0, 0.0), new Point3d(-5.0, 5.0, 0.0));

					//Arrow drawing translation Scaling rotation
					Matrix3d displaceMatrix = Matrix3d.Displacement(new Point3d(0, 0, 0).GetVectorTo(line.EndPoint));
					Matrix3d scaler = Matrix3d.Scaling(0.4, new Point3d(0, 0, 0));
					Matrix3d rotator = Matrix3d.Rotation(line.Angle, Vector3d.ZAxis, new Point3d(0, 0, 0));
					// With this premultiply order the scale applies first, then the rotation, then
					// the displacement.
					Matrix3d finalMatrix = scaler.PreMultiplyBy(rotator).PreMultiplyBy(displaceMatrix);

					line1.TransformBy(finalMatrix);
					line2.TransformBy(finalMatrix);

					AddTransientEnt(drawList, line1, modeOfDraw);
					AddTransientEnt(drawList, line2, modeOfDraw);
				}

				// The label anchor defaults to the midpoint; eStart moves it a quarter along and
				// eEnd three quarters along, so a line from (0,0) to (100,0) gives x = 50, 25 or
				// 75.
				Point3d midPoint = pStart + pStart.GetVectorTo(pEnd) / 2;
				if (eLablePos == eLabel.eStart)
				{
					midPoint = pStart + pStart.GetVectorTo(pEnd) / 4;
				}
				else if (eLablePos == eLabel.eEnd)
				{
					midPoint = pStart + pStart.GetVectorTo(pEnd) * 0.75;
				}

				MText text = new MText();
				text.Location = midPoint;
				// A vector line that is not a backsight gets no text contents but is still sized
				// and added.
				if (bAsVector == false)
				{
					text.Contents = Utilities.AngleToString(line.Angle, AngleType.eBearing, true) + "\n" +
							  Utilities.DistanceToString(line.Length);
				}
				else if (bBackSignt == true)
				{
					text.Contents = Utilities.AngleToString(line.Angle, AngleType.eBearing, true) + "\n" +
							  Resources.AECCGP_STR_INITIAL_BACKSIGHT;
				}
				SetMtextHeight(text, line.Length);
				// Lines whose angle lies between 110° and 290° get their label turned by a half
				// turn, so a line at 200° gets a text rotation of 380°, that is 20°, and the label
				// does not read upside down.
				var inverseZone = Math.PI * 110d / 180d;
				if (line.Angle > inverseZone && line.Angle < (Math.PI + inverseZone))
				{
					text.Rotation = line.Angle + Math.PI;
				}
				else
				{
					text.Rotation = line.Angle;
				}

				//在线的中部绘制
				text.Attachment = AttachmentPoint.MiddleCenter;

				AddTransientEnt(drawList, text, modeOfDraw);
			}
			catch (Exception exc)
			{
				Utils.WriteDebugLog(exc);
			}
		}

		/// <summary>
		/// The base height is 0.1 divided by the annotation scale; with label auto-size on, the
		/// height is then scaled so the text width is kept between 25% and 75% of the line length.
		/// For a line of 8 and a width of 9, the height is multiplied by 6/9; for a line of 100 and
		/// a width of 10, it is multiplied by 2.5. Errors in either step are ignored.
		/// </summary>
		public void SetMtextHeight(MText text, double lineLength)
		{
			try
			{
				text.TextHeight = 0.1 / Utilities.GetAnnotationScale();
			}
			catch { }
			try
			{
				double dMtextWid = text.ActualWidth;
				double dMaxWidth = lineLength * 0.75;
				double dMinWidth = lineLength * 0.25;

				Settings settings = Settings.Default;
				if (dMtextWid.MoreThan(0d) && settings.Option_LabelAutoSize)
				{
					if (dMtextWid.MoreThan(dMaxWidth))
					{
						text.TextHeight *= dMaxWidth / dMtextWid;
					}
					else if (dMtextWid.LessThan(dMinWidth))
					{
						text.TextHeight *= dMinWidth / dMtextWid;
					}
				}
			}
			catch { }

			IntegerCollection NoTempDrawn = new IntegerCollection();
			TM.UpdateTransient(text, NoTempDrawn); // update drawable as temp graph
		}

		/// <summary>
		/// Ignores null entities; drawList must be non-null, since it is appended to without a
		/// check.
		/// </summary>
		private void AddTransientEnt(List<Drawable> drawList, Entity ent, TransientDrawingMode tdm)
		{
			if (ent == null) return;

			IntegerCollection NoTempDrawn = new IntegerCollection();

			TM.AddTransient(ent, tdm, 1, NoTempDrawn); // add temp graph to display
			// The entity goes into both m_drawn and the caller's list, so both Clear and
			// ClearDrawList can find it.
			this.m_drawn.Add(ent);
			drawList.Add(ent);

			TM.UpdateTransient(ent, NoTempDrawn);      // update display temp graph
		}
		/// <summary>
		/// Markers are tracked only in m_transitForOccupiedPoint, so ClearDrawList never removes
		/// them; only Clear and DrawTransitOccupiedPoint do.
		/// </summary>
		private void AddTransientOccupiedPoint(Entity ent, TransientDrawingMode tdm)
		{
			if (ent == null) return;

			IntegerCollection NoTempDrawn = new IntegerCollection();

			TM.AddTransient(ent, tdm, 1, NoTempDrawn); // add temp graph to display
			this.m_transitForOccupiedPoint.Add(ent);

			TM.UpdateTransient(ent, NoTempDrawn);      // update display temp graph
		}

		public void DrawArc(Arc arc, bool bCurrent, bool bAsDashed, ref List<Drawable> drawList)
		{
			if (arc == null) return;
			try
			{
				if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
				{
					return;
				}

				TransientDrawingMode modeOfDraw = TransientDrawingMode.DirectTopmost;
				if (bCurrent)
				{
					modeOfDraw = TransientDrawingMode.Highlight;
					// A current arc is recolored to index 3 and drawn in Highlight mode; an error
					// while setting the linetype is logged and the scale is still applied.
					arc.ColorIndex = 3;
				}
				if (bAsDashed)
				{
					try
					{
						arc.Linetype = "Dashed";
					}
					catch (Exception exc)
					{
						Utils.WriteDebugLog(exc);
					}
					arc.LinetypeScale = 10.0;
				}
				AddTransientEnt(drawList, arc, modeOfDraw);
			}
			catch (Exception exc)
			{
				Utils.WriteDebugLog(exc);
			}
		}

		/// <summary>
		/// Builds an angular dimension at the line's start between a leg at dLastAngle and a leg
		/// along the line, or, when an arc is given, between the arc's ends about its center.
		/// </summary>
		public void DrawAngle(Line line, double dLastAngle, AngleType angleTyp, bool bIsCurrent, bool bIsSideshot,
							  ref List<Drawable> graphicsList, Arc arc = null, int iSideShotOffset = 0)
		{
			if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
			{
				return;
			}
			double dMeasurementToReturn = 0;
			bool bIsDeflectionLeftOrRight = false;
			double dAnnotationScale = Utilities.GetAnnotationScale();
			if (angleTyp == AngleType.eDeflectionAngleLeft || angleTyp == AngleType.eDeflectionAngleRight)
			{
				bIsDeflectionLeftOrRight = true;
			}

			try
			{
				Point3d startPoint = line.StartPoint;
				// The leg offset is 0.5 divided by the annotation scale and is capped at a quarter
				// of the line length; with a scale of 1 and a line of length 1, factor becomes 0.5
				// and the offset 0.25. The same factor later shrinks the text offset and Dimscale.
				Vector3d offsetVec = new Vector3d(0.5, 0, 0); // 50 mm = 0.5 autocad units

				offsetVec /= dAnnotationScale;
				//handle situation when the distance of the point matching is small
				double factor = 1;
				if (offsetVec.Length > line.Length * 0.25)
				{
					factor = (line.Length * 0.25 / offsetVec.Length);
				}
				offsetVec *= factor;

				if (bIsDeflectionLeftOrRight == true)
				{
					// For deflection angles the side leg is turned half a turn, so it points the
					// opposite way from dLastAngle.
					dLastAngle += Math.PI;
				}

				Point3d sidePt = startPoint + offsetVec.RotateBy(dLastAngle, Vector3d.ZAxis);
				Point3d frontPt = startPoint + offsetVec.RotateBy(line.Angle, Vector3d.ZAxis);
				//fist Parameter of Point3AngularDimension is the vertex of the angle
				Vector3d textVector = startPoint.GetVectorTo(sidePt);   //lines with the starting point as the starting point
																		// left course angle or left deflection angle
				if (angleTyp == AngleType.eCourseAngleLeft || angleTyp == AngleType.eDeflectionAngleLeft)
				{
					// The text point, which also sets where the dimension arc lies, is turned 0.01
					// rad counterclockwise for left angles and clockwise otherwise, so it sits
					// just to one side of the side leg.
					textVector = textVector.RotateBy(0.01, Vector3d.ZAxis);
				}
				else
				{
					textVector = textVector.RotateBy(-0.01, Vector3d.ZAxis);
				}

				Point3d textPoint = new Point3d();
				// A zero-length line makes factor 0 and the offsets zero, so nothing is drawn.
				if (textVector.IsZeroLength() == true)
				{
					return;
				}

				if (arc != null)
				{
					startPoint = arc.Center; // Use the Center of the arc
					sidePt = arc.StartPoint;
					frontPt = arc.EndPoint;
					Point3d p = arc.GetPointAtParameter((arc.StartParam + arc.EndParam) / 2);

					textVector = startPoint.GetVectorTo(p);             // Use the offset
				}

				textVector /= textVector.Length;

				// For sideshots the text distance grows by 0.1 / scale per unit of
				// iSideShotOffset, so the default offset of 0 puts the text point on the vertex;
				// otherwise the distance is 0.5 / scale.
				if (bIsSideshot == true)
				{
					textVector = textVector * 0.1 * iSideShotOffset / dAnnotationScale;
				}
				else
				{
					textVector = textVector * 0.5 / dAnnotationScale;
				}
				textVector *= factor;
				textPoint = startPoint + textVector;

				Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
				Database db = doc.Database;
				Point3AngularDimension ad = new Point3AngularDimension(startPoint, sidePt, frontPt, textPoint, "", db.Dimstyle);
				dMeasurementToReturn = ad.Measurement;
				// DIMAUNIT 1 shows degrees, minutes and seconds, and DIMADEC 4 sets the angular
				// precision.
				ad.Dimaunit = 1;
				ad.Dimadec = 4;
				ad.Dimtxt = 0.1;
				ad.Dimscale = 0.5 / dAnnotationScale;
				if (bIsDeflectionLeftOrRight == true)
				{
					// Deflection dimensions suppress both extension lines.
					ad.Dimse1 = true;
					ad.Dimse2 = true;
				}
				if (bIsCurrent == true)
				{
					ad.ColorIndex = 91;
				}
				else
				{
					ad.ColorIndex = 254;
				}

				TransientDrawingMode transMode = TransientDrawingMode.DirectTopmost;
				// Sideshot dimensions use half the text height and half the scale and are drawn in
				// Contrast mode.
				if (bIsSideshot)
				{
					ad.Dimtxt = 0.05;
					ad.Dimscale = 0.25 / dAnnotationScale;
					transMode = TransientDrawingMode.Contrast;
				}
				ad.Dimscale *= factor;
				AddTransientEnt(graphicsList, ad, transMode);
			}
			catch (Exception exc)
			{
				Utils.WriteDebugLog(exc);
			}
		}

		/// <summary>
		/// Draws a marker at p1 from three strokes: a bar at height 14 and two legs rising from
		/// (±4, 0) to meet under it. After scaling by 0.4 about the origin and moving the origin
		/// onto p1, the bar sits 5.6 above p1.
		/// </summary>
		public void DrawTransitOccupiedPoint(Point3d p1)
		{
			if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument == null)
			{
				return;
			}

			//Draw a temporary marking line segment
			DBObjectCollection lstLineStart = new DBObjectCollection();

			// The previous marker is erased and forgotten first, so only one marker is shown at a
			// time.
			this.ClearTransitEnts(this.m_transitForOccupiedPoint);
			this.m_transitForOccupiedPoint.Clear();

			Line line2 = new Line(new Point3d(-6.0, 14, 0), new Point3d(8, 14, 0));
			Line line3 = new Line(new Point3d(-4, 0, 0), new Point3d(0, 14, 0));
			Line line4 = new Line(new Point3d(4, 0, 0), new Point3d(0, 14, 0));

			lstLineStart.Add(line2);
			lstLineStart.Add(line3);
			lstLineStart.Add(line4);

			//Marker drawing translation Scaling
			Matrix3d displaceMatrix = Matrix3d.Displacement(new Point3d(0, 0, 0).GetVectorTo(p1));
			Matrix3d scaler = Matrix3d.Scaling(0.4, new Point3d(0, 0, 0));
			Matrix3d finalMatrix = scaler.PreMultiplyBy(displaceMatrix);

			foreach (Line lineTemp in lstLineStart)
			{
				lineTemp.TransformBy(finalMatrix);
				lineTemp.ColorIndex = 2;
				TransientDrawingMode transMode = TransientDrawingMode.DirectTopmost;
				this.AddTransientOccupiedPoint(lineTemp, transMode);
			}
		}

		/// <summary>
		/// m_transitForOccupiedPoint holds only the marker strokes; m_drawn holds every entity
		/// added by AddTransientEnt and not yet removed by ClearDrawList or Clear.
		/// </summary>
		private List<Drawable> m_transitForOccupiedPoint = new List<Drawable>();
		internal List<Drawable> m_drawnOld = new List<Drawable>();
		public List<Drawable> m_drawn = new List<Drawable>();

		/// <summary>
		/// Chooses the label anchor in DrawLine; eNone and eMiddle both keep the midpoint.
		/// </summary>
		public enum eLabel
		{
			eNone,
			eMiddle,
			eStart,
			eEnd
		}
	}
}
