/*
 * Asks the user to pick a polyline or 2D polyline in the active drawing and turns it into rows of
 * text cells for the traverse grid. The first row holds the start point as "X , Y"; each following
 * row describes one segment, either a straight side with bearing and distance or a radial arc with
 * bearing to center, radius, signed delta angle and arc length. Segments are read from a
 * lightweight Polyline, so a 2D polyline is first converted in memory. A cancelled prompt yields
 * null, while an error during reading is logged and the rows built so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IxmeLin.Properties;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;


namespace IxmeLin
{
	public class ImportGraphics
	{
		static internal List<string[]> ImportPolylineData()
		{
			Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
			PromptEntityOptions opt1 = new PromptEntityOptions(("\n" + Resources.AECCCGP_STR_SELECT_A_POLYLINE));
			opt1.SetRejectMessage("\n" + Resources.AECCCGP_STR_PLEASE_SELECT_A_POLYLINE);
			// Restrict selection to polylines and 2d polylines
			opt1.AddAllowedClass(typeof(Polyline), false);
			opt1.AddAllowedClass(typeof(Polyline2d), false);

			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;

			PromptEntityResult pnEnt = ed.GetEntity(opt1);
			// Any status other than OK, such as a cancel, returns null, which callers can tell
			// apart from an empty row list.
			if (pnEnt.Status != PromptStatus.OK) return null;

			List<string[]> itemList = new List<string[]>();

			Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = doc.Database.TransactionManager;
			using (Transaction tr = tm.StartOpenCloseTransaction())
			{
				try
				{
					Entity ent = tr.GetObject(pnEnt.ObjectId, OpenMode.ForRead) as Entity;

					Polyline pline = ent as Polyline;
					// A Polyline2d is not a Polyline, so it is copied into a new in-memory
					// Polyline and read through the same segment accessors.
					if (pline == null)
					{
						pline = new Polyline();
						pline.ConvertFrom(ent, false);
					}

					// Each row has 13 cells to match DataGridColumnIndex; only the cells for this
					// row kind are filled and the rest stay null.
					string[] startItem = new string[13];
					startItem[0] = ("Point").ToLocalSide();
					startItem[1] = string.Format("{0} , {1}", pline.StartPoint.X, pline.StartPoint.Y);
					itemList.Add(startItem);

					// An open polyline with n vertices has n - 1 segments and a closed one has n,
					// the last running back to the start; for 4 vertices that is 3 or 4 segment
					// rows.
					for (int i = 0, numOfVtces = pline.Closed ? pline.NumberOfVertices : pline.NumberOfVertices - 1; i < numOfVtces; i++)
					{
						string[] item = new string[13];
						// A bulge of zero marks a straight segment; any other bulge is an arc.
						if (pline.GetBulgeAt(i) == 0)
						{   //Import line segment line segment
							LineSegment2d line = pline.GetLineSegment2dAt(i);
							// Zero-length segments, as from repeated vertices, add no row.
							if (line.Length == 0) continue;
							item[0] = Resources.AECCCGP_STR_SIDE_LINE;
							item[2] = Utilities.AngleToString(line.Direction.Angle, AngleType.eBearing);
							item[3] = Utilities.DistanceToString(line.Length);
						}
						else
						{   //import arc segment
							CircularArc2d arc = pline.GetArcSegment2dAt(i);
							if (arc.GetLength(0, 1) == 0) continue;

							double dRadius = arc.Radius;
							// The swept angle in radians is used as the delta angle and also for
							// the arc length below.
							double dRadialAngle = arc.EndAngle - arc.StartAngle;
							string sRadialAngle = Utilities.AngleToString(dRadialAngle, AngleType.eUnknown, false);
							LineSegment2d lineFromArcStartPt;
							LineSegment2d lineFromArcStartPtToCenter;

							Point2d ptArcStart = arc.StartPoint;
							Point2d ptArcEnd = arc.EndPoint;
							Point2d ptArcCenter = arc.Center;

							// Counterclockwise arcs get a leading minus sign, so the delta angle
							// cell carries the turning direction.
							if (arc.IsClockWise == false)
							{
								sRadialAngle = "-" + sRadialAngle;
							}

							lineFromArcStartPt = new LineSegment2d(ptArcStart, ptArcEnd);
							lineFromArcStartPtToCenter = new LineSegment2d(ptArcStart, ptArcCenter);

							item[0] = Resources.AECCCGP_STR_SIDE_RADIAL_ARC;
							// The radial angle cell holds the bearing from the arc start to its
							// center.
							item[4] = Utilities.AngleToString(lineFromArcStartPtToCenter.Direction.Angle, AngleType.eBearing);
							item[5] = Utilities.DistanceToString(dRadius);
							item[6] = sRadialAngle;
							// Arc length is radius times delta in radians; a radius of 10 and a
							// delta of π/2 give about 15.708.
							item[7] = Utilities.DistanceToString(dRadius * dRadialAngle);

						}
						itemList.Add(item);
					}
					tr.Commit();
				}
				catch (System.Exception exc)
				{
					// The transaction is not committed here, and the rows added before the error
					// are still returned.
					Utils.WriteDebugLog(exc);
				}
			}
			return itemList;
		}
	}
}
