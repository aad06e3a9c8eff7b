/*
 * Runs an interactive Civil 3D command that sets the grade along feature lines between two picked
 * points. The user picks a base feature line, a start point and its elevation, then an end point
 * traced along the base line or lines found by CollectIntersections, and finally a grade, slope,
 * end elevation or elevation difference. Execute runs a loop that works as a state machine over
 * the stored prompt results: a null result means that step is still pending, and keywords null
 * later results to send the user back. Point-monitor handlers snap the cursor onto the lines and
 * grow the traced path, and draw repaints every transient glyph from the shared point lists on
 * each move and view change. Once a method value is accepted, it becomes a single ratio for the
 * feature line collection, and the finally block restores LUPREC, OSMODE and the event
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

using Autodesk.CS.AutoCAD.Graphics;
using Autodesk.CS.AutoCAD.Geometry;
using Autodesk.CS.Civil3d.Services;

using ValbeMex.Domain;
using ValbeMex.UI;

using SFGProperties = SolteLin.SetFeatureGrade.Properties.SFGResources;
using SFGSettings = SolteLin.SetFeatureGrade.Properties.SFGSettings;
using PromptResult = Autodesk.AutoCAD.EditorInput.PromptResult;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace ValbeMex.Managers
{    
    /// <summary>
    /// Manager for setting the grade along feature lines
    /// </summary>
    public class SetFeatureGradeMgr
    {
        #region colors for polylines

        /// <summary>
        /// Dim and full-intensity pair for ordinary feature line points. These statics only seed
        /// the per-role color fields further down, which getGlyphProps reads.
        /// </summary>
        static private Color _colorFlPtNoHighlighted = Color.FromArgb(0, 72, 0);
        static private Color _colorFlPtHighlighted = Color.FromArgb(0, 255, 0);

        /// <summary>
        /// Same dim and bright pairing for points in the intersection set, which getGlyphProps also
        /// draws with the star shape instead of a circle.
        /// </summary>
        static private Color _colorFlInterXPtNoHighlighted = Color.FromArgb(0, 72, 72);
        static private Color _colorFlInterXPtHighlighted = Color.FromArgb(0, 255, 255);

        #endregion

        #region definition of keywords

        /// <summary>
        /// array of keywords which available in command line
        /// </summary>
        static private String[] _sKwdArray_Exit = {_sGlobalName_Exit, SFGProperties.Kwd_Exit, SFGProperties.Kwd_Display_Name_Exit};
        /// <summary>
        /// Each array holds the global name, local name and display name in the order Keywords.Add
        /// takes them. A chosen keyword comes back as its global name in StringResult, and Execute
        /// compares it against the _sGlobalName constants, so the resource strings can be localized
        /// without changing those comparisons.
        /// </summary>
        static private String[] _sKwdArray_Surface = {_sGlobalName_Surface, SFGProperties.Kwd_Surface, SFGProperties.Kwd_Display_Name_Surface};
        static private String[] _sKwdArray_Start = {_sGlobalName_Start, SFGProperties.Kwd_Start, SFGProperties.Kwd_Display_Name_Start};
        static private String[] _sKwdArray_Reset = {_sGlobalName_Reset, SFGProperties.Kwd_Reset, SFGProperties.Kwd_Display_Name_Reset};
        static private String[] _sKwdArray_End = {_sGlobalName_End, SFGProperties.Kwd_End, SFGProperties.Kwd_Display_Name_End};
        static private String[] _sKwdArray_Grade = {_sGlobalName_Grade, SFGProperties.Kwd_Grade, SFGProperties.Kwd_Display_Name_Grade};
        static private String[] _sKwdArray_Slope = { _sGlobalName_Slope, SFGProperties.Kwd_Slope, SFGProperties.Kwd_Display_Name_Slope };
        static private String[] _sKwdArray_Elevation = { _sGlobalName_Elevation, SFGProperties.Kwd_Elevation, SFGProperties.Kwd_Display_Name_Elevation };
        static private String[] _sKwdArray_Difference = { _sGlobalName_Difference, SFGProperties.Kwd_Difference, SFGProperties.Kwd_Display_Name_Difference };

        #endregion

        #region Members

        private Document _doc;
        private Editor _ed;
        /// <summary>
        /// Surface picker shown when Surface is chosen at either elevation prompt. The
        /// TinSurfaceItem it exposes after OK supplies the new Z at the start or end point.
        /// </summary>
        private Form_SelectSurface _frmSelectSurf;
        private DlgSettings _dlgSettings;

        //calculation method kind
        private enum CalculateMethod {Grade, Slope, Difference, Elevation, None};
        /// <summary>
        /// Stays None until a grade, slope, elevation or difference value is accepted. Execute's
        /// switch leaves _dSlope untouched for None.
        /// </summary>
        private CalculateMethod _eCm = CalculateMethod.None;

        //members for FeatureLine
        private FeatureLineItem _fliBase;
        /// <summary>
        /// _fliCol holds the data for the points and lines to be modified along the traced path. It
        /// also reports the total distance and applies the final slope. _fliBase is the line the
        /// start point is snapped to.
        /// </summary>
        private FeatureLineItemCol _fliCol;

        //AutoCAD system variable LUPREC, OSMODE
        private object _oCurrent_LUPREC;
        /// <summary>
        /// Values saved before the command changes them. LUPREC is read in the constructor and
        /// OSMODE at the start of Execute, and both are written back in Execute's finally block.
        /// OSMODE is also put back by restoreObjectSnapping.
        /// </summary>
        private object _oCurOsmode;

        //from user input and promptinfo
        private Point3d _p3dStart = new Point3d(Double.NaN, Double.NaN, Double.NaN);
        /// <summary>
        /// NaN coordinates act as state flags. A NaN X means that point is not picked yet, and a
        /// start Z of NaN means the start is placed but its elevation is still pending. _dSlope
        /// receives the ratio passed to ModifyItemsBySlope.
        /// </summary>
        private Point3d _p3dEnd = new Point3d(Double.NaN, Double.NaN, Double.NaN);
        private Double _dSlope;

        //default grade, slope, elevation, and difference, for displaying on command-line
        private Double _dDefaultGrade; 
        /// <summary>
        /// Filled by getStatusMsg from the picked points and the traced distance. They are printed
        /// in the status line and used as prompt defaults. _dDefaultSlope is NaN when the grade is
        /// near zero.
        /// </summary>
        private Double _dDefaultSlope; 
        private Double _dDefaultDiff; 
        private Double _dDefaultElev;

        //additional feature lines for tracing along
        private List<FeatureLineItem> _fliPaths = new List<FeatureLineItem>();
        //(1) feature line points: elevation points of the feature lines in query
        private List<Point3d> _p3dFlPts = new List<Point3d>();
        //(2) path points: all vertices of the selected path
        private List<Point3d> _p3dPathPts = new List<Point3d>();
        //(3) intersection points
        private SortedSet<Point3d> _p3dInterXPtSet = new SortedSet<Point3d>(new Point3dComp());
        
        //transient graphics
        private Entity _eBaseFL;

        /// <summary>
        /// Entities returned by TransientGraphics.DrawGlyph. _eStartPt being non-null also tells
        /// draw that a start glyph already exists. Only _eBaseFL, _eStartPt and _eEndPt are
        /// disposed on a full reset.
        /// </summary>
        private Entity _eStartPt;
        //feature line points
        private List<Entity> _eFlPts = new List<Entity>();
        //path points
        private List<Entity> _ePathPts = new List<Entity>();
        /// <summary>
        /// _dMaxOffset is the farthest the cursor may be from a line's projected curve for
        /// ptMon_EndPoint to keep tracing. It starts at 2, is overwritten from settings, and is
        /// then recomputed by draw as twice the path glyph size.
        /// </summary>
        private Entity _eEndPt;
        //max offset from path to feature line
        private double _dMaxOffset = 2;

        //color for each case
        private System.Drawing.Color _colorStartEndPt = _colorFlPtHighlighted;
        /// <summary>
        /// Colors per glyph role. Start/end and path points start bright, while plain and
        /// intersection feature line points start dim. getGlyphProps picks among them by the
        /// start/end, path and intersection flags.
        /// </summary>
        private System.Drawing.Color _colorPathPt = _colorFlPtHighlighted;
        private System.Drawing.Color _colorPathXPt = _colorFlInterXPtHighlighted;
        private System.Drawing.Color _colorFlPt = _colorFlPtNoHighlighted;
        private System.Drawing.Color _colorFlXPt = _colorFlInterXPtNoHighlighted;
        //glyph size
        private double _dSizeStartEndPt = 0.3, _dSizePathPt = 0.3, _dSizeFlPt = 0.3;
        /// <summary>
        /// Glyph sizes read from settings are replaced on every draw by values scaled to the view
        /// height. The line weight keeps the value read in getSettings.
        /// </summary>
        private LineWeight _lwGraphics = LineWeight.ByLineWeightDefault;

        /// <summary>
        /// _p3dCur is the cursor position snapped onto a feature line by the point monitors, and
        /// _p3dPrev is the snapped position from the previous handled move. ptMon_EndPoint uses the
        /// pair to append the line's vertices between them to the path.
        /// </summary>
        private Point3d _p3dPrev = Point3d.Origin;
        private Point3d _p3dCur = Point3d.Origin;

        /// <summary>
        /// Keyword sets per prompt, attached to the prompt options in the constructor. Each method
        /// prompt leaves out its own method's keyword and offers the others, plus EndPoint and
        /// StartPoint to go back and Exit. Only the end elevation prompt adds Surface.
        /// </summary>
        private readonly List<String[]> _sKwds_SelectFL = new List<string[]> { _sKwdArray_Exit };

        private readonly List<String[]> _sKwds_StartPt = new List<string[]> { _sKwdArray_Exit };
        private readonly List<String[]> _sKwds_StartZ = new List<string[]> { _sKwdArray_Surface, _sKwdArray_Start, _sKwdArray_Exit };

        private readonly List<String[]> _sKwds_EndPt = new List<string[]> { _sKwdArray_Reset, _sKwdArray_Start, _sKwdArray_Exit };
        private readonly List<String[]> _sKwds_Grade = new List<string[]> { _sKwdArray_Slope, _sKwdArray_Elevation, _sKwdArray_Difference, _sKwdArray_End, _sKwdArray_Start, _sKwdArray_Exit };
        private readonly List<String[]> _sKwds_Slope = new List<string[]> { _sKwdArray_Grade, _sKwdArray_Elevation, _sKwdArray_Difference, _sKwdArray_End, _sKwdArray_Start, _sKwdArray_Exit };
        private readonly List<String[]> _sKwds_Diff = new List<string[]> { _sKwdArray_Grade, _sKwdArray_Slope, _sKwdArray_Elevation, _sKwdArray_End, _sKwdArray_Start, _sKwdArray_Exit};
        private readonly List<String[]> _sKwds_EndZ = new List<string[]> { _sKwdArray_Surface, _sKwdArray_Grade, _sKwdArray_Slope, _sKwdArray_Difference, _sKwdArray_End, _sKwdArray_Start, _sKwdArray_Exit };

        #region prompt options

        // base feature line
        private PromptEntityOptions _peoFL;
        /// <summary>
        /// Stored prompt results drive Execute's loop. Null means the step has not been asked yet
        /// or was reset. promptCancelOrExit checks every one of them at the top of each pass.
        /// </summary>
        private PromptEntityResult _perFL;

        private PromptPointResult _pprStartPt;
        private PromptDoubleResult _pdrStartZ;
        private PromptPointResult _pprEndPt;
        private PromptDoubleResult _pdrGrade;
        private PromptDoubleResult _pdrSlope;
        private PromptDoubleResult _pdrDiff;       
        private PromptDoubleResult _pdrEndZ;        

        // start point
        private PromptPointOptions _ppoStartPt;
        // start point elevation
        private PromptDoubleOptions _pdoStartZ;

        // End point
        private PromptPointOptions _ppoEndPt;

        // Grade
        private PromptDoubleOptions _pdoGrade;
        // Slope
        private PromptDoubleOptions _pdoSlope;
        // Elevation
        private PromptDoubleOptions _pdoEndZ;
        // Elevation Difference
        private PromptDoubleOptions _pdoDiff;       

        #endregion

        #region objects for PointMonitor event handler

        /// <summary>
        /// Last raw cursor point handled by either point monitor. Moves within 1e-3 of it are
        /// ignored, so draw is not rerun for them.
        /// </summary>
        private Point3d ptMon_LastRawPoint;
        private Tolerance ptMon_RawPointTol = new Tolerance(1e-3, 1e-3);

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SetFeatureGradeMgr()
        {
            // LUPREC is captured before Execute overrides it, so Execute's finally block can put
            // the user's value back.
            _oCurrent_LUPREC = Application.GetSystemVariable("LUPREC");
            
            // try to get settings from local settings
            getSettings();

            // instance
            _fliBase = new FeatureLineItem();
            _fliCol = new FeatureLineItemCol();
            _frmSelectSurf = new Form_SelectSurface();

            _dlgSettings = new DlgSettings();

            // get active document
            _doc = Application.DocumentManager.MdiActiveDocument;

            // get editor
            _ed = _doc.Editor;

            // ViewChanged reruns draw, so glyph sizes, which scale with the view height, follow
            // zooming. The call right after repaints once for the current view.
            addDocEvents();

            // redraw
            onDocViewChanged(null, new EventArgs());

            // set civil document
            CvDbService.SetCivilDocument();

            #region prompt options

            // PromptEntityOpitions
            _peoFL = new PromptEntityOptions("\n" + SFGProperties.Prompt_Select_Feature_Line);
            // Only FeatureLine entities are accepted: the second argument of AddAllowedClass asks
            // for an exact class match. AllowNone lets Enter return PromptStatus.None, which
            // Execute treats as a request to prompt again.
            foreach (String[] _sK in _sKwds_SelectFL)
                _peoFL.Keywords.Add(_sK[0], _sK[1], _sK[2]);
            _peoFL.SetRejectMessage("\n" + SFGProperties.Reject_Message_FeatureLine);
            _peoFL.AddAllowedClass(typeof(FeatureLine), true);
            _peoFL.AllowNone = true;       

            // start point
            _ppoStartPt = new PromptPointOptions("\n" + SFGProperties.Prompt_Specify_Start_Point);
            foreach (String[] s in _sKwds_StartPt)
                _ppoStartPt.Keywords.Add(s[0], s[1], s[2]);

            // start point elevation
            _pdoStartZ = new PromptDoubleOptions("\n" + SFGProperties.Prompt_Specify_Elevation);
            // The start and end elevation prompts share a message resource but carry different
            // keyword sets. Their DefaultValue is set in Execute right before each GetDouble.
            foreach (string[] s in _sKwds_StartZ)
                _pdoStartZ.Keywords.Add(s[0], s[1], s[2]);

            // end point
            _ppoEndPt = new PromptPointOptions("\n" + SFGProperties.Prompt_Specify_End_Point);
            foreach (String[] s in _sKwds_EndPt)
                _ppoEndPt.Keywords.Add(s[0], s[1], s[2]);

            // grade
            _pdoGrade = new PromptDoubleOptions("\n" + SFGProperties.Prompt_Grade);
            foreach (String[] s in _sKwds_Grade)
                _pdoGrade.Keywords.Add(s[0], s[1], s[2]);

            // slope
            _pdoSlope = new PromptDoubleOptions("\n" + SFGProperties.Prompt_Slope );
            foreach (String[] s in _sKwds_Slope)
                _pdoSlope.Keywords.Add(s[0], s[1], s[2]);

            _pdoEndZ = new PromptDoubleOptions("\n" + SFGProperties.Prompt_Specify_Elevation);
            foreach (string[] s in _sKwds_EndZ)
                _pdoEndZ.Keywords.Add(s[0], s[1], s[2]);

            _pdoDiff = new PromptDoubleOptions("\n" + SFGProperties.Prompt_Specify_Elevation_Difference);
            foreach (string[] s in _sKwds_Diff)
                _pdoDiff.Keywords.Add(s[0], s[1], s[2]);

            #endregion            
        }

        #endregion
        
        #region Methods: adding/remove events
        /// <summary>
        /// Add document events
        /// </summary>
        private void addDocEvents()
        {
            // remove doc.ViewChanged event
            _doc.ViewChanged -= new EventHandler(onDocViewChanged);

            // add doc.ViewChanged event
            _doc.ViewChanged += new EventHandler(onDocViewChanged);
        }

        /// <summary>
        /// Add start point pointmonitor event
        /// </summary>
        private void addStartPointMonitorEvent()
        {
            // Both handlers are removed first, so only one point monitor is ever attached and
            // start and end tracking never run together.
            removePointMonitorEvents();

            // add PointMonitor event
            _ed.PointMonitor += new PointMonitorEventHandler(ptMon_StartPoint);
        }

        /// <summary>
        /// Add end point pointmonitor event
        /// </summary>
        private void addEndPointMonitorEvent()
        {
            removePointMonitorEvents();

            // add PointMonitor event
            _ed.PointMonitor += new PointMonitorEventHandler(ptMon_EndPoint);
        }

        /// <summary>
        /// Remove point monitor events
        /// </summary>
        private void removePointMonitorEvents()
        {
            // Removing a handler that is not attached does nothing, so this is called freely
            // before adding a monitor and during cleanup.
            _ed.PointMonitor -= new PointMonitorEventHandler(ptMon_StartPoint);
            _ed.PointMonitor -= new PointMonitorEventHandler(ptMon_EndPoint);
        }

        /// <summary>
        /// Remove document events
        /// </summary>
        private void removeDocEvents()
        {
            // remove doc.ViewChanged event
            _doc.ViewChanged -= new EventHandler(onDocViewChanged);
        }

        #endregion

        #region Methods: other
        /// <summary>
        /// Get settings 
        /// </summary>
        private void getSettings()
        {
            // The offset and the three glyph sizes read here are replaced on each draw with
            // view-scaled values. Only the line weight is used as read.
            _dMaxOffset = SFGSettings.Default.Max_Path_Tracing_Offset;
            _dSizeStartEndPt = SFGSettings.Default.Graphics_Size_StartEndPoint;
            _dSizePathPt = SFGSettings.Default.Graphics_Size_PathPoint;
            _dSizeFlPt = SFGSettings.Default.Graphics_Size_FeatureLinePoint;
            _lwGraphics = (LineWeight)SFGSettings.Default.Graphics_LineWeight;
        }

        /// <summary>
        /// Reset all members
        /// </summary>
        private void resetData(bool bResetAll = false)
        {
            // Both modes clear the glyphs and detach the point monitors. With bResetAll false, the
            // base line and path lines stay loaded so a new start point can be picked. With true,
            // everything the command holds is disposed, snapping is restored, document events are
            // removed and _fliBase ends up null.
            TransientGraphics.Clear();
            removePointMonitorEvents();

            if (bResetAll)
            {
                // restore object snapping
                restoreObjectSnapping();

                #region remove doc and mouse events

                // remove doc events
                removeDocEvents();

                #endregion

                #region for candidate feature lines

                // Each path item's projected curve and feature line object are disposed and nulled
                // before the list is cleared.
                if (_fliPaths != null)
                {
                    foreach (FeatureLineItem _fli in _fliPaths)
                    {
                        if (_fli.pProjectedCurve != null)
                        {
                            _fli.pProjectedCurve.Dispose();
                            _fli.pProjectedCurve = null;
                        }

                        if (_fli.pFeatureLine != null)
                        {
                            _fli.pFeatureLine.Dispose();
                            _fli.pFeatureLine = null;
                        }
                    }

                    _fliPaths.Clear();
                }

                _fliCol.ClearData(true);

                #endregion

                #region for base feature line

                // The base line's objects are disposed only if present and not yet disposed, then
                // the item itself is dropped. draw and both point monitors check for a null
                // _fliBase.
                if (_fliBase.pProjectedCurve != null && !_fliBase.pProjectedCurve.IsDisposed)
                {
                    _fliBase.pProjectedCurve.Dispose();
                    _fliBase.pProjectedCurve = null;
                }

                if (_fliBase.pFeatureLine != null && !_fliBase.pFeatureLine.IsDisposed)
                {
                    _fliBase.pFeatureLine.Dispose();
                    _fliBase.pFeatureLine = null;
                }
                _fliBase = null;

                #endregion

                #region for graphics nodes

                if (_eBaseFL != null && !_eBaseFL.IsDisposed)
                {
                    _eBaseFL.Dispose();
                    _eBaseFL = null;
                }

                if (_eStartPt != null && !_eStartPt.IsDisposed)
                {
                    _eStartPt.Dispose();
                    _eStartPt = null;
                }

                if (_eEndPt != null && !_eEndPt.IsDisposed)
                {
                    _eEndPt.Dispose();
                    _eEndPt = null;
                }

                #endregion

                #region prompt results

                _perFL = null;

                #endregion

                #region other container
                
                // Feature line points are cleared only on a full reset, because they come only
                // from the base and path lines. drawFeatureLinePoints refills the list on the next
                // draw when it is empty.
                _p3dFlPts.Clear();

                #endregion
            }
            else
            {
                _fliCol.ClearData(false);
            }            

            #region general

            // In both modes, the traced path, the intersection set, both picked points and every
            // result from the start point on are cleared. The next loop pass therefore returns to
            // the start point prompt and rebuilds the base item from the stored selection. _perFL
            // is cleared only on a full reset.
            _p3dPathPts.Clear();
            _p3dInterXPtSet.Clear();

            _p3dStart = new Point3d(Double.NaN, Double.NaN, Double.NaN);
            _pprStartPt = null;
            _p3dEnd = new Point3d(Double.NaN, Double.NaN, Double.NaN);

            _pdrStartZ = null;
            _pprEndPt = null;

            _pdrGrade = null;
            _pdrSlope = null;
            _pdrDiff = null;
            _pdrEndZ = null;

            #endregion
        }        

        /// <summary>
        /// Reset the prompt results following the end point
        /// </summary>
        private void resetDataForEndPointPromptResults()
        {
            // Clears only the four method results. Otherwise a stale accepted result would be read
            // by step IV as the chosen method on the next pass.
            _pdrGrade = null;
            _pdrSlope = null;
            _pdrDiff = null;
            _pdrEndZ = null;
        }

        /// <summary>
        /// Rewinds to the end point step. It drops the traced path and the modify data, clears the
        /// end point and every later result, reattaches the end-point monitor with object snaps
        /// off, and redraws. The caller asks for the end point again.
        /// </summary>
        private void resetDataForEndPointPrompt()
        {
            if (_fliCol != null)
            {
                _fliCol.ClearData(false);
            }

            _p3dPathPts.Clear();
            _p3dEnd = new Point3d(Double.NaN, Double.NaN, Double.NaN);
            // With both cursor points on the start, the first path segment added by ptMon_EndPoint
            // begins at the start point.
            _p3dPrev = _p3dCur = _p3dStart;
            
            _pprEndPt = null;
            _pdrGrade = null;
            _pdrSlope = null;
            _pdrDiff = null;
            _pdrEndZ = null;

            addEndPointMonitorEvent();
            setPathObjectSnapping();
            draw();
        }

        #endregion

        #region Methods: drawing

        /// <summary>
        /// Draw up nodes including:
        /// (1) start/end point
        /// (2) path points
        /// (3) feature line points
        /// Intersection points are drawn with a different shape and color.
        /// </summary>
        private void draw()
        {
            // Each call clears all transients and repaints the whole scene. Nothing is drawn while
            // no base feature line is loaded.
            TransientGraphics.Clear();
            if (_fliBase == null || _fliBase.pFeatureLine == null)
            {
                return;
            }

            ViewTableRecord _curView = _ed.GetCurrentView();
            double _dViewHeight = _curView.Height;

            // Each size is the setting times one twelfth of the view height, so glyphs keep
            // roughly the same screen size when zooming. For example, a view height of 120 and a
            // setting of 0.3 give 120 × 0.3 / 12 = 3 units, and the tracing offset becomes 6.
            _dSizeStartEndPt = _dViewHeight * (SFGSettings.Default.Graphics_Size_StartEndPoint * (1.0 / 12));
            _dSizePathPt = _dViewHeight * (SFGSettings.Default.Graphics_Size_PathPoint * (1.0 / 12));
            _dSizeFlPt = _dViewHeight * (SFGSettings.Default.Graphics_Size_FeatureLinePoint * (1.0 / 12));
            _dMaxOffset = 2 * _dSizePathPt;

            drawFeatureLinePoints();

            // only at the first time draw start point circle
            if (_pprStartPt == null)
            {
                // Before a start point is accepted, the start glyph follows the snapped cursor.
                // Afterwards it stays on the picked start, once a start glyph has been drawn.
                drawStartPoint(_p3dCur);
            }
            else
            {
                if (_eStartPt != null && !Double.IsNaN(_p3dStart.X) && !Double.IsNaN(_p3dStart.Y))
                {
                    drawStartPoint(_p3dStart);
                }
            }

            if (_pprEndPt == null)
            {
                // Until an end point is accepted, the path glyphs lead up to the cursor.
                drawPathPoints(_p3dCur);
            }
            else
            {
                if (_eEndPt != null && !Double.IsNaN(_p3dEnd.X) && !Double.IsNaN(_p3dEnd.Y))
                {
                    drawPathPoints(_p3dCur);
                }   
            }
            
            // draw path points and end point only after valid mouse-click
            if (_pprEndPt != null && !Double.IsNaN(_p3dEnd.X) && !Double.IsNaN(_p3dEnd.Y))
            {
                // After an accepted end point with coordinates, the path is drawn up to it and the
                // end glyph is placed there.
                drawPathPoints(_p3dEnd);
                drawEndPoint(_p3dEnd);
            }
        }

        /// <summary>
        /// Draw start point
        /// </summary>
        /// <param name="pFL">location of start point of feature line</param>
        private void drawStartPoint(Point3d pFL)
        {
            // draw the glyph for the start point
            TransientGraphics.GlyphProps _gP = getGlyphProps(pFL, true, false);
            _eStartPt = TransientGraphics.DrawGlyph(pFL, _gP);
        }

        private void drawFeatureLinePoints()
        {
            // The list is filled lazily on the first draw after a full reset, and later draws
            // reuse it.
            if (_p3dFlPts.Count == 0)
            {
                getFeatureLinePoints();
            }

            foreach (Point3d pt in _p3dFlPts)
            {
                TransientGraphics.GlyphProps _gP2 = getGlyphProps(pt, false, false);
                _eFlPts.Add(TransientGraphics.DrawGlyph(pt, _gP2));
            }
        }

        /// <summary>
        /// Draw end point
        /// </summary>
        private void drawEndPoint(Point3d pFL)
        {
            TransientGraphics.GlyphProps _gP = getGlyphProps(pFL, true, false);
            _eEndPt = TransientGraphics.DrawGlyph(pFL, _gP);
        }

        /// <summary>
        /// Draw path points
        /// </summary>
        /// <param name="pFL">current end of the path</param>
        private void drawPathPoints(Point3d pFL)
        {
            // Nothing is traced before a start point result exists.
            if (_pprStartPt == null)
                return;

            // Iterates a copy because matching entries are removed from _p3dPathPts inside the
            // loop. Modifying a List while enumerating it throws.
            List<Point3d> _p3dTemps = _p3dPathPts.ToArray().ToList();
            foreach (Point3d pBeyondFL in _p3dTemps)
            {
                // Entries equal to the start or end point in plan, rounded to four decimals, are
                // removed from the path itself, not just skipped. draw runs before SetModifyData
                // in step III, so this pruning shapes the list that call receives.
                if (Math.Round(pBeyondFL.X, 4) == Math.Round(_p3dStart.X, 4) &&
                    Math.Round(pBeyondFL.Y, 4) == Math.Round(_p3dStart.Y, 4))
                {
                    _p3dPathPts.Remove(pBeyondFL);
                    continue;
                }

                if (Math.Round(pBeyondFL.X, 4) == Math.Round(_p3dEnd.X, 4) &&
                    Math.Round(pBeyondFL.Y, 4) == Math.Round(_p3dEnd.Y, 4))
                {
                    _p3dPathPts.Remove(pBeyondFL);
                    continue;
                }

                // The point under the cursor is not drawn as a path point here. The
                // start/end-styled glyph drawn after the loop may mark it instead.
                if (pBeyondFL.IsEqualTo(_p3dCur, new Tolerance(1e-4, 1e-4)))
                {
                    continue;
                }

                TransientGraphics.GlyphProps _gP2 = getGlyphProps(pBeyondFL, false, true);
                _ePathPts.Add(TransientGraphics.DrawGlyph(pBeyondFL, _gP2));
            }

            // pFL gets start/end styling and is stored in _eEndPt. It is drawn only when its X and
            // its Y both differ from the start's at four decimals.
            if (Math.Round(pFL.X, 4) != Math.Round(_p3dStart.X, 4) &&
                Math.Round(pFL.Y, 4) != Math.Round(_p3dStart.Y, 4))
            {
                TransientGraphics.GlyphProps _gP = getGlyphProps(pFL, true, false);
                _eEndPt = TransientGraphics.DrawGlyph(pFL, _gP);
            }
        }

        /// <summary>
        /// Get glyph properties
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="bStartEnd"></param>
        /// <returns></returns>
        private TransientGraphics.GlyphProps getGlyphProps(Point3d pt, bool bStartEnd = false, bool bPath = false)
        {
            // GlyphProps is a struct, since its fields are assigned on an unconstructed local, so
            // every field must be set before it is returned.
            TransientGraphics.GlyphProps _gP;

            _gP.lineWeight = _lwGraphics;
            // Membership uses the set's Point3dComp comparer. A hit selects the star shape and the
            // odd-numbered color slots.
            bool bXPoint = _p3dInterXPtSet.Contains(pt);
            TransientGraphics.GlyphShape[] _gTypes = {TransientGraphics.GlyphShape.Circle, 
                                                      TransientGraphics.GlyphShape.Star};
            _gP.shape = _gTypes[bXPoint ? 1 : 0];

            Color[] _colors ={  _colorFlPt, _colorFlXPt,
                                _colorPathPt, _colorPathXPt,
                                _colorStartEndPt, _colorPathXPt
                             };

            bool bPathPt = bPath;
            if (bStartEnd)
                bPathPt = false;

            // Color index is 4 for start/end, plus 2 for path, plus 1 for intersection, and the
            // path flag is dropped for start/end. For example, a path vertex at an intersection
            // gives 2+1 = 3, which is _colorPathXPt. A start point at an intersection gives 4+1 =
            // 5, also _colorPathXPt. A plain feature line point gives 0, which is _colorFlPt.
            int _iTmpNo = (bStartEnd ? 4 : 0) + (bPathPt ? 2 : 0) + (bXPoint ? 1 : 0);
            _gP.color = _colors[_iTmpNo];

            // Size uses the same priority: start/end size wins, then path size, and otherwise the
            // feature line point size.
            double _dTempSize = _dSizeFlPt;
            if (bStartEnd)
                _dTempSize = _dSizeStartEndPt;
            else if (bPath)
                _dTempSize = _dSizePathPt;
            _gP.size = _dTempSize;

            return _gP;
        }

        /// <summary>
        /// Turn off the object snapping for path picking
        /// </summary>
        private void setPathObjectSnapping()
        {
            // OSMODE 0 turns off running object snaps while the path is picked.
            // restoreObjectSnapping puts back the value saved at the start of Execute.
            Application.SetSystemVariable("OSMODE", 0);
        }

        /// <summary>
        /// Restore the object snapping
        /// </summary>
        private void restoreObjectSnapping()
        {
            // Nothing is written if Execute has not yet saved the OSMODE value.
            if (_oCurOsmode != null)
            {
                Application.SetSystemVariable("OSMODE", _oCurOsmode);
            }
        }

        #endregion

        #region Methods: other

        /// <summary>
        /// Get status message
        /// </summary>
        private string getStatusMsg()
        {
            string s_Msg = String.Empty;

            // Numbers are formatted with the invariant culture and the Civil 3D ambient precisions
            // as fixed-point format strings. For example, a precision of 2 gives "F2", and 1.5
            // prints as 1.50.
            CultureInfo _ci = CultureInfo.InvariantCulture;
            NumberFormatInfo numFormat = _ci.NumberFormat;

            // get current drawing settings
            int iPrecisionDistance = CvDbService.DrawingSettings.AmbientSettings.Distance.Precision.Value;
            string sPrecisionDistance = "F" + iPrecisionDistance.ToString();

            // grade            
            int iPrecisionGrade = CvDbService.DrawingSettings.AmbientSettings.Grade.Precision.Value;
            string sPrecisionGrade = "F" + iPrecisionGrade.ToString();

            // Slope
            int iPrecisionSlope = CvDbService.DrawingSettings.AmbientSettings.Slope.Precision.Value;
            string sPrecisionSlope = "F" + iPrecisionSlope.ToString();

           // Elevation
            int iPrecisionElev = CvDbService.DrawingSettings.AmbientSettings.Elevation.Precision.Value;
            string sPrecisionElev = "F" + iPrecisionElev.ToString();
         
            // get distance
            double dTotSiteDist = 0;
            // The distance comes from _fliCol for the current path, so this is meaningful only
            // after step III has called SetModifyData.
            _fliCol.GetTotalDist(ref dTotSiteDist);
            
            // calculate the default slope
            double dDefaultGrade = AcGeom.Slope(_p3dStart.Z, dTotSiteDist, _p3dEnd.Z);

            // A grade below 1e-6 in magnitude would make the reciprocal huge or infinite, so the
            // slope is set to NaN instead. setDefaultOptionDouble then withholds the slope
            // prompt's default.
            if (Math.Abs(dDefaultGrade) < 1e-6)
                _dDefaultSlope = Double.NaN;
            else
                _dDefaultSlope = 1 / dDefaultGrade;
            _dDefaultGrade = dDefaultGrade * 100;
            _dDefaultElev = _p3dEnd.Z;
            // The elevation default is the end Z, and the difference default is end Z minus start
            // Z. For example, start 100.0 and end 101.5 give 1.5.
            _dDefaultDiff = _p3dEnd.Z - _p3dStart.Z;

            string sDistUnit = "";
            Autodesk.Civil.GradeFormatType enGradeFormat = CvDbService.DrawingSettings.AmbientSettings.Grade.Format.Value; 
            string sGradeUnit = "";
            // Only the percent grade format gets a % suffix, and other formats print bare.
            // sElevUnit is never set, so elevations carry no suffix.
            if (enGradeFormat == GradeFormatType.Percent)
                sGradeUnit = "%";
            
            string sElevUnit = "";
            DrawingUnitType enDistUnit = CvDbService.DrawingSettings.UnitZoneSettings.DrawingUnits;

            // Distance suffix is m for meters and ' for feet. Other drawing units print without a
            // suffix.
            if (enDistUnit == DrawingUnitType.Meters)
                sDistUnit = "m";
            else if (enDistUnit == DrawingUnitType.Feet)
                sDistUnit = "'";

            // combine the message together
            s_Msg = "\n" +
                SFGProperties.Msg_Distance + " " + dTotSiteDist.ToString(sPrecisionDistance, numFormat) + sDistUnit + ", " +
                SFGProperties.Msg_Grade + " " + _dDefaultGrade.ToString(sPrecisionGrade, numFormat) + sGradeUnit + ", " +
                SFGProperties.Msg_Slope + " " + _dDefaultSlope.ToString(sPrecisionSlope, numFormat) + ":1, " +
                SFGProperties.Msg_Elevation + " " + _dDefaultElev.ToString(sPrecisionElev, numFormat) + sElevUnit + ", " +
                SFGProperties.Msg_Difference + " " + _dDefaultDiff.ToString(sPrecisionElev, numFormat) + sElevUnit;

            return s_Msg;
        }

        /// <summary>
        /// Get feature line points
        /// </summary>
        private void getFeatureLinePoints()
        {
            if (_fliBase == null)
            {
                return;
            }

            #region for base feature line

            // Elevation points of the base line and of every path line are merged, skipping exact
            // duplicates, so shared vertices get a single glyph.
            Point3dCollection _p3dColFLPts = _fliBase.pFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);

            foreach (Point3d pt in _p3dColFLPts)
            {
                if (!_p3dFlPts.Contains(pt))
                {
                    _p3dFlPts.Add(pt);
                }
            }

            #endregion

            #region for path feature lines

            foreach (FeatureLineItem fli in _fliPaths)
            {
                Point3dCollection _p3dColFLPath_Pts = fli.pFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                foreach (Point3d pt in _p3dColFLPath_Pts)
                {
                    if (!_p3dFlPts.Contains(pt))
                    {
                        _p3dFlPts.Add(pt);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region Methods: main execute
        /// <summary>
        /// Main method
        /// </summary>
        public void Execute()
        {
            // The waypoint gathers attributes about this run: keyword choices, counts and the
            // outcome. reached() is called in the finally block on every exit path.
            Autodesk.Civil.Internal.AdpWaypoint _wayPoint = new Autodesk.Civil.Internal.AdpWaypoint("CIV3D.ValbeMexMulti");

            try
            {
                // hint the application that starting to UNDO this command
                Utils.SetUndoMark(true);

                // clear all transients, e.g. start point, path points
                TransientGraphics.Clear();

                // get system variable for object snap
                _oCurOsmode = Application.GetSystemVariable("OSMODE");

                // set system variable LUPREC = current settings
                Application.SetSystemVariable("LUPREC", CvDbService.AmbientSettings.Elevation.Precision.Value);
                // OSMODE, saved just above, is cleared for the whole command. LUPREC is set to the
                // Civil elevation precision, so linear values the editor shows use that many
                // decimals. The finally block writes both saved values back.
                Application.SetSystemVariable("OSMODE", 0);

                #region get feature line or path

                // get implied selection set
                PromptSelectionResult _psrTempImplied = _ed.SelectImplied();
                // Only preselected objects whose DXF class name is AECC_FEATURE_LINE are kept. The
                // transaction only reads, and leaving the using block without Commit aborts it.
                ObjectIdCollection _ids = new ObjectIdCollection();
                if (_psrTempImplied.Status == PromptStatus.OK && _psrTempImplied.Value.Count > 0)
                {
                    Database _db = _doc.Database;
                    Transaction _ts = _db.TransactionManager.StartTransaction();

                    using (_ts)
                    {
                        ObjectId[] _objs = _psrTempImplied.Value.GetObjectIds();
                        foreach (ObjectId id in _objs)
                        {
                            Entity _ent = (Entity)id.GetObject(OpenMode.ForRead);

                            if (_ent.ObjectId.ObjectClass.DxfName.Equals("AECC_FEATURE_LINE"))
                            {
                                _ids.Add(id);
                            }
                        }
                    }
                }

                // _bContinued keeps the loop running until a method value is accepted. bContinue
                // turns false on Cancel, on Exit, or when a point lookup or SetModifyData fails,
                // and after the loop it decides whether the lines get modified.
                bool _bContinued = true;
                bool bContinue = true;
                
                // if directly initialized with a feature in command, skip it's selection
                Entity _eTemp = null;
                // If feature lines were preselected, the first one becomes _eTemp and the feature
                // line prompt is skipped. Any others are ignored.
                if (_ids.Count > 0)
                {
                    _fliBase.GetEntityFromObjectId(_ids[0], ref _eTemp);
                }
                                                    
                Utils.SetFocusToDwgView();

                _ed.WriteMessage("\n");
                // Each pass resumes at the first step whose result is still null. A keyword that
                // nulls a result therefore sends the user back to that step on the next pass,
                // while earlier answers are kept.
                while (_bContinued)
                {
                    // step 0:
                    // check prompt results, if any cancel or exit prompt, break out loop

                    PromptResult[] _prRs ={ _perFL, _pprStartPt, _pdrStartZ, _pprEndPt, _pdrGrade, _pdrSlope, _pdrDiff, _pdrEndZ };
                    // Any stored result that was cancelled or carries the Exit keyword ends the
                    // loop, and the command then ends without modifying anything.
                    foreach (PromptResult _prR in _prRs)
                        if (promptCancelOrExit(_prR))
                        {
                            bContinue = false;
                            break;
                        }
                    if (!bContinue) break;
                    
                    // step I: 
                    // select single base feature line, return true if one FL or no FL selected
                    if (_perFL == null && _eTemp == null)//for no initial FL input
                    {
                        // With AllowNone set, pressing Enter gives status None. That clears the
                        // result and restarts the pass to ask again.
                        _perFL = _ed.GetEntity(_peoFL);
                    }

                    // The selection and start point steps run only while no start point result
                    // exists. resetData(false) restores that state when the Start keyword is
                    // chosen.
                    if (_pprStartPt == null)
                    {
                        #region selection, create base feature line

                        //case that Selection from command line directly
                        if (_eTemp != null)//for initial input of a feature line
                        {
                            // A preselected entity is used directly. Otherwise the picked ObjectId
                            // is resolved through the current item's GetEntityFromObjectId before
                            // a new item replaces it.
                            FeatureLine _fl = (FeatureLine)_eTemp;
                            _fliBase = new FeatureLineItem(_fl);
                        }
                        else if (_perFL != null)
                        {
                            if (_perFL.Status == PromptStatus.OK)
                            {
                                _fliBase.GetEntityFromObjectId(_perFL.ObjectId, ref _eTemp);
                                FeatureLine _fl = (FeatureLine)_eTemp;
                                _fliBase = new FeatureLineItem(_fl);
                            }
                            else if (_perFL.Status == PromptStatus.None)
                            {
                                _perFL = null;
                                continue; //restart or ...
                            }
                        }

                        #endregion

                        #region get other feature lines projected by base feature line

                        //for cases that _fliBase is null
                        if (_fliBase != null)
                        {
                            if (_fliBase.pFeatureLine != null)
                            {
                                List<Point3d> _p3dXLine_Pnts = new List<Point3d>();

                                // CollectIntersections fills _fliPaths and the crossing-point
                                // list. If no path line results, the command stops with the
                                // standalone feature line message.
                                _fliCol.CollectIntersections(_fliBase, _fliPaths, _p3dXLine_Pnts);

                                if (_fliPaths.Count == 0)
                                {
                                    _ed.WriteMessage("\n" + SFGProperties.ErrorMsg_StandaloneFeatureLine);
                                    break;
                                }

                                // add to the _p3dInterXPtSet
                                foreach (Point3d pXLinePt in _p3dXLine_Pnts)
                                {
                                    // Stored in the sorted set so glyphs drawn at these points get
                                    // the star shape and intersection colors.
                                    _p3dInterXPtSet.Add(pXLinePt);
                                }

                                draw(); // draw primitives

                                #region add start point pointmonitor event
                                // The start point monitor is attached just before GetPoint, so the
                                // start glyph follows the cursor snapped to the base line while
                                // the prompt is open.
                                addStartPointMonitorEvent();
                                #endregion

                                // start point: mouse
                                _pprStartPt = _ed.GetPoint(_ppoStartPt);
                            }
                        }//end if (_fliBase != null)
                        #endregion
                    }

                    #region step II: get start point elevation
                    
                    if (_pprStartPt != null && _pprStartPt.Status == PromptStatus.OK
                        && _pdrStartZ == null)
                    {
                        // After a start pick, its monitor is detached and the pick is moved onto
                        // the base feature line. If no point on the line is found, the loop ends
                        // and nothing is modified.
                        removePointMonitorEvents();
                        
                        // save start point
                        Point3d _p3dTemp = new Point3d(); 
                        bContinue = _fliBase.GetFeatureLinePoint(_pprStartPt.Value, ref _p3dTemp);
                        if (!bContinue)
                        {
                            break;
                        }
                        // Z is stored as NaN to mark the start elevation as pending. The line's
                        // own elevation at that point becomes the prompt default.
                        _p3dStart = new Point3d(_p3dTemp.X, _p3dTemp.Y, Double.NaN);
                        _pdoStartZ.DefaultValue = _p3dTemp.Z;                     
                        
                        // start point: keyboard or keyword
                        _pdrStartZ = _ed.GetDouble(_pdoStartZ);
                    }

                    // When a start elevation is accepted, the Z is filled in, the end-point
                    // monitor takes over, snaps are turned off and the end point is asked for.
                    if (_pdrStartZ != null && _pdrStartZ.Status == PromptStatus.OK
                        && Double.IsNaN(_p3dStart.Z))
                    {
                        // add the end point event
                        addEndPointMonitorEvent();

                        _p3dStart = new Point3d(_p3dStart.X, _p3dStart.Y, _pdrStartZ.Value);
                        setPathObjectSnapping();
                        _pprEndPt = _ed.GetPoint(_ppoEndPt);
                    }

                    #endregion

                    #region step III: get end point elevation

                    // A NaN end X means the end has not been resolved yet, so this block runs once
                    // for each accepted end pick.
                    if (_pprEndPt != null && _pprEndPt.Status == PromptStatus.OK
                        && Double.IsNaN(_p3dEnd.X))
                    {
                        removePointMonitorEvents();
                        
                        Point3d _p3dTemp = new Point3d();                     
                        FeatureLineItem _fliNearest = null;
                        // The end pick is moved onto whichever of the base or path lines is
                        // nearest, which gives both the plan position and the Z of the end point.
                        _fliCol.GetNearest(_pprEndPt.Value, _fliBase, _fliPaths, ref _fliNearest);

                        _fliNearest.GetFeatureLinePoint(_pprEndPt.Value, ref _p3dTemp);
                        _p3dEnd = new Point3d(_p3dTemp.X, _p3dTemp.Y, _p3dTemp.Z);

                        _dDefaultElev = _p3dEnd.Z;

                        // re/calculate special positioned points, and draw primitives
                        draw();

                        // SetModifyData receives the path after draw has pruned start and end
                        // entries from it. A false result ends the command without changes.
                        bContinue = _fliCol.SetModifyData(_p3dStart, _p3dEnd, _fliBase, _p3dPathPts, _fliPaths, _ed);
                        if (!bContinue)
                        {
                            break;
                        }

                        // alert the positioning data of selected points
                        string sPrompt = getStatusMsg();
                        _ed.WriteMessage(sPrompt);

                        // The grade prompt comes first after every end pick. Its default is the
                        // grade implied by the current start and end elevations over the traced
                        // distance.
                        _pdoGrade.DefaultValue = _dDefaultGrade;
                        _pdrGrade = _ed.GetDouble(_pdoGrade);
                    }

                    #endregion

                    #region step IV: a, get calculate method from input keywords

                    // Step IV a: an accepted numeric value picks the method and ends the loop. If
                    // several were accepted, the later checks win, in the order grade, slope,
                    // elevation, difference.
                    if (_pdrGrade != null && _pdrGrade.Status == PromptStatus.OK)
                    {
                        _eCm = CalculateMethod.Grade;                        
                        _bContinued = false;
                    }
                    
                    if (_pdrSlope != null && _pdrSlope.Status == PromptStatus.OK)
                    {                       
                        _eCm = CalculateMethod.Slope;                        
                        _bContinued = false;
                    }


                    // Elevation is also chosen when that prompt returned a keyword but the end Z
                    // holds a number, as after a surface pick. The switch after the loop then uses
                    // _p3dEnd.Z instead of the prompt value.
                    if (_pdrEndZ != null && (_pdrEndZ.Status == PromptStatus.OK || !Double.IsNaN(_p3dEnd.Z)))
                    {
                        _eCm = CalculateMethod.Elevation;                        
                        _bContinued = false;
                    }                    
                    
                    if (_pdrDiff != null && _pdrDiff.Status == PromptStatus.OK)
                    {
                        _eCm = CalculateMethod.Difference;
                        _bContinued = false;
                    }

                    #region get keyword results

                    if (_pdrStartZ != null && _pdrStartZ.Status == PromptStatus.Keyword)
                    {
                        // Keyword choices are recorded on the waypoint under one attribute name
                        // per prompt.
                        _wayPoint.addAttribute("StartElevationKeyword", _pdrStartZ.StringResult, false);
                    }

                    // Surface at the start elevation prompt sets the start Z to the picked
                    // surface's elevation and asks for the end point. If the dialog is cancelled,
                    // the start result is cleared, so the next pass snaps the start again and
                    // re-asks its elevation.
                    if (_pdrStartZ != null && _pdrStartZ.StringResult == _sGlobalName_Surface
                        && Double.IsNaN(_p3dStart.Z))
                    {
                        if (_frmSelectSurf.ShowDialog() == DialogResult.OK)
                        {
                            TinSurfaceItem _tinSurf = _frmSelectSurf.pTinSurfaceItem;
                            double dNewElev = 0;
                            _tinSurf.GetElevation(_p3dStart, ref dNewElev);

                            _p3dStart = new Point3d(_p3dStart.X, _p3dStart.Y, dNewElev);

                            // the end point event is close to select surface, so re-add them
                            addEndPointMonitorEvent();

                            // end points
                            setPathObjectSnapping();
                            _pprEndPt = _ed.GetPoint(_ppoEndPt);
                        }
                        else
                        {
                            _p3dStart = new Point3d(_p3dStart.X, _p3dStart.Y, Double.NaN);
                            _pdrStartZ = null;
                        }
                    }

                    if (_pdrStartZ != null && _pdrStartZ.StringResult == _sGlobalName_Start) // reset start point
                    {
                        // resetData(false) nulls the start point result, so the next pass returns
                        // to the start point prompt with the same base line.
                        resetData(false);
                        setPathObjectSnapping();
                    }

                    // end point keyword
                    if (_pprEndPt != null && _pprEndPt.Status == PromptStatus.Keyword)
                    {
                        _wayPoint.addAttribute("EndPointKeyword", _pprEndPt.StringResult, false);
                    }

                    if (_pprEndPt != null && _pprEndPt.StringResult == _sGlobalName_Start) // reset start point
                    {
                        resetData(false);
                    }

                    // Reset rewinds to the end point step and asks for a new end point right away.
                    if (_pprEndPt != null && _pprEndPt.StringResult == _sGlobalName_Reset) // reset end point
                    {
                        resetDataForEndPointPrompt();
                        _pprEndPt = _ed.GetPoint(_ppoEndPt);
                    }

                    if (_pdrGrade != null)
                    {
                        if (_pdrGrade.Status == PromptStatus.Keyword)
                        {
                            _wayPoint.addAttribute("GradeKeyword", _pdrGrade.StringResult, false);
                        }
                    
                        // Switching method clears the other method results, reprints the status
                        // line with fresh defaults and asks the chosen prompt. The answer is
                        // examined on the next pass.
                        if (_pdrGrade.StringResult == _sGlobalName_Slope)
                        {
                            resetDataForEndPointPromptResults();

                            _ed.WriteMessage(getStatusMsg());    
                            // setDefaultOptionDouble is used for slope because its default can be
                            // NaN. The other prompts assign DefaultValue directly.
                            setDefaultOptionDouble(_pdoSlope, _dDefaultSlope);
                            _pdrSlope = _ed.GetDouble(_pdoSlope);
                        }
                        else if (_pdrGrade.StringResult == _sGlobalName_Elevation)
                        {
                            resetDataForEndPointPromptResults();

                            _ed.WriteMessage(getStatusMsg());
                            _pdoEndZ.DefaultValue = _dDefaultElev;
                            _pdrEndZ = _ed.GetDouble(_pdoEndZ);
                        }
                        else if (_pdrGrade.StringResult == _sGlobalName_Difference)
                        {
                            resetDataForEndPointPromptResults();                            
                            
                            _ed.WriteMessage(getStatusMsg());   
                            _pdoDiff.DefaultValue = _dDefaultDiff;
                            _pdrDiff = _ed.GetDouble(_pdoDiff);
                        }
                        else if (_pdrGrade.StringResult == _sGlobalName_End)
                        {
                            // EndPoint rewinds to tracing a new end point from the same start.
                            resetDataForEndPointPrompt();                            
                            _pprEndPt = _ed.GetPoint(_ppoEndPt);
                        }
                        else if (_pdrGrade.StringResult == _sGlobalName_Start)
                        {
                            resetData(false);                            
                        }
                    }

                    if (_pdrSlope != null)
                    {
                        if (_pdrSlope.Status == PromptStatus.Keyword)
                        {
                            _wayPoint.addAttribute("SlopKeyword", _pdrSlope.StringResult, false);
                        }
                        
                        if (_pdrSlope.StringResult == _sGlobalName_Grade)
                        {
                            resetDataForEndPointPromptResults();

                            _ed.WriteMessage(getStatusMsg());  
                            _pdoGrade.DefaultValue = _dDefaultGrade;
                            _pdrGrade = _ed.GetDouble(_pdoGrade);
                        }
                        else if (_pdrSlope.StringResult == _sGlobalName_Elevation)
                        {
                            resetDataForEndPointPromptResults();
                            
                            _ed.WriteMessage(getStatusMsg());  
                            _pdoEndZ.DefaultValue = _dDefaultElev;
                            _pdrEndZ = _ed.GetDouble(_pdoEndZ);
                        }
                        else if (_pdrSlope.StringResult == _sGlobalName_Difference)
                        {
                            resetDataForEndPointPromptResults();                                 

                            _ed.WriteMessage(getStatusMsg());  
                            _pdoDiff.DefaultValue = _dDefaultDiff;
                            _pdrDiff = _ed.GetDouble(_pdoDiff);
                        }
                        else if (_pdrSlope.StringResult == _sGlobalName_End)
                        {
                            resetDataForEndPointPrompt();                            
                            _pprEndPt = _ed.GetPoint(_ppoEndPt);
                        }
                        else if (_pdrSlope.StringResult == _sGlobalName_Start)
                        {
                            resetData(false);                            
                        }   
                    }

                    if (_pdrDiff != null)
                    {
                        if (_pdrDiff.Status == PromptStatus.Keyword)
                        {
                            _wayPoint.addAttribute("DifferenceKeyword", _pdrDiff.StringResult, false);
                        }

                        if (_pdrDiff.StringResult == _sGlobalName_Elevation)
                        {
                            resetDataForEndPointPromptResults();

                            _ed.WriteMessage(getStatusMsg()); 
                            _pdoEndZ.DefaultValue = _dDefaultElev;
                            _pdrEndZ = _ed.GetDouble(_pdoEndZ); 
                        }
                        else if (_pdrDiff.StringResult == _sGlobalName_Grade)
                        {
                            resetDataForEndPointPromptResults();                            

                            _ed.WriteMessage(getStatusMsg()); 
                            _pdoGrade.DefaultValue = _dDefaultGrade;
                            _pdrGrade = _ed.GetDouble(_pdoGrade);
                        }
                        else if (_pdrDiff.StringResult == _sGlobalName_Slope)
                        {
                            resetDataForEndPointPromptResults();                             

                            _ed.WriteMessage(getStatusMsg()); 
                            setDefaultOptionDouble(_pdoSlope, _dDefaultSlope);
                            _pdrSlope = _ed.GetDouble(_pdoSlope);
                        }
                        else if (_pdrDiff.StringResult == _sGlobalName_End)
                        {
                            resetDataForEndPointPrompt();                            
                            _pprEndPt = _ed.GetPoint(_ppoEndPt);
                        }
                        else if (_pdrDiff.StringResult == _sGlobalName_Start)
                        {
                            resetData(false);                            
                        }
                    }

                    if (_pdrEndZ != null)
                    {
                        // Once the surface's elevation decided the method above, the loop ends and
                        // the surface is not asked for again.
                        if (_pdrEndZ.StringResult == _sGlobalName_Surface && _bContinued)
                        {
                            // The dialog is shown only while the loop is still running. On OK, the
                            // end Z becomes the surface elevation at the end point.
                            if (_frmSelectSurf.ShowDialog() == DialogResult.OK)
                            {
                                TinSurfaceItem _tinSurf = _frmSelectSurf.pTinSurfaceItem;
                                double dNewElev = 0;
                                _tinSurf.GetElevation(_p3dEnd, ref dNewElev);
                                _p3dEnd = new Point3d(_p3dEnd.X, _p3dEnd.Y, dNewElev);
                            }
                            else
                            {
                                // cancelled: the end elevation is asked for again
                                _p3dEnd = new Point3d(_p3dEnd.X, _p3dEnd.Y, Double.NaN);
                                _pdrEndZ = _ed.GetDouble(_pdoEndZ);
                            }
                        }
                        else if (_pdrEndZ.StringResult == _sGlobalName_Difference)
                        {
                            resetDataForEndPointPromptResults();                           

                            _ed.WriteMessage(getStatusMsg());
                            _pdoDiff.DefaultValue = _dDefaultDiff;
                            _pdrDiff = _ed.GetDouble(_pdoDiff);
                        }
                        else if (_pdrEndZ.StringResult == _sGlobalName_Grade)
                        {
                            resetDataForEndPointPromptResults();                           

                            _ed.WriteMessage(getStatusMsg());
                            _pdoGrade.DefaultValue = _dDefaultGrade;
                            _pdrGrade = _ed.GetDouble(_pdoGrade);
                        }
                        else if (_pdrEndZ.StringResult == _sGlobalName_Slope)
                        {
                            resetDataForEndPointPromptResults();                           

                            _ed.WriteMessage(getStatusMsg());
                            setDefaultOptionDouble(_pdoSlope, _dDefaultSlope);
                            _pdrSlope = _ed.GetDouble(_pdoSlope);
                        }
                        else if (_pdrEndZ.StringResult == _sGlobalName_End)
                        {
                            resetDataForEndPointPrompt();                            
                            _pprEndPt = _ed.GetPoint(_ppoEndPt);
                        }
                        else if (_pdrEndZ.StringResult == _sGlobalName_Start)
                        {
                            resetData(false);
                        }
                    }

                    #endregion

                    #endregion
                }

                #endregion

                #region if operation fails or cancels

                // early termination, no modification operations
                if (!bContinue)
                {
                    // Cancel, Exit or a failed step releases everything and leaves the feature
                    // lines unchanged.
                    resetData(true);
                    TransientGraphics.Clear();
                    return;
                }

                #endregion

                #region get slope by calculation method

                //set method of calculation
                double dDistFromStart = 0;
                double dStartZ = 0;
                double dEndZ = 0;

                // Turns the accepted value into one ratio for ModifyItemsBySlope. Grade 2 gives
                // 0.02, and slope 50 gives 1/50 = 0.02. Difference and elevation go through
                // AcGeom.Slope with the start Z, the traced distance and the target end Z; for
                // example, start 100 with difference 1.5 targets 101.5.
                switch (_eCm)
                {
                    case CalculateMethod.Grade:
                        _dSlope = _pdrGrade.Value / 100;                        
                        break;
                    case CalculateMethod.Slope:
                        _dSlope = 1 / _pdrSlope.Value;                        
                        break;
                    case CalculateMethod.Difference:
                        dStartZ = _p3dStart.Z;
                        dEndZ = dStartZ + _pdrDiff.Value;                        
                        _fliCol.GetTotalDist(ref dDistFromStart);
                        _dSlope = AcGeom.Slope(dStartZ, dDistFromStart, dEndZ);
                        break;
                    case CalculateMethod.Elevation:
                        dStartZ = _p3dStart.Z;
                        dEndZ = _pdrEndZ.Status == PromptStatus.OK ? _pdrEndZ.Value : _p3dEnd.Z;
                        _fliCol.GetTotalDist(ref dDistFromStart);
                        _dSlope = AcGeom.Slope(dStartZ, dDistFromStart, dEndZ);
                        break;
                    default:
                        break;
                }

                #endregion

                #region add the App data to waypoint

                // Counts are read from _fliCol before resetData(true) calls ClearData on it.
                _wayPoint.addAttribute("NumberOfInvolvedFeatureLines",_fliCol.pModifyItems.Count());
                _wayPoint.addAttribute("NumberOfInvolvedPoints", _fliCol.pDictModifyPts.Count());
                _wayPoint.addAttribute("IsFeatureLinesInSameSite", _fliCol.IsFeatureLinesInSameSite());

                #endregion

                #region modify feature lines

                // modify feature lines
                _fliCol.ModifyItemsBySlope(_dSlope);

                #endregion
                
                #region restore system variables and calculate area
                                                
                // The full reset after modifying releases the loaded lines and restores object
                // snapping. The finally block restores both system variables again and detaches
                // any remaining handlers.
                resetData(true);
                
                TransientGraphics.Clear();

                _wayPoint.addAttribute("IsOperationSucceeded", bContinue);

                #endregion                
            }
            catch (System.Exception)
            {
                // Any exception ends the command without a message, and the finally block still
                // runs.
                return;
            }
            finally
            {
                Utils.SetUndoMark(false);                
                // Puts back the values saved in the constructor and at the start of Execute,
                // whatever path ended the command.
                Application.SetSystemVariable("LUPREC", _oCurrent_LUPREC);
                Application.SetSystemVariable("OSMODE", _oCurOsmode);

                // ensure the point monitor event is removed
                removePointMonitorEvents();
                removeDocEvents();

                // notofy the ApplicationWayPoint of finish.
                _wayPoint.reached();
            }
        }

        #endregion

        #region Methods: handling ViewChanged event

        /// <summary>
        /// Handling viewchanged event
        /// </summary>
        private void onDocViewChanged(object sender, EventArgs e)
        {
            // redraw
            draw();
        }

        #endregion

        #region Methods: Handling PointMonitor event

        /// <summary>
        /// Actual event handling method for EditorPointMonitor
        /// </summary>       
        private void ptMon_StartPoint(object sender, PointMonitorEventArgs e)
        {
            //Get mouse point
            Point3d _p3dRawPt = e.Context.RawPoint;
            // Cursor moves within 1e-3 of the last handled point are ignored, so draw is not
            // repeated.
            if (_p3dRawPt.IsEqualTo(ptMon_LastRawPoint, ptMon_RawPointTol))
            {
                return;
            }
            ptMon_LastRawPoint = _p3dRawPt;          

            //drawing has no base feature line
            if (_fliBase == null || _fliBase.pFeatureLine == null)
            {
                return;
            }
            // The cursor is snapped onto the base line, and draw then places the start glyph at
            // _p3dCur.
            _fliBase.GetFeatureLinePoint(_p3dRawPt, ref _p3dCur);

            draw();
            _p3dPrev = _p3dCur;
        }
        
        private void ptMon_EndPoint(object sender, PointMonitorEventArgs e)
        {
            Point3d _p3dRawPt = e.Context.RawPoint;

            if (_p3dRawPt.IsEqualTo(ptMon_LastRawPoint, ptMon_RawPointTol))
            {
                return;
            }
            ptMon_LastRawPoint = _p3dRawPt;            

            //drawing has no base feature line
            if (_fliBase == null || _fliBase.pFeatureLine == null)
            {
                return;
            }

            // The previous snapped point joins the path before the new position is handled, so
            // each accepted move extends the path from where the last one ended.
            if (!_p3dPathPts.Contains(_p3dPrev))
            {
                _p3dPathPts.Add(_p3dPrev);
            }

            // The nearest line decides which line is being traced. A position farther than
            // _dMaxOffset from that line's projected curve is ignored, leaving the path and glyphs
            // as they were; with a path glyph size of 3, the cursor must stay within 6 units.
            FeatureLineItem _fliNearest = null;
            //base feature line or other feature line? 
            _fliCol.GetNearest(_p3dRawPt, _fliBase, _fliPaths, ref _fliNearest);

            // falling in the boundary of base feature line
            if (_fliNearest.pHandle == _fliBase.pHandle)
            {
                Point3d _p3dProjectedCurveTemp = _fliBase.pProjectedCurve.GetClosestPointTo(_p3dRawPt, false);
                double dDistanceTemp = _p3dRawPt.DistanceTo(_p3dProjectedCurveTemp);
                if (dDistanceTemp > _dMaxOffset)
                {
                    return;
                }                

                _fliBase.GetFeatureLinePoint(_p3dRawPt, ref _p3dCur);
            }
            else
            {
                Point3d p3dProjectedCurveTemp = _fliNearest.pProjectedCurve.GetClosestPointTo(_p3dRawPt, false);
                if (_p3dRawPt.DistanceTo(p3dProjectedCurveTemp) > _dMaxOffset)
                {
                    return;
                }                

                _fliNearest.GetFeatureLinePoint(_p3dRawPt, ref _p3dCur);
            }

            // Landing back on the start point changes nothing.
            if (_p3dStart.IsEqualTo(_p3dCur, new Tolerance(1e-4, 1e-4)))
            {
                return;
            }            

            // A snapped point already on the path means the cursor moved back, so the path is cut
            // from that point onward. For example, [A,B,C,D] with the cursor at B leaves [A], and
            // the next move re-adds B as the previous point.
            int iTempIndex = _p3dPathPts.IndexOf(_p3dCur);
            if (iTempIndex >= 0)
            {
                _p3dPathPts.RemoveRange(iTempIndex, _p3dPathPts.Count - iTempIndex);
            }
            else
            {
                // Otherwise the nearest line's vertices between the previous and current points
                // are appended. If that fails, the move is dropped and _p3dPrev stays put.
                bool bContinue = _fliNearest.GetIntermediatePoints(_p3dPrev, _p3dCur, _p3dPathPts);
                if (!bContinue)
                {
                    return;
                }
            }

            draw();
            _p3dPrev = _p3dCur;
        }

        #endregion

        #region Methods: other inner methods

        /// <summary>
        /// Check prompt result's status and string result
        /// </summary>
        /// <param name="prRes"></param>
        /// <returns></returns>
        private static bool promptCancelOrExit(PromptResult prRes)
        {
            // A null result counts as not yet asked, not as cancelled. Exit is matched on its
            // global name.
            return (prRes != null && (prRes.Status == PromptStatus.Cancel || prRes.StringResult == _sGlobalName_Exit));
        }


        /// <summary>
        /// Set default value to PromptDoubleOptions
        /// </summary>
        /// <param name="pdo"></param>
        /// <param name="val"></param>
        private static void setDefaultOptionDouble(PromptDoubleOptions pdo, double val)
        {
            // A NaN default is switched off rather than shown, so the prompt offers no default
            // value.
            if (pdo == null) return;
            if (Double.IsNaN(val))
                pdo.UseDefaultValue = false;
            else
            {
                pdo.UseDefaultValue = true;
                pdo.DefaultValue = val;
            }
        }

        #endregion

        #region Keyword GlobalName
        /// <summary>
        /// Global keyword names compared against StringResult throughout Execute. They stay fixed,
        /// while the local and display names come from the resources.
        /// </summary>
        private const string _sGlobalName_Exit = "Exit";
        private const string _sGlobalName_Surface = "Surface";
        private const string _sGlobalName_Start = "StartPoint";
        private const string _sGlobalName_Reset = "Reset";
        private const string _sGlobalName_End = "EndPoint";
        private const string _sGlobalName_Grade = "Grade";
        private const string _sGlobalName_Slope = "Slope";
        private const string _sGlobalName_Elevation = "Elevation";
        private const string _sGlobalName_Difference = "Difference";
        #endregion
    }
}
