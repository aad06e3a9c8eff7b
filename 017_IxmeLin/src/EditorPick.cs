/*
 * Runs the interactive point prompts used for traverse input on the active drawing. GetDistance
 * and GetAngleDistance first prompt from an occupied point labelled by GetOccupiedPointString; the
 * keyword instead lets the user pick or type another start point and then an end point, with typed
 * text resolved as a COGO point by Utilities.GetCogoPointFromString. GetPoint asks for one point
 * the same way and then names it through GetCogoPoint, which searches a small window for a COGO
 * point at that exact location. The static IsPicking flag is raised around every prompt so
 * AeccTrveOption can detect an open pick.
 */
using System;

using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using ACadAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Acaddbsrvices = Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using CivilApp = Autodesk.Civil.ApplicationServices.CivilApplication;
using CivilDocm = Autodesk.Civil.ApplicationServices.CivilDocument;


namespace IxmeLin
{
    public class EditorPick
    {
        /// <summary>
        /// Set true just before each point prompt and false right after it returns; AeccTrveOption
        /// reads it to avoid opening its dialog during a pick.
        /// </summary>
        internal static bool IsPicking;

        /// <summary>
        /// Labels the occupied point for the prompt: the COGO point number when
        /// Utilities.GetPointNumber finds one at ptBase, otherwise the coordinate text with
        /// parentheses stripped, so (10,20,0) becomes 10,20,0.
        /// </summary>
        private static string GetOccupiedPointString(Point3d ptBase)
        {
            
            CivilDocm civilDoc = CivilApp.ActiveDocument;
            Autodesk.Civil.DatabaseServices.CogoPointCollection cogoPoints = civilDoc.CogoPoints;
            
            string str = null;

            uint iPointNumber = 0;
            if (Utilities.GetPointNumber(cogoPoints, ptBase, ref iPointNumber))
            {
                str = iPointNumber.ToString();
            }
            else
            {
                str = ptBase.ToString();
                str = str.Replace("(", "");
                str = str.Replace(")", "");
            }
            return str;
        }
        
        /// <summary>
        /// Returns true with distance set from the start point to the end point; returns false and
        /// leaves distance unchanged when the editor is busy, a prompt is cancelled or a typed
        /// point reference cannot be resolved.
        /// </summary>
        public static bool GetDistance(Point3d ptBase, ref double distance)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            // Prompts are issued only when no other command is running in the editor.
            if (!ed.IsQuiescent)
                return false;
            Point3d basept = ptBase;
            Point3d pt = Point3d.Origin;
            string ptStr = GetOccupiedPointString(ptBase);

            PromptPointOptions ppo = new PromptPointOptions("\n" + String.Format(Properties.Resources.AECCGP_STR_DISTANCE_FROM_OCCUPIED_POINT, ptStr));
            // The keyword is the only way to change the start point; picking a point directly
            // keeps ptBase as the start.
            ppo.Keywords.Add("other Point", Properties.Resources.AECCGP_STR_KEYWORD_OTHER_POINT, Properties.Resources.AECCGP_STR_KEYWORD_DISPLAY_OTHER_POINT);
            ppo.AllowNone = false;
            // With AllowNone and AllowArbitraryInput off, this first prompt accepts only a point
            // or the keyword.
            ppo.AllowArbitraryInput = false;
            // The base point makes the editor draw a rubber-band line from the occupied point
            // while picking.
            ppo.UseBasePoint = true;
            ppo.BasePoint = ptBase;
            EditorPick.IsPicking = true;
            PromptPointResult ppr = ed.GetPoint(ppo);
            EditorPick.IsPicking = false;
            if (ppr.Status == PromptStatus.OK)
            {

                ed.WriteMessage("\n");
                pt = ppr.Value;
            }
            else if (ppr.Status == PromptStatus.Keyword)
            {
                PromptPointOptions datumppo = new PromptPointOptions("\n" + Properties.Resources.AECCCGP_STR_SELECT_POINT);
                // Arbitrary input is allowed here, so typed text comes back with Keyword status
                // and is looked up as a COGO point below.
                datumppo.AllowArbitraryInput = true;
                EditorPick.IsPicking = true;
                PromptPointResult datumppr = ed.GetPoint(datumppo);
                EditorPick.IsPicking = false;
                if (datumppr.Status == PromptStatus.OK)
                {

                    ed.WriteMessage("\n");
                    basept = datumppr.Value;
                }
                else if (datumppr.Status == PromptStatus.Keyword)
                {
                    
                    ed.WriteMessage("\n");
                    string datumStr = datumppr.StringResult;
                    Point3d basept2 = Point3d.Origin;
                    Acaddbsrvices.ObjectId datumObjId = Acaddbsrvices.ObjectId.Null;
                    // A typed reference that does not resolve ends the whole method with false
                    // rather than prompting again.
                    if (Utilities.GetCogoPointFromString(datumStr, ref basept2, ref datumObjId, false))
                        basept = basept2;
                    else
                        return false;
                }
                else
                    return false;

                // The end point is measured from the new start, so ptBase no longer takes part in
                // the result.
                PromptPointOptions ppopt = new PromptPointOptions("\n" + Properties.Resources.AECCGP_STR_DISTANCE_FROM_POINT);
                ppopt.AllowArbitraryInput = true;
                ppopt.UseBasePoint = true;
                ppopt.BasePoint = basept;
                EditorPick.IsPicking = true;
                PromptPointResult pprpt = ed.GetPoint(ppopt);
                EditorPick.IsPicking = false;
                if (pprpt.Status == PromptStatus.OK)
                {
                    ed.WriteMessage("\n");
                    pt = pprpt.Value;
                }
                else if (pprpt.Status == PromptStatus.Keyword)
                {
                    ed.WriteMessage("\n");
                    string ptStrpt = pprpt.StringResult;
                    Point3d pt3 = Point3d.Origin;
                    Acaddbsrvices.ObjectId datumObjId = Acaddbsrvices.ObjectId.Null;
                    if (Utilities.GetCogoPointFromString(ptStrpt, ref pt3, ref datumObjId, false))
                        pt = pt3;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
            // The length is three-dimensional, so elevation counts: from (0,0,0) to (3,4,0) gives
            // 5, and to (3,4,12) gives 13.
            distance = basept.GetVectorTo(pt).Length;
            return true;
        }

        /// <summary>
        /// Follows the same prompt sequence as GetDistance with angle prompt texts, but measures
        /// angle and distance in a plane instead of in 3D.
        /// </summary>
        public static bool GetAngleDistance(Point3d ptBase, ref double angle, ref double distance)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            if (!ed.IsQuiescent)
                return false;
            Point3d basept = ptBase;
            Point3d pt = Point3d.Origin;

            string ptStr = GetOccupiedPointString(ptBase);

            PromptPointOptions ppo = new PromptPointOptions("\n" + String.Format(Properties.Resources.AECCGP_STR_ANGLE_FROM_OCCUPIED_POINT, ptStr));
            ppo.Keywords.Add("other Point", Properties.Resources.AECCGP_STR_KEYWORD_OTHER_POINT, Properties.Resources.AECCGP_STR_KEYWORD_DISPLAY_OTHER_POINT);
            ppo.AllowNone = false;
            ppo.AllowArbitraryInput = false;
            ppo.UseBasePoint = true;
            ppo.BasePoint = ptBase;
            EditorPick.IsPicking = true;
            PromptPointResult ppr = ed.GetPoint(ppo);
            EditorPick.IsPicking = false;
            if (ppr.Status == PromptStatus.OK)
            {

                ed.WriteMessage("\n");
                pt = ppr.Value;
            }
            else if (ppr.Status == PromptStatus.Keyword)
            {
                PromptPointOptions datumppo = new PromptPointOptions("\n" + Properties.Resources.AECCCGP_STR_SELECT_POINT);
                datumppo.AllowArbitraryInput = true;
                EditorPick.IsPicking = true;
                PromptPointResult datumppr = ed.GetPoint(datumppo);
                EditorPick.IsPicking = false;
                if (datumppr.Status == PromptStatus.OK)
                {

                    ed.WriteMessage("\n");
                    basept = datumppr.Value;
                }
                else if (datumppr.Status == PromptStatus.Keyword)
                {
                    
                    ed.WriteMessage("\n");
                    string datumStr = datumppr.StringResult;
                    Point3d basept2 = Point3d.Origin;
                    Acaddbsrvices.ObjectId datumObjId = Acaddbsrvices.ObjectId.Null;
                    if (Utilities.GetCogoPointFromString(datumStr, ref basept2, ref datumObjId, false))
                        basept = basept2;
                    else
                        return false;
                }
                else
                    return false;

                PromptPointOptions ppopt = new PromptPointOptions("\n" + Properties.Resources.AECCGP_STR_ANGLE_FROM_POINT);
                ppopt.AllowArbitraryInput = true;
                ppopt.UseBasePoint = true;
                ppopt.BasePoint = basept;
                EditorPick.IsPicking = true;
                PromptPointResult pprpt = ed.GetPoint(ppopt);
                EditorPick.IsPicking = false;
                if (pprpt.Status == PromptStatus.OK)
                {
                    ed.WriteMessage("\n");
                    pt = pprpt.Value;
                }
                else if (pprpt.Status == PromptStatus.Keyword)
                {
                    
                    ed.WriteMessage("\n");
                    string ptStrpt = pprpt.StringResult;
                    Point3d pt3 = Point3d.Origin;
                    Acaddbsrvices.ObjectId datumObjId = Acaddbsrvices.ObjectId.Null;
                    if (Utilities.GetCogoPointFromString(ptStrpt, ref pt3, ref datumObjId, false))
                        pt = pt3;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
            // Convert2d projects the vector into the plane held by Utilities.xyz, dropping the
            // part off that plane; angle is in radians from that plane's X axis and distance is
            // the projected length, so in an XY plane the vector (0,5,7) gives π/2 and 5.
            Vector2d vec2d = basept.GetVectorTo(pt).Convert2d(Utilities.xyz);
            angle = vec2d.Angle;
            distance = vec2d.Length;

            return true;
        }

        /// <summary>
        /// Returns true with pt and cgPtName filled once a point is picked or a typed reference
        /// resolves; cgPtName stays empty when no COGO point sits at pt, yet the result is still
        /// true.
        /// </summary>
        public static bool GetPoint(Point3d basept, out Point3d pt, out string cgPtName)
        {
            cgPtName = string.Empty;
            bool result = false;
            pt = new Point3d();
            CogoPoint cgPt = null;

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Autodesk.Civil.ApplicationServices.CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Editor ed = doc.Editor;
            if (!ed.IsQuiescent)
                return false;

            PromptPointOptions ppo = new PromptPointOptions(Properties.Resources.AECCCGP_STR_SELECT_POINT);
            // The base point and rubber band are skipped when basept.X equals
            // Utilities.d_init_double_value.
            if (basept.X != Utilities.d_init_double_value)
            {
                ppo.UseBasePoint = true;
                ppo.BasePoint = basept;
            }

            ppo.AllowArbitraryInput = true;

            IsPicking = true;
            PromptPointResult ppr = ed.GetPoint(ppo);
            IsPicking = false;

            // A keyword result is accepted too; the typed text is then looked up as a COGO point.
            if (ppr.Status == PromptStatus.OK || ppr.Status == PromptStatus.Keyword)
            {

                // For Keyword status Value is not a picked location; it is replaced by the
                // looked-up point below, or the method returns false.
                pt = ppr.Value;
                if (ppr.Status == PromptStatus.Keyword)
                {
                    Point3d ptTyped = Point3d.Origin;
                    Acaddbsrvices.ObjectId ptObjId = Acaddbsrvices.ObjectId.Null;
                    if (Utilities.GetCogoPointFromString(ppr.StringResult, ref ptTyped, ref ptObjId, false))
                        pt = ptTyped;
                    else
                        return false;
                }
                // The found CogoPoint is not passed on; only its name or number reaches the
                // caller.
                cgPtName = GetCogoPoint(pt, out cgPt);

                ed.WriteMessage("\n");

                return true;
            }
            return result;
        }

        /// <summary>
        /// Selects COGO points crossing a square 0.02 units wide centred on pt in X and Y, then
        /// returns the name of the first whose Location equals pt, or its point number as text when
        /// the name is empty; returns an empty string when none matches or an exception occurs.
        /// </summary>
        public static string GetCogoPoint(Point3d pt, out CogoPoint cgPt)
        {
            Autodesk.Civil.ApplicationServices.CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Acaddbsrvices.Database db = doc.Database;
            cgPt = null;

            Point3d pntmin = new Point3d(pt.X - 0.01, pt.Y - 0.01, 0.0);
            Point3d pntmax = new Point3d(pt.X + 0.01, pt.Y + 0.01, 0.0);
            // DXF group code 0 filters by entity type, so only COGO point entities are selected.
            Acaddbsrvices.TypedValue[] filterList = new Acaddbsrvices.TypedValue[]
							{
								new Acaddbsrvices.TypedValue (0, "AECC_COGO_POINT")
							};

            SelectionFilter filter = new SelectionFilter(filterList);

            PromptSelectionResult selResult = ed.SelectCrossingWindow(pntmin, pntmax, filter);
            SelectionSet sSet = selResult.Value;
            // Value is null when nothing was selected, which leads straight to the empty result.
            if (null != sSet)
            {
                Acaddbsrvices.TransactionManager tm = db.TransactionManager;
                // Returning from inside the using block still disposes the transaction.
                using (Acaddbsrvices.Transaction trans = tm.StartOpenCloseTransaction())
                {
                    try
                    {
                        int count = sSet.Count;
                        int i = 0;
                        for (i = 0; i < count; i++)
                        {
                            cgPt = trans.GetObject(sSet[i].ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as CogoPoint;
                            // The comparison includes Z, so a point inside the window at another
                            // elevation is skipped; when none matches, cgPt is left holding the
                            // last point examined.
                            if (cgPt.Location == pt)
                            {
                                if (cgPt.PointName != "")
                                {
                                    return cgPt.PointName;
                                }
                                else
                                {
                                    return cgPt.PointNumber.ToString();
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // An exception while reading the selection is logged, and the method falls
                        // through to the empty string.
                        Utils.WriteDebugLog(e);
                    }
                }
            }
            return "";
        }
    }
}
