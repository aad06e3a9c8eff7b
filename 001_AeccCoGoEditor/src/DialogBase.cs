/*
 * Runs the traverse editor dialog. Three grids hold a traverse's control points, its scale and
 * rotation, and its sides, all as text. Nearly every edit, pick or toolbar action ends by reading
 * them into a new Traverse, laying it out with Compute, and drawing it as temporary vectors.
 * ReadTraverse and FillGrids carry values between the grids and a Traverse; batch changes set
 * bFilling so the cell events they raise skip DrawTraverse, then draw once at the end. Toolbar
 * handlers first call EndEdits so a half-typed cell is part of what is read, while sFileName and
 * polylineId remember where the current traverse came from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AeccCoGoEditor.My;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using static AeccCoGoEditor.Utilities;
using CADApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using CogoPoint = Autodesk.Civil.DatabaseServices.CogoPoint;

namespace AeccCoGoEditor
{
    /// <summary>
    /// The coordinate geometry editor. The upper grids hold the scale and rotation of the
    /// observations and the traverse's control points (POB and POC: a COGO point's name or number,
    /// or coordinates); the lower grid its sides, one a row (side type, angle or direction, distance,
    /// radius, delta angle, description, hold). Every change lays the traverse out again and draws it
    /// as temporary graphics in the settings' colours; the toolbars open, save and create traverses,
    /// pick points, adjust, report, and add the traverse to the drawing as polylines or COGO points.
    /// </summary>
    public partial class DialogBase
    {
        private System.ComponentModel.IContainer components;

        private ToolStripButton _GridDownButton, _GridReverseButton, _GridUpButton, _GridCalculatorButton, _GridPickPointsButton, _GridPickLocationsButton;
        private ToolStrip _GridToolStrip, _TraverseToolStrip;
        private ToolStripSplitButton _ZoomDropDownList;
        private ToolStripMenuItem _ZoomRowToolStripMenuItem, _ZoomExtentsToolStripMenuItem, _InsertMenuItem, _DeleteMenuItem, _DuplicateMenuItem;
        private EnterAsTabDataGrid _dataGridPoints, _ScaleRotateDataGridView;
        private DataGridViewImageColumn _DataGridViewImageColumn1, _DataGridViewImageColumn2, _DataGridViewImageColumn3, _PointPoint;
        private NumberedDataGrid _gridTraverseData;
        private ContextMenuStrip _ContextMenuStrip1;
        private ToolStripButton _OpenButton, _CreateFromPolyline, _NewButton, _SaveButton, _SaveAsButton, _SettingsButton, _CheckButton;
        private ToolStripButton _AddTraverseAsPolylineButton, _AddCOGOPointsButton;
        private ToolStripSeparator _ToolStripSeparator3;
        private ToolStripComboBox _AdjustementDropDownList;
        private SaveFileDialog _SaveFileDialog1;
        private OpenFileDialog _OpenFileDialog1;
        private SplitContainer _SplitContainer1;
        private Button _ExpandCollapseButton, _CloseButton;
        private ProgressBar _ProgressBar1;
        private DataGridViewTextBoxColumn _TraverseControlLabel, _PointNameColumn, _EastingColumn;

        internal ToolStripSeparator ToolStripSeparator1, ToolStripSeparator2, ToolStripSeparator4, ToolStripSeparator5, ToolStripSeparator6, ToolStripSeparator7;
        internal ToolStripMenuItem ZoomInDrawingToolStripMenuItem;
        internal ToolStripButton PanButton, UpdatePolyline;
        internal Button HelpButtonX;
        internal DataGridViewCheckBoxColumn ScaleCheckBox, HoldColumn;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn5, DataGridViewTextBoxColumn6, Direction1Column, Direction2Column, NorthingColumn;
        internal DataGridViewTextBoxColumn AngleColumn, DistanceColumn, RadiusColumn, DeltaColumn, DescriptionColumn;
        internal DataGridViewImageColumn PickDir1, PickDir2, PickLocation;
        internal DataGridViewComboBoxColumn CodeColumn;

        /// <summary>The adjustments of the list, in its order.</summary>
        private static readonly eAdjustment[] adjustments = { eAdjustment.eNone, eAdjustment.eCompas, eAdjustment.eTransit, eAdjustment.eCrandall };

        /// <summary>
        /// Last traverse read from the grids; ReadTraverse assigns it each time it runs.
        /// </summary>
        private Traverse gTraverse;
        /// <summary>
        /// Empty while the traverse has no file, so Save falls through to Save As.
        /// </summary>
        private string sFileName = "";
        /// <summary>The polyline that the traverse was created from.</summary>
        private ObjectId polylineId;
        /// <summary>
        /// Set while code fills or rearranges the grids; DrawTraverse returns at once and the
        /// value-changed handlers skip their own cell rewrites, so a batch of changes draws only
        /// once.
        /// </summary>
        private bool bFilling;

        public DialogBase()
        {
            // Set before InitializeComponent so cell and selection events raised while the
            // controls and the first rows are built do not try to lay out or draw a traverse.
            bFilling = true;
            InitializeComponent();
            // Row 0 is the POB and row 1 the POC; ReadTraverse, SetControlPoint and the pick
            // handlers address them by these indexes.
            dataGridPoints.Rows.Add(2);
            dataGridPoints.Rows[0].Cells[0].Value = "POB";
            dataGridPoints.Rows[1].Cells[0].Value = "POC";
            ScaleRotateDataGridView.Rows.Add();
            // Column 0 is the scale-and-rotate check box, kept as the text 0 or 1, and column 1
            // the scale factor, which starts at 1.
            ScaleRotateDataGridView.Rows[0].Cells[0].Value = "0";
            ScaleRotateDataGridView.Rows[0].Cells[1].Value = "1";
            // Items are added in the order of the adjustments array, so a list index maps straight
            // back to an adjustment in ReadTraverse and FillGrids.
            foreach (var eAdjust in adjustments)
                AdjustementDropDownList.Items.Add(Traverse.AdjustmentName(eAdjust));
            AdjustementDropDownList.SelectedIndex = 0;
            bFilling = false;
        }

        /// <summary>
        /// Disposes the designer's component container, then the form itself even if that throws.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The editor of whichever drawing is active at the time of the call, not one captured when
        /// the dialog opened.
        /// </summary>
        private static Editor Ed => CADApp.DocumentManager.MdiActiveDocument.Editor;

        /// <summary>
        /// A cell's value as trimmed text; a null value comes out as an empty string, so callers
        /// test Length rather than null.
        /// </summary>
        private static string CellText(DataGridView grid, int row, int col) => Convert.ToString(grid.Rows[row].Cells[col].Value)?.Trim() ?? "";

        /// <summary>
        /// Reads a check box cell that may hold a bool or the text FillGrids writes: true, "1" or
        /// "true" in any case count as checked, anything else, null included, as unchecked.
        /// </summary>
        private static bool IsChecked(object value) => value is bool b ? b : Convert.ToString(value) == "1" || string.Equals(Convert.ToString(value), "true", StringComparison.OrdinalIgnoreCase);

        private void EndEdits()
        {
            // Commits any cell still being typed in each grid, so the values read next include it.
            dataGridPoints.EndEdit();
            ScaleRotateDataGridView.EndEdit();
            gridTraverseData.EndEdit();
        }

        /// <summary>The traverse as the grids hold it, laid out.</summary>
        private Traverse ReadTraverse()
        {
            // Control point columns are 1 name, 3 easting and 4 northing; the scale grid's are 0
            // check, 1 factor, 2 first direction, 4 second direction and 6 rotation. Math.Max
            // keeps a list with nothing selected (index -1) on the first adjustment.
            var t = new Traverse
            {
                PobName = CellText(dataGridPoints, 0, 1), PobEasting = CellText(dataGridPoints, 0, 3), PobNorthing = CellText(dataGridPoints, 0, 4),
                PocName = CellText(dataGridPoints, 1, 1), PocEasting = CellText(dataGridPoints, 1, 3), PocNorthing = CellText(dataGridPoints, 1, 4),
                ScaleRotate = IsChecked(ScaleRotateDataGridView.Rows[0].Cells[0].Value), ScaleFactor = CellText(ScaleRotateDataGridView, 0, 1),
                Direction1 = CellText(ScaleRotateDataGridView, 0, 2), Direction2 = CellText(ScaleRotateDataGridView, 0, 4), Rotation = CellText(ScaleRotateDataGridView, 0, 6),
                Adjustment = adjustments[Math.Max(0, AdjustementDropDownList.SelectedIndex)],
            };
            // Each row but the new one becomes a side in grid order, so a side's index in Sides
            // equals its row index; DrawTraverse and the zoom and reverse handlers rely on that.
            foreach (DataGridViewRow row in gridTraverseData.Rows)
            {
                if (row.IsNewRow)
                    continue;
                // The side type is the position of the cell's text among the code column's items,
                // plus one: item 0 is SideType value 1. Text that is not an item gives -1 and is
                // read as a line. Columns 1 to 6 are angle, distance, radius, delta, description
                // and hold.
                int code = CodeColumn.Items.IndexOf(row.Cells[0].Value ?? "");
                t.Sides.Add(new TraverseSide
                {
                    Side = code < 0 ? SideType.eLine : (SideType)(code + 1), Angle = CellText(gridTraverseData, row.Index, 1),
                    Distance = CellText(gridTraverseData, row.Index, 2), Radius = CellText(gridTraverseData, row.Index, 3),
                    Delta = CellText(gridTraverseData, row.Index, 4), Description = CellText(gridTraverseData, row.Index, 5), Hold = IsChecked(row.Cells[6].Value),
                });
            }
            // Lays out the traverse from its text values before it is stored and returned; every
            // caller reads coordinates from the result.
            t.Compute();
            return gTraverse = t;
        }

        /// <summary>
        /// Inverse of the type mapping in ReadTraverse: SideType value n shows as code item n - 1.
        /// </summary>
        private object[] RowValues(TraverseSide side) =>
            new object[] { CodeColumn.Items[(int)side.Side - 1], side.Angle, side.Distance, side.Radius, side.Delta, side.Description, side.Hold };

        private void FillGrids(Traverse t)
        {
            // Guards the whole fill so none of the value changes it raises redraws a half-filled
            // traverse; finally clears the guard even if a step throws.
            bFilling = true;
            try
            {
                SetControlPoint(0, t.PobName, t.PobEasting, t.PobNorthing);
                SetControlPoint(1, t.PocName, t.PocEasting, t.PocNorthing);
                var cells = ScaleRotateDataGridView.Rows[0].Cells;
                // Written as "1" or "0", which IsChecked reads back.
                cells[0].Value = t.ScaleRotate ? "1" : "0";
                cells[1].Value = t.ScaleFactor;
                cells[2].Value = t.Direction1;
                cells[4].Value = t.Direction2;
                cells[6].Value = t.Rotation;
                // An adjustment not in the list falls back to the first item.
                AdjustementDropDownList.SelectedIndex = Math.Max(0, Array.IndexOf(adjustments, t.Adjustment));
                // Old sides are cleared before the new ones are added, so a fill replaces rather
                // than appends.
                gridTraverseData.Rows.Clear();
                foreach (var side in t.Sides)
                    gridTraverseData.Rows.Add(RowValues(side));
            }
            finally
            {
                bFilling = false;
            }
            // Drawn once after the guard is lifted; this also reads the grids back into gTraverse.
            DrawTraverse();
        }

        /// <summary>
        /// Columns 1, 3 and 4 of row 0 (POB) or row 1 (POC); the pick columns 2 and 5 are left
        /// alone.
        /// </summary>
        private void SetControlPoint(int row, string sName, string sEasting, string sNorthing)
        {
            var cells = dataGridPoints.Rows[row].Cells;
            cells[1].Value = sName;
            cells[3].Value = sEasting;
            cells[4].Value = sNorthing;
        }

        /// <summary>
        /// Coordinates picked in the drawing are stored as formatted text, like typed ones.
        /// </summary>
        private void SetControlPoint(int row, string sName, Point2d pt) => SetControlPoint(row, sName, FormatCoordinate(pt.X), FormatCoordinate(pt.Y));

        /// <summary>
        /// A POB exists when both its easting and northing parse as numbers; a name alone is not
        /// enough. One variable takes both parsed values since only success matters.
        /// </summary>
        private static bool HasPob(Traverse t)
        {
            double d = 0d;
            return GetDoubleFromString(t.PobEasting, ref d) && GetDoubleFromString(t.PobNorthing, ref d);
        }

        /// <summary>Where a side added at the end starts: the end of the last side laid out, the POB, or nowhere yet.</summary>
        private static Point2d? EndOfTraverse(Traverse t) =>
            !HasPob(t) ? (Point2d?)null : t.Legs().LastOrDefault(s => s.IsValid)?.EndPoint ?? t.Pob;

        /// <summary>Draws the traverse as temporary graphics; the current side (or the given row) stands out.</summary>
        private void DrawTraverse(int iCurrentRow = -1)
        {
            // Skipped while the grids are being filled; the filler draws once when done.
            if (bFilling)
                return;
            var t = ReadTraverse();
            var ed = Ed;
            var s = MySettingsProperty.Settings;
            // Regenerating clears the temporary vectors drawn before, so each call starts from a
            // blank overlay, even when nothing is drawn after it.
            ed.Regen();
            // Without a POB nothing can be placed, so only the clearing above takes effect.
            if (!HasPob(t))
                return;
            if (iCurrentRow < 0)
                iCurrentRow = gridTraverseData.CurrentCell?.RowIndex ?? -1;
            // The points of every laid-out side plus POB and POC; the list is never empty because
            // the POB exists here.
            var all = t.Sides.Where(x => x.IsValid).SelectMany(x => new[] { x.StartPoint, x.EndPoint }).Concat(new[] { t.Pob, t.Poc }).ToList();
            // Marker half-size is one fiftieth of the larger extent: points spanning 500 east-west
            // and 200 north-south give 10, so crosses 20 units across. If all points coincide the
            // extent is 0 and 1 is used instead.
            double size = Math.Max(all.Max(p => p.X) - all.Min(p => p.X), all.Max(p => p.Y) - all.Min(p => p.Y)) / 50d;
            for (int i = 0; i < t.Sides.Count; i++)
            {
                var side = t.Sides[i];
                if (!side.IsValid)
                    continue;
                // Colour priority: the highlighted row, then side shots, then any side with a
                // delta angle (curves), then plain traverse lines.
                short color = i == iCurrentRow ? s.TempGraphicsCurrentSide : side.Side == SideType.eSideShot ? s.TempGraphicsSideShots
                    : side.DeltaAngle != 0d ? s.TempGraphicsChain : s.TempGraphicsTraverse;
                DrawSide(ed, side.StartPoint, side.EndPoint, side.DeltaAngle, color);
                // When an adjustment applies, the adjusted position is drawn over the raw one in
                // the balance colour, with the same shape.
                if (t.IsAdjusted)
                    DrawSide(ed, side.AdjustedStart, side.AdjustedEnd, side.DeltaAngle, s.TempGraphicsBalance);
            }
            DrawMarker(ed, t.Pob, size > 0d ? size : 1d, s.TempGraphicsPOB);
            DrawMarker(ed, t.Poc, size > 0d ? size : 1d, s.TempGraphicsPOC);
        }

        private static Point3d To3d(Point2d p) => new Point3d(p.X, p.Y, 0d);

        /// <summary>A line, or an arc of the signed central angle (right positive) in short chords.</summary>
        private static void DrawSide(Editor ed, Point2d p1, Point2d p2, double dDelta, short color)
        {
            // A zero central angle is a straight side: one vector.
            if (dDelta == 0d)
            {
                ed.DrawVector(To3d(p1), To3d(p2), color, false);
                return;
            }
            // Radius from chord and central angle, R = c / (2 sin(|Δ|/2)): a chord of 10 with a
            // delta of 90 degrees gives R = 10 / (2 × 0.7071) = 7.071.
            double chord = p1.GetDistanceTo(p2), radius = chord / (2d * Math.Sin(Math.Abs(dDelta) / 2d));
            var middle = p1 + (p2 - p1) / 2d;
            // The centre lies on the chord's perpendicular through its middle, R cos(Δ/2) away: in
            // the example 7.071 × 0.7071 = 5. (y, -x) is the chord direction turned clockwise, so
            // a positive delta puts the centre on the right and a negative one on the left.
            var toCentre = new Vector2d((p2 - p1).Y, -(p2 - p1).X).GetNormal() * (Math.Sign(dDelta) * radius * Math.Cos(dDelta / 2d));
            var centre = middle + toCentre;
            // Angle of the start point as seen from the centre; the chords are stepped from here.
            double start = Math.Atan2(p1.Y - centre.Y, p1.X - centre.X);
            var previous = p1;
            // Eight equal chords; subtracting the angle turns clockwise for a right curve and
            // anticlockwise for a left one, and at k = 8 the point is back on p2 up to rounding. A
            // 90-degree curve is drawn as chords of 11.25 degrees.
            for (int k = 1; k <= 8; k++)
            {
                double a = start - dDelta * k / 8d;
                var next = new Point2d(centre.X + radius * Math.Cos(a), centre.Y + radius * Math.Sin(a));
                ed.DrawVector(To3d(previous), To3d(next), color, false);
                previous = next;
            }
        }

        private static void DrawMarker(Editor ed, Point2d p, double size, short color)
        {
            // Two diagonals through the point make an X reaching size from it in each direction.
            ed.DrawVector(To3d(p + new Vector2d(-size, -size)), To3d(p + new Vector2d(size, size)), color, false);
            ed.DrawVector(To3d(p + new Vector2d(-size, size)), To3d(p + new Vector2d(size, -size)), color, false);
        }

        /// <summary>Asks for a COGO point; gives its plan location, its name (or number) and its description.</summary>
        private static bool PickCogoPoint(string sPrompt, bool bAllowNone, out Point2d pt, out string sName, out string sDescription)
        {
            // Outputs are set first so they are defined when the prompt is cancelled.
            pt = default;
            sName = sDescription = "";
            // With AllowNone, Enter ends the prompt without a pick, which the looping pick
            // handlers use to stop.
            var opt = new PromptEntityOptions("\n" + sPrompt + ": ") { AllowNone = bAllowNone };
            opt.SetRejectMessage("\n" + My.Resources.Resources.AECCTRT_STR_PICK_COGO_POINTS_IN_DRAWING);
            // Only COGO point entities can be selected; true asks for the exact class, not classes
            // derived from it.
            opt.AddAllowedClass(typeof(CogoPoint), true);
            var res = Ed.GetEntity(opt);
            if (res.Status != PromptStatus.OK)
                return false;
            using (var tr = res.ObjectId.Database.TransactionManager.StartTransaction())
            {
                var point = (CogoPoint)tr.GetObject(res.ObjectId, OpenMode.ForRead);
                pt = new Point2d(point.Easting, point.Northing);
                // A point without a name is identified by its number, the same text FindCogoPoint
                // matches.
                sName = string.IsNullOrEmpty(point.PointName) ? point.PointNumber.ToString() : point.PointName;
                sDescription = point.RawDescription ?? "";
                tr.Commit();
            }
            return true;
        }

        /// <summary>The COGO point of that name or number.</summary>
        private static bool FindCogoPoint(string sName, out Point2d pt)
        {
            pt = default;
            var db = CADApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                // Scans every COGO point of the active document and stops at the first match; a
                // name matches in any case, a number only as exact text, so "12" finds point 12
                // but "012" does not. Each call scans anew.
                foreach (ObjectId id in CivilApplication.ActiveDocument.CogoPoints)
                {
                    var point = (CogoPoint)tr.GetObject(id, OpenMode.ForRead);
                    if (string.Equals(point.PointName, sName, StringComparison.OrdinalIgnoreCase) || point.PointNumber.ToString() == sName)
                    {
                        pt = new Point2d(point.Easting, point.Northing);
                        tr.Commit();
                        return true;
                    }
                }
                tr.Commit();
            }
            return false;
        }

        /// <summary>
        /// Adds a row at the end of the grid for the side from p1 to p2: its bearing at the
        /// settings' direction accuracy and its plan distance, with the side type of a new
        /// TraverseSide.
        /// </summary>
        private void AddSideFromTo(Point2d p1, Point2d p2, string sDescription) =>
            gridTraverseData.Rows.Add(RowValues(new TraverseSide
            {
                Angle = FormatBearing(Azimuth(p1, p2), MySettingsProperty.Settings.iDirectionAccu), Distance = FormatDistance(p1.GetDistanceTo(p2)), Description = sDescription,
            }));

        /// <summary>The rows of the selected cells and of the current cell, without the new row, in order.</summary>
        private List<int> SelectedSideRows()
        {
            // Selected cells may cover a row several times and may include the new row, hence the
            // filtering below.
            var rows = gridTraverseData.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).ToList();
            if (gridTraverseData.CurrentCell != null)
                rows.Add(gridTraverseData.CurrentCell.RowIndex);
            // Drops -1 and the new row, removes duplicates and sorts, so MoveRows and
            // DeleteMenuItem can rely on ascending order.
            return rows.Where(i => i >= 0 && !gridTraverseData.Rows[i].IsNewRow).Distinct().OrderBy(i => i).ToList();
        }

        private void SelectRows(IEnumerable<int> rows)
        {
            gridTraverseData.ClearSelection();
            foreach (var i in rows)
            {
                // Each row in turn becomes current at column 1 unless it already is, then is
                // selected; the last row listed ends as the current one.
                if (gridTraverseData.CurrentCell == null || gridTraverseData.CurrentCell.RowIndex != i)
                    gridTraverseData.CurrentCell = gridTraverseData.Rows[i].Cells[1];
                gridTraverseData.Rows[i].Selected = true;
            }
        }

        private void MoveRows(int iStep)
        {
            EndEdits();
            var rows = SelectedSideRows();
            // Index of the last real side: the new-row placeholder, when shown, is excluded so no
            // side moves below it.
            int iLast = gridTraverseData.Rows.Count - (gridTraverseData.AllowUserToAddRows ? 2 : 1);
            // The whole block moves or nothing does. Rows [0, 1] moving up are refused; rows [1,
            // 2] moving down in a grid of four sides are allowed, the last one landing on index 3.
            if (rows.Count == 0 || rows[0] + iStep < 0 || rows[rows.Count - 1] + iStep > iLast)
                return;
            bFilling = true;
            // Up takes rows in ascending order and down in descending order, so each row moves
            // into a place a selected row has left. Moving [1, 2] down: 2 goes to 3, then 1 to 2;
            // ascending order would push 1 past the still unmoved 2.
            foreach (var i in iStep < 0 ? rows : Enumerable.Reverse(rows))
            {
                var row = gridTraverseData.Rows[i];
                // Removing and reinserting the same row object keeps its values.
                gridTraverseData.Rows.RemoveAt(i);
                gridTraverseData.Rows.Insert(i + iStep, row);
            }
            // Reselects the moved rows at their new indexes so repeated clicks keep moving the
            // same block.
            SelectRows(rows.Select(i => i + iStep));
            bFilling = false;
            DrawTraverse();
        }

        private static void ZoomTo(IEnumerable<Point2d> points)
        {
            var list = points.ToList();
            if (list.Count == 0)
                return;
            // Bounding box of the points; the view is centred on it.
            double minX = list.Min(p => p.X), maxX = list.Max(p => p.X), minY = list.Min(p => p.Y), maxY = list.Max(p => p.Y);
            Ed.SetCurrentView(new ViewTableRecord
            {
                CenterPoint = new Point2d((minX + maxX) / 2d, (minY + maxY) / 2d),
                Width = Math.Max(maxX - minX, 1d) * 1.1d, Height = Math.Max(maxY - minY, 1d) * 1.1d,
            });
        }

        /// <summary>
        /// An unplaced side adds no points to a zoom.
        /// </summary>
        private static IEnumerable<Point2d> PointsOf(TraverseSide side) => side.IsValid ? new[] { side.StartPoint, side.EndPoint } : new Point2d[0];

        private void NewButton_Click(object sender, EventArgs e)
        {
            // A new traverse has no file and no source polyline, so Save asks for a file and
            // Update polyline makes a new polyline.
            sFileName = "";
            polylineId = ObjectId.Null;
            FillGrids(new Traverse());
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.Filter = My.Resources.Resources.AECCTRT_STR_TRAVERSE_FILES + " (*.xml)|*.xml";
            OpenFileDialog1.FileName = "";
            if (OpenFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                // The file name and polyline link change only after the load returns; a failed
                // load leaves the current traverse and its file in place.
                var t = Traverse.Load(OpenFileDialog1.FileName);
                sFileName = OpenFileDialog1.FileName;
                polylineId = ObjectId.Null;
                FillGrids(t);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
                // Errors of the two kinds caught go to the command line; other exceptions
                // propagate.
                Ed.WriteMessage("\n" + ex.Message);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // An unsaved traverse goes through Save As, which sets the file name and calls back
            // here.
            if (sFileName.Length == 0)
            {
                SaveAsButton_Click(sender, e);
                return;
            }
            EndEdits();
            // Saves what the grids hold now, after pending edits are committed.
            ReadTraverse().Save(sFileName);
        }

        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.Filter = My.Resources.Resources.AECCTRT_STR_TRAVERSE_FILES + " (*.xml)|*.xml";
            SaveFileDialog1.DefaultExt = "xml";
            SaveFileDialog1.AddExtension = true;
            if (SaveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            // Set before saving, so later Saves write to this file without asking.
            sFileName = SaveFileDialog1.FileName;
            SaveButton_Click(sender, e);
        }

        private void CreateFromPolyline_Click(object sender, EventArgs e)
        {
            // Asks for one lightweight polyline.
            var opt = new PromptEntityOptions("\n" + My.Resources.Resources.AECCTRT_STR_LOAD_TRAVERSE_FROM_POLYLINE + ": ");
            opt.SetRejectMessage("\n" + My.Resources.Resources.AECCTRT_STR_LOAD_TRAVERSE_FROM_POLYLINE);
            opt.AddAllowedClass(typeof(Polyline), true);
            var res = Ed.GetEntity(opt);
            if (res.Status != PromptStatus.OK)
                return;
            var points = new List<Point2d>();
            var bulges = new List<double>();
            bool bClosed;
            using (var tr = res.ObjectId.Database.TransactionManager.StartTransaction())
            {
                var pl = (Polyline)tr.GetObject(res.ObjectId, OpenMode.ForRead);
                // Each vertex with the bulge of the segment that starts at it, the tangent of a
                // quarter of that segment's central angle.
                for (int i = 0; i < pl.NumberOfVertices; i++)
                {
                    points.Add(pl.GetPoint2dAt(i));
                    bulges.Add(pl.GetBulgeAt(i));
                }
                bClosed = pl.Closed;
                tr.Commit();
            }
            // A single vertex has no side to make, so the dialog is left as it is.
            if (points.Count < 2)
                return;
            sFileName = "";
            FillGrids(Traverse.FromPolyline(points, bulges, bClosed));
            // Remembered so that adding the traverse as a polyline with Update polyline checked
            // rewrites this polyline.
            polylineId = res.ObjectId;
        }

        /// <summary>Each COGO point picked adds a line to it from the traverse's end; the first is the POB when there is none.</summary>
        private void GridPickPointsButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            // Picking continues from the end of what is laid out; with no POB yet, the first pick
            // becomes the POB.
            var last = EndOfTraverse(ReadTraverse());
            // Loops until a prompt returns anything but OK, such as Enter with nothing picked or
            // Escape.
            while (PickCogoPoint(My.Resources.Resources.AECCTRT_STR_PICK_COGO_POINTS_IN_DRAWING, true, out var pt, out var sName, out var sDescription))
            {
                if (last.HasValue)
                    AddSideFromTo(last.Value, pt, sDescription);
                else
                    SetControlPoint(0, sName, pt);
                // Each pick becomes the start of the next side, so picks chain into a run of
                // lines.
                last = pt;
            }
            // Draws once after the picks so the added rows and any new POB show.
            DrawTraverse();
        }

        /// <summary>Each location picked adds a line to it from the traverse's end; the first is the POB when there is none.</summary>
        private void GridPickLocationsButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var last = EndOfTraverse(ReadTraverse());
            while (true)
            {
                // Only the plan position is kept; the picked Z is dropped.
                var res = Ed.GetPoint(new PromptPointOptions("\n" + My.Resources.Resources.AECCTRT_STR_SELECT_LOCATIONS_IN_DRAWING_FOR_DIRECTION_DISTANCE + ": ") { AllowNone = true });
                if (res.Status != PromptStatus.OK)
                    break;
                var pt = new Point2d(res.Value.X, res.Value.Y);
                if (last.HasValue)
                    AddSideFromTo(last.Value, pt, "");
                else
                    SetControlPoint(0, "", pt);
                last = pt;
            }
            DrawTraverse();
        }

        /// <summary>
        /// Solves the current curve from its radius: the distance (the arc, or the chord of a chord
        /// curve) from the delta angle, or the delta angle from the distance when no delta is given.
        /// </summary>
        private void GridCalculatorButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var cell = gridTraverseData.CurrentCell;
            // Nothing to solve without a current side row.
            if (cell == null || gridTraverseData.Rows[cell.RowIndex].IsNewRow)
                return;
            var row = gridTraverseData.Rows[cell.RowIndex];
            // Same code-to-type mapping as ReadTraverse, but text not in the list gives 0 here,
            // which the next test rejects rather than reading as a line.
            var eSide = (SideType)(CodeColumn.Items.IndexOf(row.Cells[0].Value ?? "") + 1);
            double r = 0d, d = 0d, delta = 0d;
            // Only curve types with a radius that reads and is not zero are solved.
            if (eSide == SideType.eLine || eSide == SideType.eSideShot || eSide == 0 || !GetDoubleFromString(CellText(gridTraverseData, row.Index, 3), ref r) || r == 0d)
                return;
            // The radius sign marks the turn direction, as GridReverse shows; the lengths below
            // need magnitudes only.
            r = Math.Abs(r);
            bool bChord = eSide == SideType.eChordCurve;
            // A delta that reads and is not zero sets the distance: r = 100 and 0.5 radians give
            // an arc of 50 and a chord of 2 × 100 × sin(0.25) = 49.48. Otherwise a positive
            // distance sets the delta, arc 50 giving 0.5 radians; a chord may not exceed the
            // diameter 2r, where Asin's domain ends.
            if (GetAngleFromString(CellText(gridTraverseData, row.Index, 4), ref delta) && delta != 0d)
            {
                delta = Math.Abs(delta);
                row.Cells[2].Value = FormatDistance(bChord ? 2d * r * Math.Sin(delta / 2d) : r * delta);
            }
            else if (GetDoubleFromString(CellText(gridTraverseData, row.Index, 2), ref d) && d > 0d && (!bChord || d <= 2d * r))
                row.Cells[4].Value = FormatDMS(bChord ? 2d * Math.Asin(d / (2d * r)) : d / r, MySettingsProperty.Settings.iAngleAccu);
        }

        private void GridUpButton_Click(object sender, EventArgs e) => MoveRows(-1);

        private void GridDownButton_Click(object sender, EventArgs e) => MoveRows(1);

        /// <summary>
        /// The selected sides run the other way, in reverse order: each takes the opposite direction
        /// (as a bearing); a curve becomes a chord curve turning the other way.
        /// </summary>
        private void GridReverseButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var rows = SelectedSideRows();
            var t = ReadTraverse();
            // Every selected side must be laid out, since its computed direction and length are
            // used.
            if (rows.Count == 0 || !rows.All(i => t.Sides[i].IsValid))
                return;
            // Curves become chord curves: the chord direction reversed, the laid-out length
            // divided by the applied scale back to record units, the radius text negated by adding
            // or removing a leading minus ("100" becomes "-100"), and the delta's magnitude.
            short iDir = MySettingsProperty.Settings.iDirectionAccu;
            // Sides are taken in reverse, so rows [2, 3, 4] receive sides 4, 3, 2. The direction
            // is turned by pi and the applied rotation taken back out, so the text means the same
            // once ReadTraverse rotates it again.
            var reversed = rows.Select(i => t.Sides[i]).Reverse().Select(s => s.DeltaAngle == 0d
                ? new TraverseSide { Side = s.Side, Angle = FormatBearing(s.Direction - t.AppliedRotation + Math.PI, iDir), Distance = s.Distance, Description = s.Description, Hold = s.Hold }
                : new TraverseSide
                {
                    Side = SideType.eChordCurve, Angle = FormatBearing(s.Direction - t.AppliedRotation + Math.PI, iDir), Distance = FormatDistance(s.Length / t.AppliedScale),
                    Radius = s.Radius.StartsWith("-") ? s.Radius.Substring(1) : "-" + s.Radius,
                    Delta = FormatDMS(Math.Abs(s.DeltaAngle), MySettingsProperty.Settings.iAngleAccu), Description = s.Description, Hold = s.Hold,
                }).ToList();
            // Values are written in place with the guard set, so the rows' change events do not
            // redraw one by one.
            bFilling = true;
            for (int k = 0; k < rows.Count; k++)
                gridTraverseData.Rows[rows[k]].SetValues(RowValues(reversed[k]));
            bFilling = false;
            DrawTraverse();
        }

        private void InsertMenuItem_Click(object sender, EventArgs e)
        {
            // A blank side goes above the current row, or at the end before the new-row
            // placeholder when there is no current cell.
            int i = gridTraverseData.CurrentCell?.RowIndex ?? -1;
            if (i < 0)
                i = gridTraverseData.Rows.Count - (gridTraverseData.AllowUserToAddRows ? 1 : 0);
            gridTraverseData.Rows.Insert(i, RowValues(new TraverseSide()));
            SelectRows(new[] { i });
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Deleted from the highest index down so the indexes still to delete stay valid.
            var rows = SelectedSideRows();
            bFilling = true;
            foreach (var i in Enumerable.Reverse(rows))
                gridTraverseData.Rows.RemoveAt(i);
            bFilling = false;
            DrawTraverse();
        }

        private void DuplicateMenuItem_Click(object sender, EventArgs e)
        {
            EndEdits();
            var cell = gridTraverseData.CurrentCell;
            if (cell == null || gridTraverseData.Rows[cell.RowIndex].IsNewRow)
                return;
            // Copies the row's cell values as they stand, code and hold included, and inserts the
            // copy right below.
            var values = gridTraverseData.Rows[cell.RowIndex].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
            gridTraverseData.Rows.Insert(cell.RowIndex + 1, values);
            SelectRows(new[] { cell.RowIndex + 1 });
        }

        private void ZoomRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EndEdits();
            var t = ReadTraverse();
            // Zooms to the selected sides that are laid out; if none is, ZoomTo leaves the view
            // alone.
            ZoomTo(SelectedSideRows().SelectMany(i => PointsOf(t.Sides[i])));
        }

        private void ZoomExtentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EndEdits();
            var t = ReadTraverse();
            // POB and POC are part of the extents; without a POB there is nothing to frame.
            if (HasPob(t))
                ZoomTo(t.Sides.SelectMany(PointsOf).Concat(new[] { t.Pob, t.Poc }));
        }

        /// <summary>
        /// Opening the list commits pending grid edits so the redraw on selection reads them.
        /// </summary>
        private void AdjustementDropDownList_Click(object sender, EventArgs e) => EndEdits();

        /// <summary>
        /// A different adjustment lays out and draws the traverse again.
        /// </summary>
        private void AdjustementDropDownList_SelectedIndexChanged(object sender, EventArgs e) => DrawTraverse();

        /// <summary>Shows the report of the settings' sections: closure, points, raw values, record data and adjustment.</summary>
        private void CheckButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var t = ReadTraverse();
            string sText = "";
            // The report form gets the traverse itself; the ref argument brings back a text
            // version of the report, passed to SetTxtOutput.
            using (var frm = new TraverseReports { gTraverse = t })
            {
                frm.WebBrowser1.DocumentText = t.PrintReport(ref sText);
                frm.SetTxtOutput(sText);
                frm.ShowDialog(this);
            }
        }

        /// <summary>The points of a closed polyline: a last point on the first is left out.</summary>
        private static IList<Point2d> ClosedPoints(List<Point2d> points) =>
            points[points.Count - 1].GetDistanceTo(points[0]) < 1e-6 ? points.Take(points.Count - 1).ToList() : points;

        /// <summary>
        /// Each point becomes a vertex with the bulge of the same index, or 0 past the end of
        /// bulges; widths are 0. Traverse points number one more than legs, so an open polyline's
        /// last vertex gets bulge 0.
        /// </summary>
        private static void AddVertices(Polyline pl, IList<Point2d> points, IList<double> bulges)
        {
            for (int i = 0; i < points.Count; i++)
                pl.AddVertexAt(i, points[i], i < bulges.Count ? bulges[i] : 0d, 0d, 0d);
        }

        /// <summary>
        /// Draws the traverse (adjusted when an adjustment is chosen) as the settings ask: a polyline
        /// on the traverse layer (or, with Update polyline, into the polyline it was created from), a
        /// closed polyline on the parcel layer, and the side shots on theirs.
        /// </summary>
        private void AddTraverseAsPolylineButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var t = ReadTraverse();
            // Only a traverse that lays out fully is added.
            if (!t.IsValid)
                return;
            var s = MySettingsProperty.Settings;
            var legs = t.Legs().ToList();
            // Vertices are the first leg's adjusted start and each leg's adjusted end; each leg's
            // bulge belongs to the vertex it starts at, so four legs give five points and four
            // bulges.
            var points = new List<Point2d> { legs[0].AdjustedStart };
            points.AddRange(legs.Select(l => l.AdjustedEnd));
            var bulges = legs.Select(l => l.Bulge).ToList();
            var doc = CADApp.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                // Entities go into the current space, model or paper.
                var space = (BlockTableRecord)tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite);
                // Appending to the space and registering with the transaction go together for each
                // new polyline.
                Action<Polyline> append = pl =>
                {
                    space.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                };
                if (s.DrawTraverse)
                {
                    // The source polyline is rewritten only when Update polyline is checked and
                    // that polyline still exists; otherwise a new one is made on the traverse
                    // layer.
                    if (UpdatePolyline.Checked && !polylineId.IsNull && !polylineId.IsErased)
                    {
                        var pl = (Polyline)tr.GetObject(polylineId, OpenMode.ForWrite);
                        // All vertices are removed before the new ones are added, keeping the
                        // polyline's own properties such as layer and closed flag.
                        while (pl.NumberOfVertices > 0)
                            pl.RemoveVertexAt(0);
                        // A closed source polyline gets no duplicate vertex where the traverse
                        // returns to its start.
                        AddVertices(pl, pl.Closed ? ClosedPoints(points) : points, bulges);
                    }
                    else
                    {
                        var pl = new Polyline { Layer = s.TraverseLayer };
                        AddVertices(pl, points, bulges);
                        append(pl);
                    }
                }
                if (s.DrawChain)
                {
                    // The parcel outline is always closed. For four legs returning to the POB the
                    // fifth point is dropped, and the fourth bulge shapes the closing segment.
                    var pl = new Polyline { Layer = s.ChainLayer, Closed = true };
                    AddVertices(pl, ClosedPoints(points), bulges);
                    append(pl);
                }
                if (s.DrawSideShot)
                {
                    // Each side shot becomes its own straight two-vertex polyline.
                    foreach (var side in t.Sides.Where(x => x.Side == SideType.eSideShot))
                    {
                        var pl = new Polyline { Layer = s.SideShotLayer };
                        AddVertices(pl, new[] { side.AdjustedStart, side.AdjustedEnd }, new double[0]);
                        append(pl);
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>Adds a COGO point at each point of the (adjusted) traverse that is not one already: the POB and each side's end.</summary>
        private void AddCOGOPointsButton_Click(object sender, EventArgs e)
        {
            EndEdits();
            var t = ReadTraverse();
            if (!HasPob(t))
                return;
            // Positions that already have COGO points: a named POB or POC came from one.
            var done = new List<Point2d>();
            if (t.PobName.Length > 0)
                done.Add(t.Pob);
            if (t.PocName.Length > 0)
                done.Add(t.Poc);
            // The POB comes first with no description, then each laid-out side's adjusted end with
            // its description.
            var toAdd = new List<(Point2d point, string description)> { (t.Pob, "") };
            toAdd.AddRange(t.Sides.Where(s => s.IsValid).Select(s => (s.AdjustedEnd, s.Description)));
            var doc = CADApp.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var cogoPoints = CivilApplication.ActiveDocument.CogoPoints;
                foreach (var (point, description) in toAdd)
                {
                    // Positions within 1e-6 of one already handled are skipped, so a traverse
                    // closing on its POB adds no second point there.
                    if (done.Any(p => p.GetDistanceTo(point) < 1e-6))
                        continue;
                    cogoPoints.Add(new Point3d(point.X, point.Y, 0d), description, true);
                    // Added positions count too, so repeated ends get one point.
                    done.Add(point);
                }
                tr.Commit();
            }
        }

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            using (var frm = new SettingsForm())
            {
                // Redraws after OK so new colours show.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    DrawTraverse();
            }
        }

        /// <summary>
        /// Hides or shows the upper panel.
        /// </summary>
        private void ExpandCollapseButton_Click(object sender, EventArgs e) =>
            SplitContainer1.Panel1Collapsed = !SplitContainer1.Panel1Collapsed;

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Regenerating clears the temporary graphics before the dialog closes.
            Ed.Regen();
            Close();
        }

        /// <summary>The POB's or the POC's pick columns: a COGO point (column 2) or a location (column 5).</summary>
        private void dataGridPoints_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row -1.
            if (e.RowIndex < 0)
                return;
            // Column 2 asks for a COGO point (Enter not allowed) and takes its name; column 5 asks
            // for any location and clears the name.
            if (e.ColumnIndex == 2 && PickCogoPoint(My.Resources.Resources.AECCTRT_STR_SELECT_COGO_POINT_IN_DRAWING_FOR_POB_POC, false, out var pt, out var sName, out _))
                SetControlPoint(e.RowIndex, sName, pt);
            else if (e.ColumnIndex == 5)
            {
                var res = Ed.GetPoint("\n" + My.Resources.Resources.AECCTRT_STR_PICK_LOCATION_IN_DRAWING_FOR_POB_POC + ": ");
                if (res.Status == PromptStatus.OK)
                    SetControlPoint(e.RowIndex, "", new Point2d(res.Value.X, res.Value.Y));
            }
        }

        private void dataGridPoints_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>A name or number that is no COGO point's shows the column's hint as the cell's error.</summary>
        private void dataGridPoints_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Only the name column is checked.
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            string sName = CellText(dataGridPoints, e.RowIndex, 1);
            // An empty name is valid, as the point may be given by coordinates.
            dataGridPoints.Rows[e.RowIndex].Cells[1].ErrorText = sName.Length == 0 || FindCogoPoint(sName, out _) ? "" : PointNameColumn.ToolTipText;
        }

        /// <summary>A COGO point's name or number typed for the POB or POC gives its coordinates.</summary>
        private void dataGridPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A typed name that finds a COGO point fills the coordinates. The guard keeps
            // SetControlPoint's rewrite of the name from re-entering this handler for another
            // search.
            if (!bFilling && e.RowIndex >= 0 && e.ColumnIndex == 1 && FindCogoPoint(CellText(dataGridPoints, e.RowIndex, 1), out var pt))
            {
                bFilling = true;
                SetControlPoint(e.RowIndex, CellText(dataGridPoints, e.RowIndex, 1), pt);
                bFilling = false;
            }
            // Any change in the points grid redraws, except while filling, when DrawTraverse
            // returns at once.
            DrawTraverse();
        }

        private void dataGridPoints_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void dataGridPoints_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void gridTraverseData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void gridTraverseData_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Entering a row redraws with that row's side highlighted, its index passed in rather than
        /// read from the current cell.
        /// </summary>
        private void gridTraverseData_RowEnter(object sender, DataGridViewCellEventArgs e) => DrawTraverse(e.RowIndex);

        private void gridTraverseData_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>A new side is a line until another type is chosen.</summary>
        private void gridTraverseData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Every added row but the placeholder gets the first code item, which ReadTraverse
            // reads as SideType value 1.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                var row = gridTraverseData.Rows[i];
                if (!row.IsNewRow && row.Cells[0].Value == null)
                    row.Cells[0].Value = CodeColumn.Items[0];
            }
        }

        private void gridTraverseData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row typed into without a code gets the first one, as the placeholder turns into a
            // real row.
            if (e.RowIndex >= 0 && !bFilling && !gridTraverseData.Rows[e.RowIndex].IsNewRow && gridTraverseData.Rows[e.RowIndex].Cells[0].Value == null)
                gridTraverseData.Rows[e.RowIndex].Cells[0].Value = CodeColumn.Items[0];
            DrawTraverse();
        }

        /// <summary>A side type chosen in the list takes effect at once.</summary>
        private void gridTraverseData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox combo)
            {
                // The grid reuses its editing combo box, so the handler is removed before being
                // added to stay attached once.
                combo.SelectedIndexChanged -= SideType_SelectedIndexChanged;
                combo.SelectedIndexChanged += SideType_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Commits the type at once so CellValueChanged fires and the traverse redraws with the new
        /// side type.
        /// </summary>
        private void SideType_SelectedIndexChanged(object sender, EventArgs e) => gridTraverseData.CommitEdit(DataGridViewDataErrorContexts.Commit);

        /// <summary>A value that does not read (angle, distance, radius, delta) shows its column's hint as the cell's error.</summary>
        private void gridTraverseData_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Only the angle, distance, radius and delta columns are checked.
            if (e.RowIndex < 0 || e.ColumnIndex < 1 || e.ColumnIndex > 4)
                return;
            string sText = CellText(gridTraverseData, e.RowIndex, e.ColumnIndex);
            double d = 0d;
            // Columns 1 and 4 must read as angles, 2 and 3 as numbers; an empty cell passes.
            bool bOk = sText.Length == 0 || (e.ColumnIndex == 1 || e.ColumnIndex == 4 ? GetAngleFromString(sText, ref d) : GetDoubleFromString(sText, ref d));
            // The column's tooltip text is the error shown; an empty text removes the error mark.
            gridTraverseData.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = bOk ? "" : gridTraverseData.Columns[e.ColumnIndex].ToolTipText;
        }

        /// <summary>The direction columns' pick buttons: two points give the direction.</summary>
        private void ScaleRotateDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Columns 3 and 5 are the pick buttons for the directions in columns 2 and 4.
            if (e.RowIndex < 0 || e.ColumnIndex != 3 && e.ColumnIndex != 5)
                return;
            Ed.WriteMessage("\n" + (e.ColumnIndex == 3 ? My.Resources.Resources.AECCTRT_STR_PICK_TWO_POINTS_TO_SPECIFY_A_DIRECTION : My.Resources.Resources.AECCTRT_STR_PICK_TWO_POINTS_TO_SPECIFY_SECOND_DIRECTION));
            // An empty string means no direction was given.
            string sDirection = GetAngleFromPoints((int)AngleType.eBearing);
            // Written to the cell to its left; that change computes the rotation in the
            // value-changed handler.
            if (sDirection.Length > 0)
                ScaleRotateDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = sDirection;
        }

        /// <summary>Two directions give the rotation angle: from the first to the second.</summary>
        private void ScaleRotateDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            double d1 = 0d, d2 = 0d;
            if (!bFilling && e.RowIndex >= 0 && (e.ColumnIndex == 2 || e.ColumnIndex == 4)
                && GetAngleFromString(CellText(ScaleRotateDataGridView, e.RowIndex, 2), ref d1) && GetAngleFromString(CellText(ScaleRotateDataGridView, e.RowIndex, 4), ref d2))
            {
                // Second direction minus first, brought to one signed turn around zero by the
                // shift of pi on both sides of NormalizeAzimuth. For 350 and 10 degrees, 10 - 350
                // = -340; with NormalizeAzimuth wrapping into one full turn, -160 becomes 200, and
                // the result is 20 degrees.
                double dRotation = NormalizeAzimuth(d2 - d1 + Math.PI) - Math.PI;
                // Column 6 is not one of the two watched, so this write only leads to a redraw.
                ScaleRotateDataGridView.Rows[e.RowIndex].Cells[6].Value = FormatDMS(dRotation, MySettingsProperty.Settings.iAngleAccu);
            }
            DrawTraverse();
        }

        private void ScaleRotateDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The check box and pick button columns are not validated.
            if (e.RowIndex < 0 || e.ColumnIndex == 0 || e.ColumnIndex == 3 || e.ColumnIndex == 5)
                return;
            string sText = CellText(ScaleRotateDataGridView, e.RowIndex, e.ColumnIndex);
            double d = 0d;
            // The scale factor must be a positive number, the directions and rotation must read as
            // angles, and an empty cell passes.
            bool bOk = sText.Length == 0 || (e.ColumnIndex == 1 ? GetDoubleFromString(sText, ref d) && d > 0d : GetAngleFromString(sText, ref d));
            ScaleRotateDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = bOk ? "" : ScaleRotateDataGridView.Columns[e.ColumnIndex].ToolTipText;
        }

        private void ScaleRotateDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ScaleRotateDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ScaleRotateDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void ScaleRotateDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>The check box takes effect when clicked, not when the cell is left.</summary>
        private void ScaleRotateDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing a dirty check box cell raises CellValueChanged right away, which redraws.
            if (ScaleRotateDataGridView.IsCurrentCellDirty && ScaleRotateDataGridView.CurrentCell is DataGridViewCheckBoxCell)
                ScaleRotateDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
