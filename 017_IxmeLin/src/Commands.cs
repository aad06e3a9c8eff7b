/*
 * Registers the TraverseEditor command, which gives each drawing its own docked palette set
 * holding a DataGridPage and records both in the TraverseDocsMgr singleton, so later runs and
 * AeccTrveOption find the same page for the active document. AeccTrveOption opens the options
 * dialog for that page unless EditorPick.IsPicking shows a point prompt is open, and refreshes
 * label sizes only when the auto-size setting changed. The remaining methods are console test
 * routines that either prompt for a string or use fixed inputs, and pass them to the Utilities,
 * CogoTools and ExtensionClass helpers; TestMath chains CalculateMath across parenthesised pieces.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.AutoCAD.Runtime;

using ACadAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Acaddbsrvices = Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using CivilApp = Autodesk.Civil.ApplicationServices.CivilApplication;
using CivilDm = Autodesk.Civil.DatabaseServices.DisplayManager;


namespace IxmeLin
{
    // This class is instantiated by AutoCAD for each document when
    // a command is called by the user the first time in the context
    // of a given document. 
    // In other words, non static data in this class is implicitly per-document!
    public class Commands
    {
        /// <summary>
        /// On the first run for the active document this builds and registers the palette set;
        /// later runs only make the stored palette set visible again, so repeated runs reuse it
        /// instead of creating another.
        /// </summary>
        [CommandMethod("TraverseEditor")]
        public static void TraverseEditior()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;

            TraverseDocsMgr traverseDocsMgr = TraverseDocsMgr.Instance();
            if (traverseDocsMgr.Contains(doc) == false)
            {
                Autodesk.AutoCAD.Windows.PaletteSet paletteSet = new Autodesk.AutoCAD.Windows.PaletteSet(Properties.Resources.AECCGP_STR_TRAVERSE_EDITOR, new Guid());
                DataGridPage dataGridPage = new DataGridPage();
                paletteSet.Add("Data", dataGridPage);
                // Subscribed before Visible is set below, so the page receives the palette's state
                // changes from its first display on.
                paletteSet.StateChanged += dataGridPage.PaletteSet_StateChanged;

                // Docking is limited to the top and bottom edges, and the palette starts docked at
                // the bottom.
                paletteSet.DockEnabled = Autodesk.AutoCAD.Windows.DockSides.Top | Autodesk.AutoCAD.Windows.DockSides.Bottom;
                paletteSet.Dock = Autodesk.AutoCAD.Windows.DockSides.Bottom;
                paletteSet.Visible = true;
                paletteSet.KeepFocus = true;

                // Pressing Help on the palette opens the traverse editor help topic through
                // m_ps_Help.
                paletteSet.Help += m_ps_Help;

                // Registering the document here sends the next TraverseEditor run for it to the
                // else branch, and lets GetDataGridPage in AeccTrveOption find this page.
                traverseDocsMgr.Add(doc, paletteSet, dataGridPage, true);
            }
            else
            {
                // Reuses the stored palette set; setting Visible brings back a palette the user
                // has closed.
                Autodesk.AutoCAD.Windows.PaletteSet palteSet = traverseDocsMgr.GetPaletteSet(doc);
                palteSet.Visible = true;
            }

            return;

        }


        /// <summary>
        /// Internal command that runs ATCommands.TestFunction directly.
        /// </summary>
        [CommandMethod("AeccInnerUseOnlyForTraverseEditiorAT")]
        public static void AeccInnerUseOnlyForTraverseEditiorAT()
        {
            ATCommands.TestFunction();
        }

        private static void m_ps_Help(object sender, Autodesk.AutoCAD.Windows.PaletteSetHelpEventArgs e)
        {
            ACadAp.InvokeHelp(null, "IDH_AECC_COGO_TRAVERSE_EDITOR_DLG");
        }

        /// <summary>
        /// Opens the TraverseEditorOptions dialog for the active document's page and, if the dialog
        /// changed the Option_LabelAutoSize setting, asks the side manager to recompute label text
        /// sizes.
        /// </summary>
        public static void AeccTrveOption()
        {
            // Returns while EditorPick has a point prompt open, so the modal dialog cannot start
            // in the middle of a pick.
            if (EditorPick.IsPicking)
            {
                return;
            }
            // Captured before the dialog so that the value read after it can show whether the
            // dialog changed the setting.
            bool bOption_LabelAutoSizeBeforeDialog = Properties.Settings.Default.Option_LabelAutoSize;

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            DataGridPage dataGridPage = TraverseDocsMgr.Instance().GetDataGridPage(doc);
            // No page is registered until TraverseEditor has run for this document, so this
            // command returns without doing anything before then.
            if (dataGridPage == null)
                return;

            TraverseEditorOptions dlg = new TraverseEditorOptions(dataGridPage);

            // ShowModalDialog blocks until the dialog closes, so the setting read next reflects
            // the user's choice.
            ACadAp.ShowModalDialog(dlg);

            bool bOption_LabelAutoSizeAfterDialog = Properties.Settings.Default.Option_LabelAutoSize;
            if (bOption_LabelAutoSizeAfterDialog != bOption_LabelAutoSizeBeforeDialog)
            {
                dataGridPage.m_TraverseSideMgr.UpdateLabelTextSize();
            }
        }

        /// <summary>
        /// Coordinate used by TestAddPoint1 and TestAddPoint2; as a static double it starts at 0.0.
        /// </summary>
        private static double xxx;

        /// <summary>
        /// Each call adds another subscription of this instance's handler, so calling it twice
        /// prints every change twice.
        /// </summary>
        public void MonitorWorkspaceChange()
        {
            AcadApp.SystemVariableChanged += new Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventHandler(acApp_SystemVariableChanged);
        }

        void acApp_SystemVariableChanged(object sender, Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventArgs e)
        {
            // Reads the variable's new value using the name carried in the event args, and prints
            // that value followed by the word changed.
            string systemVariableValue = AcadApp.GetSystemVariable(e.Name).ToString();

            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            doc.Editor.WriteMessage("{0} changed", systemVariableValue);
        }


        /// <summary>
        /// Prompts for a string, parses it with Utilities.GetDistanceFromString and echoes either
        /// the input with the parsed value or oops with the input; exceptions from parsing go to
        /// the debug log.
        /// </summary>
        public static void TestDistance()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            PromptStringOptions pso = new PromptStringOptions(
             "\nString to test");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);
            // Runs before the status check, so the precision is set even when the prompt is
            // cancelled.
            Utilities.SetPrecision();

            if (pr.Status == PromptStatus.OK)
            {
                string exp = pr.StringResult;
                try
                {
                    double val = 0;
                    if (Utilities.GetDistanceFromString(exp, out val))
                    {
                        ed.WriteMessage("\n{0} : {1} ", exp, val);
                    }
                    else
                    {
                        ed.WriteMessage("\noops {0}", exp);
                    }

                }
                catch (System.Exception e)
                {
                    Utils.WriteDebugLog(e);
                }
            }
            return;

        }

        /// <summary>
        /// math calculator method
        /// </summary>
        public static void TestMath()
        {

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            PromptStringOptions pso = new PromptStringOptions(
             "\nString to test");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);

            if (pr.Status == PromptStatus.OK)
            {
                string exp = pr.StringResult;
                try
                {
                    double val = 0;

                    
                    // Splits on parentheses and drops empty pieces, so (2+3)*4 gives the two
                    // pieces 2+3 and *4, while input without parentheses stays a single piece.
                    char[] chars = new Char[] { '(', ')' };
                    string[] go_split = exp.Split(chars, StringSplitOptions.RemoveEmptyEntries);

                    // Counts the pieces; this equals go_split.Length.
                    int Count = 0;
                    foreach (string Element in go_split)
                    {
                        Count++;
                    }

                    // A single piece is parsed as a distance first and only evaluated by
                    // CalculateMath when that parse fails.
                    if (Count == 1)
                    {
                        if (!Utilities.GetDistanceFromString(exp, out val))
                        {
                            val = CalculateMath(exp);
                        }
                    }
                    else
                    {
                        int iF = 0;
                        foreach (string Element in go_split)
                        {
                            string exp2 = go_split[iF];
                            // From the second piece on, the previous result becomes the left
                            // operand: if GetDistanceFromString rejects both pieces, 2+3 evaluates
                            // to 5, then *4 becomes 5 *4, which CalculateMath turns into 20.
                            if (iF > 0)
                            {
                                exp2 = val.ToString() + " " + exp2;

                            }
                            // Echoes each raw piece before it is evaluated; only the final val is
                            // printed after the loop.
                            ed.WriteMessage("{0}\n", go_split[iF]);
                            if (!Utilities.GetDistanceFromString(exp2, out val))
                            {
                                val = CalculateMath(exp2);
                            }
                            iF++;
                        }
                    }
                    ed.WriteMessage("{0}", val);
                }
                catch (System.Exception e)
                {
                    Utils.WriteDebugLog(e);
                }
            }
            return;
            
        }

        /// <summary>
        /// Evaluates number-operator-number expressions; every regex match recomputes Result, so
        /// the last match decides the returned value and input with no match returns 0. Example: 10
        /// / 4 gives 2.5, while 1+2 3*4 matches twice and returns 12.
        /// </summary>
        public static double CalculateMath(string expression)
        {
            double Result = 0;

            // Each operand allows leading minus signs and any run of digits and dots, with at most
            // one whitespace character on each side of the operator; 5--3 therefore reads as 5
            // minus -3, giving 8.
            string pattern =
            @"(\-*[0-9.]+)\s?([-+*/])\s?(\-*[0-9.]+)";
            foreach (Match m in Regex.Matches(expression, pattern))
            {
                // An operand such as . or 1.2.3 passes the regex but makes double.Parse throw
                // FormatException, which reaches the caller; TestMath catches and logs it.
                double Operand1 = double.Parse(m.Groups[1].Value);
                double Operand2 = double.Parse(m.Groups[3].Value);
                string Operator = m.Groups[2].Value;
                switch (Operator)
                {
                    case "+":
                        Result = (Operand1 + Operand2);
                        break;
                    case "-":
                        Result = (Operand1 - Operand2);
                        break;
                    case "*":
                        Result = (Operand1 * Operand2);
                        break;
                    case "/":
                        // Division by zero does not throw for doubles; 1/0 yields positive
                        // infinity.
                        Result = (Operand1 / Operand2);
                        break;
                }
            }
            return (Result);
        }
        /// <summary>
        /// test method
        /// </summary>
        public static void TestRegex()
        {

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            PromptStringOptions pso = new PromptStringOptions(
             "\nString to test");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);

            if (pr.Status == PromptStatus.OK)
            {
                // \B on both sides requires the operator's neighbours to be non-word characters or
                // the string's ends, so 2 + 3 prints True while 2+3 prints False.
                Regex regex = new Regex(@"\B[+\-/*]\B");
                bool patternFound = regex.IsMatch(pr.StringResult);
                ed.WriteMessage(patternFound.ToString());
            }
            return;

        }

        /// <summary>
        /// Creates a test point at (xxx, xxx, 0) named P1, passes the typed text as the third
        /// argument, and prints the name CogoTools.AddPoint returns through pointName1.
        /// </summary>
        public static void TestAddPoint1()
        {

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            PromptStringOptions pso = new PromptStringOptions("\nInput the last point number or name:");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);

            if (pr.Status == PromptStatus.OK)
            {
                string lastPName = pr.StringResult;

                Autodesk.AutoCAD.Geometry.Point3d basept1 = new Autodesk.AutoCAD.Geometry.Point3d(xxx, xxx, 0);
                string pointName1 = string.Empty;
                CogoTools.AddPoint(basept1, "P1", lastPName, ref pointName1, "Test add point");
                ed.WriteMessage(pointName1 + "\n");
            }
        }

        /// <summary>
        /// Same as TestAddPoint1, except that the typed text goes in the second argument, the third
        /// argument is empty, and Z also comes from xxx.
        /// </summary>
        public static void TestAddPoint2()
        {

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            PromptStringOptions pso = new PromptStringOptions("\nInput the last point number or name:");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);

            if (pr.Status == PromptStatus.OK)
            {
                string lastPName = pr.StringResult;

                Autodesk.AutoCAD.Geometry.Point3d basept1 = new Autodesk.AutoCAD.Geometry.Point3d(xxx, xxx, xxx);
                string pointName1 = string.Empty;
                CogoTools.AddPoint(basept1, lastPName, "", ref pointName1, "Test add point");
                ed.WriteMessage(pointName1 + "\n");
            }
        }

        public static void TestIsPointNumber()
        {
            
            
            // The 9999 is never read, because every call assigns pNumber through out; nothing is
            // printed and each call overwrites bis and pNumber.
            uint pNumber = 9999;
            bool bis = Utilities.IsPointNumber("0", out pNumber);
            bis = Utilities.IsPointNumber("-10", out pNumber);
            bis = Utilities.IsPointNumber("1.1", out pNumber);
            bis = Utilities.IsPointNumber("1.1.1", out pNumber);
            bis = Utilities.IsPointNumber("-1.1", out pNumber);
            bis = Utilities.IsPointNumber("0d1.1", out pNumber);
            bis = Utilities.IsPointNumber("sadf11", out pNumber);
            bis = Utilities.IsPointNumber("1 1", out pNumber);
            bis = Utilities.IsPointNumber("0 1", out pNumber);
            bis = Utilities.IsPointNumber("10", out pNumber);
            bis = Utilities.IsPointNumber("101", out pNumber);
            bis = Utilities.IsPointNumber("010", out pNumber);
            bis = Utilities.IsPointNumber("+10", out pNumber);
            
        }

        /// <summary>
        /// Feeds fixed strings to Utilities.IncrementString; each result overwrites str2 and
        /// nothing is printed.
        /// </summary>
        public static void TestIncrementString()
        {

            string str1 = "kkd";
            string str2 = Utilities.IncrementString(str1);
            
            str1 = "0";
            str2 = Utilities.IncrementString(str1);  


            str1 = "00";
            str2 = Utilities.IncrementString(str1);  


            str1 = "-kkd";
            str2 = Utilities.IncrementString(str1);
            str1 = "+kkd";
            str2 = Utilities.IncrementString(str1);
            str1 = "kkd.";
            str2 = Utilities.IncrementString(str1);
            str1 = ".kkd";
            str2 = Utilities.IncrementString(str1);
            str1 = ".";
            str2 = Utilities.IncrementString(str1);
            str1 = "..";
            str2 = Utilities.IncrementString(str1);
            str1 = ".1.";
            str2 = Utilities.IncrementString(str1);
            str1 = ".0.";
            str2 = Utilities.IncrementString(str1);
            str1 = "-1.";            
            str2 = Utilities.IncrementString(str1);
            str1 = "a(1).";
            str2 = Utilities.IncrementString(str1);
            str1 = "a(1"; 
            str2 = Utilities.IncrementString(str1);
            str1 = "a(1234"; 
            str2 = Utilities.IncrementString(str1);
            str1 = "a(99"; 
            str2 = Utilities.IncrementString(str1);
            str1 = "a(1 345"; 
            str2 = Utilities.IncrementString(str1);
            str1 = "1.1.1";
            str2 = Utilities.IncrementString(str1);
            str1 = "kkk - 3";
            str2 = Utilities.IncrementString(str1);
            str1 = "kkk - 13";
            str2 = Utilities.IncrementString(str1);
            str1 = "kkk - 9 -";
            str2 = Utilities.IncrementString(str1);
            str1 = "d 70 dfl - 23";
            str2 = Utilities.IncrementString(str1);
            str1 = "d 70 d0.08fl - .1223 -.iu";
            str2 = Utilities.IncrementString(str1);

            str1 = "00 -000";
            str2 = Utilities.IncrementString(str1);
            str1 = "00 -99";
            str2 = Utilities.IncrementString(str1);
            return;
        }

        /// <summary>
        /// Passes the typed text to ExtensionClass.ConverToDecimalWithSetting and prints the string
        /// it returns.
        /// </summary>
        public static void TestAngleMethod()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            PromptStringOptions pso = new PromptStringOptions("\nInput double value:");
            pso.AllowSpaces = true;

            PromptResult pr = ed.GetString(pso);

            if (pr.Status == PromptStatus.OK)
            {
                string value = pr.StringResult;

                string str = ExtensionClass.ConverToDecimalWithSetting(value);
                ed.WriteMessage(str + "\n");
            }
            return;
        }
    }
}
