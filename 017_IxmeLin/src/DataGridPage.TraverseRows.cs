/*
 * Turns the rows of the traverse entry grid into computed traverse sides, drawing graphics and
 * COGO points, and hands a saved traverse to a separate balance command. Row text is parsed into
 * the TraverseSide at the same index in m_TraverseSideMgr, either by setRowData for incoming
 * values or by RefreshRows for what is already in the grid. ProcessTraverse then walks the rows in
 * order, carrying each side's fore point and fore sight into the next, creates or moves points
 * through ManagePoints, and ends with drawTraverse, which rebuilds each row's transient graphics
 * and zooms. ValidateRow marks unresolved point references red, and IsValidRow skips any row with
 * a red cell. Save prompts and the balance launcher depend on b_traverseChanged and
 * strCurrentFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using cogo = Autodesk.Civil.DatabaseServices;

using Autodesk.AutoCAD.ApplicationServices.Core;

using DM = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.GraphicsInterface;
using System.IO;
using IxmeLin.Properties;

using System.Reflection;
using Autodesk.AutoCAD.Windows;

namespace IxmeLin
{
    public partial class DataGridPage : UserControl
    {
        #region datagridrow management

        /// <summary>
        /// Launches the balance command on the current traverse file. The traverse must be saved
        /// first, because the command gets no arguments and the file path is written to a text file
        /// in the roaming application-data folder instead. After the call the palette for the
        /// active document is hidden.
        /// </summary>
        private void LoadBalanceTool_Click(object sender, EventArgs e)
        {

            var rowCount = m_TraverseSideMgr.TraverseSideList.Count;
            // A last side whose fore point has no COGO point is not counted. Example: four sides
            // with the fourth unset gives 3, which just passes the check below.
            if (m_TraverseSideMgr.TraverseSideList[rowCount - 1].ForePoint_CogoPtId.IsNull)
            {
                rowCount--;
            }

            if (rowCount < 3)
            {
                MessageBox.Show(Properties.Resources.AECCGP_STR_LESS_POINTS, Properties.Resources.AECCGP_STR_CAPTION_INVOKE_BALANCE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Unsaved edits are written out first; if that save does not succeed the launch stops.
            if (b_traverseChanged)
            {
                if (!SaveAsTraverseFile())
                    return;
            }

            // A traverse that has never been saved has no path to hand over.
            if (strCurrentFile == string.Empty)
            {
                MessageBox.Show(Properties.Resources.AECCCGP_STR_NO_TRAVERSE_FILE_EXISTS, Properties.Resources.AECCGP_STR_CAPTION_INVOKE_BALANCE);
                return;
            }

            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The path is written as one line to this fixed file name, replacing any earlier
            // content on every launch.
            var path = appData + "\\tmp_traverseFileLocation.txt";
			using (StreamWriter sw = new StreamWriter(path))
			{
				sw.WriteLine(strCurrentFile);
			}

            // The balance assembly is searched for in four steps, each tried only while the result
            // is still null: already loaded in the app domain, Assembly.Load by name,
            // Assembly.Load with a .dll suffix, then LoadFrom beside this assembly's own file.
            // Failures are swallowed, only the third step logs its exception, and if every step
            // fails the click returns with no message.
            Assembly overviewAssembly = null;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                if (assembly.GetName().Name == "AeccTraverseBalance")
                {
                    overviewAssembly = assembly;
                    break;
                }
            }
            if (overviewAssembly == null)
            {
                try
                {
                    overviewAssembly = Assembly.Load("AeccTraverseBalance");
                }
                catch { }
            }

            if (overviewAssembly == null)
            {
                try
                {
                    overviewAssembly = Assembly.Load(string.Format("{0}.dll", "AeccTraverseBalance"));

                }
                catch (System.Exception e4)
                {
                    Utils.WriteDebugLog(e4);

                }
            }

            if (overviewAssembly == null)
            {
                var location2 = Assembly.GetExecutingAssembly().Location.ToString();
                var path2 = Path.GetDirectoryName(location2) + string.Format("\\{0}.dll", "AeccTraverseBalance");
                try
                {
                    overviewAssembly = Assembly.LoadFrom(path2);

                }
                catch { }
            }
            if (overviewAssembly == null)
                return;

			// The command type is created through its parameterless constructor and the named
			// public method is invoked with no arguments.
			var type = overviewAssembly.GetType("Autodesk.Civil.UiCogo.TraverseAdjustmentCommands");
			var method = type.GetMethod("AeccTraverseAdjustmentWithTraverseFile");
			var instance = overviewAssembly.CreateInstance("Autodesk.Civil.UiCogo.TraverseAdjustmentCommands");
			method.Invoke(instance, null);

			var docsMgr = TraverseDocsMgr.Instance();
			// ForceChangePaletteStatus is held true only while the palette's visibility is
			// changed, and reset right after.
			TraverseDocsMgr.ForceChangePaletteStatus = true;
			var paletteSet = docsMgr.GetPaletteSet(DM.DocumentManager.MdiActiveDocument);
            paletteSet.Visible = false;
			TraverseDocsMgr.ForceChangePaletteStatus = false;
		}
        /// <summary>
        /// Returns traverse side for row
        /// </summary>
        /// <param name="row">Row of DataGridView</param>
        /// <returns>Traverse side for row</returns>
        public TraverseSide GetTraverseSideByRow(DataGridViewRow row)
        {
            // Grid rows and traverse sides are kept index-aligned, so the row's index selects its
            // side.
            return GetTraverseSideByRowIndex(row.Index);
        }
        /// <summary>
        /// Returns traverse side for given index
        /// </summary>
        /// <param name="rowIndex">Row of DataGridView</param>
        /// <returns>Traverse side for row</returns>
        public TraverseSide GetTraverseSideByRowIndex(int rowIndex)
        {
            return m_TraverseSideMgr.GetTraverseSide(rowIndex);
        }
        /// <summary>
        /// Set Row Data
        /// </summary>
        /// <param name="row">Row of DataGridView</param>
        /// <param name="values">Row values</param>
        private void setRowData(DataGridViewRow row, string[] values)
        {
            TraverseSide side = GetTraverseSideByRow(row);

            bool bNeg = false;
            // A 'FromTrvxFile' marker in entry 12 switches radius and delta handling to
            // file-import mode; the marker is then blanked so it is not treated as data.
            var bTrv = values[12] != null ? values[12].Contains("FromTrvxFile") : false;

            if (bTrv)
                values[12] = string.Empty;

            // GetUpperBound(0) is the last index, so the loop stops one short of it; with 13
            // entries, index 12 is never written to a cell. Null or empty entries leave the
            // existing cell and side value untouched.
            for (int i = 0; i < values.GetUpperBound(0); i++)
            {
                if (values[i] == null) continue;
                if (values[i].Equals(string.Empty)) continue;

                // The text goes into the cell first; then the matching column, if any, updates the
                // side, and other columns are display only.
                row.Cells[i].Value = values[i];
                switch (i)
                {
                    case (int)DataGridColumnIndex.eColSide:
                        side.SetSideType(values[i]);
                        break;
                    case (int)DataGridColumnIndex.eColAngle:
                        side.SetDirection(values[i]);
                        break;
                    case (int)DataGridColumnIndex.eColDistance:
                        side.SetDistance(values[i]);
                        break;
                    case (int)DataGridColumnIndex.eColLocation:
                        string val = values[i];
                        // Tab-separated coordinates are rewritten as comma-separated text before
                        // parsing, so '100\t200' becomes '100,200'.
                        val = val.Replace("\t", ",");
                        side.SetLocation(val);

                        // When the location resolves to an existing COGO point, a reactor is
                        // attached to that point.
                        if (side.LocationCgPtId.IsNull == false)
                            SetReferencedReactor(side.LocationCgPtId);
                        break;

                    case (int)DataGridColumnIndex.eColRadialAngle:
                        side.SetRadialDirection(values[i]);
                        break;
                    case (int)DataGridColumnIndex.eColRadius:
                        // Outside import mode the typed radius is stored as it is and the arc is
                        // not recomputed.
                        if (!bTrv)
                        {
                            side.SetRadius(values[i]);
                        }
                        else
                        {
                            bNeg = false;
                            // In import mode a radius with a leading minus is passed through
                            // negateValueInString, and that result is shown and stored; the sign
                            // survives only as bNeg, which sets the last RecomputeArc flag: '-50'
                            // passes false, '50' passes true. Only chord arcs are recomputed.
                            if (values[i].StartsWith("-"))
                            {
                                bNeg = true;
                                var val1 = Utilities.negateValueInString(values[i]);
                                row.Cells[i].Value = val1;
                                side.SetRadius(val1);
                            }
                            else
                            {
                                side.SetRadius(values[i]);
                            }

                            if (side.Side == SideType.eChordArc)
                            {
                                RecomputeArc(row, true, true, true, !bNeg);
                            }
                        }
                        break;
                    case (int)DataGridColumnIndex.eColDeltaAngle:
                        // In import mode the delta is stored and the arc recomputed with the first
                        // and last flags false.
                        if (bTrv)
                        {
                            side.SetDeltaAngle(values[i]);
                            RecomputeArc(row, false, true, true, false);
                        }
                        else
                        {
                            // Radius, delta and the arc length are read before
                            // RecomputeArc, which may overwrite them. Any that were not empty are
                            // put back afterwards, so typed values win over recomputed ones.
                            string radius = GetCellValue(row, (int)DataGridColumnIndex.eColRadius);
                            string delta = GetCellValue(row, (int)DataGridColumnIndex.eColDeltaAngle);
                            string arcLength = GetCellValue(row, (int)DataGridColumnIndex.eColArcLength);

                            side.SetDeltaAngle(values[i]);
                            // The delta is reduced modulo a full turn and its size picks the first
                            // RecomputeArc flag: 4 rad stays 4, above pi, so false; 1 rad gives
                            // true; -4 rad gives false.
                            var dir = side.DeltaAngle % (2 * Math.PI);

                            if (dir > Math.PI || dir < -Math.PI)
                            {
                                RecomputeArc(row, false, true, false, false);
                            }
                            else
                            {
                                RecomputeArc(row, true, true, false, false);
                            }
                            if (!string.IsNullOrEmpty(arcLength))
                                row.Cells[(int)DataGridColumnIndex.eColArcLength].Value = arcLength;
                            if (!string.IsNullOrEmpty(delta))
                                row.Cells[(int)DataGridColumnIndex.eColDeltaAngle].Value = delta;
                            if (!string.IsNullOrEmpty(radius))
                                row.Cells[(int)DataGridColumnIndex.eColRadius].Value = radius;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A null cell yields an empty string, so callers can test the result with IsNullOrEmpty.
        /// </summary>
        private static string GetCellValue(DataGridViewRow row, int colIndex)
        {
            var cell = row.Cells[colIndex].Value;
            return cell == null?string.Empty:cell.ToString();
        }

        /// <summary>
        /// Last row is by default a side added (can be eSideShot also)
        /// In case of 2+ rows make sure last row is by default a line side
        /// </summary>
        private void FixLastSideType()
        {
            // With a single row, index 0, the row is labelled a point and its side type is left as
            // it is; any later last row is labelled and typed a line. Cells are re-enabled
            // afterwards to match the new label.
            int rowIndex = dataEntryGrid.Rows.Count - 1;

            DataGridViewRow row = dataEntryGrid.Rows[rowIndex];
            if (rowIndex == 0)
            {
                row.Cells[0].Value = Properties.Resources.AECCCGP_STR_SIDE_POINT;
            }
            else
            {
                row.Cells[0].Value = Properties.Resources.AECCCGP_STR_SIDE_LINE;
                TraverseSide last = GetTraverseSideByRowIndex(rowIndex);
                last.Side = SideType.eLine;
            }

            enableRowCells(row);
        }

        #endregion

        #region main operation

        /// <summary>
        /// Erases the polyline, every fore-point COGO point and every side shot recorded on the
        /// sides, so a redraw starts empty. Nothing is erased with one row or when shouldErase is
        /// false; the result is true in every case.
        /// </summary>
        private bool erasePreviousTraverseGraphics(bool shouldErase)
        {
            if (shouldErase && dataEntryGrid.Rows.Count > 1)
            {
                // if the traverse is being redrawn erase the last traverse

                List<ObjectId> entsToDelete = new List<ObjectId>();
                if (m_PolylineId.IsNull == false)
                {
                    entsToDelete.Add(m_PolylineId);
                    // Cleared before erasure, so the m_PolylineId.IsValid check in ProcessTraverse
                    // sees no polyline.
                    m_PolylineId = ObjectId.Null;
                }

                foreach (TraverseSide side in m_TraverseSideMgr.TraverseSideList)
                {
                    if (side.ForePoint_CogoPtId.IsNull == false)
                        entsToDelete.Add(side.ForePoint_CogoPtId);
                    if (side.SideShotId.IsNull == false)
                        entsToDelete.Add(side.SideShotId);
                }

                // The active document is locked while entities are erased from this palette.
                using (var doclock = DM.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    Utilities.EraseEntities(entsToDelete);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the option index chosen in the unsaved-changes dialog, or -1 when no prompt is
        /// needed because there is at most one row or nothing changed. Unlike
        /// checkAndPromptDataSave it does not act on the answer.
        /// </summary>
        private int GetOptionOfDataSavePrompt()
        {
            if (dataEntryGrid.Rows.Count > 1 && b_traverseChanged)
            {
                var ed = DM.DocumentManager.MdiActiveDocument.Editor;
                string sMessage = Properties.Resources.AECCCGP_STR_EXISTING_DATA_LOST + Environment.NewLine + Properties.Resources.AECCCGP_STR_DO_YOU_CONTINUE;

                return Utilities.ShowTaskDialog(Properties.Resources.AECCCGP_STR_TITLE_UNSAVED_CHANGES, Properties.Resources.AECCCGP_STR_UNSAVED_MAIN_INSTRUCTION,
                    new List<string> { Properties.Resources.AECCCGP_STR_UNSAVED_OPTION0, Properties.Resources.AECCCGP_STR_UNSAVED_OPTION1, Properties.Resources.AECCCGP_STR_UNSAVED_OPTION2 });
            }
            return -1;
        }
        /// <summary>
        /// Returns true when the caller may go on and discard the current data: nothing changed,
        /// option 0 with a successful save, or option 1 to continue unsaved. Any other result
        /// returns false.
        /// </summary>
        private bool checkAndPromptDataSave()
        {
            if (dataEntryGrid.Rows.Count > 1 && b_traverseChanged)
            {
                var ed = DM.DocumentManager.MdiActiveDocument.Editor;
                string sMessage = Properties.Resources.AECCCGP_STR_EXISTING_DATA_LOST + Environment.NewLine + Properties.Resources.AECCCGP_STR_DO_YOU_CONTINUE;

                var result = Utilities.ShowTaskDialog(Properties.Resources.AECCCGP_STR_TITLE_UNSAVED_CHANGES, Properties.Resources.AECCCGP_STR_UNSAVED_MAIN_INSTRUCTION,
                    new List<string> { Properties.Resources.AECCCGP_STR_UNSAVED_OPTION0, Properties.Resources.AECCCGP_STR_UNSAVED_OPTION1, Properties.Resources.AECCCGP_STR_UNSAVED_OPTION2 });
                //Save
                if (result == 0)
                    return SaveTraverseFile();
                else if(result==1) 
                    return true;
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the file name label and strCurrentFile in step; LoadBalanceTool_Click relies on
        /// strCurrentFile.
        /// </summary>
        private void setCurrentFile(string sFile)
	    {
		    FileName.Text = sFile;
		    strCurrentFile = sFile;
	    }

        /// <summary>
        /// Writes the grid rows and the side list together through Trv2FileExporter; the changed
        /// flag is cleared only after Export returns, so an exception leaves it set.
        /// </summary>
        private void doSaveData(string sFile)
        {
            FileInfo oFileInfo = new FileInfo(sFile);
            Trv2FileExporter tempFileExporter = new Trv2FileExporter();
            tempFileExporter.Export(sFile, dataEntryGrid.Rows, m_TraverseSideMgr.TraverseSideList);
            b_traverseChanged = false;
        }

        internal void RefreshTraverse()
        {
            // Precision is set first, then every side is rebuilt from its cell text, then the
            // whole traverse is recomputed from row 0 before the regen shows the transient
            // graphics.
            Utilities.SetPrecision();
            RefreshRows();
            ProcessTraverse(0);

			Utilities.AcadRegen(m_TraverseSideMgr.TransientDrawer);
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            // Refresh is ignored while an editor pick is in progress.
            if (EditorPick.IsPicking)
                return;

            RefreshTraverse();
        }

        /// <summary>
        /// Colours cells red when their point references cannot be found; IsValidRow later skips
        /// any row holding a red cell. Cells whose text does not match a checked form keep their
        /// previous colour.
        /// </summary>
        private void ValidateRow(DataGridViewRow row)
        {
            // Column 1 holds a location; text with a comma is a coordinate pair and is not looked
            // up, otherwise it must name an existing COGO point.
            var cellLocation = row.Cells[1];
            if (cellLocation.Value != null)
            {
                var location = cellLocation.Value.ToString();
                if (!String.IsNullOrEmpty(location) && !location.Contains(","))
                {
                    var bIsPoint = Utilities.CogoPointExists(location);
                    cellLocation.Style.ForeColor = bIsPoint ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
            }

            var cellLineDir = row.Cells[2];
            if (cellLineDir.Value != null)
            {
                var lineDir = cellLineDir.Value.ToString();
                // A direction written as two point references joined by '...' must split into
                // exactly two parts that both exist: '12...15' gives two parts, while '12...'
                // gives only one and is marked red.
                if (lineDir.Contains("..."))
                {
                    var arr = lineDir.Split(new string[] { "..." }, StringSplitOptions.RemoveEmptyEntries);
                    var isValid = arr.Count() == 2;
                    if (isValid)
                    {
                        isValid &= Utilities.CogoPointExists(arr.First());
                        isValid &= Utilities.CogoPointExists(arr.Last());
                    }
                    cellLineDir.Style.ForeColor = isValid ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
            }

            // The radial direction column follows the same two-point rule.
            var cellRadialDir = row.Cells[4];
            if (cellRadialDir.Value != null)
            {
                var radialDir = cellRadialDir.Value.ToString();
                if (radialDir.Contains("..."))
                {
                    var arr = radialDir.Split(new string[] { "..." }, StringSplitOptions.RemoveEmptyEntries);
                    var isValid = arr.Count() == 2;
                    if (isValid)
                    {
                        isValid &= Utilities.CogoPointExists(arr.First());
                        isValid &= Utilities.CogoPointExists(arr.Last());
                    }
                    cellRadialDir.Style.ForeColor = isValid ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
            }
        }
        /// <summary>
        /// Recolours every row, including the last one.
        /// </summary>
        public void ValidateRows()
        {
            foreach (DataGridViewRow row in dataEntryGrid.Rows)
            {
                ValidateRow(row);
            }
        }
        /// <summary>
        /// Re-parses every row's cell text into its side, switching on the English side name so
        /// localised labels still match. Point reads the location, lines and side shots read
        /// direction and distance, chord arcs add the radius, and radial arcs read radial direction
        /// and radius; other names are ignored.
        /// </summary>
        public void RefreshRows()
        {
            foreach (DataGridViewRow dgRow in dataEntryGrid.Rows)
            {
                TraverseSide side = GetTraverseSideByRowIndex(dgRow.Index);
                switch (((string)dgRow.Cells[0].Value).ToEnglishSide())
                {
                    case "Point":
                        side.SetLocation((string)dgRow.Cells[1].Value);
                        break;
                    case "Side Shot":
                    case "Line":
                        side.SetDirection((string)dgRow.Cells[2].Value);
                        side.SetDistance((string)dgRow.Cells[3].Value);
                        break;
                    case "Chord Arc":
                        side.SetDirection((string)dgRow.Cells[2].Value);
                        side.SetDistance((string)dgRow.Cells[3].Value);
                        side.SetRadius((string)dgRow.Cells[5].Value);
                        break;
                    case "Radial Arc":
                        side.SetRadialDirection((string)dgRow.Cells[4].Value);
                        side.SetRadius((string)dgRow.Cells[5].Value);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Recomputes sides from iRow to the end. Each valid side is solved from the previous fore
        /// point and fore sight; lines and arcs then pass on their own fore point, fore sight and
        /// next vertex index, while side shots do not, so consecutive side shots all start from the
        /// same station. b_processing is true while this runs.
        /// </summary>
        private void ProcessTraverse(int iRow)
        {
            b_processing = true;
            Point3d Last = new Point3d(); // starting point
            double LastForeSight = 1.5 * Math.PI; // fore sight for starting point (270 degrees)

            int iStartRow = iRow;

            int iPointIndex = 0;

            // Row 0 is solved from the origin with the 270 degree fore sight and handled only
            // here; the loop starts at row 1.
            if (iRow == 0)
            {
                // first row get the fore sight(270) and starting point
                TraverseSide cur = GetTraverseSideByRow(dataEntryGrid.Rows[0]);
                iStartRow = 1; // process next row
                
                if (cur.Valid)
                {
                    cur.IsValidSide(Last, LastForeSight, m_TraverseSideMgr.TransientDrawer);
                    // the first row is vertex 0, following vertices start with 1.
                    cur.VertexIndex = 0;
                    // save the forsight for the next call to ProcessSide
                    LastForeSight = cur.ForeSight;
                    Last = cur.ForePoint;
                    // Row 0's coordinates are written before ManagePoints runs, which can rewrite
                    // them.
                    dataEntryGrid.Rows[0].Cells[(int)DataGridColumnIndex.eColNorth].Value = String.Format(Utilities.NE_FORMAT, cur.ForePoint.Y);
                    dataEntryGrid.Rows[0].Cells[(int)DataGridColumnIndex.eColEast].Value = String.Format(Utilities.NE_FORMAT, cur.ForePoint.X);

                    ManagePoints(cur, dataEntryGrid.Rows[0]);
                }
            }
            else
            {
                // Starting mid-grid, the run resumes from the side returned by
                // getLastNonSideShotRow, taking its fore point, fore sight and vertex index.
                DataGridViewRow lastnonsideshotrow = getLastNonSideShotRow(iStartRow);
                var last = GetTraverseSideByRow(lastnonsideshotrow);
                Last = last.ForePoint;
                LastForeSight = last.ForeSight;
                iPointIndex = last.VertexIndex;
            }
            for (int iIndex = iStartRow; iIndex < dataEntryGrid.Rows.Count; iIndex++)
            {
                DataGridViewRow oRow = dataEntryGrid.Rows[iIndex];

                if (IsValidRow(oRow))
                {
                    TraverseSide cur = GetTraverseSideByRow(oRow);
                    
                    cur.IsValidSide(Last, LastForeSight, m_TraverseSideMgr.TransientDrawer);

                    if (cur.Side != SideType.eSideShot)
                    {
                        Last = cur.ForePoint;
                        LastForeSight = cur.ForeSight;
                        // Example: Point, Line, Side Shot, Line give vertex indices 0, 1,
                        // unchanged, 2.
                        cur.VertexIndex = iPointIndex + 1;
                        iPointIndex = cur.VertexIndex;
                    }

                    if (cur.Side == SideType.eChordArc)
                    {
                        SetChordArcInformation(cur);
                    }
                    if (cur.Side == SideType.eRadialArc)
                    {
                        SetRadialArcInformation(cur);
                    }
                    // The last row is solved and given a vertex index, but gets no points or
                    // polyline update from here.
                    if (iIndex != (dataEntryGrid.Rows.Count - 1))
                    {
                        ManagePoints(cur, oRow);
                    }
                }
                else if (iIndex == (dataEntryGrid.Rows.Count - 1))
                {
                    // last row
                    // need to count between stations
                    ++iPointIndex;
                }
            }
            // iPointIndex is the last vertex index, raised by one when the last row is invalid;
            // Point, Line, Side Shot, Line plus an empty last row ends at 3. An existing polyline
            // is checked against that count before drawing.
            if (m_PolylineId.IsValid)
            {
                CogoTools.CheckPolyline(m_PolylineId, iPointIndex);
            }

            // Graphics are rebuilt from iRow onward only after every side up to the end has been
            // solved.
            drawTraverse(iRow);
            b_processing = false;
        }

        /// <summary>
        /// For a valid radial arc, the chord from the occupied point to the fore point is stored as
        /// the side's bearing and distance. Exceptions are logged, not thrown.
        /// </summary>
        private void SetRadialArcInformation(TraverseSide side)
        {
            try
            {
                if (side.Valid)
                {
                    double forward = side.OccupiedPoint.GetVectorTo(side.ForePoint).AngleOnPlane(Utilities.xyz);

                    var distance = side.OccupiedPoint.DistanceTo(side.ForePoint);
                    side.Distance = distance;

                    side.Angle = forward;
                    side.AngleType = AngleType.eBearing;
                }
            }
            catch (System.Exception e)
            {
                Utils.WriteDebugLog(e);
            }
        }

        /// <summary>
        /// For a chord arc whose graphic is an Arc, the bearing from the occupied point to the arc
        /// centre becomes the side's radial direction, as a bearing. Any other graphic leaves it
        /// untouched; exceptions are logged.
        /// </summary>
        private void SetChordArcInformation(TraverseSide side)
        {
            try
            {
                Arc arc = side.GraphicObject as Arc;
                if (arc != null)
                {
                    var radialDirection = side.OccupiedPoint.GetVectorTo(arc.Center).AngleOnPlane(Utilities.xyz);

                    side.RadialDirection = radialDirection;
                    side.RadialAngleType = AngleType.eBearing;
                }
            }
            catch (System.Exception e)
            {
                Utils.WriteDebugLog(e);
            }
        }

        /// <summary>
        /// A row is usable only with no red cell and with every cell its side type needs: Point
        /// needs column 1, Line and Side Shot need 2 and 3, Chord Arc needs 2, 3, 5, 6 and 7,
        /// Radial Arc needs 4 to 7. Unrecognised side names pass.
        /// </summary>
        private bool IsValidRow(DataGridViewRow row)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Style.ForeColor == System.Drawing.Color.Red)
                    return false;
            }
            switch ((row.Cells[0].Value as String).ToEnglishSide())
            {
                case "Point":
                    if (string.IsNullOrEmpty(row.Cells[1].Value as string))
                        return false;
                    break;
                case "Side Shot":
                case "Line":
                    var dir = row.Cells[2].Value as string;
                    var dist = row.Cells[3].Value as string;
                    if (dir.isNullOrEmpty() || dist.isNullOrEmpty())
                        return false;
                    break;
                case "Chord Arc":
                    var dir2 = row.Cells[2].Value as string;
                    var dist2 = row.Cells[3].Value as string;
                    if (dir2.isNullOrEmpty() || dist2.isNullOrEmpty())
                    {
                        return false;
                    }

                    var dir3 = row.Cells[5].Value as string;
                    var dir4 = row.Cells[6].Value as string;
                    var dir5 = row.Cells[7].Value as string;
                    if (dir3.isNullOrEmpty() || dir4.isNullOrEmpty() || dir5.isNullOrEmpty())
                    {
                        return false;
                    }
                    break;
                case "Radial Arc":
                    var dir6 = row.Cells[4].Value as string;
                    var dir7 = row.Cells[5].Value as string;
                    var dir8 = row.Cells[6].Value as string;
                    var dir9 = row.Cells[7].Value as string;
                    if (dir6.isNullOrEmpty() || dir7.isNullOrEmpty() || dir8.isNullOrEmpty() || dir9.isNullOrEmpty())
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Keeps one side's COGO point, grid cells and drawn polyline or side shot in step with its
        /// computed fore point. Point creation and editing run only when drawing is not lines-only,
        /// the side is valid, and its location is not an existing COGO point.
        /// </summary>
        private void ManagePoints(TraverseSide side, DataGridViewRow row)
        {
            // add the location of start point as a cogopoint
            if (m_objectDraw != ObjectDrawType.eLines && side.Valid && side.LocationCgPtId.IsNull)
            {
                // North takes Y and East takes X: a fore point at (1000.5, 2000.25) shows North
                // 2000.25 and East 1000.5, formatted with NE_FORMAT.
                row.Cells[(int)DataGridColumnIndex.eColNorth].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.Y);
                row.Cells[(int)DataGridColumnIndex.eColEast].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.X);

                var oldPointNumOrName = string.Empty;
                var oldDescription = string.Empty;
                if (dataEntryGrid.Rows[row.Index].Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value != null)
                    oldPointNumOrName = dataEntryGrid.Rows[row.Index].Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value.ToString();
                if (dataEntryGrid.Rows[row.Index].Cells[(int)DataGridColumnIndex.eColPointDescription].Value != null)
                    oldDescription = dataEntryGrid.Rows[row.Index].Cells[(int)DataGridColumnIndex.eColPointDescription].Value.ToString();

                // With no point yet, a new one is created at the fore point, passing the previous
                // row's name when this row's index is above 1, and the name it receives is written
                // back to the row.
                if (side.ForePoint_CogoPtId.IsNull)
                {
                    var previousPointNumOrName = "";
                    if (row.Index > 1)
                    {
                        if (dataEntryGrid.Rows[row.Index-1].Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value != null)
                            previousPointNumOrName = dataEntryGrid.Rows[row.Index - 1].Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value.ToString();
                    }
                    var newPointNumOrName=string.Empty;
                    side.ForePoint_CogoPtId = CogoTools.AddPoint(side.ForePoint, previousPointNumOrName, oldPointNumOrName, ref newPointNumOrName, oldDescription);

                    // A row index is recorded in m_AddedPoints, with a reactor, only once; a row
                    // that already has an entry keeps its earlier id here.
                    if (!m_AddedPoints.ContainsKey(side.RowIndex))
                    {
                        m_AddedPoints.Add(side.RowIndex, side.ForePoint_CogoPtId);
                        SetAddReactor(side.ForePoint_CogoPtId);
                    }
                    row.Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value = newPointNumOrName;
                }
                else
                {
                    var inputPointNumOrName = oldPointNumOrName;
                    Point3d inputPoint = new Point3d();
                    // The name cell may have been edited to name another existing point. When it
                    // resolves to a different point, the side is snapped to it: fore point and
                    // location move there, and bearing and distance are recomputed from the
                    // occupied point and written to the cells.
                    ObjectId inputId = CogoTools.GetCOGOPointFromString(oldPointNumOrName);
                    CogoTools.GetPoint3DFromString(oldPointNumOrName, ref inputPoint);

                    if (!inputId.IsNull && side.ForePoint_CogoPtId != inputId)
                    {
                        side.ForePoint = inputPoint;
                        side.ForePoint_CogoPtId = inputId;
                        side.Location = inputPoint;

                        double dLastAngle = side.OccupiedPoint.GetVectorTo(side.ForePoint).AngleOnPlane(Utilities.xyz);
                        side.Angle = dLastAngle;
                        side.AngleType = AngleType.eBearing;

                        var distance = side.OccupiedPoint.DistanceTo(side.ForePoint);
                        side.Distance = distance;

                        m_AddedPoints[side.RowIndex] = side.ForePoint_CogoPtId;
                        SetAddReactor(side.ForePoint_CogoPtId);

                        row.Cells[(int)DataGridColumnIndex.eColAngle].Value = Utilities.AngleToString(dLastAngle, AngleType.eBearing, false, true);
                        row.Cells[(int)DataGridColumnIndex.eColDistance].Value = Utilities.DistanceToString(distance);

                        row.Cells[(int)DataGridColumnIndex.eColNorth].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.Y);
                        row.Cells[(int)DataGridColumnIndex.eColEast].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.X);

                        // On row 0 the snapped point also becomes the row's location.
                        if (row.Index == 0)
                        {
                            side.LocationCgPtId = inputId;
                            row.Cells[(int)DataGridColumnIndex.eColLocation].Value = row.Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value;
                        }
                    }
                    else
                    {
                        // Otherwise the existing point is moved to the computed fore point; its
                        // name may change through the ref argument and is written back only if it
                        // differs.
                        CogoTools.EditPoint(side.ForePoint_CogoPtId, side.ForePoint, ref oldPointNumOrName, oldDescription);
                    }
                    if (inputPointNumOrName != oldPointNumOrName)
                        row.Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value = oldPointNumOrName;
                }
            }

            // A Point row that references an existing point shows that point's name, its
            // coordinates and, outside row 0, its bearing and distance.
            if (!side.LocationCgPtId.IsNull && side.Side == SideType.ePoint)
            {
                row.Cells[(int)DataGridColumnIndex.eColPointNumOrName].Value = row.Cells[(int)DataGridColumnIndex.eColLocation].Value;
                if (row.Index != 0)
                {
                    row.Cells[(int)DataGridColumnIndex.eColAngle].Value = Utilities.AngleToString(side.Angle, side.AngleType, false, true);
                    row.Cells[(int)DataGridColumnIndex.eColDistance].Value = Utilities.DistanceToString(side.Distance);
                }
                row.Cells[(int)DataGridColumnIndex.eColNorth].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.Y);
                row.Cells[(int)DataGridColumnIndex.eColEast].Value = String.Format(Utilities.NE_FORMAT, side.ForePoint.X);
            }
            

            // Unless only points are drawn, a valid side updates the polyline, while a side shot
            // updates its own separate entity.
            if (m_objectDraw != ObjectDrawType.ePoints && side.Valid)
            {
                if (side.Side != SideType.eSideShot)
                {
					CogoTools.UpdatePolyline(ref m_PolylineId, row, side);
				}
                else
                {
                    CogoTools.UpdateSideshot(ref side);
                }
            }
        }
        /// <summary>
        /// Redraws every row from iRow to the end, then zooms and regenerates the transient display
        /// once.
        /// </summary>
        private void drawTraverse(int iRow)
        {
            DataGridViewRow currRow = dataEntryGrid.Rows[iRow];
            for (int iIndex = iRow; iIndex < dataEntryGrid.Rows.Count; iIndex++)
            {
                DataGridViewRow oRow = dataEntryGrid.Rows[iIndex];
                DrawRow(oRow);
            }
            ZoomTraverse(iRow);

			Utilities.AcadRegen(m_TraverseSideMgr.TransientDrawer);
		}

		/// <summary>
		/// Rebuilds one row's transient graphics: the side's old drawables are cleared, new ones
		/// are collected into a fresh list and stored on the side. A side with no graphic object
		/// returns before clearing, so its old graphics stay on screen.
		/// </summary>
		private void DrawRow(DataGridViewRow row, bool bCurrent = false)
        {
            var side = GetTraverseSideByRow(row);
            bool b_hasPrevious = false;
            if (side.GraphicObject == null)
                return;

            var newGraphicListList = new List<Drawable>();


            bool isSideAdded = false;
            bool isPoint = false;

            SideType type;
            type = side.Side;
            TraverseTransientDrawer drawer = m_TraverseSideMgr.TransientDrawer;
            drawer.ClearDrawList(side.GraphicList);

            switch (type)
            {
                case SideType.ePoint:
                    if (side.GraphicObject != null)
                    {
                        // Row 0 differs only in one flag, set when column 2 holds a direction;
                        // later Point rows also get the angle measured from the back sight.
                        if (side.RowIndex == 0)
                        {
                            if (row.Cells[2].Value != null)
                            {
                                drawer.DrawLine(side.GraphicObject as Line,
                                bCurrent, true, true, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList, isPoint);
                            }
                            else
                            {
                                drawer.DrawLine(side.GraphicObject as Line,
                                bCurrent, true, true, false, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList, isPoint);
                            }
                        }
                        else
                        {
                            drawer.DrawLine(side.GraphicObject as Line, bCurrent, false, false, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList, isPoint);
                            drawer.DrawAngle(side.GraphicObject as Line, side.BackSight, side.AngleType, bCurrent, false, ref newGraphicListList);
                        }
                    }
                    break;
                case SideType.eLine:
                case SideType.eSideShot:
                    bool sideshot = false;
                    int relativeOffset = 0;
                    // A side shot's angle is placed by its offset from the last non-side-shot row:
                    // a side shot in row 5 after a line in row 3 gives offset 2.
                    if (side.Side == SideType.eSideShot)
                    {
                        sideshot = true;
                        DataGridViewRow lastnonsideshotrow = getLastNonSideShotRow(side.RowIndex);
                        relativeOffset = side.RowIndex - lastnonsideshotrow.Index;
                    }
                    // The last row gets no line drawn.
                    if (side.RowIndex < dataEntryGrid.Rows.Count - 1)
                    {
                        // if not the last row
                        drawer.DrawLine(side.GraphicObject as Line, bCurrent,
                       isSideAdded, b_hasPrevious, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList, sideshot);
                    }

                    // Angles are drawn from row 2 on, and on row 1 only when row 0 carries angle
                    // text.
                    if (side.RowIndex > 1 || (side.RowIndex == 1 && !String.IsNullOrEmpty(dataEntryGrid.Rows[0].Cells[(int)DataGridColumnIndex.eColAngle].Value as string)))
                    {
                        // if it is not the first two rows
                        drawer.DrawAngle(side.GraphicObject as Line, side.BackSight, side.AngleType, bCurrent,
                            sideshot, ref newGraphicListList, null, relativeOffset);
                    }
                    break;
                // A chord arc draws the arc plus its chord, with the angle shown on the chord.
                case SideType.eChordArc:
                    drawer.DrawArc(side.GraphicObject as Arc, false, false, ref newGraphicListList);
                    Line line_AC = side.ChordLine();
                    drawer.DrawLine(line_AC, bCurrent,
                        true, false, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList);
                    drawer.DrawAngle(line_AC, side.BackSight, side.AngleType, false, false, ref newGraphicListList);
                    break;
                // A radial arc draws the arc, the radial line from the occupied point to the
                // centre with the radial angle type, and the line from the centre to the fore
                // point, whose angle is measured from the reversed radial line, its angle minus
                // pi.
                case SideType.eRadialArc:
                    try
                    {
                        drawer.DrawArc(side.GraphicObject as Arc, false, false, ref newGraphicListList);
                        Arc circle = side.GraphicObject as Arc;
                        if (circle != null)
                        {
                            Line line_OB = new Line(side.OccupiedPoint, circle.Center);
                            Line line_BE = new Line(circle.Center, side.ForePoint);
                            drawer.DrawLine(line_OB, bCurrent, true, false, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList);
                            drawer.DrawAngle(line_OB, side.BackSight, side.RadialAngleType, false, false, ref newGraphicListList);

                            drawer.DrawLine(line_BE, bCurrent, true, false, true, TraverseTransientDrawer.eLabel.eMiddle, ref newGraphicListList);
                            drawer.DrawAngle(line_BE, line_OB.Angle - Math.PI, AngleType.eBearing, false, false, ref newGraphicListList, circle);
                        }
                    }
                    catch(System.Exception e)
                    {
                        Utils.WriteDebugLog(e);
                    }
                    break;
            }
            // The new list replaces the old one even when empty, so the next call clears exactly
            // what was drawn here.
            side.GraphicList = newGraphicListList;
        }

        /// <summary>
        /// No zoom happens with fewer than three rows, with zoom turned off, or when the extents
        /// collapse to a single point.
        /// </summary>
        private void ZoomTraverse(int iRow)
        {
            if (dataEntryGrid.Rows.Count < 3) return;
            if (m_zoomType != ZoomType.eZoomNone)
            {
                Extents3d _currentExtents = getTraverseExtents(iRow);
                if (!_currentExtents.MinPoint.Equals(_currentExtents.MaxPoint))
                {
                    Utilities.ZoomWindow(_currentExtents);
                }
            }
        }

        #endregion
        
    }
}
