/*
 * Handles the display modes and custom painting of the traverse data-entry grid. Menu handlers set
 * the draw mode (points and lines, points, or lines) or the zoom mode, save the choice as an index
 * in Settings.Default, and swap the toolbar button image to match the theme. A draw-mode change
 * also resets which cells are editable through CogoPointEnable and then reprocesses the traverse
 * from row 0. SettingsFromSettings replays the saved indices through those same handlers, while
 * SetButtonImagesByTheme only refreshes the images. Grid row add and remove events keep
 * m_TraverseSideMgr in step with the rows, and the paint handlers draw the merged group headers
 * and place picker buttons over the current cell.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using Rectangle = System.Drawing.Rectangle;
using Drawable = Autodesk.AutoCAD.GraphicsInterface.Drawable;
using IxmeLin.Properties;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;

namespace IxmeLin
{
    public partial class DataGridPage : UserControl
    {
        /// <summary>
        /// Builds the box to zoom to for a row. In object-zoom mode it joins the bounds of that
        /// row's side graphics. Any other mode joins the bounds of everything the transient drawer
        /// has drawn. Failures are logged, and whatever extents were gathered up to that point are
        /// returned.
        /// </summary>
        private Extents3d getTraverseExtents(int iRow)
        {
            // Default extents are returned unchanged if nothing is added or if an exception
            // happens before the first add.
            Extents3d retVal = new Extents3d();
            try
            {
                if (m_zoomType == ZoomType.eZoomObject)
                {
                    TraverseSide side = GetTraverseSideByRow(dataEntryGrid.Rows[iRow]);
                    Point3d ptSource = side.OccupiedPoint;
                    if (!side.Valid)
                    {
                        // A row whose side is not valid yet has nothing of its own to show, so the
                        // side of the row above it is used instead.
                        side = GetTraverseSideByRowIndex(iRow - 1);
                        ptSource = side.ForePoint;
                    }
                    foreach (Drawable drawable in side.GraphicList)
                    {
                        // Bounds is nullable, and Value throws when it has no value. Here that
                        // exception reaches the outer catch, which ends the whole loop.
                        Extents3d currentDrawableExtent = drawable.Bounds.Value;
                        retVal.AddExtents(currentDrawableExtent);
                    }
                }
                else
                {
                    foreach (Drawable drawable in m_TraverseSideMgr.TransientDrawer.m_drawn)
                    {
                        // Each drawable has its own try, so one without bounds is logged and
                        // skipped while the rest still add to the extents.
                        try
                        {
                            Extents3d currentDrawableExtent = drawable.Bounds.Value;
                            retVal.AddExtents(currentDrawableExtent);
                        }
                        catch (Exception ex)
                        {
                            Utils.WriteDebugLog(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Walks upward from the row just above rowIndex and returns the first row whose column 0
        /// is not the side-shot text. Returns null when rowIndex is 0 or every row above is a side
        /// shot.
        /// </summary>
        DataGridViewRow getLastNonSideShotRow(int rowIndex)
        {
            for (int i = rowIndex - 1; i >= 0; --i)
            {
                var row = dataEntryGrid.Rows[i];
                if (row.Cells[0].Value.Equals(Resources.AECCCGP_STR_SIDE_SIDE_SHOT) == false)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets each cell's ReadOnly flag and back colour from a pattern string with one character
        /// per column. A '1' means editable with the row's default colour, and a '0' means
        /// read-only with the grid background colour. The first ten characters depend on the side
        /// type in column 0, and the last three depend on the draw mode.
        /// </summary>
        private void enableRowCells(DataGridViewRow row)
        {
            try
            {
                Color editableColor = row.DefaultCellStyle.BackColor;
                Color readOnlyColor = dataEntryGrid.BackgroundColor;
                String sPaintPattern = null;

                string sSideValue = row.Cells[0].Value.ToString();
                // Example: a point row in Lines mode gets "1100000000" plus "000", so only columns
                // 0 and 1 are editable.
                if (sSideValue == SIDE_POINT)
                    sPaintPattern = "1100000000";
                else if (sSideValue == SIDE_CHORD_ARC)
                {
                    sPaintPattern = "1011011100";
                    // Chord and radial arc rows turn on lines-and-arcs mode by calling that menu
                    // handler directly, the same as a menu click.
                    linesAndArcsToolStripMenuItem_Click(null, null);
                }
                else if (sSideValue == SIDE_RADIAL_ARC)
                {
                    sPaintPattern = "1000111100";
                    linesAndArcsToolStripMenuItem_Click(null, null);
                }
                else
                    sPaintPattern = "1011000000";

                // Positions 10 and 11 are the columns painted under the cogo point header. They
                // become editable whenever points are drawn and stay read-only in Lines mode.
                if (m_objectDraw != ObjectDrawType.eLines)
                    sPaintPattern += "110";
                else
                    sPaintPattern += "000";

                // The loop reads characters 0 through MAX_VISIBLE_COL, so every pattern must be at
                // least MAX_VISIBLE_COL + 1 characters long.
                for (int i = 0; i <= MAX_VISIBLE_COL; ++i)
                {
                    bool bEditable = sPaintPattern[i] == '1';
                    row.Cells[i].Style.BackColor = bEditable ? editableColor : readOnlyColor;
                    row.Cells[i].ReadOnly = !bEditable;
                }

                // The first row's side type is locked, and column 2 is forced editable whatever
                // the pattern says. For example, a point row's pattern would otherwise leave
                // column 2 read-only.
                if (row.Index == 0)
                {
                    row.Cells[0].ReadOnly = true;
                    row.Cells[2].Style.BackColor = editableColor;
                    row.Cells[2].ReadOnly = false;
                    return;
                }

                // Rows other than the first always leave column 0 editable so their side type can
                // be changed.
                row.Cells[0].ReadOnly = false;
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }

        /// <summary>
        /// Runs enableRowCells on every row. It is needed after a draw-mode change because the last
        /// three pattern positions depend on m_objectDraw.
        /// </summary>
        private void CogoPointEnable()
        {
            foreach (DataGridViewRow row in dataEntryGrid.Rows)
            {
                enableRowCells(row);
            }
        }

        private void SetButtonDrawImageByTheme_PointAndLine()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK)
            {
                ButtonDraw.Image = Resources.dark_points_and_lines;
                return;
            }
            ButtonDraw.Image = Resources.light_points_and_lines;
        }
        /// <summary>
        /// Draw-mode handlers do nothing while an editor pick is running. DrawIndex 0, 1 and 2 must
        /// match the switch cases in SetButtonImagesByTheme and SettingsFromSettings.
        /// </summary>
        private void pointsAndLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EditorPick.IsPicking)
                return;
            m_objectDraw = ObjectDrawType.ePointsAndLines;
            SetButtonDrawImageByTheme_PointAndLine();
            ButtonDraw.Text = PointsAndLinesMenuItem.Text;
            Settings.Default.DrawIndex = 0;
            Settings.Default.Save();
            // Commits any pending edit and clears the current cell before the cells' ReadOnly
            // flags are rewritten. The traverse is then rebuilt from row 0 in the new mode.
            dataEntryGrid.EndEdit();
            dataEntryGrid.CurrentCell = null;
            CogoPointEnable();
            this.ProcessTraverse(0);
        }
        private void SetButtonDrawImageByTheme_Point()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK)
            {
                ButtonDraw.Image = Resources.dark_points;
                return;
            }
            ButtonDraw.Image = Resources.light_point;
        }
        private void pointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EditorPick.IsPicking)
                return;
            m_objectDraw = ObjectDrawType.ePoints;
            SetButtonDrawImageByTheme_Point();
            ButtonDraw.Text = PointsMenuItem.Text;
            Settings.Default.DrawIndex = 1;
            Settings.Default.Save();
            dataEntryGrid.EndEdit();
            dataEntryGrid.CurrentCell = null;
            CogoPointEnable();
            this.ProcessTraverse(0);
        }
        private void SetButtonDrawImageByTheme_Line()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK)
            {
                ButtonDraw.Image = Resources.dark_polyline;
                return;
            }
            ButtonDraw.Image = Resources.light_polyline;
        }
        private void linesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EditorPick.IsPicking)
                return;
            m_objectDraw = ObjectDrawType.eLines;
            SetButtonDrawImageByTheme_Line();
            ButtonDraw.Text = LinesMenuItem.Text;
            Settings.Default.DrawIndex = 2;
            Settings.Default.Save();
            dataEntryGrid.EndEdit();
            dataEntryGrid.CurrentCell = null;
            CogoPointEnable();
            this.ProcessTraverse(0);
        }
        private void SetButtonZoomImageByTheme_ZoomExtents()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK)
            {
                ButtonZoom.Image = Resources.dark_zoom_realtime;
                return;
            }
            ButtonZoom.Image = Resources.light_zoom_realtime;
        }
        /// <summary>
        /// Zoom handlers are not blocked during picking. Each saves its ZoomIndex and zooms right
        /// away when a row is current.
        /// </summary>
        private void zoomExtentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_zoomType = ZoomType.eZoomExtents;
            SetButtonZoomImageByTheme_ZoomExtents();
            ButtonZoom.Text = zoomExtentsToolStripMenuItem.Text;
            Settings.Default.ZoomIndex = 0;
            Settings.Default.Save();
            if (dataEntryGrid.CurrentRow != null)
            {
                ZoomTraverse(dataEntryGrid.CurrentRow.Index);
            }
        }
        private void SetButtonZoomImageByTheme_ZoomObject()
        {
            if (g_theme == THEME_DARK_OR_LIGHT.THEME_DARK)
            {
                ButtonZoom.Image = Resources.dark_zoom_object;
                return;
            }
            ButtonZoom.Image = Resources.light_zoom_object;
        }
        private void zoomCurrentRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_zoomType = ZoomType.eZoomObject;
            SetButtonZoomImageByTheme_ZoomObject();
            ButtonZoom.Text = zoomCurrentRowToolStripMenuItem.Text;
            Settings.Default.ZoomIndex = 1;
            Settings.Default.Save();
            if (dataEntryGrid.CurrentRow != null)
            {
                ZoomTraverse(dataEntryGrid.CurrentRow.Index);
            }
        }
        /// <summary>
        /// Uses the menu item's own image rather than a themed pair, and also sets the button text,
        /// which the other zoom image helpers leave to their handlers.
        /// </summary>
        private void SetButtonZoomImageByTheme_ZoomNone()
        {
            ButtonZoom.Image = noZoomToolStripMenuItem.Image;
            ButtonZoom.Text  = noZoomToolStripMenuItem.Text;
        }
        /// <summary>
        /// Choosing no zoom saves index 2 and does not call ZoomTraverse.
        /// </summary>
        private void noZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_zoomType = ZoomType.eZoomNone;
            SetButtonZoomImageByTheme_ZoomNone();
            Settings.Default.ZoomIndex = 2;
            Settings.Default.Save();
        }
        /// <summary>
        /// Restores only the button images from the saved indices. It changes no mode and
        /// reprocesses nothing. An index outside 0 to 2 leaves the current image as it is.
        /// </summary>
        private void SetButtonImagesByTheme()
        {
            int i = Settings.Default.DrawIndex;
            switch (i)
            {
                case 0:     SetButtonDrawImageByTheme_PointAndLine(); break;
                case 1:     SetButtonDrawImageByTheme_Point       (); break;
                case 2:     SetButtonDrawImageByTheme_Line        (); break;
            }

            i = Settings.Default.ZoomIndex;
            switch (i)
            {
                case 0:     SetButtonZoomImageByTheme_ZoomExtents(); break;
                case 1:     SetButtonZoomImageByTheme_ZoomObject (); break;
                case 2:     SetButtonZoomImageByTheme_ZoomNone   (); break;
            }

            if (Settings.Default.LineAndArcs == true)
                SetButtonLinesAndArcsImageByTheme_LinesAndArcs();
            else
                SetButtonLinesAndArcsImageByTheme_Lines();
        }
        /// <summary>
        /// Replays the saved indices through the click handlers, so it also resets cell
        /// editability, reprocesses the traverse and may zoom. The draw-mode step is skipped if a
        /// pick is active.
        /// </summary>
        private void SettingsFromSettings()
        {
            int i = Settings.Default.DrawIndex;
            switch (i)
            {
                case 0:    pointsAndLinesToolStripMenuItem_Click(null, null); break;
                case 1:    pointsToolStripMenuItem_Click       (null, null); break;
                case 2:    linesToolStripMenuItem_Click        (null, null); break;
            }

            i = Settings.Default.ZoomIndex;
            switch (i)
            {
                case 0:    zoomExtentsToolStripMenuItem_Click    (null, null); break;
                case 1:    zoomCurrentRowToolStripMenuItem_Click (null, null); break;
                case 2:    noZoomToolStripMenuItem_Click         (null, null); break;
            }
            if (Settings.Default.LineAndArcs == true)
                linesAndArcsToolStripMenuItem_Click(null, null);
            else
                linesToolStripMenuItem1_Click(null, null);
        }
        
        
        /// <summary>
        /// Sets bLockFocus, the flag shared with the focus logic of this control.
        /// </summary>
        private void LockFocus(object sender, EventArgs e)
        {
            bLockFocus = true;
        }

        private void UnLockFocus(object sender, EventArgs e)
        {
            bLockFocus = false;
        }
        
        /// <summary>
        /// Row 0 gets 270 degrees in radians (3π/2, about 4.712). Every later row uses the previous
        /// side's ForeSight.
        /// </summary>
        double GetBacksight(int iRow)
        {
            double retVal = 0;

            if (iRow > 0)
            {
                TraverseSide prevSide = GetTraverseSideByRowIndex(iRow - 1);
                retVal = prevSide.ForeSight;
            }
            else
            {
                retVal = 270.0 * Math.PI / 180.0;
            }
            return retVal;
        }

        /// <summary>
        /// Marks the traverse as changed and deletes the side at the same index as the removed row,
        /// so sides and rows stay lined up by index.
        /// </summary>
        private void dataEntryGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            b_traverseChanged = true;
            m_TraverseSideMgr.DeleteRow(e.RowIndex);
        }

        /// <summary>
        /// Creates one TraverseSide for each row added on its own. Batches of more than one row
        /// return early without creating sides. A new side starts out not valid.
        /// </summary>
        private void dataEntryGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (e.RowCount > 1)
                return;
            DataGridViewRow row       = dataEntryGrid.Rows[e.RowIndex];
            DataGridViewCell sideCell = row.Cells[0];
            TraverseSide side         = m_TraverseSideMgr.CreateTraverseSide(e.RowIndex);
            side.Valid                = false;
            // An empty side cell gets a default: Point for the first row, which also hides the POB
            // label, and Line for every other row.
            if (sideCell.Value == null || sideCell.Value.Equals(string.Empty))
            {
                if (e.RowIndex == 0)
                {
                    sideCell.Value = Resources.AECCCGP_STR_SIDE_POINT;
                    side.Side = SideType.ePoint;
                    SetPOBCell();
                }
                else
                {
                    sideCell.Value = Resources.AECCCGP_STR_SIDE_LINE;
                    side.Side = SideType.eLine;
                }
            }
            // The backsight points the opposite way from the previous foresight. For example, a
            // foresight of π/4 gives 5π/4. Row 0 gets 3π/2 + π = 5π/2, which is left as it is.
            side.BackSight = GetBacksight(row.Index) + Math.PI;
            enableRowCells(row);
        }

        /// <summary>
        /// Draws merged group headers over the column header row (-1). Columns 2, 4, 8 and 10 start
        /// a group's rectangle, and other visible columns widen it. The group is drawn at columns
        /// 3, 7, 9 and 11, so the groups span columns 2–3, 4–7, 8–9 and 10–11.
        /// </summary>
        private void dataEntryGrid_Paint(object sender, PaintEventArgs e)
        {
            Rectangle mergedRect; mergedRect = new Rectangle();
            for (int i = 1; i <= MAX_VISIBLE_COL; ++i)
            {
                Rectangle currentRect = dataEntryGrid.GetCellDisplayRectangle(i, -1, true);
                switch (i)
                {
                    case 2:
                    case 4:
                    case 8:
                    case 10:
                        {
                            mergedRect.Location = currentRect.Location;
                            mergedRect.Width    = currentRect.Width;
                            // The band height is PixelFix(20, true) rather than the full header
                            // height, so only the top part of the header holds the group title.
                            mergedRect.Height   = PixelFix(20, true);
                            break;
                        }
                    default:
                        {
                            if (dataEntryGrid.Columns[i].Visible == true)
                            {
                                mergedRect.Width += currentRect.Width;
                            }
                            break;
                        }
                }
                switch (i)
                {
                    case 3:
                    case 7:
                    case 9:
                    case 11:
                        {
                            //fill background.                       
                            mergedRect.X -= 1;
                            Rectangle clipRect = mergedRect;
                            clipRect.X += 1;
                            clipRect.Y += 1;
                            e.Graphics.SetClip(clipRect);
                            e.Graphics.FillRectangle(new SolidBrush(dataEntryGrid.ColumnHeadersDefaultCellStyle.BackColor), mergedRect);
                            e.Graphics.DrawRectangle(Pens.Gray, mergedRect);

                            StringFormat stringformat = new StringFormat();
                            stringformat.Alignment = StringAlignment.Center;
                            // The group title is centred across the merged width and sits at the
                            // bottom of the band.
                            stringformat.LineAlignment = StringAlignment.Far;
                            String sHeaderText = "";
                            switch (i)
                            {
                                case 3:  sHeaderText = Resources.AECCCGP_STR_HEADER_POINT_LINE_CHORD; break;
                                case 7:  sHeaderText = Resources.AECCCGP_STR_HEADER_ARC;              break;
                                case 9:  sHeaderText = Resources.AECCCGP_STR_HEADER_COORDINATE;       break;
                                case 11: sHeaderText = Resources.AECCCGP_STR_HEADER_COGO_POINT;       break;
                            }
                            e.Graphics.DrawString(sHeaderText, dataEntryGrid.ColumnHeadersDefaultCellStyle.Font, new SolidBrush(dataEntryGrid.ColumnHeadersDefaultCellStyle.ForeColor), mergedRect, stringformat);
                            e.Graphics.ResetClip();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Acts only on the current cell and places a square picker button at that cell's right
        /// edge. Column 1 gets the location picker, 2 angle, 3 distance, 4 radial and 5 radius, and
        /// other columns get none.
        /// </summary>
        private void dataEntryGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex == dataEntryGrid.CurrentRow.Index && e.ColumnIndex == dataEntryGrid.CurrentCell.ColumnIndex)
                {
                    TraverseSide side = m_TraverseSideMgr.GetTraverseSide(e.RowIndex);
                    // Point rows show fewer pickers: row 0 allows only columns 1 and 2, and any
                    // other point row allows only column 1.
                    if (side != null && side.Side == SideType.ePoint)
                    {
                        if (e.RowIndex == 0)
                        {
                            if (e.ColumnIndex != 1 && e.ColumnIndex != 2)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex != 1)
                            {
                                return;
                            }
                        }
                    }
                    Rectangle buttonRectangle; buttonRectangle = new Rectangle();
                    buttonRectangle = dataEntryGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    // Example: a cell 22 px high with top 100 and right edge 300 gets a 20×20
                    // button at top 101, left 280. That leaves a one-pixel gap above and below,
                    // flush with the right edge.
                    int buttonHeight = buttonRectangle.Height - 2;
                    int buttonWidth = buttonHeight;
                    int buttonTop = buttonRectangle.Top + 1;
                    int buttonLeft = buttonRectangle.Right - buttonHeight;
                    switch (e.ColumnIndex)
                    {
                        case 2:
                            {
                                AnglePickerButton.Height = buttonHeight;
                                AnglePickerButton.Width = buttonWidth;
                                AnglePickerButton.Top = buttonTop;
                                AnglePickerButton.Left = buttonLeft;
                                AnglePickerButton.Show();
                                AnglePickerButton.Invalidate();
                                break;
                            }
                        case 3:
                            {
                                buttonRectangle = dataEntryGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                                DistancePickerButton.Height = buttonHeight;
                                DistancePickerButton.Width = buttonWidth;
                                DistancePickerButton.Top = buttonTop;
                                DistancePickerButton.Left = buttonLeft;
                                DistancePickerButton.Show();
                                DistancePickerButton.Invalidate();
                                break;
                            }
                        case 1:
                            {
                                buttonRectangle = dataEntryGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                                LocationPickerButton.Height = buttonHeight;
                                LocationPickerButton.Width = buttonWidth;
                                LocationPickerButton.Top = buttonTop;
                                LocationPickerButton.Left = buttonLeft;
                                LocationPickerButton.Show();
                                LocationPickerButton.Invalidate();
                                break;
                            }
                        case 4:
                            {
                                buttonRectangle = dataEntryGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                                RadialPickerButton.Height = buttonHeight;
                                RadialPickerButton.Width = buttonWidth;
                                RadialPickerButton.Top = buttonTop;
                                RadialPickerButton.Left = buttonLeft;
                                RadialPickerButton.Show();
                                RadialPickerButton.Invalidate();
                                break;
                            }
                        case 5:
                            {
                                buttonRectangle = dataEntryGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                                RadiusPickerButton.Height = buttonHeight;
                                RadiusPickerButton.Width = buttonWidth;
                                RadiusPickerButton.Top = buttonTop;
                                RadiusPickerButton.Left = buttonLeft;
                                RadiusPickerButton.Show();
                                RadiusPickerButton.Invalidate();
                                break;
                            }
                    }
                }
                else if (e.RowIndex == 0 && e.ColumnIndex == 0) SetPOBCell();
            }
            catch(Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }
        /// <summary>
        /// Hides POBLabel. It is called when the first row is added with a default side and from
        /// cell painting.
        /// </summary>
        private void SetPOBCell()
        {
            POBLabel.Visible = false;
        }
    }
}
