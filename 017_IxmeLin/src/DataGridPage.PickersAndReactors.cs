/*
 * Handles the interactive parts of a traverse data-entry grid in a Civil 3D drawing. Picker
 * buttons read angles, distances, radial angles and radii from points picked in the drawing and
 * write them as formatted text into the current row, while menu, formatting and cell events keep
 * row types and visible columns consistent. Rows that create COGO points are tracked in
 * m_AddedPoints (row index to object id), and points a row only refers to are tracked in
 * m_ReferencedPoints; handlers attached to those objects feed drawing edits back into the grid and
 * redraw the traverse. CellEnter must record m_lastCell and m_lastValue before
 * FixCircularReference can revert an edit, and the b_fixingCircular and b_processing flags stop
 * handlers from re-entering themselves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.Linq;

namespace IxmeLin
{
    public partial class DataGridPage : UserControl
    {
        #region Variables

        #endregion //Variables

        /// <summary>
        /// Picks an angle and distance in the drawing from the point the current row starts at. The
        /// angle goes into column 2 as a bearing and, for rows after the first whose distance cell
        /// is empty, the distance goes into column 3; the traverse is then reprocessed with this
        /// row's index. bLockFocus is held true while the drawing view has focus and is cleared
        /// before the grid takes focus back.
        /// </summary>
        private void AnglePickerButton_Click(object sender, EventArgs e)
        {
            bLockFocus = true;

            DataGridViewRow currentRow = dataEntryGrid.CurrentRow;
            if (currentRow == null) return;

            int indexRow = dataEntryGrid.CurrentRow.Index;

            // Focus moves to the drawing so the pick prompts can take input there.
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();

            // The base point starts with Utilities.d_init_double_value as X and is replaced by one
            // of the cases below; on row 0 it stays as is unless column 1 holds a location that
            // parses.
            Point3d basePoint = new Point3d(Utilities.d_init_double_value, 0, 0);
            // When the previous row is a side shot, the base point is the fore point of the last
            // row before the run of side shots, since side shots radiate from it rather than
            // advance the traverse. Example: rows 1 Line, 2 and 3 Side Shot, current row 4; the
            // loop stops at looper 2 because row 1 is not a side shot, so row 1's fore point is
            // used.
            if(indexRow > 1
                && string.Equals(dataEntryGrid.Rows[indexRow - 1].Cells[0].Value.ToString(), "Side Shot".ToLocalSide()))
            {
                int looper;
                for(looper = indexRow - 1; looper >= 1; looper--)
                {
                    if(!string.Equals(dataEntryGrid.Rows[looper - 1].Cells[0].Value.ToString(),
                        "Side Shot".ToLocalSide()))
                    {
                        break;
                    }
                }

                basePoint = GetTraverseSideByRowIndex(looper - 1).ForePoint;
            }
            else if (indexRow > 0)
            {
                // An ordinary row starts at the fore point of the row directly above it.
                basePoint = GetTraverseSideByRowIndex(indexRow - 1).ForePoint;
            }
            else if (indexRow == 0)
            {
                // The first row has no previous side, so its start comes from the location text in
                // column 1, which GetLocationFromString parses into basePoint and possibly a point
                // id.
                ObjectId locId = ObjectId.Null;
                if (dataEntryGrid.Rows[indexRow] != null && dataEntryGrid.Rows[indexRow].Cells[1] != null
                    && dataEntryGrid.Rows[indexRow].Cells[1].Value!=null)
                {
                    Utilities.GetLocationFromString(dataEntryGrid.Rows[indexRow].Cells[1].Value.ToString(), ref basePoint,
                        ref locId);
                }
            }

            // Both values start as NaN and reach the grid only when GetAngleDistance reports
            // success.
            double angle = double.NaN, distance = double.NaN;
            if (EditorPick.GetAngleDistance(basePoint, ref angle, ref distance))
            {
                bLockFocus = false;
                this.Focus();

                // The cell is marked dirty, set, and the edit ended so the grid commits the value
                // as a user edit; the TAB then moves on to the next cell.
                dataEntryGrid.NotifyCurrentCellDirty(true);
                dataEntryGrid.Rows[indexRow].Cells[2].Value = Utilities.AngleToString(angle, AngleType.eBearing, true, true);
                dataEntryGrid.EndEdit();
                dataEntryGrid.NotifyCurrentCellDirty(false);
                SendKeys.Send("{TAB}");
                // A distance typed earlier is kept, and row 0 is skipped; its column 2 carries the
                // initial-backsight tooltip set in CellFormatting.
                if (indexRow != 0 && string.IsNullOrEmpty((string)(dataEntryGrid.Rows[indexRow].Cells[3].Value)))
                {
                    bLockFocus = false;
                    this.Focus();

                    dataEntryGrid.CurrentCell = dataEntryGrid.Rows[indexRow].Cells[3];
                    dataEntryGrid.NotifyCurrentCellDirty(true);
                    dataEntryGrid.Rows[indexRow].Cells[3].Value = Utilities.DistanceToString(distance);
                    dataEntryGrid.EndEdit();
                    dataEntryGrid.NotifyCurrentCellDirty(false);
                    SendKeys.Send("{TAB}");
                }

            }
            bLockFocus = false;
            this.Focus();

            // Runs even when the pick was cancelled, so the traverse is recomputed with this row
            // index either way.
            ProcessTraverse(indexRow);

        }

        /// <summary>
        /// Having a handler at all, even an empty one, keeps the grid from showing its default
        /// dialog when a data error occurs.
        /// </summary>
        private void dataEntryGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Renumbers the fore points of the selected rows in ascending row order, starting from a
        /// name the user enters, which defaults to the text in column 10 of the first selected row.
        /// </summary>
        private void renumberPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SortedList<int, int> sortedSelectedRows = new SortedList<int, int>();
            // Only cells whose back colour differs from the grid background count; the SortedList
            // keyed by row index puts the rows in top-to-bottom order.
            foreach (DataGridViewCell cell in dataEntryGrid.SelectedCells)
            {
                if (cell.Style.BackColor != dataEntryGrid.BackgroundColor)
                {
                    sortedSelectedRows.Add(cell.RowIndex, cell.RowIndex);
                }
            }

            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // Ask the user for the first point number
            PromptStringOptions pso =
              new PromptStringOptions("First point number:");

            // With no qualifying cell there is nothing to renumber, so the prompt is never shown.
            if (sortedSelectedRows.Count == 0)
                return;

            int firstRowIdx = sortedSelectedRows.Values[0];

            string sFirstPointName = (string)(dataEntryGrid.Rows[firstRowIdx].Cells[10].Value);
            pso.DefaultValue = sFirstPointName;
            pso.UseDefaultValue = true;

            PromptResult pr = ed.GetString(pso);
            if (pr.Status != PromptStatus.OK)
                return;
            sFirstPointName = pr.StringResult;

            // Each row's fore point gets the current name through EditPoint, which takes it by
            // reference, and IncrementString then derives the next row's name from whatever
            // EditPoint left in it.
            foreach (int rowIdx in sortedSelectedRows.Keys)
            {
                TraverseSide side = GetTraverseSideByRowIndex(rowIdx);

                CogoTools.EditPoint(side.ForePoint_CogoPtId, side.ForePoint, ref sFirstPointName, null);

                sFirstPointName = Utilities.IncrementString(sFirstPointName);
            }

        }

        /// <summary>
        /// Enables context menu items by the position of the current row and, when more than one
        /// row is selected, of every selected row: row 0 is the first row, row 1 the initial
        /// backsight, and the last two rows the closing rows. Example: with RowCount 10, row 8
        /// disables only item 5 of those set here, while row 9 disables items 1, 2, 4 and 5.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int selectedRow = dataEntryGrid.CurrentCell.RowIndex;
            bool anyFirst = selectedRow == 0;
            bool anyInitialBackSight = selectedRow == 1;
            bool anyClosing = selectedRow == dataEntryGrid.RowCount - 2;
            bool anyClosingClosing = selectedRow == dataEntryGrid.RowCount - 1;
            DataGridViewSelectedRowCollection selectedRows = dataEntryGrid.SelectedRows;
            if (selectedRows != null && selectedRows.Count > 1)
            {
                foreach (DataGridViewRow selectedRow1 in selectedRows)
                {
                    int iRow = selectedRow1.Index;
                    anyFirst |= iRow == 0;
                    anyInitialBackSight |= iRow == 1;
                    anyClosing |= iRow == dataEntryGrid.RowCount - 2;
                    anyClosingClosing |= iRow == dataEntryGrid.RowCount - 1;
                }
            }
            contextMenuStrip1.Items[0].Enabled = !anyFirst;
            contextMenuStrip1.Items[1].Enabled = !anyClosingClosing;
            contextMenuStrip1.Items[2].Enabled = !(anyFirst || anyClosingClosing);
            contextMenuStrip1.Items[4].Enabled = !(anyFirst || anyClosingClosing || anyInitialBackSight);
            contextMenuStrip1.Items[5].Enabled = !(anyFirst || anyClosingClosing || anyClosing);
            // Items 6 and 7 start hidden and are shown only when every selected cell lies in
            // column 10; the first cell in another column returns with them still hidden.
            contextMenuStrip1.Items[6].Visible = false;
            contextMenuStrip1.Items[7].Visible = false;
            try
            {
                DataGridViewSelectedCellCollection selectedCells = dataEntryGrid.SelectedCells;
                foreach (DataGridViewCell selectedCell1 in selectedCells)
                {
                    if (selectedCell1.ColumnIndex != 10)
                        return;
                }

                contextMenuStrip1.Items[6].Visible = true;
                contextMenuStrip1.Items[7].Visible = true;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }

        //Raised when the value of data cells changed
        private void dataEntryGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //Arrive here when cell is changed, from comobo box to something else or whatever
            b_traverseChanged = true;

            // Negative indexes leave only the b_traverseChanged flag set.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (e.ColumnIndex == 0)     //if it is the modification of the type of side
            {
                DataGridViewRow rowChanged = dataEntryGrid.Rows[e.RowIndex];

                // The type is compared with the SIDE_* constants. Columns 4 to 7 are the ones the
                // lines-and-arcs mode shows, with column 4 taking the radial angle and column 5
                // the radius from the pickers, and column 1 holds a location; lines and side shots
                // clear both, arcs clear only the location.
                string sType = (string)(rowChanged.Cells[0].Value);

                if (sType == SIDE_POINT)     //if selected type is point, clear all filled data
                {
                    rowChanged.Cells[4].Value = string.Empty;
                    rowChanged.Cells[5].Value = string.Empty;
                    rowChanged.Cells[6].Value = string.Empty;
                    rowChanged.Cells[7].Value = string.Empty;
                }
                else if (sType == SIDE_LINE || sType == SIDE_SIDE_SHOT)
                {
                    rowChanged.Cells[1].Value = string.Empty;
                    rowChanged.Cells[4].Value = string.Empty;
                    rowChanged.Cells[5].Value = string.Empty;
                    rowChanged.Cells[6].Value = string.Empty;
                    rowChanged.Cells[7].Value = string.Empty;
                }
                else if (sType == SIDE_RADIAL_ARC || sType == SIDE_CHORD_ARC)
                {
                    rowChanged.Cells[1].Value = string.Empty;
                }
                // Any non-point row whose side is valid but has no COGO point yet gets one at its
                // fore point; the new id is stored on the side, the location point id is cleared,
                // and column 10 shows the second item AddPointToLocation returns. A null result
                // leaves the row unchanged.
                if (sType != SIDE_POINT)
                {
                    TraverseSide side = GetTraverseSideByRowIndex(rowChanged.Index);
                    if (side.Valid && side.ForePoint_CogoPtId.IsNull)
                    {
                        var result = CogoTools.AddPointToLocation(side.ForePoint);
                        if (result != null)
                        {
                            side.ForePoint_CogoPtId = result.Item1;
                            side.LocationCgPtId = ObjectId.Null;
                            rowChanged.Cells[10].Value = result.Item2.ToString();
                        }
                    }
                }
            }
        }

        #region Tool Strip
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            Commands.AeccTrveOption();
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "IDH_AECC_COGO_TRAVERSE_EDITOR_DLG");
        }

        private void toolStripButtonSpeak_Click(object sender, EventArgs e)
        {

        }
        #endregion //Tool Strip

        #region Reaction of labeled points
        /// <summary>
        /// Called with the id of a point a row refers to. If a row after the current one created
        /// that point and its column 10 already names it by name or number, the current edit would
        /// depend on a later row's output, so FixCircularReference resolves it. Otherwise a point
        /// not yet tracked gets Modified and Erased handlers and joins m_ReferencedPoints, so it is
        /// hooked only once.
        /// </summary>
        public void SetReferencedReactor(Autodesk.AutoCAD.DatabaseServices.ObjectId oId)
        {
            if (b_fixingCircular) return; //ignore event if processing a fix

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            using (OpenCloseTransaction tran = db.TransactionManager.StartOpenCloseTransaction())
            {
                try
                {

                    // m_AddedPoints maps row index to the id of the point that row created; the
                    // key at the value's position gives the row. Example: the current row 2
                    // referring to the point created by row 5 passes the later-row test.
                    if (m_AddedPoints.ContainsValue(oId))
                    {
                        int index = m_AddedPoints.IndexOfValue(oId);
                        int iRow = m_AddedPoints.Keys[index];
                        CogoPoint cPoint = tran.GetObject(oId, OpenMode.ForRead) as CogoPoint;
                        if (dataEntryGrid.Rows[iRow].Cells[10].Value != null) //null value crashes the next if statement
                        {
                            string sName = dataEntryGrid.Rows[iRow].Cells[10].Value.ToString();
                            if (iRow > dataEntryGrid.CurrentRow.Index) //Only check circular reference for future points.
                            {
                                if (sName == cPoint.PointName || sName == cPoint.PointNumber.ToString())
                                {
                                    // b_fixingCircular stays set while the dialog and the grid
                                    // edits run, so reference events raised meanwhile return at
                                    // once.
                                    b_fixingCircular = true;
                                    FixCircularReference(oId, iRow);
                                    b_fixingCircular = false;
                                }
                            }
                        }
                    }
                    else if (!m_ReferencedPoints.Contains(oId))
                    {
                        Autodesk.AutoCAD.DatabaseServices.Entity enPoint =
                            tran.GetObject(oId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                        enPoint.Modified += new EventHandler(ReferenedPoint_Modified);
                        enPoint.Erased += new ObjectErasedEventHandler(ReferenedPoint_Erased);
                        m_ReferencedPoints.Add(oId);
                        tran.Commit();
                    }
                }

                catch (Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }
            }
        }

        /// <summary>
        /// Tells the user the edited value refers to a point a later row creates, applies the
        /// chosen answer to the cell CellEnter recorded, commits it, and moves to the next column
        /// of that row.
        /// </summary>
        private void FixCircularReference(Autodesk.AutoCAD.DatabaseServices.ObjectId oId, int iRow)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            using (OpenCloseTransaction tran = db.TransactionManager.StartOpenCloseTransaction())
            {
                try
                {
                    CogoPoint cPoint =
                        (CogoPoint)tran.GetObject(oId, OpenMode.ForRead);

                    // funcValue is the current cell's text as typed; the point is shown by name
                    // when it has one, else by number, and the row number is 1-based, so iRow 4
                    // appears as row 5.
                    string funcValue = dataEntryGrid.CurrentCell.Value.ToString();
                    string pointNumber = cPoint.PointNumber.ToString();
                    if (cPoint.PointName != "")
                        pointNumber = cPoint.PointName;

                    string content = string.Format(IxmeLin.Properties.Resources.AECCGP_STR_CIRCULAR_REFERENCE_ERROR, funcValue, pointNumber, iRow + 1);
                    int taskButton = Utilities.ShowTaskDialog(                        
                        IxmeLin.Properties.Resources.AECCGP_STR_CIRCULAR_REFERENCE,
                        content,
                        new List<string> {
                            IxmeLin.Properties.Resources.AECCGP_STR_REVERT_EDIT,
                            IxmeLin.Properties.Resources.AECCGP_STR_USE_CURRENT_VALUE
                        });



                    // The current cell goes back to m_lastCell first, because the answer is
                    // written into whichever cell is current.
                    dataEntryGrid.CurrentCell = m_lastCell;
                    TraverseSide side = GetTraverseSideByRowIndex(m_lastCell.RowIndex);
                    switch (taskButton)
                    {
                        // Button 0 restores the text the cell held when it was entered.
                        case 0://Revert edit to point
                            dataEntryGrid.CurrentCell.Value = m_lastValue;
                            break;
                        // Button 1 keeps the typed value but rewrites it in a standard form for
                        // its column: a location becomes the point's X and Y in POINT_FORMAT, an
                        // angle is parsed and written back as a bearing, and a distance is parsed
                        // and reformatted.
                        case 1://Use current value
                            switch (dataEntryGrid.CurrentCell.ColumnIndex)
                            {
                                case 1://Location but should not happen
                                    dataEntryGrid.CurrentCell.Value = string.Format(Utilities.POINT_FORMAT,
                                                cPoint.Location.X, cPoint.Location.Y);
                                    break;
                                case 2://Angle
                                    double angle = 0;
                                    AngleType angleType = AngleType.eBearing;
                                    Utilities.GetAngleFromString(funcValue, ref angle, ref angleType);
                                    dataEntryGrid.CurrentCell.Value = Utilities.AngleToString(angle, AngleType.eBearing, true, true);
                                    break;
                                case 3://Distance
                                    double distance = 0;

                                    Utilities.GetDistanceFromString(funcValue, out distance);

                                    dataEntryGrid.CurrentCell.Value = Utilities.DistanceToString(distance);
                                    break;
                                default: //Should not happen
                                    break;
                            }
                            break;
                        case 2://Keep editing

                            break;
                    }
                    dataEntryGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    dataEntryGrid.CurrentCell = dataEntryGrid.Rows[m_lastCell.RowIndex].Cells[m_lastCell.ColumnIndex + 1];

                    tran.Commit();

                }

                catch (Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's view of the traverse after a referenced point changes or is erased.
        /// Rows are validated and refreshed, the whole traverse is reprocessed from row 0, and the
        /// current row's transient graphics are cleared and redrawn with its occupied point before
        /// a regen shows them.
        /// </summary>
        private void ReferenedPoint_Updated()
        {
            ValidateRows();
            RefreshRows();
            ProcessTraverse(0);

            //Check if we have side (it could be due to a stake out)
            DataGridViewRow lastRow = dataEntryGrid.CurrentRow;
            TraverseSide lastSide = GetTraverseSideByRowIndex(lastRow.Index);
            // A current row with no side has nothing to draw, so the redraw is skipped.
            if (lastSide == null)
                return;

            TraverseTransientDrawer transientDrawer = m_TraverseSideMgr.TransientDrawer;

            transientDrawer.ClearDrawList(lastSide.GraphicList);

            DrawRow(lastRow, true);

            transientDrawer.DrawTransitOccupiedPoint(lastSide.OccupiedPoint);

            Utilities.AcadRegen(m_TraverseSideMgr.TransientDrawer);
        }

        /// <summary>
        /// Both object events lead into the same rebuild, whichever way the point changed.
        /// </summary>
        private void ReferenedPoint_Erased(object sender, ObjectErasedEventArgs e)
        {
            ReferenedPoint_Updated();
        }

        private void ReferenedPoint_Modified(object sender, EventArgs e)
        {
            ReferenedPoint_Updated();
        }

        /// <summary>
        /// Detaches the Modified and Erased handlers from every tracked referenced point under a
        /// document lock. Each point is opened in its own try, so an id that fails to open is
        /// logged and the rest are still detached.
        /// </summary>
        private void CleanReferencedPointsList()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock docLock = doc.LockDocument())
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.
                    MdiActiveDocument.Database;
                using (Transaction tran = db.TransactionManager.StartOpenCloseTransaction())
                {
                    foreach (ObjectId oId in m_ReferencedPoints)
                    {
                        try
                        {
                            Autodesk.AutoCAD.DatabaseServices.Entity enPoint =
                            tran.GetObject(oId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                            // Removing a new delegate built over the same method detaches the one
                            // added in SetReferencedReactor, since delegates compare equal by
                            // target and method.
                            enPoint.Modified -= new EventHandler(ReferenedPoint_Modified);
                            enPoint.Erased -= new ObjectErasedEventHandler(ReferenedPoint_Erased);
                        }
                        catch (Exception ex)
                        {
                            Utils.WriteDebugLog(ex);
                        }
                    }

                    tran.Commit();
                }
            }
        }
        #endregion //Reaction of labeled points

        #region Reaction of Added points
        /// <summary>
        /// Attaches AddPoint_Closed to a point a row created, so each later close of that object is
        /// checked against the grid; an id already in m_ReferencedPoints is not hooked.
        /// </summary>
        public void SetAddReactor(Autodesk.AutoCAD.DatabaseServices.ObjectId oId)
        {
            if (!oId.IsValid) return; //just in case oId is null

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            using (OpenCloseTransaction tran = db.TransactionManager.StartOpenCloseTransaction())
            {
                try
                {
                    if (!m_ReferencedPoints.Contains(oId))
                    {
                        Autodesk.AutoCAD.DatabaseServices.Entity cPoint =
                        tran.GetObject(oId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                        cPoint.ObjectClosed += new ObjectClosedEventHandler( AddPoint_Closed);
                        tran.Commit();
                    }
                }

                catch (Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                }

            }
        }

        /// <summary>
        /// Runs each time an added point is closed and brings the grid row that created it in line
        /// with the drawing. An erased point clears the row's name, description and stored id, a
        /// moved point only reports a message, and otherwise the point's name and description are
        /// copied into columns 10 and 11.
        /// </summary>
        private void AddPoint_Closed(object sender, ObjectClosedEventArgs e)
        {

            //Avoid processing closed when moving database.
            if (b_processing) return;
            // b_processing is set before the grid or database is touched, since those steps can
            // close the point again and re-enter this handler; exceptions inside the transaction
            // are caught, so they do not skip the reset at the end.
            b_processing = true;

                

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            using (DocumentLock docLock = doc.LockDocument())
            {
                using (Transaction tran = db.TransactionManager.StartOpenCloseTransaction())
                {
                    try
                    {
                        // The third argument also opens erased objects, so an erased point can
                        // still be read for its IsErased flag.
                        CogoPoint cPoint = (CogoPoint)tran.GetObject(e.Id, OpenMode.ForRead, true);
                        //find the row that modifies the point
                        int addedPointIndex = m_AddedPoints.IndexOfValue(cPoint.ObjectId);
                        // IndexOfValue gives -1 for an id not in m_AddedPoints, and Keys[-1] then
                        // throws into the catch below.
                        int iRow = m_AddedPoints.Keys[addedPointIndex];
                        TraverseSide side = GetTraverseSideByRowIndex(iRow);
                        Point3d xyz = side.ForePoint;
                        if (cPoint.IsErased)//erased
                        {
                            doc.Editor.WriteMessage("\n" + IxmeLin.Properties.Resources.AECCGP_STR_ERASED);
                            dataEntryGrid.Rows[iRow].Cells[10].Value = ""; //we do not allow for a CogoPoint to be erased but not a labeled point 
                            dataEntryGrid.Rows[iRow].Cells[11].Value = ""; //we do not allow for a CogoPoint to be erased but not a labeled point 
                            side.ForePoint_CogoPtId = new ObjectId(); //Null
                        }
                        else if (xyz != cPoint.Location) //moved
                        {
                            // A location that no longer matches the side's fore point counts as
                            // moved; only a message is written and the row stays as it is.
                            doc.Editor.WriteMessage("\n" + IxmeLin.Properties.Resources.AECCGP_STR_MOVED);
                        }
                        else//labeled 
                        {
                            int indexOfLabelColumn = dataEntryGrid.CurrentCell.ColumnIndex;//check if was editing labels


                            //Avoid for cycle when name does not check
                            string currValue = dataEntryGrid.Rows[iRow].Cells[10].Value.ToString();


                            // Column 10 is left alone when it already equals the point's name or
                            // its number, which keeps this write from starting another round.
                            // Otherwise it takes the name, or the number when the name is empty.
                            // Example: name empty and number 12; a cell holding A becomes 12,
                            // while a cell holding 12 stays.
                            if ((currValue != cPoint.PointName))
                            {
                                if (currValue != cPoint.PointNumber.ToString())
                                {
                                    if (cPoint.PointName == "")
                                        dataEntryGrid.Rows[iRow].Cells[10].Value = cPoint.PointNumber.ToString();
                                    else
                                        dataEntryGrid.Rows[iRow].Cells[10].Value = cPoint.PointName;
                                }
                            }

                            //Avoid for cycling when description does not check
                            if ((dataEntryGrid.Rows[iRow].Cells[11].Value == null ||
                                (dataEntryGrid.Rows[iRow].Cells[11].Value.ToString() != cPoint.RawDescription)))
                            {
                                // When column 11 is the current cell, the current cell moves to
                                // column 10 for the write and back afterwards.
                                if (indexOfLabelColumn == 11)
                                    dataEntryGrid.CurrentCell = dataEntryGrid.Rows[iRow].Cells[10];

                                dataEntryGrid.Rows[iRow].Cells[11].Value = cPoint.RawDescription;

                                if (indexOfLabelColumn == 11)
                                    dataEntryGrid.CurrentCell = dataEntryGrid.Rows[iRow].Cells[11];
                            }
                        }

                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }
            b_processing = false;
        }

        /// <summary>
        /// Detaches AddPoint_Closed from every point in m_AddedPoints under a document lock,
        /// logging and skipping any id that fails to open.
        /// </summary>
        private void CleanAddPointsList()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock docLock = doc.LockDocument())
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.
                    MdiActiveDocument.Database;

                using (Transaction tran = db.TransactionManager.StartOpenCloseTransaction())
                {
                    foreach (KeyValuePair<int, ObjectId> oId in m_AddedPoints)
                    {
                        try
                        {
                            Autodesk.AutoCAD.DatabaseServices.Entity cPoint =
                            tran.GetObject(oId.Value, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                            cPoint.ObjectClosed -= new ObjectClosedEventHandler(AddPoint_Closed);
                        }
                        catch (Exception ex)
                        {
                            Utils.WriteDebugLog(ex);
                        }
                    }

                    tran.Commit();
                }
            }
        }
        #endregion Reaction of Added points

        #region Button Linear/Arcs
        /// <summary>
        /// Picks the arc icon matching the dark or light theme.
        /// </summary>
        private void SetButtonLinesAndArcsImageByTheme_LinesAndArcs()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK) //0
            {
                ButtonLinesAndArcs.Image = IxmeLin.Properties.Resources.dark_arc;
            }
            else
            {
                ButtonLinesAndArcs.Image = IxmeLin.Properties.Resources.light_arc;
            }
        }

        /// <summary>
        /// Shows the arc columns 4 to 7 and saves the choice to the user settings.
        /// </summary>
        private void linesAndArcsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetButtonLinesAndArcsImageByTheme_LinesAndArcs();
            ButtonLinesAndArcs.Text = linesAndArcsToolStripMenuItem.Text;
            dataEntryGrid.Columns[4].Visible = true;
            dataEntryGrid.Columns[5].Visible = true;
            dataEntryGrid.Columns[6].Visible = true;
            dataEntryGrid.Columns[7].Visible = true;
            IxmeLin.Properties.Settings.Default.LineAndArcs = true;
            IxmeLin.Properties.Settings.Default.Save();
        }

        private void SetButtonLinesAndArcsImageByTheme_Lines()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK) //0
            {
                ButtonLinesAndArcs.Image = IxmeLin.Properties.Resources.dark_line;
            }
            else
            {
                ButtonLinesAndArcs.Image = IxmeLin.Properties.Resources.light_line;
            }
        }

        /// <summary>
        /// Lines-only mode hides columns 4 to 7 and saves false to the same setting; values already
        /// in those cells are not cleared.
        /// </summary>
        private void linesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SetButtonLinesAndArcsImageByTheme_Lines();
            ButtonLinesAndArcs.Text = linesToolStripMenuItem11.Text;
            dataEntryGrid.Columns[4].Visible = false;
            dataEntryGrid.Columns[5].Visible = false;
            dataEntryGrid.Columns[6].Visible = false;
            dataEntryGrid.Columns[7].Visible = false;
            IxmeLin.Properties.Settings.Default.LineAndArcs = false;
            IxmeLin.Properties.Settings.Default.Save();
        }

        #endregion //Button Linear/Arcs


        /// <summary>
        /// Only row 0, column 2 gets the initial-backsight tooltip resource here.
        /// </summary>
        private void dataEntryGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == 0 && e.ColumnIndex == 2)
            {
                DataGridViewCell cell = this.dataEntryGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.ToolTipText = Properties.Resources.AECCCGP_STR_TT_INITIAL_BACKSIGHT;
            }
        }

        private void renumberPointsToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every cell's tooltip comes from one format string filled with the zero-based row and
        /// column index.
        /// </summary>
        private void dataEntryGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            e.ToolTipText = string.Format(IxmeLin.Properties.Resources.AECCGP_STR_DATA_GRID_CELL_TOOLTIP,
                e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Records the cell being entered and its text before any edit, so FixCircularReference can
        /// return to it and restore the text; a null value is recorded as null.
        /// </summary>
        private void dataEntryGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataEntryGrid.CurrentCell != null)
                {
                    m_lastCell = dataEntryGrid.CurrentCell;
                    if (dataEntryGrid.CurrentCell.Value != null)
                        m_lastValue = dataEntryGrid.CurrentCell.Value.ToString();
                    else
                        m_lastValue = null;
                }
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }

        /// <summary>
        /// Takes two picked points as a direction and writes its angle relative to the back
        /// direction of the preceding non-side-shot side into column 4, in degrees with four
        /// decimals, then reprocesses the traverse from row 0. Row 0, or a row whose previous side
        /// is not found, returns without writing.
        /// </summary>
        private void RadialPickerButton_Click(object sender, EventArgs e)
        {
            bLockFocus = true;

            int currentRowIndex = dataEntryGrid.CurrentRow.Index;

            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();

            DataGridViewRow dgvr = dataEntryGrid.CurrentRow;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;


            // Ask the user to select a point
            PromptPointResult ppr;
            PromptPointOptions popr = new PromptPointOptions("\n"+
                                IxmeLin.Properties.Resources.AECCCGP_STR_SELECT_POINT);
            Editor ed = doc.Editor;
            ppr = ed.GetPoint(popr);

            double radialAngle = double.NaN;
            if (ppr.Status == PromptStatus.OK)
            {
                Point3d startPoint = ppr.Value;
                // The first pick becomes the base point, so the second prompt rubber-bands from
                // it.
                popr.BasePoint = ppr.Value;
                popr.UseBasePoint = true;
                ppr = ed.GetPoint(popr);
                if (ppr.Status == PromptStatus.OK)
                {
                    Point3d endPoint = ppr.Value;
                    TraverseSide side = null;

                    if (currentRowIndex > 0)
                    {
                        DataGridViewRow drLastNonSideShot = getLastNonSideShotRow(currentRowIndex);

                        side = GetTraverseSideByRowIndex(drLastNonSideShot.Index);
                    }

                    if (side == null)
                    {
                        bLockFocus = false;
                        this.Focus();
                        return;
                    }

                    Vector3d V1 = endPoint - startPoint;
                    // V2 points opposite the side's foresight, an angle in radians measured from
                    // the X axis.
                    Vector3d V2 = new Vector3d(Math.Cos(side.ForeSight), Math.Sin(side.ForeSight), 0).Negate();
                    // GetAngleTo with Z as reference gives the counter-clockwise angle from V2 to
                    // V1, from 0 up to 2π; subtracting it from 2π measures it clockwise, and the
                    // wrap keeps the result in (−π, π]. Example: V1 at 90° counter-clockwise from
                    // V2 gives 2π − π/2 = 3π/2, which wraps to −π/2 and is written as -90.0000.
                    radialAngle = Math.PI * 2.0 - V2.GetAngleTo(V1, Vector3d.ZAxis);
                    if (radialAngle > Math.PI)
                        radialAngle -= Math.PI * 2.0;

                    bLockFocus = false;
                    this.Focus();
                    dataEntryGrid.NotifyCurrentCellDirty(true);
                    dataEntryGrid.Rows[currentRowIndex].Cells[4].Value = string.Format("{0:f4}", (radialAngle * (180.0 / Math.PI)));
                    dataEntryGrid.EndEdit();
                    dataEntryGrid.NotifyCurrentCellDirty(false);
                    SendKeys.Send("{TAB}");



                    bLockFocus = false;
                    this.Focus();

                    ProcessTraverse(0);
                }
            }
        }

        /// <summary>
        /// Writes the plan distance between two picked points into column 5 as the radius,
        /// formatted with DISTANCE_FORMAT. ToPoint2d drops Z, a cancelled prompt leaves radius NaN
        /// so nothing is written, and unlike the angle pickers it does not reprocess the traverse.
        /// </summary>
        private void RadiusPickerButton_Click(object sender, EventArgs e)
        {
            bLockFocus = true;

            int currentRowIndex = dataEntryGrid.CurrentRow.Index;

            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();

            DataGridViewRow dgvr = dataEntryGrid.CurrentRow;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;


            // Ask the user to select a point
            PromptPointResult ppr;
            PromptPointOptions popr = new PromptPointOptions("\n"+
                                IxmeLin.Properties.Resources.AECCCGP_STR_SELECT_POINT);
            Editor ed = doc.Editor;
            ppr = ed.GetPoint(popr);

            double radius = double.NaN;
            if (ppr.Status == PromptStatus.OK)
            {
                Point2d startPoint = ppr.Value.ToPoint2d();
                popr.BasePoint = ppr.Value;
                popr.UseBasePoint = true;
                ppr = ed.GetPoint(popr);
                if (ppr.Status == PromptStatus.OK)
                {
                    Point2d endPoint = ppr.Value.ToPoint2d(); ;
                    radius = startPoint.GetDistanceTo(endPoint);
                }
            }

            if (!double.IsNaN(radius))
            {
                bLockFocus = false;
                this.Focus();
                dataEntryGrid.NotifyCurrentCellDirty(true);
                dataEntryGrid.Rows[currentRowIndex].Cells[5].Value = string.Format(Utilities.DISTANCE_FORMAT, radius);
                dataEntryGrid.EndEdit();
                dataEntryGrid.NotifyCurrentCellDirty(false);
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Disposes the components container only when called with disposing true, before the base
        /// control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
