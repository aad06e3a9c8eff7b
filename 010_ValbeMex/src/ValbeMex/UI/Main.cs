/*
 * Defines Civil 3D commands that edit feature-line points, plus an extension-application entry
 * point whose hooks are empty. The corridor command runs a prompt loop in which each prompt
 * object's result field holds the state of one step. The steps are a reference point, a corridor
 * or insert point checked through a point monitor and a corridor relation, and a grade or slope.
 * Keywords clear later results and re-prompt earlier steps, and the accepted value then shifts a
 * point on the corridor's feature line. The crossing command finds where selected feature lines
 * cross other feature lines of their site and inserts PI or elevation points there inside one
 * locked transaction, marking each with a glyph that is cleared when the view changes. A third
 * command hands its work to a grade manager, and the two interactive commands record attributes on
 * a waypoint object whose reached method runs in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Internal;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.Runtime;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.CS.AutoCAD.Graphics;
using Autodesk.CS.AutoCAD.Geometry;

using AeccSetFeatureElevCorridor.Domain;
using SolteLin.SetFeatureElevCorridor.UI;

namespace ValbeMex.UI
{
    using Properties = SolteLin.SetFeatureElevCorridor.Properties;

    public partial class Main:IExtensionApplication
    {
        /// <summary>
        /// The active document captured by the crossing command; Doc_ViewChanged uses it to detach
        /// itself from that document's ViewChanged event after the first view change.
        /// </summary>
        Document _doc;

        /// <summary>
        /// Load-time hook with no body; each command below creates the state it needs when it runs.
        /// </summary>
        public void Initialize()
        {
        }

        public void Terminate()
        {
        }
        /// <summary>
        /// Prints the elevations of p1 and p2 with the grade and slope between them, and returns
        /// one of the two through dGradeOrSlope as st chooses. Grade is AcGeom.Slope times 100 and
        /// slope is its reciprocal: a value of 0.05 gives grade 5.00 and slope 20.00, while a value
        /// of 0 gives grade 0.00 and an infinite slope, printed with the infinity text. The value
        /// handed back is the raw double, not the rounded text, and it becomes the default of the
        /// next grade or slope prompt.
        /// </summary>
        private void slopeMessage(Point3d p1,Point3d p2, Editor ed, ref double dGradeOrSlope, SlopeType st)
        {
            double slope = 1.0 / AcGeom.Slope(p1, p2);
            double grade = AcGeom.Slope(p1, p2) * 100;
            string gradeString;
            string slopeString;
            // Infinity and NaN are tested before formatting so neither is printed as a number;
            // "0.00" rounds to two decimals, so a grade of 3.456 prints as 3.46.
            if (Double.IsInfinity(grade))
            {
                gradeString = Properties.SFECResources.STR_MSG_INFINITY;
            }
            else if (Double.IsNaN(grade))
            {
                gradeString = Properties.SFECResources.STR_MSG_NAN;
            }
            else
            {
                gradeString = grade.ToString("0.00");
            }
            if (Double.IsInfinity(slope))
            {
                slopeString = Properties.SFECResources.STR_MSG_INFINITY;
            }
            else if (Double.IsNaN(slope))
            {
                slopeString = Properties.SFECResources.STR_MSG_NAN;
            }
            else
            {
                slopeString = slope.ToString("0.00");
            }
            string stratpoint_elev = p1.Z.ToString("0.00");
            string endpoint_elev = p2.Z.ToString("0.00");
            if (st == SlopeType.Grade)
            {
                dGradeOrSlope = grade;
            }
            else
            {
                dGradeOrSlope = slope;
            }
            // The message keeps a fixed order: start elevation, end elevation, grade followed by a
            // percent sign, then slope.
            string msg = Properties.SFECResources.STR_MSG_P1_ELEV + ' ' + stratpoint_elev + "  "
                + Properties.SFECResources.STR_MSG_P2_ELEV + ' ' + endpoint_elev + "  "
                + Properties.SFECResources.STR_MSG_GRADE + ' ' + gradeString + "%  "
                + Properties.SFECResources.STR_MSG_SLOPE + slopeString;
            ed.WriteMessage("\n>>" + msg + "\n");
        }
        /// <summary>
        /// Echoes a picked point's elevation with two decimals, so a Z of 104.567 prints as 104.57.
        /// </summary>
        private void pointElevMessage(Point3d pt, Editor ed)
        {
            string ptElevString = pt.Z.ToString("0.00");
            string msg = Properties.SFECResources.STR_MSG_POINT_ELEV + ' ' + ptElevString ;
            ed.WriteMessage("\n>>" + msg + "\n");
        }

        /// <summary>
        /// Interactive command that shifts a point of a corridor's feature line by the difference
        /// between its current elevation and the point AcGeom.Point_By_Slope computes from a
        /// reference point, a picked corridor point and the entered grade or slope.
        /// </summary>
        [CommandMethod("AeccSetFeatureElevCorridor")]
        public void cmd_AeccSetFeatureElevCorridor()
        {
            // The waypoint collects attributes about the choices made during the command; reached
            // is called in the finally block, so it runs on every exit path, including the early
            // returns inside the loop.
            AdpWaypoint agent = new AdpWaypoint("CIV3D.AeccSetFeatureElevCorridor");
            // LUPREC, the linear-units precision system variable, is saved before being set to 2
            // and is restored in the finally block. The temporary precision therefore applies only
            // while this command runs, even when it returns early or throws.
            object savedLuprec = AcadApplication.GetSystemVariable("LUPREC");
            try
            {
                AcadApplication.SetSystemVariable("LUPREC", 2);
                // corridor stays null until a corridor point has been accepted, and most loop
                // branches test it to tell whether point picking is over. corridorFromPoint is the
                // hand-off slot that MonitorPoints fills and the loop then moves into corridor.
                Corridor corridor = null;
                Corridor corridorFromPoint = null;
                // Holds the corridor selection dialog's result between MonitorPoints and the loop;
                // a cancelled dialog leaves it set with IsCanceled, and the next pass of the loop
                // then ends the command.
                CorridorSelector.ResultInfo corridorBySelector = null;
                Point3d pt3dFirst = new Point3d();
                PointCorridorRelation pt3dSecond = null;
                // The value finally used for the update: a grade of 5 entered at the prompt
                // becomes 0.05, and a slope of 20 becomes 1 / 20 = 0.05 as well.
                Double dSlope = 0;
                // bInsertMode records whether the last accepted corridor point came from the
                // Insert prompt. bAutoInsertMode is set by MonitorPoints when the user answers Yes
                // to the auto-insert question, and the two are combined before the update.
                bool bInsertMode = false;
                bool bAutoInsertMode = false;

                string sPriFirst = Properties.SFECResources.STR_PROMPT_FIRST_POINT;
                string sPriSecond = Properties.SFECResources.STR_PROMPT_SECOND_POINT;
                string sPriInsert = Properties.SFECResources.STR_PROMPT_INSERT;
                string sPriGrade = Properties.SFECResources.STR_PROMPT_GRADE;
                string sPriSlope = Properties.SFECResources.STR_PROMPT_SLOPE;

                Document doc = AcadApplication.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
            
                #region==================Multiple Options=======================

                // The first element of each keyword array is the name the loop compares
                // StringResult against and looks up in gotoNextStep; the other two are resource
                // strings. That first element has to match exactly, because the Exit checks and
                // the step dictionary both use plain string equality on it.
                string[] saKeyWordOptions = { "Exit", 
                                            Properties.SFECResources.STR_KEYWORD_EXIT,
                                            Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_EXIT };
                string[] saKeyOptFirst = { "ReferencePoint",
                                             Properties.SFECResources.STR_KEYWORD_REFERENCE_POINT,
                                             Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_REFERENCE_POINT };
                string[] saKeyOptGrade = { "Grade",
                                            Properties.SFECResources.STR_KEYWORD_GRADE,
                                            Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_GRADE};
                string[] saKeyOptSecond = { "CorridorPoint",
                                                 Properties.SFECResources.STR_KEYWORD_SECOND,
                                                 Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_SECOND };
                string[] saKeyOptSlope = { "Slope",
                                             Properties.SFECResources.STR_KEYWORD_SLOPE,
                                             Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_SLOPE };
                string[] saKeyOptInsert = { "Insert",
                                             Properties.SFECResources.STR_KEYWORD_INSERT,
                                             Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_INSERT };
                string[] saKeyOptYes = { "Yes",
                                             Properties.SFECResources.STR_KEYWORD_YES,
                                             Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_YES };
                string[] saKeyOptNo = { "No",
                                             Properties.SFECResources.STR_KEYWORD_NO,
                                             Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_NO };
                #region ============Generate Prompt=============

                // One prompt object per step, and its result field is that step's state: null
                // means the step has not run or was reset, while an OK or Keyword result drives
                // the branches of the loop. The keyword lists decide which steps each prompt can
                // jump to; the first-point prompt offers only Exit.
                PromptObject<PromptPointOptions, PromptPointResult> promptPointFirst = new PromptObject<PromptPointOptions, PromptPointResult>(
                    new PromptPointOptions("\n" + sPriFirst),
                    new List<string[]> {                      
                    saKeyWordOptions},
                    null);
                // The corridor-point and insert-point prompts are monitored: PromptPointOnCorridor
                // stores the object-snap pick in their PointCorridorRelation, and MonitorPoints
                // then checks it.
                MonitoredPromptPoint promptPointSecond = new MonitoredPromptPoint(
                    new PromptPointOptions("\n" + sPriSecond),
                    new List<string[]> { saKeyOptFirst, saKeyOptInsert,
                                          saKeyWordOptions },
                    null);
                // Yes/No question asked only when a picked corridor point needs a PI and the
                // command is not in insert mode; a Yes turns on bAutoInsertMode.
                PromptObject<PromptKeywordOptions, PromptResult> promptAutoInsert = new PromptObject<PromptKeywordOptions, PromptResult>(
                    new PromptKeywordOptions("\n" + Properties.SFECResources.STR_PROMPT_INSERT_SELECTION_MSG),
                    new List<string[]> { saKeyOptYes, saKeyOptNo},
                    null);

                promptAutoInsert.options.Keywords.Default = "Yes";
                // By design, AllowNone should be setup as false.
                promptAutoInsert.options.AllowNone = false;
                MonitoredPromptPoint promptPointInsert = new MonitoredPromptPoint(
                    new PromptPointOptions("\n" + sPriInsert),
                    new List<string[]> { saKeyOptFirst, saKeyOptSecond,
                                          saKeyWordOptions},
                    null);
                // The grade and slope prompts each offer the other's keyword, so the user can
                // switch between the two forms of input without repeating the point picks.
                PromptObject<PromptDoubleOptions, PromptDoubleResult> promptDoubleGrade = new PromptObject<PromptDoubleOptions, PromptDoubleResult>(
                    new PromptDoubleOptions("\n" + sPriGrade),
                    new List<string[]> { saKeyOptFirst, saKeyOptSecond, saKeyOptInsert, saKeyOptSlope,
                                          saKeyWordOptions},
                    null);
                PromptObject<PromptDoubleOptions, PromptDoubleResult> promptDoubleSlope = new PromptObject<PromptDoubleOptions, PromptDoubleResult>(
                    new PromptDoubleOptions("\n" + sPriSlope),
                    new List<string[]> { saKeyOptFirst, saKeyOptSecond, saKeyOptInsert, saKeyOptGrade,
                                          saKeyWordOptions},
                    null);
                
                #endregion; ============Generate Prompt=============

                #endregion; Multiple Options

                // bWhile ends the loop once a grade or slope has been accepted. bIsNextStepMoved
                // is reset on each pass and must be set by at least one branch or by gotoNextStep,
                // because a pass that changes nothing would repeat forever; the loop throws
                // instead.
                bool bWhile = true;
                bool bIsNextStepMoved = false;
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                ed.WriteMessage("\n");
                    // The first point is taken before the loop, so a cancel here returns before
                    // any loop state exists, while an Exit keyword at this prompt is handled at
                    // the top of the first pass.
                    promptPointFirst.result = ed.GetPoint(promptPointFirst.options);
                    if (promptPointFirst.result.Status == PromptStatus.Cancel)
                    {
                        return;
                    }
                // Each pass first checks every prompt result for a cancel or Exit, then advances
                // through whichever steps have fresh results. Steps can chain within one pass:
                // after the first-point branch prompts for the corridor point, the next branch
                // reads that result at once, MonitorPoints can set corridorFromPoint, and the
                // grade prompt can be answered and accepted before the pass ends.
                while(bWhile)
                {
                    bIsNextStepMoved = false;
                #region ==============Keywords==================
                //User may press exit to stop
                if (promptPointFirst.result != null &&
                    promptPointFirst.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                if (promptPointSecond.result != null &&
                    promptPointSecond.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                if (promptPointInsert.result != null &&
                    promptPointInsert.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                // A cancelled corridor selection dialog is not a prompt result, so it is tracked
                // through corridorBySelector, which MonitorPoints leaves set with IsCanceled true.
                if (corridorBySelector != null && corridorBySelector.IsCanceled)
                {
                    return;
                }
                if (promptDoubleGrade.result != null &&
                    promptDoubleGrade.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                if (promptDoubleSlope.result != null &&
                    promptDoubleSlope.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                // Cancelling the Yes/No auto-insert question also ends the command.
                if (promptAutoInsert.result != null &&
                    promptAutoInsert.result.Status == PromptStatus.Cancel)
                {
                    return;
                }
                // Exit arrives as a keyword result, not as a cancel, and is matched against the
                // first element of saKeyWordOptions.
                if (promptPointFirst.result != null &&
                    promptPointFirst.result.StringResult == "Exit")
                {
                    ed.WriteMessage("\n");
                    return;
                }
                if (promptPointSecond.result != null &&
                    promptPointSecond.result.StringResult == "Exit")
                {
                    ed.WriteMessage("\n");
                    return;
                }
                if (promptPointInsert.result != null &&
                    promptPointInsert.result.StringResult == "Exit")
                {
                    ed.WriteMessage("\n");
                    return;
                }
                if (promptDoubleGrade.result != null &&
                    promptDoubleGrade.result.StringResult == "Exit")
                {
                    ed.WriteMessage("\n");
                    return;
                }
                if (promptDoubleSlope.result != null &&
                    promptDoubleSlope.result.StringResult == "Exit")
                {
                    ed.WriteMessage("\n");
                    return;
                }
            
                // Runs when a first point is accepted and every later step is empty. That state
                // occurs after the initial pick, after the ReferencePoint keyword, and after
                // MonitorPoints rejects a corridor or insert point by nulling its result. In the
                // last case the same reference point is kept and the corridor-point prompt runs
                // again, whichever prompt produced the rejected point.
                if (promptPointFirst.result != null &&
                    promptPointFirst.result.Status == PromptStatus.OK &&
                    promptPointSecond.result == null &&
                    promptPointInsert.result == null &&
                    corridor == null &&
                    promptDoubleGrade.result == null &&
                    promptDoubleSlope.result == null)//first round into second round
                {
                    bIsNextStepMoved = true;
                    pt3dFirst = promptPointFirst.result.Value;
                    pointElevMessage(pt3dFirst, ed);
                    // Uses the reference point as the rubber-band base of the next pick and stores
                    // the outcome in promptPointSecond.result, which the next branch reads in this
                    // same pass.
                    promptPointSecond.PromptPointOnCorridor(pt3dFirst);
                }
                // Handles a picked corridor point while no corridor has been chosen. If
                // MonitorPoints nulls the result to ask again, pt3dSecond becomes null and no
                // elevation is printed.
                if (promptPointSecond.result != null &&
                    promptPointSecond.result.Status == PromptStatus.OK &&
                    corridor == null)//second round into third round
                {
                    bIsNextStepMoved = true;
                    bInsertMode = false;
                    MonitorPoints(ref promptPointSecond);
                    pt3dSecond = promptPointSecond.result == null ? null : promptPointSecond.pointCorridorRelation;
                    if (pt3dSecond != null)
                    {
                        pointElevMessage(pt3dSecond.PointForCalculate, ed);
                    }
                }
                // Same handling for a point picked through the Insert keyword; with bInsertMode
                // true, the default grade and the later update both use the insert point's
                // relation.
                if (promptPointInsert.result != null &&
                    promptPointInsert.result.Status == PromptStatus.OK &&
                    corridor == null)//insert mode
                {
                    bIsNextStepMoved = true;
                    bInsertMode = true;
                    MonitorPoints(ref promptPointInsert);
                    if (promptPointInsert.result != null)
                    {
                        pointElevMessage(promptPointInsert.pointCorridorRelation.PointForCalculate, ed);
                    }
                }
                #endregion; Keywords
                    #region ==============Option Input==================
                //if pick only one point, then to ask for second, maintain it
                if (corridorFromPoint != null &&
                        corridor == null)//number one, point picked and corrdor found, go to the next step
                    {
                    bIsNextStepMoved = true;
                    corridor = corridorFromPoint;
                    //assign null, for next search to refresh this state.
                    corridorFromPoint = null;
                    // The grade from the reference point to the picked point is printed and
                    // offered as the prompt's default; if pt3dSecond is null, the origin stands in
                    // as the second point.
                    double dGradeOrSlope = 0;
                        if (bInsertMode)
                        {
                            slopeMessage(pt3dFirst, promptPointInsert.pointCorridorRelation.PointForCalculate, ed, ref dGradeOrSlope, SlopeType.Grade);
                        }
                        else
                        {
                        slopeMessage(pt3dFirst, pt3dSecond == null ? new Point3d() :
                            pt3dSecond.PointForCalculate, ed, ref dGradeOrSlope, SlopeType.Grade);
                    }
                    // Stored in the grade options, so a later Grade keyword reuses this default,
                    // because Step.Grade prompts without recomputing it.
                    promptDoubleGrade.options.DefaultValue = dGradeOrSlope;
                    promptDoubleGrade.result = ed.GetDouble(promptDoubleGrade.options);
                    }
                // A numeric grade is a percentage, and dividing by 100 turns it into a fraction,
                // so 2.5 becomes 0.025. Either this branch or the slope branch ends the loop.
                if (promptDoubleGrade.result != null &&
                    promptDoubleGrade.result.Status == PromptStatus.OK &&
                    corridor != null)//number two, get option from keyword or doublegrade
                    {
                        dSlope = promptDoubleGrade.result.Value / 100;
                        bWhile = false;
                    }
                if (promptDoubleSlope.result != null &&
                    promptDoubleSlope.result.Status == PromptStatus.OK &&
                    corridor != null)//for that slope as input
                    {
                        // The slope is converted by its reciprocal to the same fraction as a
                        // grade: a slope of 40 gives 0.025, which matches a grade of 2.5.
                        dSlope = 1.0 / promptDoubleSlope.result.Value;
                        bWhile = false;
                    }

            #endregion; Option Input
                #region ==============Keywords final==================
                // Keyword results are routed last, after the numeric branches, so a keyword typed
                // at any prompt resets the affected steps and re-prompts through gotoNextStep.
                // Exit is not routed because the next pass ends the command on it. Each keyword
                // choice is also recorded on the waypoint.
                if (promptPointSecond.result != null &&
                promptPointSecond.result.Status == PromptStatus.Keyword)
                    {
                    agent.addAttribute("SecondPointStepKeyword", promptPointSecond.result.StringResult);
                    if (promptPointSecond.result.StringResult != "Exit")
                        {
                    gotoNextStep(promptPointSecond.result.StringResult);
                }
                }
                if (promptPointInsert.result != null &&
                promptPointInsert.result.Status == PromptStatus.Keyword)
                    {
                    agent.addAttribute("InsertPointStepKeyword", promptPointInsert.result.StringResult);
                    if (promptPointInsert.result.StringResult != "Exit")
                        {
                    gotoNextStep(promptPointInsert.result.StringResult);
                    }
                }
                if (promptDoubleGrade.result != null &&
                    promptDoubleGrade.result.Status == PromptStatus.Keyword)
                    {
                    agent.addAttribute("InputGradeStepKeyword", promptDoubleGrade.result.StringResult);
                    if (promptDoubleGrade.result.StringResult != "Exit")
                        {
                            gotoNextStep(promptDoubleGrade.result.StringResult);
                        }
                    }
                if (promptDoubleSlope.result != null &&
                    promptDoubleSlope.result.Status == PromptStatus.Keyword)
                    {
                    agent.addAttribute("InputSlopeStepKeyword", promptDoubleSlope.result.StringResult);
                    if (promptDoubleSlope.result.StringResult != "Exit")
                        {
                            gotoNextStep(promptDoubleSlope.result.StringResult);
                        }
                    }
                #endregion; Keywords final
                // The break has to come before the progress check. When gotoNextStep prompted for
                // a grade or slope in an earlier pass, the pass that accepts the value sets no
                // progress flag and would otherwise throw.
                if (bWhile == false) break;

                if (bIsNextStepMoved == false)
                {
                    // Reached only when a pass neither advanced nor accepted anything; the outer
                    // catch shows this in an alert dialog, and the finally block still restores
                    // LUPREC.
                    throw new System.Exception("Infinite loop detected! Terminate.");
                }
            }
                #region ==============feature line update==================
                // Caption of the warning box shown when no corridor feature line is found.
                string sTitle = "Autodesk Civil 3D";
                string sInfo = string.Empty;

            // The feature-line lookups below fill the flItem members read later (pCorridorItem,
            // pCorridorFeatureLineItem, pInsertPoint, pBasePoint), and the update reads them only
            // after those lookups have succeeded.
            FeatureLineItem flItem = new FeatureLineItem();
            bool bTarget = false;
            bool bFLok = false;
            agent.addAttribute("IsInsertOptionSelected", bInsertMode);
            if (bInsertMode)
                {
                // In insert mode the corridor point came from the insert prompt, so pt3dSecond is
                // replaced by that relation before any lookup.
                pt3dSecond = promptPointInsert.pointCorridorRelation;
            }
            // If previous step, AUTO INSERT mode set "bAutoInsertMode" to "True"
            // If it is TRUE, "bInsertMode" should be set as "True" property.
            bInsertMode = bInsertMode | bAutoInsertMode;

            // Stops with a command-line message when no base feature line is found for the picked
            // point; nothing has been modified at that stage.
            bTarget = flItem.GetFeatureLine(pt3dSecond);

            if (!bTarget)
            {
                ed.WriteMessage("\n" + Properties.SFECResources.STR_ERROR_MSG_BASE_FEATURE_LINE_NOT_FOUND);
                return;
            }

            if (bInsertMode)
            {
                bFLok = flItem.GetCorridorFeatureLine(pt3dSecond, bInsertMode);
                }
                else
                {
                bFLok = flItem.GetCorridorFeatureLine(pt3dSecond, false);
                }

            // C# evaluates && before ||, so this warns whenever no corridor feature line was
            // found, and also when the lookup failed and no corridor was found.
            if (!bFLok && flItem.pCorridorItem.pCorridor == null
                        || flItem.pCorridorFeatureLineItem.pCorridorFeatureLine == null)
            {
                sInfo = Properties.SFECResources.STR_MSG_NO_CORRIDOR_FEATURE_LINE_FOUND;
                MessageBox.Show(sInfo, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Point3d pointAdjusted3d;
            // Insert mode updates two feature lines. First, dif is the Z of the Point_By_Slope
            // target at the picked point minus the corridor feature line's current elevation
            // there, and it is applied at the insert point's XY with that feature line point's own
            // Z. Then the other sub-corridor feature line is looked up, and its base point is
            // shifted by the difference between a target computed at that base point and the base
            // point's Z.
            if (bInsertMode)
            {
                pointAdjusted3d =
                    AcGeom.Point_By_Slope(pt3dFirst, pt3dSecond.PointForCalculate, dSlope);
                Point3d oldPoint = flItem.GetPointOnFeatureLine(flItem.pInsertPoint);
                double oldInsertPointElevation =
                    flItem.GetElevationOnCorridorFeatureLine(pt3dSecond.PointForCalculate);
                // For example, a target Z of 105.20 against a current elevation of 104.70 gives
                // dif = 0.50; this difference is passed on rather than the target Z itself.
                double dif = pointAdjusted3d.Z - oldInsertPointElevation;
                Point3d p4d = new Point3d(flItem.pInsertPoint.X,
                                            flItem.pInsertPoint.Y,
                                            oldPoint.Z);
                flItem.UpdateFeatureLinePoint(p4d, dif, bInsertMode, true, false);

                //Insert into another sub-corridor feature line
                flItem.GetCorridorFeatureLine(pt3dSecond, false);
                pointAdjusted3d =
                    AcGeom.Point_By_Slope(pt3dFirst, flItem.pCorridorFeatureLineItem.pBasePoint, dSlope);
                dif = pointAdjusted3d.Z - flItem.pCorridorFeatureLineItem.pBasePoint.Z;
                flItem.UpdateFeatureLinePoint(flItem.pBasePoint, dif, false, true, true);
                }
                else
                {
                // Outside insert mode only the base point is updated, by the difference between
                // the target elevation and the picked point's own Z.
                pointAdjusted3d =
                    AcGeom.Point_By_Slope(pt3dFirst, pt3dSecond.PointForCalculate, dSlope);
                double dif = pointAdjusted3d.Z - pt3dSecond.PointForCalculate.Z;
                flItem.UpdateFeatureLinePoint(flItem.pBasePoint, dif, bInsertMode, true, true);
            }
            // Recorded only when the update path runs to its end; each early return above skips
            // it.
            agent.addAttribute("IsOperationSucceeded", true);
            #endregion; feature line update

                // Local function, so it reads and writes the command's locals directly, including
                // corridorFromPoint, bAutoInsertMode, corridorBySelector and the prompt results.
                // It rejects a pick by setting promptPoint.result to null, which the loop answers
                // by prompting again. It accepts a pick by narrowing the relation to one corridor
                // and setting corridorFromPoint.
                void MonitorPoints(ref MonitoredPromptPoint promptPoint)
                {
                    // PromptPointOnCorridor leaves PickInfo null when the pick had no object snap;
                    // such a pick is rejected, and so is a pick whose snapped objects include no
                    // corridor.
                    if (promptPoint.pointCorridorRelation.PickInfo == null || !promptPoint.pointCorridorRelation.PickInfo.IsCorridorInPickObjects())
                    {
                        ed.WriteMessage("\n" + Properties.SFECResources.STR_PROMPT_NOT_CORRIDOR_POINT_SELECT_AGAIN);
                        promptPoint.result = null;
                        return;
                    }
                    agent.addAttribute("NumberOfNoneFeatureLineCorridorSelected", promptPoint.pointCorridorRelation.NoneFeatureLineBasedCorridorCount);

                    // Rejects a point that no feature-line-based corridor contains, after
                    // recording how many other corridors were hit.
                    if (promptPoint.pointCorridorRelation.IsNoCorridorContainThisPoint())
                    {
                        ed.WriteMessage("\n" + Properties.SFECResources.STR_PROMPT_NO_FEATURE_LINE_BASED_CORRIDOR_SELECT_AGAIN);
                        promptPoint.result = null;
                        return;
                    }

                    // When overlapping corridors contain the point, the user first picks one in
                    // the drawing. If that picks nothing, a dialog lists the corridors, and its
                    // picking option returns the user to the drawing until a corridor is chosen,
                    // the dialog is cancelled, or PickInDwg sets bPickToBack.
                    if (promptPoint.pointCorridorRelation.IsMultiCorridorsContainThisPoint())
                    {
                        agent.addAttribute("IsPointOnOverlappedCorridors", true);
                        ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_CORRIDOR_SELECTION_NEEDED);

                        bool bPickToBack = false;
                        ObjectId idPicked = CorridorSelector.PickInDwg(ref promptPoint, ref bPickToBack);
                        // With bPickToBack set the function returns before corridorFromPoint is
                        // assigned, so this call hands no corridor to the loop.
                        if (bPickToBack)
                        {
                            return;
                        }
                        //Got one corridor already
                        if (idPicked != ObjectId.Null)
                        {
                            promptPoint.pointCorridorRelation.RemoveOtherCorridors(idPicked);
                            return;
                        }
                        else
                        {
                            // A new dialog is built on each round with the last picked id and is
                            // closed right after ShowModalDialog returns. Its Result is kept in
                            // the command-level corridorBySelector, so a cancel can end the
                            // command at the top of the loop.
                            do
                            {
                                //Go to ui selection
                                CorridorSelector corridorSelector = new CorridorSelector(promptPoint.pointCorridorRelation.GetCorridorInfos(), idPicked);
                                DialogResult dialogResultByCorridorSelector = Autodesk.AutoCAD.ApplicationServices.
                                                                Application.ShowModalDialog(corridorSelector);
                                corridorBySelector = corridorSelector.Result;
                                corridorSelector.Close();

                                // A cancel nulls the pick and leaves corridorBySelector set with
                                // IsCanceled, which the loop's cancel check turns into an exit.
                                if (corridorBySelector.IsCanceled)
                                {
                                    promptPoint.result = null;
                                    return;
                                }
                                if (corridorBySelector.IsPicking)
                                    idPicked = CorridorSelector.PickInDwg(ref promptPoint, ref bPickToBack);
                                if (bPickToBack)
                                {
                                    return;
                                }
                            } while (corridorBySelector.IsPicking);

                    // Reached when the dialog closes with neither a cancel nor a picking request.
                    // corridorBySelector is cleared afterward so a later pass does not read it as
                    // a pending cancel.
                    promptPoint.pointCorridorRelation.RemoveOtherCorridors(corridorBySelector.SelectObjecId);
                    corridorBySelector = null;
                }
                    }

                    // corridorFromPoint is set before the PI question so that a No can clear it
                    // again. bAutoInsertMode is reset on every accepted pick, so a Yes given for
                    // an earlier pick does not carry over.
                    corridorFromPoint = promptPoint.pointCorridorRelation.Corridor;
                    bool bIsPINeeded = promptPoint.pointCorridorRelation.IsPINeeded();
                    agent.addAttribute("IsNoPiPointSelected", bIsPINeeded);
                    bAutoInsertMode = false;
                    // The auto-insert question is asked only outside insert mode and only when
                    // IsPINeeded is true. An OK Yes keeps the corridor and sets bAutoInsertMode.
                    // Any other result drops the corridor and nulls the pick so the point is asked
                    // for again, and a cancel additionally ends the command at the top of the next
                    // pass.
                    if (bInsertMode == false)
                    {

                        if (bIsPINeeded)
                            {
                            promptAutoInsert.result = ed.GetKeywords(promptAutoInsert.options);
                            if (promptAutoInsert.result != null
                                && promptAutoInsert.result.Status == PromptStatus.OK
                                && promptAutoInsert.result.StringResult == "Yes")
                            {
                                bAutoInsertMode = true;
                    }
                            else
                            {
                                corridorFromPoint = null;
                                promptPoint.result = null;
                }
                }
                    }
                }

                // Handles a keyword typed at the corridor-point, insert, grade or slope prompt,
                // using the first element of the keyword arrays as the dictionary key. A name that
                // is not in the dictionary makes the indexer throw KeyNotFoundException, which the
                // outer catch shows. Each case clears the results of the steps it restarts,
                // because the loop treats non-null results as finished steps, then prompts again
                // and marks progress.
                void gotoNextStep(string option)
                {
                    Dictionary<string, Step> saKeyStepOptions = new Dictionary<string, Step>()
                                                                        { {"ReferencePoint", Step.First},
                                                                            {"CorridorPoint", Step.Second},
                                                                            {"Insert", Step.Insert},
                                                                            {"Grade", Step.Grade},
                                                                            {"Slope", Step.Slope}};
                    switch (saKeyStepOptions[option])
                    {
                        // ReferencePoint discards everything and asks for the first point again.
                        // The next pass then finds only that result set and runs the
                        // corridor-point prompt.
                        case Step.First:
                            promptPointSecond.result = null;
                            promptPointInsert.result = null;
                            corridorBySelector = null;
                            corridor = null;
                            promptDoubleGrade.result = null;
                            promptDoubleSlope.result = null;
                            promptPointFirst.result = ed.GetPoint(promptPointFirst.options);
                            break;
                        // CorridorPoint keeps the reference point and prompts for a new corridor
                        // point at once; the corridor-point branch handles the new result on the
                        // next pass.
                        case Step.Second:
                            promptPointSecond.result = null;
                            promptPointInsert.result = null;
                            corridorBySelector = null;
                            corridor = null;
                            promptDoubleGrade.result = null;
                            promptDoubleSlope.result = null;
                            promptPointSecond.PromptPointOnCorridor(pt3dFirst);
                            break;
                        // Insert clears the same steps except the insert result, which the prompt
                        // below overwrites, and measures the new pick from the same reference
                        // point.
                        case Step.Insert:
                            promptPointSecond.result = null;
                            corridorBySelector = null;
                            corridor = null;
                            promptDoubleGrade.result = null;
                            promptDoubleSlope.result = null;
                            promptPointInsert.PromptPointOnCorridor(pt3dFirst);
                            break;
                        // Grade keeps the picks and the corridor, clears any slope result and
                        // prompts again, reusing the default last stored in the grade options.
                        case Step.Grade:
                            promptDoubleSlope.result = null;
                            promptDoubleGrade.result = ed.GetDouble(promptDoubleGrade.options);
                            break;
                        // Slope recomputes its default each time, from the reference point to
                        // whichever point the current mode uses. It clears any grade result so
                        // that only one of the two numeric branches can fire.
                        case Step.Slope:
                            promptDoubleGrade.result = null;
                            // slopeMessage fills this with the slope (run over rise), because
                            // SlopeType.Slope is passed.
                            Double dDefaultSlope = 0;
                                if (bInsertMode)
                                {
                                    slopeMessage(pt3dFirst, promptPointInsert.pointCorridorRelation.PointForCalculate, ed, ref dDefaultSlope, SlopeType.Slope);
                                }
                                else
                                {
                                slopeMessage(pt3dFirst, pt3dSecond == null ? new Point3d() : pt3dSecond.PointForCalculate, ed, ref dDefaultSlope, SlopeType.Slope);
                            }
                            promptDoubleSlope.options.DefaultValue = dDefaultSlope;
                            promptDoubleSlope.result = ed.GetDouble(promptDoubleSlope.options);
                            break;
                        default:
                            throw new System.Exception("Not defined enum found.");
                    }
                    // Set after every case, so passes driven by keywords pass the loop's progress
                    // check.
                    bIsNextStepMoved = true;
                }
        }
            catch (PointCorridorRelation.Exception e)
        {
                // Errors raised by the corridor-relation code are reported as a plain command-line
                // message; any other exception, including the progress-check exception, gets a
                // full alert dialog.
                Document currentDoc = AcadApplication.DocumentManager.MdiActiveDocument;
                Editor ed = currentDoc.Editor;
                ed.WriteMessage("\n" + e.Message);
            }
            catch (System.Exception e)
            {
                acApp.ShowAlertDialog(e.ToString());
            }
            finally
            {
                agent.reached();
                AcadApplication.SetSystemVariable("LUPREC", savedLuprec);
            }
        }

        /// <summary>
        /// Session-context command that hands all of its work to SetFeatureGradeMgr.Execute.
        /// </summary>
        [CommandMethod("AeccSetMultiFeatureGrade", CommandFlags.Session)]
        public void Command_ValbeMex()
        {
            ValbeMex.Managers.SetFeatureGradeMgr setFeatureGradeMgr = new Managers.SetFeatureGradeMgr();
            setFeatureGradeMgr.Execute();
        }
        /// <summary>
        /// Inserts PI or elevation points where selected feature lines cross other feature lines of
        /// the same site. The command runs in the session context, so it takes an explicit document
        /// lock around its transaction before it writes to feature lines.
        /// </summary>
        [CommandMethod("AeccFeatureLineCrossing", CommandFlags.Session)]
        public void cmd_AeccFeatureLineCrossing()
        {
            AdpWaypoint agent = new AdpWaypoint("CIV3D.AeccFeatureLineCrossing");
            try
            {
                _doc = acApp.DocumentManager.MdiActiveDocument;
                // Subscribed before any glyph is drawn; Doc_ViewChanged clears the glyphs on the
                // next view change and then unsubscribes itself.
                _doc.ViewChanged += new EventHandler(Doc_ViewChanged);

                Editor ed = _doc.Editor;

                // Initial a keywork object and define keyword
                string info = Properties.SFECResources.STR_PROMPT_FLCROSSING_INSERT;
                PromptKeywordOptions pKeyOpts = new PromptKeywordOptions("\n" + info);

                // Global keyword names that are compared against StringResult throughout the
                // command; PI is the default choice.
                string sPI = "PI";
                string sElevPoint = "ElevationPoint";

                List<string[]> saKeyOptions = new List<string[]>();
                saKeyOptions.Add(new string[] { sElevPoint,
                                                Properties.SFECResources.STR_KEYWORD_ELEVATIONPOINT,
                                                Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_ELEVATIONPOINT});
                saKeyOptions.Add(new string[] { sPI,
                                                Properties.SFECResources.STR_KEYWORD_PI,
                                                Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_PI});
                // Each array supplies the global name, the local name and the display name to
                // Keywords.Add, in that order.
                foreach (string[] keyOption in saKeyOptions)
                {
                    pKeyOpts.Keywords.Add(keyOption[0], keyOption[1], keyOption[2]);
                }
                pKeyOpts.Keywords.Default = sPI;
                pKeyOpts.AllowNone = false;
                PromptResult pKeyRes = ed.GetKeywords(pKeyOpts);

                // If action is cancalled, exit current command
                if (pKeyRes.Status == PromptStatus.Cancel)
                {
                    agent.reached();
                    return;
                }
                agent.addAttribute("IsPIOptionSelected", pKeyRes.StringResult == sPI);
                // Get acitive document and start a transaction
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                using (DocumentLock docLock = _doc.LockDocument())
                using (Transaction ts = db.TransactionManager.StartTransaction())
                {
                    // Select feature lines that need to crossing
                    // Object collection variable 
                    PromptSelectionResult pSelRes = ed.SelectImplied();

                    // collection of feature lines
                    ObjectIdCollection idCol = new ObjectIdCollection();

                    // Pickfirst objects are used when present, keeping only those whose DXF class
                    // name is the feature-line name. If none qualify, the user is prompted with a
                    // selection filter on the same name.
                    if (pSelRes.Status == PromptStatus.OK && pSelRes.Value.Count > 0)
                    {
                        ObjectId[] objId = pSelRes.Value.GetObjectIds();

                        foreach (ObjectId oId in objId)
                        {
                            // Get selected feature lines
                            Autodesk.AutoCAD.DatabaseServices.Entity oE = (Autodesk.AutoCAD.DatabaseServices.Entity)oId.GetObject(OpenMode.ForRead);
                            ObjectId id = oE.ObjectId;

                            // Check if selected objcet is feature line
                            if (id.ObjectClass.DxfName.Equals("AECC_FEATURE_LINE"))
                            {
                                idCol.Add(oId);
                            }
                        }
                    }

                    if (idCol.Count > 0)
                    {
                        agent.addAttribute("PreselectedFLCount", idCol.Count);
                    }
                    else
                    {
                        PromptSelectionOptions psOptions = new PromptSelectionOptions();
                        psOptions.MessageForAdding = Properties.SFECResources.STR_PROMPT_SELECT_OBJECTS;
                        // DxfCode.Start filters on entity type, so the selection prompt accepts
                        // only feature lines.
                        TypedValue[] filterlist = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "AECC_FEATURE_LINE") };
                        SelectionFilter filter = new SelectionFilter(filterlist);

                        pSelRes = ed.GetSelection(psOptions, filter);

                        if (pSelRes.Status == PromptStatus.OK)
                        {
                            ObjectId[] objId = pSelRes.Value.GetObjectIds();

                            foreach (ObjectId oId in objId)
                            {
                                idCol.Add(oId);
                            }
                        }
                        agent.addAttribute("PickselectedFLCount", idCol.Count);
                    }
                    // Get total crossing points then compare with missing points
                    int count = 0;
                    // count totals successful insertions across all lines. iWithoutSiteCount and
                    // iSameSiteCount count lines skipped because they have no site or are the only
                    // feature line in their site; together they choose the message shown when
                    // nothing is inserted.
                    int iSameSiteCount = 0;
                    int iWithoutSiteCount = 0;
                    bool bAllInserted = true;

                    foreach (ObjectId id in idCol)
                    {
                        // Opened for write because InsertPIorEPPoint and DeleteAdjacentPIorEPPoint
                        // modify it through this same object.
                        Autodesk.Civil.DatabaseServices.FeatureLine oFeatureLine = (Autodesk.Civil.DatabaseServices.FeatureLine)id.GetObject(OpenMode.ForWrite);
                        // The feature line doesn't have site.
                        if (oFeatureLine.SiteId.IsNull)
                        {
                            iWithoutSiteCount++;
                            continue;
                        }
                        //If there is only one feature line in the site.
                        Site oSite = ts.GetObject(oFeatureLine.SiteId, OpenMode.ForRead) as Site;
                        if (oSite == null)
                        {
                            continue;
                        }
                        // Crossings are searched only among the feature lines of the selected
                        // line's own site.
                        ObjectIdCollection idFlCol = oSite.GetFeatureLineIds();
                        if (idFlCol.Count == 1)
                        {
                            iSameSiteCount++;
                            continue;
                        }

                        // key: ObjectID, value: Point3dCollection
                        Dictionary<ObjectId, Point3dCollection> linkp3DCol = new Dictionary<ObjectId, Point3dCollection>();

                        // Get all crossing points from FLs
                        foreach (ObjectId idFl in idFlCol)
                        {
                            // Every other feature line of the site is intersected with the
                            // selected one, whether or not it was selected. OnBothOperands keeps
                            // only points on the actual extent of both curves, not on their
                            // extensions.
                            Autodesk.Civil.DatabaseServices.FeatureLine oFl = idFl.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine;
                            if (oFl == oFeatureLine)
                            {
                                continue;
                            }

                            Point3dCollection p3dCol = new Point3dCollection();
                            oFeatureLine.IntersectWith(oFl, Intersect.OnBothOperands, p3dCol, System.IntPtr.Zero, System.IntPtr.Zero);

                            // Removes exact duplicates in place. The inner loop runs from the end
                            // down to n + 1, so RemoveAt never shifts an index that is still to be
                            // checked; for [A, B, A, A], n = 0 removes indexes 3 and 2 and leaves
                            // [A, B].
                            for (int n = 0; n < p3dCol.Count; n++)
                            {
                                for (int z = p3dCol.Count - 1; z > n; z--)
                                {
                                    if (p3dCol[n] == p3dCol[z])
                                    {
                                        p3dCol.RemoveAt(z);//If there are duplicate 3Dpoints, delete them
                                    }
                                }
                            }

                            // Only partner lines that actually cross are kept, keyed by their id.
                            if (p3dCol.Count > 0)
                            {
                                linkp3DCol.Add(idFl, p3dCol);
                            }
                        }

                        // Each crossing point is applied to both lines of the pair: nearby
                        // existing vertices are removed first, then the new point is inserted.
                        foreach (ObjectId keyId in linkp3DCol.Keys)
                        {
                            Autodesk.Civil.DatabaseServices.FeatureLine oFl = keyId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine;

                            foreach (Point3d p3d in linkp3DCol[keyId])
                            {
                                if (pKeyRes.StringResult == sPI)
                                {
                                    DeleteAdjacentPIorEPPoint(ref oFeatureLine, p3d, linkp3DCol[keyId], 0.001);
                                    // bAllInserted turns false when any insert is refused or
                                    // fails; the report then says that the points already
                                    // exist.
                                    bAllInserted &= InsertPIorEPPoint(ref oFeatureLine, p3d, ref count, true);

                                    DeleteAdjacentPIorEPPoint(ref oFl, p3d, linkp3DCol[keyId], 0.001);
                                    bAllInserted &= InsertPIorEPPoint(ref oFl, p3d, ref count, true);
                                }
                                else if (pKeyRes.StringResult == sElevPoint)
                                {
                                    //If there are already nerighbouring PI point and elevation point, delete them
                                    DeleteAdjacentPIorEPPoint(ref oFeatureLine, p3d, linkp3DCol[keyId], 0.001);
                                    bAllInserted &= InsertPIorEPPoint(ref oFeatureLine, p3d, ref count, false);

                                    //If there are already nerighbouring PI point and elevation point, delete them
                                    DeleteAdjacentPIorEPPoint(ref oFl, p3d, linkp3DCol[keyId], 0.001);
                                    bAllInserted &= InsertPIorEPPoint(ref oFl, p3d, ref count, false);
                                }
                            }
                        }
                    }

                    ts.Commit();

                    // The message is singular or plural by count: exactly one insertion uses the
                    // single display name, and two or more use the plural text.
                    if (count > 0)
                    {
                        if (pKeyRes.StringResult == sPI)
                        {
                            if (count == 1)
                            {
                                ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_INSERTED + ' ' + count + ' ' + Properties.SFECResources.STR_KEYWORD_DISPLAY_NAME_PI + '\n');
                            }
                            else
                            {
                                ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_INSERTED + ' ' + count + ' ' + Properties.SFECResources.STR_MSG_PIS + '\n');
                            }
                            
                        }
                        else if (pKeyRes.StringResult == sElevPoint)
                        {
                            if (count == 1)
                            {
                                ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_INSERTED + ' ' + count + ' ' + Properties.SFECResources.STR_MSG_ELEVATION_POINT + '\n');
                            }
                            else
                            {
                                ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_INSERTED + ' ' + count + ' ' + Properties.SFECResources.STR_MSG_ELEVATION_POINTS + '\n');
                            }

                        }
                    }
                    else if (idCol.Count > 0)
                    {
                        // With nothing inserted, a selection made up only of lines that have no
                        // site or are alone in their site gets the cannot-insert message.
                        // Otherwise a refused insert gets the already-exist message, and any other
                        // case falls back to cannot-insert.
                        if ((iWithoutSiteCount == idCol.Count) || (iSameSiteCount == idCol.Count) || (iSameSiteCount + iWithoutSiteCount == idCol.Count))
                        {
                            ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_CANNOT_INSERT + '\n');
                        }
                        else if (!bAllInserted)
                        {
                            ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG__POINTS_ALREADY_EXIST + '\n');
                        }
                        else
                        {
                            ed.WriteMessage("\n" + Properties.SFECResources.STR_MSG_CANNOT_INSERT + '\n');
                        }


                    }
                    agent.addAttribute("CountOfInsertedPoints", count);
                }
                return;
            }
            catch (System.Exception expe)
            {
                // Show message box when catch exception
                acApp.ShowAlertDialog(expe.ToString());
                return;
            }
            finally
            {
                agent.reached();
            }
        }

        /// <summary>
        /// Detaches from the document stored in _doc after clearing, so glyphs drawn during one run
        /// last only until the first view change that follows it.
        /// </summary>
        void Doc_ViewChanged(object sender, EventArgs e)
        {
            // Remove glyphs when the view point has changed
            TransientGraphics.Clear();
            if (_doc != null)
                {
                _doc.ViewChanged -= Doc_ViewChanged;
            }
        }

        /// <summary>
        /// Adds one PI (bPI true) or elevation point to fl at p3d, increments iCount and draws a
        /// yellow X glyph there. It returns false without changing fl when p3d already is a PI or
        /// elevation point of fl, or when a PI would fall on either end of the line. An exception
        /// is shown in an alert dialog and also makes it return false.
        /// </summary>
        private bool InsertPIorEPPoint(ref Autodesk.Civil.DatabaseServices.FeatureLine fl, Point3d p3d, ref int iCount, bool bPI = true)
        {
            bool bRe = true;
            try
            {
                Point3dCollection controlPtCol = fl.GetPoints(FeatureLinePointType.AllPoints);
                Point3dCollection piPtCol = fl.GetPoints(FeatureLinePointType.PIPoint);
                Point3dCollection elevPtCol = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                if (piPtCol.Contains(p3d) || elevPtCol.Contains(p3d))
                {
                    //if point has existed on the featureline
                    return false;
                }

                if (bPI == true)
                {
                    // The crossing is projected onto fl along the Z axis, and its curve parameter
                    // is compared with the start and end parameters within 0.00001; no PI is
                    // inserted at either end.
                    Point3d pointClosed = fl.GetClosestPointTo(p3d, Vector3d.ZAxis, false);
                    double dStart = fl.GetParameterAtPoint(fl.StartPoint);
                    double dEnd = fl.GetParameterAtPoint(fl.EndPoint);
                    double dCur = fl.GetParameterAtPoint(pointClosed);
                    double tolerance = 0.00001;
                    if (PointCorridorRelation.FuzzyEqual(dCur, dStart, tolerance)
                        || PointCorridorRelation.FuzzyEqual(dCur, dEnd, tolerance))
                    {
                        return false;
                    }
                    Point3d p3dPrevious = new Point3d();
                    Point3d p3dNext = new Point3d();
                    bool bWhileBreak = false;
                    // Finds the segment that holds the projected point by checking that the point
                    // lies between consecutive vertices in both X and Y, where each product of
                    // differences is zero or negative. A later matching segment replaces an
                    // earlier one, except that the first matching arc segment (non-zero bulge)
                    // stops the search.
                    for (int n = 0; n < controlPtCol.Count - 1; n++)
                    {
                        if ((controlPtCol[n].X - pointClosed.X) * (controlPtCol[n + 1].X - pointClosed.X) <= 0)
                        {
                            if ((controlPtCol[n].Y - pointClosed.Y) * (controlPtCol[n + 1].Y - pointClosed.Y) <= 0)
                            {
                                p3dPrevious = controlPtCol[n];
                                p3dNext = controlPtCol[n + 1];
                                if (fl.GetBulge(n) != 0)
                                {
                                    bWhileBreak = true;
                                    break;
                                }
                            }
                        }
                    }
                    // On an arc segment the PI is inserted at p3d directly.
                    if (bWhileBreak)//The closed point belongs to the arc
                    {
                        fl.InsertPIPoint(p3d);
                    }
                    else//The closed point belongs to the line
                    {
                        // On a straight segment the PI is first inserted at the elevation
                        // interpolated by distance between the segment's ends, then set to p3d.Z.
                        // For ends at Z 100 and 102, with the projected point 3 from the first end
                        // and 1 from the second, the rate is 3 / 4 = 0.75 and the inserted Z is
                        // 100 + 2 × 0.75 = 101.5.
                        double newZ = p3d.Z;
                        double dDistPre = p3dPrevious.DistanceTo(pointClosed);
                        double dDistNext = p3dNext.DistanceTo(pointClosed);
                        double dDistRate = dDistPre / (dDistPre + dDistNext);
                        double dPreZ = p3dPrevious.Z;
                        double dNextZ = p3dNext.Z;
                        Point3d sourceP = new Point3d(p3d.X, p3d.Y, dPreZ + (dNextZ - dPreZ) * dDistRate);
                        fl.InsertPIPoint(sourceP);

                        //Set elevation as p3d.Z
                        Point3dCollection newControlPtCol = fl.GetPoints(FeatureLinePointType.AllPoints);
                        // The new vertex is found by an exact match on the interpolated point; if
                        // none matches, IndexOf returns -1 and the vertex keeps the interpolated
                        // elevation.
                        int iIndex = newControlPtCol.IndexOf(sourceP);
                        if (iIndex >= 0)
                        {
                            fl.SetPointElevation(iIndex, newZ);
                        }
                    }
                }
                else
                {
                    // Elevation points are inserted at p3d without the end and segment checks used
                    // for PIs.
                    fl.InsertElevationPoint(p3d);
                }
                iCount++;

                // Adding glyph
                TransientGraphics.GlyphProps GlyphXYellow = new TransientGraphics.GlyphProps(TransientGraphics.GlyphShape.X,
                                                                                                   0.25,
                                                                                                   Color.Yellow,
                                                                                                   LineWeight.LineWeight053);
                TransientGraphics.DrawGlyph(p3d, GlyphXYellow);
            }
            catch (System.Exception e)
            {
                acApp.ShowAlertDialog(e.ToString());
                bRe = false;
            }
            return bRe;
        }

        /// <summary>
        /// Removes existing PI and elevation points of fl that lie within tolerance (0.001 here) of
        /// the crossing p3d, unless they are themselves one of the crossings in p3dColIntersected.
        /// Nothing is removed when p3d already is a PI or elevation point. Errors are shown in an
        /// alert dialog and not rethrown, so the insert that follows still runs.
        /// </summary>
        private void DeleteAdjacentPIorEPPoint(ref Autodesk.Civil.DatabaseServices.FeatureLine fl, Point3d p3d, Point3dCollection p3dColIntersected, double tolerance = 0.001)
        {
            try
            {
                Point3dCollection controlPoints = fl.GetPoints(FeatureLinePointType.AllPoints);
                Point3dCollection piPtCol = fl.GetPoints(FeatureLinePointType.PIPoint);
                Point3dCollection elevPtCol = fl.GetPoints(FeatureLinePointType.ElevationPoint);

                //if point has existed on the featureline
                if (piPtCol.Contains(p3d) || elevPtCol.Contains(p3d))
                {
                    return;
                }
                // A control point is deleted only if it is not an exact crossing, lies within
                // tolerance of p3d, and is not within 0.0001 of any crossing. A point 0.0005 from
                // p3d and far from every other crossing is removed, while one 0.002 away is kept.
                // The point lists are read once before the loop, so the deletions do not change
                // what is iterated.
                foreach (Point3d controlPt in controlPoints)
                {
                    if ((p3dColIntersected.Contains(controlPt)) == false)
                    {
                        if ((controlPt.DistanceTo(p3d) <= tolerance) && (IsOneofIntersectsbyTolerance(p3dColIntersected, controlPt, 0.0001) == false))
                        {
                            // A vertex can be deleted as a PI, as an elevation point or as both,
                            // depending on which of the lists read above contain it.
                            if (piPtCol.Contains(controlPt))
                            {
                                fl.DeletePIPoint(controlPt);
                            }
                            if (elevPtCol.Contains(controlPt))
                            {
                                fl.DeleteElevationPoint(controlPt);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                acApp.ShowAlertDialog(e.ToString());
            }
        }

        /// <summary>
        /// Linear scan with a strict less-than: a point exactly tolerance away does not count, and
        /// an empty collection returns false.
        /// </summary>
        private static bool IsOneofIntersectsbyTolerance(Point3dCollection p3dCol, Point3d p3d, double tolerance = 0.0001)
        {
            foreach (Point3d p in p3dCol)
            {
                if (p3d.DistanceTo(p) < tolerance)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-entry points for gotoNextStep; each value is reached from the first element of one
        /// keyword array.
        /// </summary>
        enum Step
        {
            First,
            Second,
            Insert,
            Grade,
            Slope
        }
        /// <summary>
        /// Selects which of grade or slope slopeMessage hands back through its ref parameter.
        /// </summary>
        enum SlopeType
        {
            Grade,
            Slope
        }
        public partial class PromptObject<OPTIONS, RESULT>
        {
            /// <summary>
            /// The options are built once and reused for each re-prompt, while the command sets
            /// result to null to mark a step as not done.
            /// </summary>
            public OPTIONS options;
            public RESULT result;
        }
        public class MonitoredPromptPoint : PromptObject<PromptPointOptions, PromptPointResult>
        {
            /// <summary>
            /// Filled by PromptPointOnCorridor and read by MonitorPoints and the update. It lives
            /// as long as the prompt object, and its PickInfo is cleared at the start of each new
            /// prompt.
            /// </summary>
            public PointCorridorRelation pointCorridorRelation = new PointCorridorRelation();

            public MonitoredPromptPoint(PromptPointOptions promptOptions, List<string[]> keywords, PromptPointResult promptResult)
                : base(promptOptions, keywords, promptResult)
            { }

            /// <summary>
            /// Asks for a point with basePoint as the rubber-band origin while a PointMonitor
            /// watches the cursor. The loop ends on any non-OK result such as a cancel or keyword,
            /// on a pick without object snap, or once PickInfo is accepted. If setting PickInfo
            /// throws PointCorridorRelation.Exception, its message is shown and the point is asked
            /// for again; the monitor is disposed when the method returns.
            /// </summary>
            public void PromptPointOnCorridor(Point3d basePoint)
            {
                pointCorridorRelation.PickInfo = null;
                using (PointMonitor pm = new PointMonitor())
                {
                    this.options.UseBasePoint = true;
                    this.options.BasePoint = basePoint;
                    while (true)
                    {
                        // The active document is looked up on each attempt, and this local hides
                        // the class field of the same name.
                        Document _doc = acApp.DocumentManager.MdiActiveDocument;
                        this.result = _doc.Editor.GetPoint(this.options);
                        if (result.Status != PromptStatus.OK)
                        {
                            break;
                        }
                        if (pm.pickInfo.objectSnapMasks == ObjectSnapMasks.None)
                        {
                            break;
                        }
                        try
                        {
                            pointCorridorRelation.PickInfo = pm.pickInfo;
                            break;
                        }
                        catch (PointCorridorRelation.Exception e)
                        {
                            Document currentDoc = AcadApplication.DocumentManager.MdiActiveDocument;
                            Editor ed = currentDoc.Editor;
                            ed.WriteMessage("\n" + e.Message);
                        }
                    }
                }
            }
        }
    }
}
