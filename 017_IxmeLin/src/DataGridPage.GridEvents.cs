/*
 * Turns edits and commands in a grid of traverse rows into updates of the TraverseSide objects
 * that GetTraverseSideByRowIndex maps to each row, and keeps the drawing's transient graphics and
 * COGO points in step with them. A commit in CurrentCellDirtyStateChanged sets g_cellChanged.
 * CellValidated then parses the text by column, fills in dependent arc values through
 * RecomputeArc, colors cells as accepted or in error, and calls ProcessTraverse from the edited
 * row. Menu handlers insert, delete, swap or copy rows, and row enter and leave events redraw the
 * selected side. The picker buttons take a distance or a point from the drawing editor while
 * bLockFocus is set, and write the result back into the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.GraphicsSystem;

namespace IxmeLin
{
  public partial class DataGridPage : UserControl
  {
    #region grid event handlers
    /// <summary>
    /// Does its work only when a commit has set g_cellChanged. It is skipped while b_processing is
    /// set or while an editor pick is running. The column index chooses the parser. bIsCellOk
    /// records whether the side accepted the text. bIsCellTolerated goes false when sibling arc
    /// cells already show red. In that case the recompute is skipped for radius and delta edits,
    /// and a message is shown instead of moving the focus back.
    /// </summary>
    private void dataEntryGrid_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
      // g_cellChanged is set only by the dirty-state handler for visible columns other than the
      // side type, so leaving a cell without editing it does nothing here.
      if (!g_cellChanged)
        return;

      if (b_processing)
        return;

      // ignore cell validation event if if was cause by the system picker.

      if (EditorPick.IsPicking)
        return;

      bool bIsCellOk = false;
      // Starts out true; only arc rows whose related cells are red clear it.
      bool bIsCellTolerated = true;

      // Reads the grid's CurrentCell rather than the cell given in e, so the validated cell is
      // taken to be the current one.
      Object oCellValue = this.dataEntryGrid.CurrentCell.Value;

      String sCellText = null;

      if (oCellValue != null)
      {
        sCellText = oCellValue.ToString().Trim();
      }

      // Applies the non-error format to the current cell before the value is judged; the final OK
      // or error format is set after the switch.
      Utilities.FormatCell(this.dataEntryGrid.CurrentCell, false);

      if (!String.IsNullOrEmpty(sCellText))
      {
        // Every column below works on this one side; the switch falls through without a match for
        // columns that have no case.
        TraverseSide aTraverseSide = GetTraverseSideByRowIndex(e.RowIndex);

        switch (e.ColumnIndex)
        {
          case 0:
            {
              // bIsCellOk is not set in this case, so the cell ends in the error branch below.
              aTraverseSide.SetSideType(sCellText);
              enableRowCells(this.dataEntryGrid.CurrentRow);
              break;
            }
          case 2:
            {
              bIsCellOk = aTraverseSide.SetDirection(sCellText);

              break;
            }
          case 3:
            {
              // For chord arcs, a red direction or radius cell marks the row as not tolerated.
              // Otherwise the arc is rebuilt with both flags true: the delta comes from chord and
              // radius, then the arc length is derived.
              bIsCellOk = aTraverseSide.SetDistance(sCellText);

              if (aTraverseSide.Side == SideType.eChordArc)
              {
                if ((dataEntryGrid.CurrentRow.Cells[2].Style.ForeColor == Color.Red)
                  || (dataEntryGrid.CurrentRow.Cells[5].Style.ForeColor == Color.Red))
                {
                  bIsCellTolerated = false;
                }
              }


              if (bIsCellOk
                && bIsCellTolerated
                && aTraverseSide.Side == SideType.eChordArc)
              {
                bIsCellOk = RecomputeArc(this.dataEntryGrid.CurrentRow, true, true);
              }

              break;
            }
          case 1:
            {
              // A location that parses is used to derive the fore point and, for side shots, the
              // angle and distance cells. A COGO point behind it gets a reactor. A location that
              // fails leaves those two cells emptied.
              bIsCellOk = aTraverseSide.SetLocation(sCellText);

              if (bIsCellOk)
              {
                ComputePointsFromLocation(aTraverseSide.RowIndex);
                if (!aTraverseSide.LocationCgPtId.IsNull)
                  this.SetReferencedReactor(aTraverseSide.LocationCgPtId);
              }
              else
                this.clearAngleDistance(this.dataEntryGrid.CurrentRow);

              break;
            }
          case 4:
            {
              bIsCellOk = aTraverseSide.SetRadialDirection(sCellText);

              break;
            }
          case 5:
            {
              bIsCellOk = aTraverseSide.SetRadius(sCellText);
              // The sibling cells checked depend on the side type. Radial arcs check the radial
              // direction (4) and delta (6) cells. Chord arcs check the direction (2) and distance
              // (3) cells.
              if ((aTraverseSide.Side == SideType.eRadialArc)
                  && ((dataEntryGrid.CurrentRow.Cells[4].Style.ForeColor == Color.Red)
                      || (dataEntryGrid.CurrentRow.Cells[6].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }
              else if ((aTraverseSide.Side == SideType.eChordArc)
                       && ((dataEntryGrid.CurrentRow.Cells[2].Style.ForeColor == Color.Red)
                           || (dataEntryGrid.CurrentRow.Cells[3].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }
              if (bIsCellOk
                  && bIsCellTolerated)
              {
                bIsCellOk = RecomputeArc(this.dataEntryGrid.CurrentRow, true, true);
              }
              break;
            }
          case 6: // Delta angle
            if (sCellText.Contains("..."))
            {
              // Intermediate cell value, most likely from Ctrl+v multiple content paste
              bIsCellOk = false;
            }
            else
            {
              // Rebuilt with bComputedDelta false and bComputeArcLength true. For a radial arc
              // that gives arc length from delta and radius. For a chord arc it gives the radius
              // from chord and delta.
              bIsCellOk = aTraverseSide.SetDeltaAngle(sCellText);

              if ((aTraverseSide.Side == SideType.eRadialArc)
                  && ((dataEntryGrid.CurrentRow.Cells[4].Style.ForeColor == Color.Red)
                      || (dataEntryGrid.CurrentRow.Cells[5].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }
              else if ((aTraverseSide.Side == SideType.eChordArc)
                       && ((dataEntryGrid.CurrentRow.Cells[2].Style.ForeColor == Color.Red)
                           || (dataEntryGrid.CurrentRow.Cells[3].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }


              if (bIsCellOk
                  && bIsCellTolerated)
              {
                bIsCellOk = RecomputeArc(this.dataEntryGrid.CurrentRow, false, true);
              }
            }
            break;
          case 7: // Length
            {
              // The tolerance flags are computed here, but the recompute depends on bIsCellOk
              // alone. bComputeArcLength false makes RecomputeArc read the arc length back from
              // the cell and solve the rest from it.
              bIsCellOk = aTraverseSide.CheckLength(sCellText);

              if ((aTraverseSide.Side == SideType.eRadialArc)
                  && ((dataEntryGrid.CurrentRow.Cells[4].Style.ForeColor == Color.Red)
                      || (dataEntryGrid.CurrentRow.Cells[5].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }
              else if ((aTraverseSide.Side == SideType.eChordArc)
                       && ((dataEntryGrid.CurrentRow.Cells[2].Style.ForeColor == Color.Red)
                           || (dataEntryGrid.CurrentRow.Cells[3].Style.ForeColor == Color.Red)))
              {
                bIsCellTolerated = false;
              }

              if (bIsCellOk)
              {
                bIsCellOk = RecomputeArc(this.dataEntryGrid.CurrentRow, true, false);
              }

              break;
            }
          case 10: // Fore Point Name
            {
              // A non-null id means the typed text already resolves to a COGO point in the
              // drawing.
              ObjectId ptid = CogoTools.GetCOGOPointFromString(sCellText);

              if (!ptid.IsNull)
              {
                // When the row already owns a fore point, that point is renumbered or renamed to
                // match the text instead of the row being pointed at the other point.
                if (!aTraverseSide.ForePoint_CogoPtId.IsNull)
                {
                  // If the transaction throws, the rename is not committed and the cell is set
                  // back to the typed text.
                  String newText = sCellText; //fall back. we don't change the input
                  Document doc =
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.
                        DocumentManager.
                        MdiActiveDocument;
                  // The document is locked so its database can be written from this grid's event
                  // rather than from a command.
                  using (doc.LockDocument( ))
                  {
                    Autodesk.AutoCAD.DatabaseServices.TransactionManager tmTransManager = doc.Database.TransactionManager;

                    // Start a transaction
                    using (Transaction trans =
                           tmTransManager.StartOpenCloseTransaction( ))
                    {
                      try
                      {
                        if (Utilities.IsPointNumber(sCellText))
                        {
                          CogoPoint pt = trans.GetObject(aTraverseSide.ForePoint_CogoPtId, OpenMode.ForWrite) as CogoPoint;
                          // Convert.ToUInt32 throws on text outside the UInt32 range. The catch
                          // below logs it, and the uncommitted transaction discards the change.
                          pt.Renumber(Convert.ToUInt32(sCellText), default(PointNumberResolveType));
                          newText = pt.PointNumber.ToString();
                        }
                        else
                        {
                          String newName = newText;
                          CogoPointCollection ptc = CivilApplication.ActiveDocument.CogoPoints;
                          // Candidate names are tried with suffix index 1, 2, 3 and so on. The
                          // first one that IsPointNameAvailable reports free is given to the row's
                          // point. For example, if index 1 is taken and index 2 is free, the
                          // second candidate is used.
                          for (int i = 1; i < 100000; i++)
                          {
                            newName = Utilities.AppendPointName(sCellText, i);
                            if (Utilities.IsPointNameAvailable(ptc, newName))
                            {
                              CogoPoint pt = trans.GetObject(aTraverseSide.ForePoint_CogoPtId, OpenMode.ForWrite) as CogoPoint;
                              pt.PointName = newName;
                              break;
                            }
                          }
                          newText = newName;
                        }

                        trans.Commit( );
                      }
                      catch (System.Exception ex)
                      {
                        Utils.WriteDebugLog(ex);
                      }
                      // The regen runs whether or not the commit succeeded, so transient graphics
                      // are redrawn in both cases.
                      Utilities.AcadRegen(m_TraverseSideMgr.TransientDrawer);
                    }
                  }
                  // The final number or name is written back so the cell shows what the point now
                  // carries.
                  dataEntryGrid.CurrentCell.Value = newText;
                }
                bIsCellOk = true;
              }
              else if (ptid == aTraverseSide.ForePoint_CogoPtId)
              {
                bIsCellOk = true;
              }
              else
              {
                // The text names no existing point, so ManagePoints handles the row. The cell
                // counts as accepted only if the side holds a fore point id afterwards.
                ManagePoints(aTraverseSide, dataEntryGrid.Rows[e.RowIndex]);

                if (aTraverseSide.ForePoint_CogoPtId != ObjectId.Null)
                {
                  bIsCellOk = true;
                }
              }

              break;
            }
          case 11: // Occupied Point Name
            {
              // Occupied point names are always accepted once ManagePoints has run.
              ManagePoints(aTraverseSide, dataEntryGrid.Rows[e.RowIndex]);
              bIsCellOk = true;
              break;
            }
        }

        if (bIsCellOk && bIsCellTolerated)
        {
          // Full success formats the whole row as OK, which also clears error colors left on
          // sibling cells.
          Utilities.FormatAllCellsOK(this.dataEntryGrid.CurrentRow);
        }
        else
        {
          if (!bIsCellOk)
          {
            Utilities.FormatCellError(this.dataEntryGrid.CurrentCell, false);

            // SendKeys "+{TAB}" is Shift+Tab, which moves the current cell one step back, toward
            // the rejected cell when it was left with Tab.
            SendKeys.Send("+{TAB}");
          }
          else
          {
            // The text parsed but a related arc cell is in error. The cell is marked with the
            // other error style, and a resource message is shown without moving focus.
            Utilities.FormatCellError(this.dataEntryGrid.CurrentCell, true);
            MessageBox.Show(IxmeLin.Properties.Resources.AECCCGP_STR_NO_SOLUTION_OTHER_INPUT_INVALID);
          }

        }
      }
      else  // case where user deleted the entire content
      {
        // Only the first row's direction is reset when emptied. Clearing any other cell leaves the
        // side's stored value as it was, although ProcessTraverse still runs.
        if (e.RowIndex == 0 && e.ColumnIndex == 2) // 1st row, direction
        {
          TraverseSide aTraverseSide = GetTraverseSideByRowIndex(e.RowIndex);
          bIsCellOk = aTraverseSide.SetDirection("");
        }
      }

      // Both the flag and the grid's dirty state are reset, so a later validation without a new
      // edit returns at the first check.
      g_cellChanged = false;
      this.dataEntryGrid.NotifyCurrentCellDirty(false);


      // Runs after every flagged validation, including rejected or emptied input.
      ProcessTraverse(e.RowIndex);
    }

    void clearAngleDistance(DataGridViewRow dataGridViewRow)
    {
      // The cells are set to empty strings rather than null.
      dataGridViewRow.Cells[(int)DataGridColumnIndex.eColDistance].Value = "";
      dataGridViewRow.Cells[(int)DataGridColumnIndex.eColAngle].Value = "";
    }




        /// <summary>
        /// Display calculated well known point and angle, distance values for the input location
        /// </summary>
        /// <param name="iRow"></param>
        /// <returns></returns>
        private bool ComputePointsFromLocation(int iRow)
    {
      // Side shots past row 0 are measured from the fore point of the last row above that is not a
      // side shot. Row 0 only stores its location. Any other row changes nothing and returns
      // false, a result CellValidated does not check.
      TraverseSide aTraverseSide = GetTraverseSideByRowIndex(iRow);

      Point3d pt3Nez3 = aTraverseSide.Location;

      if (aTraverseSide.RowIndex > 0 && (aTraverseSide.Side == SideType.eSideShot))
      {
        TraverseSide prev = GetTraverseSideByRowIndex(getLastNonSideShotRow(aTraverseSide.RowIndex).Index);
        Point3d p3d = prev.ForePoint;
        aTraverseSide.OccupiedPoint = p3d;
        aTraverseSide.ForePoint = pt3Nez3;
        // Both measures use the XY projection of the vector. For an occupied point (100, 200) and
        // a location (103, 204), the vector is (3, 4) and the distance is 5.
        aTraverseSide.Angle = p3d.GetVectorTo(pt3Nez3).AngleOnPlane(Utilities.xyz);
        aTraverseSide.Distance = p3d.GetVectorTo(pt3Nez3).Convert2d(Utilities.xyz).Length;
        this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColDistance].Value = Utilities.DistanceToString(aTraverseSide.Distance);
        this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColAngle].Value
            = Utilities.AngleToString(aTraverseSide.Angle, AngleType.eBearing, true, true);

        // The north cell gets Y and the east cell gets X of the new fore point.
        this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColNorth].Value = string.Format(Utilities.NE_FORMAT, aTraverseSide.ForePoint.Y);
        this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColEast].Value = string.Format(Utilities.NE_FORMAT, aTraverseSide.ForePoint.X);
        return ( true );
      }
      else if (aTraverseSide.RowIndex == 0)
      {
        aTraverseSide.ForePoint = pt3Nez3;
        return ( true );
      }
      else
        return ( false );
    }//end ComputePointsFromLocation()

    /// <summary>
    /// Fills in the missing arc values of a row from the side's stored radius, delta (in radians,
    /// since arc length = delta × radius) and chord distance. The flags pick the unknown.
    /// bComputeArcLength true derives arc length; false takes the arc length from the cell as
    /// input. For chord arcs, bComputedDelta chooses between solving delta from chord and radius,
    /// or radius from chord and delta. It returns false, after a message where one is shown, when
    /// no arc fits the input.
    /// </summary>
    private bool RecomputeArc(DataGridViewRow row, bool bComputedDelta, bool bComputeArcLength,
      bool isForTrvxFile = false, bool isRadiusPositive = false)
    {
      TraverseSide aTraverseSide = GetTraverseSideByRowIndex(row.Index);

      Autodesk.AutoCAD.DatabaseServices.Arc pArc = (aTraverseSide.GraphicObject as Autodesk.AutoCAD.DatabaseServices.Arc);

      double dArcLen = 0.0;
      double dRadius = aTraverseSide.Radius;
      double dDeltaAngle = aTraverseSide.DeltaAngle;
      double dChord = aTraverseSide.Distance;

      try
      {
        // The arc-length cell is read only when it is the input. A null cell value throws on
        // ToString; the throw is logged and the method returns false.
        if (!bComputeArcLength)
        {
          String sCellVal = row.Cells[(int)DataGridColumnIndex.eColArcLength].Value.ToString();
          Utilities.GetDistanceFromString(sCellVal, out dArcLen);
        }
      }
      catch (System.Exception ex)
      {
        Utils.WriteDebugLog(ex);
        return ( false );
      }

      bool bDeltaNeg = false;
      // The sign of the old delta is kept because the formulas below work with magnitudes. A delta
      // that was 0 gives a positive result.
      if (dDeltaAngle < 0.0)
      {
        bDeltaNeg = true;
      }

      if (aTraverseSide.Side == SideType.eRadialArc)
      {
        // compute arc length
        if (bComputeArcLength)
        {
          // Example: delta −0.5 rad and radius 100 give an arc length of 50.
          dArcLen = Math.Abs(dDeltaAngle) * dRadius;
          row.Cells[(int)DataGridColumnIndex.eColArcLength].Value = Utilities.DistanceToString(dArcLen);

          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColDeltaAngle], false);
          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColRadius], false);
          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColArcLength], true);
        }
        else
        {
          // An arc longer than a full circle is rejected. For radius 10, anything over about 62.83
          // fails.
          if (dArcLen > Math.PI * Math.Abs(dRadius) * 2)
          {
            MessageBox.Show(IxmeLin.Properties.Resources.AECCCGP_STR_NO_SOLUTION_ARC_TOO_LONG);
            return false;
          }
          else
          {
            // Example: arc length 50 and radius 100 give a delta of 0.5 rad, negated if the old
            // delta was negative.
            dDeltaAngle = Math.Abs(dArcLen / dRadius);

            if (bDeltaNeg)
            {
              dDeltaAngle *= -1.0;
            }
            aTraverseSide.DeltaAngle = dDeltaAngle;
            row.Cells[(int)DataGridColumnIndex.eColDeltaAngle].Value = Utilities.AngleToString(aTraverseSide.DeltaAngle, AngleType.eUnknown, true, true);

            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColDeltaAngle], true);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColRadius], false);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColArcLength], false);
          }
        }
      }
      else // chord
      {
        if (bComputeArcLength)//arc length
        {
          if (bComputedDelta)//from the delta angle and the radius
          {
            // Example: chord 100 and radius 100 give 2·asin(0.5) = π/3 ≈ 1.0472 rad, and then an
            // arc length of about 104.72.
            dDeltaAngle = 2.0 * Math.Asin(0.50 * Math.Abs(dChord) / dRadius);
            // A radius not yet entered (0) leaves the row as it is, without an error.
            if (double.IsNaN(dDeltaAngle))
            {
              return (dRadius == 0.0);
            }

            if (bDeltaNeg)
            {
              dDeltaAngle *= -1.0;
            }
            // When loading from a file, a positive radius flips the sign of the delta a second
            // time. This is on top of the sign carried over from the old delta.
            if (isForTrvxFile & isRadiusPositive)
            {
                dDeltaAngle *= -1.0;
            }
            aTraverseSide.DeltaAngle = dDeltaAngle;
            dArcLen = Math.Abs(dDeltaAngle * dRadius);

            // When the chord is longer than the diameter, asin gets a value above 1 and returns
            // NaN. That case is rejected above, before DeltaAngle is stored or any cell is changed.
            if ((!double.IsNaN(dDeltaAngle)) && (!double.IsNaN(dArcLen)))
            {
              row.Cells[(int)DataGridColumnIndex.eColDeltaAngle].Value = Utilities.AngleToString(aTraverseSide.DeltaAngle, AngleType.eUnknown, true, true);
              row.Cells[(int)DataGridColumnIndex.eColArcLength].Value = Utilities.DistanceToString(dArcLen);
            }

            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColRadius], false);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColDeltaAngle], true);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColArcLength], true);
          }
          else//from the Chord length and the Radius
          {
            // Derives the radius from the chord and the stored delta. Example: chord 100 and delta
            // π/3 give 50 / sin(π/6) = 100, and an arc length of about 104.72.
            dRadius = Math.Abs(dChord * 0.50 / Math.Sin(dDeltaAngle / 2.0));

            dArcLen = Math.Abs(dDeltaAngle * dRadius);
            aTraverseSide.Radius = dRadius;

            row.Cells[(int)DataGridColumnIndex.eColRadius].Value = Utilities.DistanceToString(dRadius);
            row.Cells[(int)DataGridColumnIndex.eColArcLength].Value = Utilities.DistanceToString(dArcLen);

            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColRadius], true);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColDeltaAngle], false);
            Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColArcLength], true);
          }
        }
        else // compute from Arc Length
        {
          double dDelta = 0;
          double dOldDelta = 0;
          double dSlope = 0;
          // Chord = 2R·sin(x) and arc = 2R·x with x = delta/2. Their ratio s = chord/arc therefore
          // satisfies sin(x) = s·x, which the Newton loop solves for x.
          dSlope = (dChord / dArcLen);

          dOldDelta = Math.PI;
          bool bConv = false;

          // Starts from x = π and runs at most 11 Newton steps of x − (sin x − s·x)/(cos x − s).
          // Convergence means two successive estimates agree to 8 decimals.
          for (int i = 0; i <= 10; i++)
          {
            dDelta = dOldDelta - ((Math.Sin(dOldDelta) - (dSlope * dOldDelta)) / (Math.Cos(dOldDelta) - dSlope));

            if (Math.Round(dOldDelta, 8) == Math.Round(dDelta, 8))
            {
              bConv = true;
              break;
            }
            else
            {
              dOldDelta = dDelta;
            }
          }

          // Input is rejected when the loop did not converge or when x converged to 0. A chord as
          // long as the arc (s = 1) has no root other than 0 and fails here.
          if (!bConv || Math.Round(dDelta, 8) == 0)
          {
            MessageBox.Show(IxmeLin.Properties.Resources.AECCCGP_STR_NO_SOLUTION_ARC_TOO_SHORT);
            return (false);
          }

          // delta is calc'ed need from it radius - radial angle using arc length and computed delta

          dRadius = dArcLen / (dDelta * 2);
          dDeltaAngle = dDelta * 2;

          if (bDeltaNeg)
          {
            dDeltaAngle *= -1.0;
          }

          aTraverseSide.Radius = dRadius;
          aTraverseSide.DeltaAngle = dDeltaAngle;

          row.Cells[(int)DataGridColumnIndex.eColRadius].Value = Utilities.DistanceToString(dRadius);
          row.Cells[(int)DataGridColumnIndex.eColDeltaAngle].Value = Utilities.AngleToString(aTraverseSide.DeltaAngle, AngleType.eUnknown, true, true);

          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColRadius], true);
          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColDeltaAngle], true);
          Utilities.FormatCell(row.Cells[(int)DataGridColumnIndex.eColArcLength], false);
        }
      }

      return( true );
    }//end RecomputeArc()

    /// <summary>
    /// A side-type edit is committed and applied at once, without waiting for the cell to be left.
    /// Other visible columns are committed and flagged through g_cellChanged for CellValidated.
    /// Edits in hidden columns are ignored.
    /// </summary>
    private void dataEntryGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (!this.dataEntryGrid.IsCurrentCellDirty)
        return;

      DataGridViewCell aCell = this.dataEntryGrid.CurrentCell;

      if (aCell.ColumnIndex == 0) // side type
      {
        String sValue = (String)aCell.Value;

        dataEntryGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);

        enableRowCells(aCell.OwningRow);

        // Records whether the row was a radial arc before the new type is applied, so the cells
        // that are only valid for radial arcs can be cleared and restored.
        bool bDeflectToChord = false;

        { // flag for if deflect radial -> chord;
          TraverseSide pSide = GetTraverseSideByRow(dataEntryGrid.CurrentRow);
          if (pSide.Side == SideType.eRadialArc)
            bDeflectToChord = true;
        }

        { // resets the side type;
          TraverseSide pSide = GetTraverseSideByRow(dataEntryGrid.CurrentRow);
          pSide.SetSideType(dataEntryGrid.CurrentCell.Value.ToString());
          // Leaving the radial arc type clears the radial angle cell. Entering it clears the angle
          // and distance cells.
          if (bDeflectToChord && pSide.Side != SideType.eRadialArc)
            dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColRadialAngle].Value = null;
          if (pSide.Side == SideType.eRadialArc && dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColAngle].Value != null)
          {
            dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColAngle].Value = null;
            dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColDistance].Value = null;
          }
        }

        // The traverse is processed twice. The first pass sees the cleared cells. The second pass
        // sees the angle, distance and radial direction written back from the side after the first
        // pass.
        ProcessTraverse(dataEntryGrid.CurrentRow.Index);

        { // restore;
          if (bDeflectToChord)
          {
            TraverseSide pSide = GetTraverseSideByRow(dataEntryGrid.CurrentRow);
            if (pSide.Side != SideType.eRadialArc)
            {
              dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColAngle].Value =
                  Utilities.AngleToString(pSide.Angle, pSide.AngleType, true, true);
              dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColDistance].Value = Utilities.DistanceToString(pSide.Distance);

            }
          }
        }

        {// restore radial angle
          TraverseSide pSide = GetTraverseSideByRow(dataEntryGrid.CurrentRow);
          // The radial direction is written back only when the side's angle is nonzero.
          if ((pSide.Side == SideType.eRadialArc) && (pSide.Angle != 0))
            dataEntryGrid.CurrentRow.Cells[(int)DataGridColumnIndex.eColRadialAngle].Value = Utilities.AngleToString(pSide.RadialDirection, pSide.RadialAngleType, true, true);
        }

        ProcessTraverse(dataEntryGrid.CurrentRow.Index);
      }
      else if (dataEntryGrid.Columns[aCell.ColumnIndex].Visible)
      {
        dataEntryGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        g_cellChanged = true;
      }
    }

    #region click event handlers

    private void dataEntryGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      //Row Number
      DataGridView aDGV = sender as DataGridView;
      // Row numbers are 1-based, so grid row 0 shows "1". They are drawn right-aligned and
      // vertically centered in the row header.
      string sRowIndex = (e.RowIndex + 1).ToString();
      StringFormat centerFormat = new StringFormat()
      {
        Alignment = StringAlignment.Far,
        LineAlignment = StringAlignment.Center
      };
      Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, aDGV.RowHeadersWidth, e.RowBounds.Height);
      e.Graphics.DrawString(sRowIndex, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
    }

    /// <summary>
    /// Draws the entered row with the true flag, marks its occupied point, regenerates and zooms to
    /// the row. Any exception is logged rather than raised out of the grid event.
    /// </summary>
    private void dataEntryGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        DataGridViewRow aRow = dataEntryGrid.Rows[e.RowIndex];
        TraverseSide aTraverseSide = GetTraverseSideByRowIndex(e.RowIndex);

        TraverseTransientDrawer transientDrawer = m_TraverseSideMgr.TransientDrawer;

        DrawRow(aRow, true);
        transientDrawer.DrawTransitOccupiedPoint(aTraverseSide.OccupiedPoint);
        Utilities.AcadRegen(m_TraverseSideMgr.TransientDrawer);

        ZoomTraverse(e.RowIndex);
      }
      catch (System.Exception ex)
      {
        Utils.WriteDebugLog( ex );
      }
    } //end of dataEntryGrid_RowEnter

    /// <summary>
    /// Clears the side's transient graphics and redraws the row with the false flag.
    /// </summary>
    private void dataEntryGrid_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        DataGridViewRow aRow = dataEntryGrid.Rows[e.RowIndex];
        TraverseSide aTraverseSide = GetTraverseSideByRowIndex(e.RowIndex);
        TraverseTransientDrawer transientDrawer = m_TraverseSideMgr.TransientDrawer;

        transientDrawer.ClearDrawList(aTraverseSide.GraphicList);
        DrawRow(aRow, false);
      }
      catch (System.Exception ex)
      {
        Utils.WriteDebugLog( ex );
      }
    }// end of dataEntryGrid_RowLeave

    private void insertRowBeforeToolStripMenuItem_Click(Object sender, EventArgs e)
    {
      DataGridViewSelectedRowCollection selectedCollection = dataEntryGrid.SelectedRows;
      if ( selectedCollection.Count == 0 )
        return;

      // SortedList keys ascend, so First() is the lowest selected row index and the empty row goes
      // above the whole selection.
      SortedList<int, DataGridViewRow> sortedRows
        = new SortedList<int, DataGridViewRow>();
      foreach (DataGridViewRow aRow in selectedCollection)
      {
        sortedRows.Add(aRow.Index, aRow);
      }
      int iRow = sortedRows.Keys.First( );
      dataEntryGrid.Rows.Insert( iRow, new object[ ] { } );

      ProcessTraverse(iRow);
    }

    private void insertRowAfterToolStripMenuItem_Click( Object sender, EventArgs e )
    {
      DataGridViewSelectedRowCollection selectedCollection = dataEntryGrid.SelectedRows;
      if ( selectedCollection.Count == 0 )
        return;

      SortedList<int, DataGridViewRow> sortedRows
        = new SortedList<int, DataGridViewRow>();
      foreach ( DataGridViewRow aRow in selectedCollection )
      {
        sortedRows.Add( aRow.Index, aRow );
      }
      // The row goes below the highest selected row. Nothing is inserted after either of the last
      // two grid rows: with 5 rows, a selection ending at index 3 or 4 returns.
      int iRow = sortedRows.Keys.Last( );
      int iRows = dataEntryGrid.Rows.Count - 1;
      if ( iRow >= iRows - 1 )
        return;

      dataEntryGrid.Rows.Insert( iRow + 1, new object[ ] { } );

      ProcessTraverse(iRow + 1);
    }

    private void deleteRowToolStripMenuItem_Click(Object sender, EventArgs e)
    {
      DataGridViewSelectedRowCollection selectedCollection = dataEntryGrid.SelectedRows;
      if ( selectedCollection.Count == 0)
        return;

      // deleteSingleRow keeps row 0 and the last row. The traverse is then processed again from
      // row 0.
      foreach (DataGridViewRow aRow in selectedCollection)
      {
        deleteSingleRow(aRow);
      }
      
      ProcessTraverse(0);
    }//end of deleteRowToolStripMenuItem_Click()

    private void moveUpToolStripMenuItem_Click(Object sender, EventArgs e)
    {
      DataGridViewSelectedRowCollection selectedCollection = dataEntryGrid.SelectedRows;
      SortedList<int, DataGridViewRow> sortedRows
        = new SortedList<int, DataGridViewRow>();

      foreach (DataGridViewRow aRow in selectedCollection)
      {
        sortedRows.Add(aRow.Index, aRow);
      }

      // Rows are taken in ascending order. The first selected row that is the last row or has
      // index below 2 stops the loop, so row 0 never changes place and a selection containing row
      // 1 moves nothing.
      foreach ( int row in sortedRows.Keys )
      {
        if (row == dataEntryGrid.Rows.Count -1 || row < 2)
          return;
        swapRow( row - 1, row );
        ProcessTraverse(row - 1);
      }
    }//end of moveUpToolStripMenuItem_Click()

    private void moveDownToolStripMenuItem_Click(Object sender, EventArgs e)
    {
      DataGridViewSelectedRowCollection selectedCollection = dataEntryGrid.SelectedRows;
      SortedList<int, DataGridViewRow> sortedRows
        = new SortedList<int, DataGridViewRow>();

      foreach (DataGridViewRow aRow in selectedCollection)
      {
        // Keys are negated indexes, so the ascending SortedList visits rows from the bottom up and
        // a block moves down without rows overtaking each other.
        sortedRows.Add(aRow.Index * -1, aRow);
      }

      foreach ( int row in sortedRows.Keys )
      {
        // Stops at row 0 or at any row within the last two. With 6 rows, indexes 4 and 5 do not
        // move.
        if (row == 0 || Math.Abs(row) >= dataEntryGrid.Rows.Count - 2)
          return;
        swapRow( Math.Abs(row), Math.Abs(row) + 1 );
        ProcessTraverse(Math.Abs(row));
      }
    }//end of moveDownToolStripMenuItem_Click()

    #endregion

    private void deleteSingleRow(DataGridViewRow row)
    {
      // Row 0 and the last row are never removed. Graphics and the derived COGO point are cleared
      // before the row is removed from the grid.
      int rIndex = row.Index;

      if (row.Index == 0 || row.Index == dataEntryGrid.Rows.Count - 1)
        return;

      m_TraverseSideMgr.TransientDrawer.ClearDrawList(GetTraverseSideByRowIndex(row.Index).GraphicList);
      cleanDerivedCogoPoint(row);
      dataEntryGrid.Rows.Remove(row);
    }

    private void cleanDerivedCogoPoint(DataGridViewRow row)
    {
      String sPtName;

      // Nothing is removed when the point cell is empty or its text resolves to no COGO point.
      Object oCellValue = row.Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value;
      if (oCellValue == null)
      {
        return;
      }
      else
      {
        sPtName = oCellValue.ToString();
      }

      ObjectId ptid = CogoTools.GetCOGOPointFromString(sPtName);

      if (ptid.IsNull)
        return;

      // Points listed in m_ReferencedPoints stay in the drawing. Any other point the name resolves
      // to is removed.
      if (m_ReferencedPoints.Contains(ptid))
        return;
      else
      {
        CogoTools.RemoveCogoPoint(ptid);
      }
    }

    private void swapRow(int r1, int r2)
    {
      // Orders the indexes so r1 < r2. Removing r2 first keeps index r1 valid, and reinserting r1
      // first puts each row at the other's index.
      if (r1 > r2)
      {
        int t = r1;
        r1 = r2;
        r2 = t;
      }

      dynamic oCell = dataEntryGrid.CurrentCell;

      DataGridViewRowCollection rows = dataEntryGrid.Rows;
      DataGridViewRow row1 = rows[r1];
      DataGridViewRow row2 = rows[r2];
      // The sides are captured before the grid rows move. Their data is exchanged with Copy onto
      // the sides the manager returns for the same indexes afterwards.
      TraverseSide row1Side = m_TraverseSideMgr.GetTraverseSide(r1);
      TraverseSide row2Side = m_TraverseSideMgr.GetTraverseSide(r2);

      rows.RemoveAt(r2);
      rows.RemoveAt(r1);

      rows.Insert(r1, row2);
      rows.Insert(r2, row1);

      TraverseSide aTS1 = m_TraverseSideMgr.GetTraverseSide(r1);
      TraverseSide aTS2 = m_TraverseSideMgr.GetTraverseSide(r2);
      aTS1.Copy(row2Side);
      aTS2.Copy(row1Side);

      // Restores the current cell held before the swap.
      dataEntryGrid.CurrentCell = oCell;
    }//end of swapRow()

    private void copyToClipboardToolStripMenuItem_Click(Object sender, EventArgs e)
    {
      WriteToClipboard( false );
    }

    private void copySelectedToClipboardToolStripMenuItem_Click( Object sender, EventArgs e )
    {
      WriteToClipboard( true );
    }

    private void WriteToClipboard( bool bSelected )
    {
      // Builds tab-separated text: one line of visible column headers up to MAX_VISIBLE_COL, then
      // one line per row. The grid's last row is skipped, and unselected rows are skipped when
      // bSelected is true.
      string writeText = "";

      //The 1st row
      for ( int cols = 0; cols <= MAX_VISIBLE_COL; cols++ )
      {
        if ( dataEntryGrid.Columns[cols].Visible )
        {
          if ( cols > 0 )
            writeText += "\t";

          writeText += dataEntryGrid.Columns[cols].HeaderText;
        }
      }

      //Rest of the rows
      foreach ( DataGridViewRow aRow in dataEntryGrid.Rows )
      {
        if ( bSelected && !aRow.Selected )
          continue;

        if ( aRow.Index == dataEntryGrid.RowCount - 1 )
          continue;

        writeText += "\n";

        for ( int cols = 0; cols <= MAX_VISIBLE_COL; cols++ )
        {
          if ( !aRow.Cells[cols].Visible )
            continue;

          if ( cols > 0 )
            writeText += "\t";
          DataGridViewCell cell = aRow.Cells[cols];
          // Null or empty cells add nothing but still get their tab, so columns stay aligned.
          if ( cell.Value == null || cell.Value.Equals( string.Empty ) )
            writeText = writeText + "";
          else
            writeText += aRow.Cells[cols].Value.ToString();
        }
      }

      Clipboard.Clear();
      Clipboard.SetText(writeText);
    }
  
    #endregion

    /// <summary>
    /// Makes the grid the parent of the five picker buttons, so they are placed and drawn within
    /// the grid control.
    /// </summary>
    private void dataEntryGrid_Enter( System.Object sender, System.EventArgs e )
    {
      try
      {
        this.AnglePickerButton.Parent = (Control)sender;
        this.DistancePickerButton.Parent = (Control)sender;
        this.LocationPickerButton.Parent = (Control)sender;
        this.RadialPickerButton.Parent = (Control)sender;
        this.RadiusPickerButton.Parent = (Control)sender;
      }
      catch ( System.Exception ex )
      { // to deal with view design bug. on browsing args.Parent is always null
        Utils.WriteDebugLog( ex );
      }
    }

    /// <summary>
    /// Every picker button is hidden when any cell is left. The column index is kept in
    /// iLastColumn.
    /// </summary>
    private void dataEntryGrid_CellLeave( object sender, DataGridViewCellEventArgs e )
    {
      this.DistancePickerButton.Hide();
      this.LocationPickerButton.Hide();
      this.AnglePickerButton.Hide();
      this.RadialPickerButton.Hide();
      this.RadiusPickerButton.Hide();

      iLastColumn = e.ColumnIndex;
    }

    private void DistancePickerButton_Click( System.Object sender, System.EventArgs e )
    {
      //
      // Set Global flag to prevent the cell focus lost event from clearing the Picker button
      //
      bLockFocus = true;
      int iRow = this.dataEntryGrid.CurrentRow.Index;
      DataGridViewRow aRow = this.dataEntryGrid.CurrentRow;

      // Set focus back to AutoCAD Editor.
      //
      Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView( );


      // Row 0 has no earlier row, so its pick starts from a point built from
      // Utilities.d_init_double_value.
      Point3d stPt = new Point3d( Utilities.d_init_double_value, 0, 0 ); //dummy point;

      if ( iRow > 0 )
      {
        // Later rows measure from the fore point of the last row above that is not a side shot.
        DataGridViewRow previousOccupied = this.getLastNonSideShotRow( iRow );

        stPt = this.GetTraverseSideByRowIndex( previousOccupied.Index ).ForePoint;

      }

      // dDist is filled through ref only when the pick succeeds.
      double dDist = Double.NaN;
      if ( EditorPick.GetDistance( stPt, ref dDist ) != false )
      {
        //
        //set the Global Flag to lift the focus restriction
        //

        bLockFocus = false;

        this.Focus();

        // The cell is marked dirty before the value is set, so the dirty-state handler can flag
        // the change for CellValidated. Tab then leaves the cell.
        this.dataEntryGrid.NotifyCurrentCellDirty( true );

        this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColDistance].Value = Utilities.DistanceToString(dDist);

        this.dataEntryGrid.EndEdit();
        this.dataEntryGrid.NotifyCurrentCellDirty( false );

        SendKeys.Send("{TAB}");
      }

      bLockFocus = false;

      this.Focus();

      // The traverse is processed whether or not a distance was picked.
      ProcessTraverse(iRow);

    }//end of DistancePickerButton_Click()

    private void LocationPickerButton_Click( System.Object sender, System.EventArgs e )
    {
      //
      // Set Global flag to prevent the cell focus lost event from clearing the Picker button
      //
      bLockFocus = true;
      int iRow = this.dataEntryGrid.CurrentRow.Index;
      // Set focus back to AutoCAD Editor.
      //
      Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView( );
      DataGridViewRow aRow = this.dataEntryGrid.CurrentRow;
      Point3d stPt = new Point3d( Utilities.d_init_double_value, 0, 0 ); //dummy point;

      if ( iRow > 0 )
      {
        DataGridViewRow previousOccupied = this.getLastNonSideShotRow( iRow );

        stPt = this.GetTraverseSideByRowIndex( previousOccupied.Index ).ForePoint;
      }

      Point3d ptNez3;
      string sName;
      if ( EditorPick.GetPoint( stPt, out ptNez3, out sName ) != false )
      {
        //
        //set the Global Flag to lift the focus restriction
        //

        bLockFocus = false;

        this.Focus();

        // A picked COGO point is entered by its name. Any other pick is entered as X and Y
        // coordinates formatted with Utilities.POINT_FORMAT.
        if ( sName != "" )// the point is a cogoPoint
        {
          this.dataEntryGrid.NotifyCurrentCellDirty( true );
          this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColLocation].Value = sName;
          this.dataEntryGrid.EndEdit();
          this.dataEntryGrid.NotifyCurrentCellDirty( false );
        }
        else
        {
          this.dataEntryGrid.NotifyCurrentCellDirty( true );
          this.dataEntryGrid.Rows[iRow].Cells[(int)DataGridColumnIndex.eColLocation].Value = string.Format( Utilities.POINT_FORMAT, ptNez3.X, ptNez3.Y );
          this.dataEntryGrid.EndEdit();
          this.dataEntryGrid.NotifyCurrentCellDirty( false );
        }

        // Tab leaves the location cell so that CellValidated parses the new value. This handler
        // itself does not call ProcessTraverse.
        SendKeys.Send( "{TAB}" );
      }

      bLockFocus = false;

      this.Focus();
    }//end of LocationPickerButton_Click()
  }
}
