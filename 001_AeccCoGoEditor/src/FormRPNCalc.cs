/*
 * Runs a stack-based (RPN) calculator form. The display text box shows the top stack entry (X),
 * formatted with the custom numeric format picked in the precision list, while the MemoryStack
 * holds the numbers below it. Digit handlers build the X text and keep the stack's top in step
 * with it; Enter pushes a copy of X; operation buttons go through DoMath, which pops X (and Y for
 * two-operand ones), pushes one result and shows it. The shared flags bEnterPressed and
 * bCalculated decide whether the next number entered replaces the top or is pushed above it. The
 * trig list sets the angle unit for trig input, inverse trig output and the conversion buttons,
 * and toolbar buttons fetch a distance or angle through shared helpers or write the display to the
 * active AutoCAD document's command line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AeccCoGoEditor.My;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static AeccCoGoEditor.Utilities;

namespace AeccCoGoEditor
{
    public partial class FormRPNCalc
    {
        /// <summary>
        /// Working copy of the display text; each handler overwrites it before use, so its value
        /// carries no meaning from one click to the next.
        /// </summary>
        private string strText;
        /// <summary>
        /// Scratch values shared by all handlers. d1 also keeps the last result.
        /// </summary>
        private double d1, d2;
        /// <summary>
        /// True after Enter, CL x or a Back that left zero; the next digit then starts a fresh
        /// entry that replaces the stack top, which after Enter is the copy Enter pushed.
        /// </summary>
        private bool bEnterPressed;
        /// <summary>
        /// True after DoMath, a swap or a roll; the next digit, π or fetched value is then pushed
        /// above the shown result instead of replacing it, so the result becomes Y.
        /// </summary>
        private bool bCalculated;
        /// <summary>
        /// Operand stack; handlers keep its top equal to the number shown in the display (X), and
        /// the entry below it is Y.
        /// </summary>
        private MemoryStack stack;
        /// <summary>
        /// Custom numeric format taken straight from the precision list text, such as "0.0000"; it
        /// is also compared with the display text to spot a shown zero.
        /// </summary>
        private string sFormatString;

        public FormRPNCalc()
        {
            bEnterPressed = false;
            bCalculated = false;

            InitializeComponent();
            // Created before the list selections below, because setting
            // PercisionList.SelectedIndex raises PercisionList_SelectedIndexChanged, which calls
            // stack.IsEmpty.
            stack = new MemoryStack();

            // Index 0 is decimal degrees.
            TrigList.SelectedIndex = 0;
            // Index 4 is "0.0000"; its change handler sets sFormatString, which the other handlers
            // format with, and writes the first display text.
            PercisionList.SelectedIndex = 4;
        }

        /// <summary>
        /// Appends one digit or decimal point to the X entry and mirrors the entry onto the stack.
        /// After Enter or a calculation, or when the display reads exactly the format text (a shown
        /// zero, such as "0.0000" under format "0.0000" with a period separator), the old text is
        /// dropped and a new entry starts.
        /// </summary>
        private void ButtonPress(string sNum)
        {
            strText = TextBoxDisplay.Text;
            if (bEnterPressed || bCalculated || Operators.CompareString(strText, sFormatString, false) == 0)
            {
                strText = "";
            }

            // A leading point becomes "0.", so "." then "5" shows "0.5".
            if (Operators.CompareString(strText, "", false) == 0 & Operators.CompareString(sNum, ".", false) == 0)
                strText = "0";
            // A second point is ignored: the text is put back unchanged, but both flags are still
            // cleared, so the entry carries on.
            if (Operators.CompareString(sNum, ".", false) == 0 & strText.Contains("."))
            {
                TextBoxDisplay.Text = strText;
                bEnterPressed = false;
                bCalculated = false;
                return;
            }
            strText += sNum;

            // Partial text that is not a number, such as a lone "-", updates only the display and
            // leaves the stack alone.
            if (Versioned.IsNumeric(strText))
            {
                // replace number on top of stack
                if (!bCalculated)
                {
                    // Unless a result is showing, the top is the entry being typed (or Enter's
                    // copy) and is replaced; bCalculated is still true here after a calculation,
                    // so the result stays as Y and the new number goes above it. Example: 12 Enter
                    // leaves 12 over 12; typing 3 replaces the copy to give 3 over 12; + then
                    // gives 15.
                    stack.Pop();
                }
                stack.Push(Conversions.ToDouble(strText));
            }

            TextBoxDisplay.Text = strText;
            bEnterPressed = false;
            bCalculated = false;
        }

        /// <summary>
        /// Deletes the last character of X and keeps the stack top in step with the shorter text.
        /// </summary>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            strText = TextBoxDisplay.Text;
            if (!string.IsNullOrEmpty(strText))
            {
                // If the display shows a formatted zero, the top is reset to 0 and bEnterPressed
                // is set so the next digit starts over; the text itself is left as is.
                if (Operators.CompareString(strText, sFormatString, false) == 0)
                {
                    bEnterPressed = true;
                    stack.Pop();
                    stack.Push(0);
                    return;
                }
                // Right after Enter or a result, Back clears X to zero rather than editing the
                // shown digits.
                if (bEnterPressed || bCalculated)
                {
                    TextBoxDisplay.Text = 0.ToString(sFormatString);
                    stack.Pop();
                    stack.Push(0);
                    return;
                }

                // strText is non-empty here, so Length - 1 is at least 0.
                strText = strText.Remove(checked(strText.Length - 1), 1);
                // Removing the last digit of "5" or "-5" leaves "" or "-", which becomes a
                // formatted zero with bEnterPressed set: at four places "-5" goes to "-" and then
                // to "0.0000".
                if (Operators.CompareString(strText, "-", false) == 0 | Operators.CompareString(strText, "", false) == 0)
                {
                    strText = 0.ToString(sFormatString);
                    bEnterPressed = true;
                }
                if (Versioned.IsNumeric(strText))
                {
                    stack.Pop();
                    stack.Push(Conversions.ToDouble(strText));
                }
                TextBoxDisplay.Text = strText;
            }
        }

        private void Button0_Click(object sender, EventArgs e)
        {
            ButtonPress("0");
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            ButtonPress("1");
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            ButtonPress("2");
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            ButtonPress("3");
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            ButtonPress("4");
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            ButtonPress("5");
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            ButtonPress("6");
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            ButtonPress("7");
        }

        private void Button8_Click(object sender, EventArgs e)
        {
            ButtonPress("8");
        }

        private void Button9_Click(object sender, EventArgs e)
        {
            ButtonPress("9");
        }

        private void ButtonDecimal_Click(object sender, EventArgs e)
        {
            ButtonPress(".");
        }

        /// <summary>
        /// Flips the sign of X by adding or removing a leading minus on the text, then replaces the
        /// stack top with the new value. The flags are not touched, so after 5 Enter, ± turns 5
        /// over 5 into -5 over 5.
        /// </summary>
        private void ButtonCHS_Click(object sender, EventArgs e)
        {
            strText = TextBoxDisplay.Text;
            // A numeric zero is skipped, so zero gets no minus sign.
            if (!Versioned.IsNumeric(strText) || Conversions.ToDouble(strText) != 0d)
            {
                if (strText.StartsWith("-"))
                {
                    strText = strText.Remove(0, 1);
                }
                else
                {
                    strText = "-" + strText;
                }

                stack.Pop();
                stack.Push(Conversions.ToDouble(strText));

                TextBoxDisplay.Text = strText;
            }
        }

        /// <summary>
        /// Replaces X with 0 on both display and stack; bEnterPressed makes the next digit
        /// overwrite that 0 instead of appending to the formatted zero text.
        /// </summary>
        private void ButtonClearX_Click(object sender, EventArgs e)
        {
            TextBoxDisplay.Text = 0.ToString(sFormatString);
            stack.Pop();
            stack.Push(0);
            bEnterPressed = true;
        }

        /// <summary>
        /// Parses the displayed text and pushes it, so Y and X both hold it and the next digit
        /// replaces the copy in X. The pushed copy is the value as shown, carrying the display's
        /// rounding rather than the full value a calculation left on the stack.
        /// </summary>
        private void ButtonEnter_Click(object sender, EventArgs e)
        {
            strText = TextBoxDisplay.Text;
            if (Versioned.IsNumeric(strText))
            {
                d1 = Conversions.ToDouble(strText);
                stack.Push(d1);
                bEnterPressed = true;
                TextBoxDisplay.Text = d1.ToString(sFormatString);
            }
        }

        /// <summary>
        /// Pops X into d2 and, when bBinary is set, Y into d1 (0 if the stack has run out),
        /// computes into d1, pushes d1 and shows it. Nothing happens while the display text is
        /// non-numeric or the stack is empty. Unary cases read only d2, so one entry is consumed
        /// and one result pushed; binary cases consume two.
        /// </summary>
        private void DoMath(string strOperation, bool bBinary = false, bool bAngle = false)
        {
            strText = TextBoxDisplay.Text;
            if (Versioned.IsNumeric(strText) && !stack.IsEmpty())
            {
                d2 = Conversions.ToDouble(stack.Pop());
                if (bBinary)
                {
                    // only get the next number from the stack
                    if (!stack.IsEmpty())
                        d1 = Conversions.ToDouble(stack.Pop());
                    else
                        d1 = 0d;
                }

                // For sin, cos and tan the input is turned into radians: degrees times π/180,
                // grads times 360/400 times π/180 (which equals π/200); radians, index 1, pass
                // through, so 90 in degrees becomes π/2 and sin gives 1.
                if (bAngle)
                {
                    switch (TrigList.SelectedIndex)
                    {
                        case 0: // Deg
                            d2 = (d2 * Math.PI / 180d);
                            break;
                        case 2: // Grad
                            d2 = d2 * 360d / 400d * Math.PI / 180d;
                            break;
                    }
                }

                switch (strOperation)
                {
                    case "/":
                        {
                            // Dividing by zero shows a message, pushes Y and X back in their old
                            // order and returns, so display, stack and flags stay as they were
                            // before the click.
                            if (d2 == 0d)
                            {
                                Interaction.MsgBox(My.Resources.Resources.AECCTRT_STR_ERROR_DIVIDED_BY_ZERO);
                                stack.Push(d1);
                                stack.Push(d2);
                                return;
                            }
                            d1 /= d2;
                            break;
                        }
                    case "*":
                        {
                            d1 *= d2;
                            break;
                        }
                    case "+":
                        {
                            d1 += d2;
                            break;
                        }
                    case "-":
                        {
                            d1 -= d2;
                            break;
                        }
                    case "sqrt":
                        {
                            d1 = Math.Sqrt(d2);
                            break;
                        }
                    case "x2":
                        {
                            d1 = Math.Pow(d2, 2);
                            break;
                        }
                    case "ex":
                        {
                            d1 = Math.Pow(Math.E, d2);
                            break;
                        }
                    case "10x":
                        {
                            d1 = Math.Pow(10, d2);
                            break;
                        }
                    case "yx":
                        {
                            // Y raised to the power X: Y = 2, X = 3 gives 8.
                            d1 = Math.Pow(d1, d2);
                            break;
                        }
                    case "1/x":
                        {
                            d1 = 1 / d2;
                            break;
                        }
                    case "ln":
                        {
                            d1 = Math.Log(d2, Math.E);
                            break;
                        }
                    case "log":
                        {
                            d1 = Math.Log(d2, 10);
                            break;
                        }
                    case "sin":
                        {
                            d1 = Math.Sin(d2);
                            break;
                        }
                    case "cos":
                        {
                            d1 = Math.Cos(d2);
                            break;
                        }
                    case "tan":
                        {
                            d1 = Math.Tan(d2);
                            break;
                        }
                    case "asin":
                        {
                            d1 = Math.Asin(d2);
                            break;
                        }
                    case "acos":
                        {
                            d1 = Math.Acos(d2);
                            break;
                        }
                    case "atan":
                        {
                            d1 = Math.Atan(d2);
                            break;
                        }
                    case "percent":
                        {
                            // Y times X over 100: Y = 200, X = 15 gives 30, and Y is consumed, so
                            // 30 replaces both entries.
                            d1 = d1 * d2 / 100d;
                            break;
                        }
                    case "deltapercent":
                        {
                            // Percent change from Y to X, (X − Y) × 100 / Y: Y = 80, X = 100 gives
                            // 25. A zero Y would divide by zero, so it is handled like the "/"
                            // case.
                            if (d1 == 0d)
                            {
                                Interaction.MsgBox(My.Resources.Resources.AECCTRT_STR_ERROR_DIVIDED_BY_ZERO);
                                stack.Push(d1);
                                stack.Push(d2);
                                return;
                            }
                            d1 = (d2 - d1) * 100 / d1;
                            break;
                        }
                    case "int":
                        {
                            // Conversion.Int floors, so a negative number with a fraction is
                            // raised by one to truncate toward zero: −2.5 floors to −3 and becomes
                            // −2, while a whole −3 stays −3.
                            d1 = Conversion.Int(d2);
                            if (Math.Abs(d1 - d2) > 0d)
                            {
                                if (d1 < 0d)
                                    d1 += 1d;
                            }

                            break;
                        }
                }
                // Inverse trig results come out in radians and are turned into the selected unit,
                // times 180/π for degrees or 200/π for grads, so asin of 1 gives 90 or 100.
                if (Operators.CompareString(strOperation, "asin", false) == 0 | Operators.CompareString(strOperation, "acos", false) == 0 | Operators.CompareString(strOperation, "atan", false) == 0)
                {
                    switch (TrigList.SelectedIndex)
                    {
                        case 0: // Deg
                            d1 = d1 * 180d / Math.PI;
                            break;
                        case 2: // Grad
                            d1 = d1 * 200d / Math.PI;
                            break;
                    }
                }

                // The full-precision result goes on the stack and only the display is rounded;
                // bCalculated makes the next entry lift it into Y.
                stack.Push(d1);
                bCalculated = true;
                TextBoxDisplay.Text = d1.ToString(sFormatString);
            }
        }

        private void ButtonDivide_Click(object sender, EventArgs e)
        {
            DoMath("/", true);
        }

        private void ButtonMultiply_Click(object sender, EventArgs e)
        {
            DoMath("*", true);
        }

        private void ButtonMinus_Click(object sender, EventArgs e)
        {
            DoMath("-", true);
        }

        private void ButtonPlus_Click(object sender, EventArgs e)
        {
            DoMath("+", true);
        }

        private void ButtonSqrt_Click(object sender, EventArgs e)
        {
            DoMath("sqrt");
        }

        private void ButtonX2_Click(object sender, EventArgs e)
        {
            DoMath("x2");
        }

        private void ButtonPercent_Click(object sender, EventArgs e)
        {
            DoMath("percent", true);
        }

        private void ButtonDeltaPercent_Click(object sender, EventArgs e)
        {
            DoMath("deltapercent", true);
        }

        private void ButtonInt_Click(object sender, EventArgs e)
        {
            DoMath("int");
        }

        /// <summary>
        /// Shows π rounded to the current format and puts the value parsed back from that text into
        /// X: pushed above after Enter or a result, otherwise replacing the entry. The trig unit is
        /// switched to radians, index 1, and both flags are cleared.
        /// </summary>
        private void ButtonPI_Click(object sender, EventArgs e)
        {
            TextBoxDisplay.Text = Math.PI.ToString(sFormatString);
            if (bEnterPressed | bCalculated)
            {
                stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
            }
            else
            {
                stack.Pop();
                stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
            }
            TrigList.SelectedIndex = 1;
            bEnterPressed = false;
            bCalculated = false;
        }

        private void ButtonEx_Click(object sender, EventArgs e)
        {
            DoMath("ex");
        }

        private void Button10x_Click(object sender, EventArgs e)
        {
            DoMath("10x");
        }

        private void ButtonyYx_Click(object sender, EventArgs e)
        {
            DoMath("yx", true);
        }

        private void Button1overX_Click(object sender, EventArgs e)
        {
            DoMath("1/x");
        }

        private void ButtonLN_Click(object sender, EventArgs e)
        {
            DoMath("ln");
        }

        private void ButtonLog_Click(object sender, EventArgs e)
        {
            DoMath("log");
        }

        private void ButtonSin_Click(object sender, EventArgs e)
        {
            DoMath("sin", false, true);
        }

        private void ButtonCos_Click(object sender, EventArgs e)
        {
            DoMath("cos", false, true);
        }

        private void ButtonTan_Click(object sender, EventArgs e)
        {
            DoMath("tan", false, true);
        }

        private void ButtonASin_Click(object sender, EventArgs e)
        {
            DoMath("asin");
        }

        private void ButtonAcos_Click(object sender, EventArgs e)
        {
            DoMath("acos");
        }

        private void ButtonAtan_Click(object sender, EventArgs e)
        {
            DoMath("atan");
        }

        private void PercisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item text is used directly as a custom numeric format in which each 0 is a
            // required digit, so "0.00" shows 2.5 as "2.50".
            sFormatString = PercisionList.Text;
            // Reformats the value on top of the stack, kept in d1, at the new precision.
            if (!stack.IsEmpty())
            {
                d1 = Conversions.ToDouble(stack.Pop());
                stack.Push(d1);
            }
            // With an empty stack, d1 keeps whatever the last calculation or reformat left in it.
            TextBoxDisplay.Text = d1.ToString(sFormatString);
        }

        /// <summary>
        /// Converts X to degrees in place and switches the unit list to degrees; when the unit is
        /// already degrees nothing happens. The value is read from the display text, and the flags
        /// are left unchanged.
        /// </summary>
        private void ButtonDegrees_Click(object sender, EventArgs e)
        {
            switch (TrigList.SelectedIndex)
            {
                case 1: // Radians
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        // π radians gives 180.
                        d2 = d2 / Math.PI * 180d;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 0;
                    }

                    break;
                case 2: // Grads
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        // 100 grads gives 90.
                        d2 = d2 / 400d * 360d;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 0;
                    }

                    break;
            }
        }

        /// <summary>
        /// Converts X to radians in place and selects radians; 180 degrees or 200 grads both give
        /// π, and nothing happens when radians are already selected.
        /// </summary>
        private void ButtonRads_Click(object sender, EventArgs e)
        {
            switch (TrigList.SelectedIndex)
            {
                case 0: // Deg
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        d2 = d2 * Math.PI / 180d;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 1;
                    }

                    break;
                case 2: // Grad
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        d2 = d2 * Math.PI / 200d;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 1;
                    }

                    break;
            }
        }

        /// <summary>
        /// Converts X to grads in place and selects grads: 90 degrees times 400/360 gives 100, and
        /// π/2 radians times 200/π also gives 100.
        /// </summary>
        private void ButtonGrads_Click(object sender, EventArgs e)
        {
            switch (TrigList.SelectedIndex)
            {
                case 0: // Deg
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        d2 = d2 * 400d / 360d;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 2;
                    }

                    break;
                case 1: // Rads
                    strText = TextBoxDisplay.Text;
                    if (Versioned.IsNumeric(strText))
                    {
                        d2 = Conversions.ToDouble(strText);
                        d2 = d2 * 200d / Math.PI;
                        TextBoxDisplay.Text = d2.ToString(sFormatString);
                        stack.Pop();
                        stack.Push(d2);
                        TrigList.SelectedIndex = 2;
                    }

                    break;
            }
        }

        private void Button2Rectangular_Click(object sender, EventArgs e)
        {
        }

        private void Button2Polar_Click(object sender, EventArgs e)
        {
        }

        private void ButtonStore_Click(object sender, EventArgs e)
        {
        }

        private void ButtonRecall_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pops X into temp1 and Y into temp2, then pushes temp1 and temp2 so the old Y ends on
        /// top: X = 7 over Y = 3 becomes X = 3 over Y = 7. Missing entries count as 0, so a stack
        /// with fewer than two entries grows to two.
        /// </summary>
        private void ButtonXYSwap_Click(object sender, EventArgs e)
        {
            var temp1 = default(double);
            var temp2 = default(double);
            if (!stack.IsEmpty())
            {
                temp1 = Conversions.ToDouble(stack.Pop());
                if (!stack.IsEmpty())
                    temp2 = Conversions.ToDouble(stack.Pop());
            }

            stack.Push(temp1);
            stack.Push(temp2);

            TextBoxDisplay.Text = temp2.ToString(sFormatString);
            // bCalculated makes the next number entered push above the swapped X rather than
            // overwrite it.
            bCalculated = true;
        }

        /// <summary>
        /// Pops X, Y, Z, T into temp1 to temp4 and pushes temp1, temp4, temp3, temp2, so X=1, Y=2,
        /// Z=3, T=4 becomes X=2, Y=3, Z=4, T=1. Entries below the fourth are untouched; missing
        /// ones are filled with 0, so the stack ends with at least four entries.
        /// </summary>
        private void ButtonRollDown_Click(object sender, EventArgs e)
        {
            var temp1 = default(double);
            var temp2 = default(double);
            var temp3 = default(double);
            var temp4 = default(double);
            if (!stack.IsEmpty())
            {
                temp1 = Conversions.ToDouble(stack.Pop());
                if (!stack.IsEmpty())
                {
                    temp2 = Conversions.ToDouble(stack.Pop());
                    if (!stack.IsEmpty())
                    {
                        temp3 = Conversions.ToDouble(stack.Pop());
                        if (!stack.IsEmpty())
                            temp4 = Conversions.ToDouble(stack.Pop());
                    }
                }
            }

            stack.Push(temp1);
            stack.Push(temp4);
            stack.Push(temp3);
            stack.Push(temp2);

            TextBoxDisplay.Text = temp2.ToString(sFormatString);
            bCalculated = true;
        }

        /// <summary>
        /// Pushes temp3, temp2, temp1, temp4, the reverse rotation: X=1, Y=2, Z=3, T=4 becomes X=4,
        /// Y=1, Z=2, T=3, with the same zero padding and the old T shown.
        /// </summary>
        private void ButtonRollUp_Click(object sender, EventArgs e)
        {
            var temp1 = default(double);
            var temp2 = default(double);
            var temp3 = default(double);
            var temp4 = default(double);
            if (!stack.IsEmpty())
            {
                temp1 = Conversions.ToDouble(stack.Pop());
                if (!stack.IsEmpty())
                {
                    temp2 = Conversions.ToDouble(stack.Pop());
                    if (!stack.IsEmpty())
                    {
                        temp3 = Conversions.ToDouble(stack.Pop());
                        if (!stack.IsEmpty())
                            temp4 = Conversions.ToDouble(stack.Pop());
                    }
                }
            }

            stack.Push(temp3);
            stack.Push(temp2);
            stack.Push(temp1);
            stack.Push(temp4);

            TextBoxDisplay.Text = temp4.ToString(sFormatString);
            bCalculated = true;
        }

        /// <summary>
        /// Draws the enter bitmap centred on the button with white made transparent; the offset is
        /// half the size difference, rounded, in each direction. The designer gives this button no
        /// text, so the image is its only label.
        /// </summary>
        private void ButtonEnter_Paint(object sender, PaintEventArgs e)
        {
            var bm = My.Resources.Resources.enter;
            bm.MakeTransparent(Color.White);
            var imgCenterW = (int)Math.Round((ButtonEnter.Width - bm.Width) / 2d);
            var imgCenterH = (int)Math.Round((ButtonEnter.Height - bm.Height) / 2d);
            e.Graphics.DrawImage(bm, imgCenterW, imgCenterH);
        }

        private void ButtonPI_Paint(object sender, PaintEventArgs e)
        {
            var bm = My.Resources.Resources.PI;
            bm.MakeTransparent(Color.White);
            var imgCenterW = (int)Math.Round((ButtonPI.Width - bm.Width) / 2d);
            var imgCenterH = (int)Math.Round((ButtonPI.Height - bm.Height) / 2d);
            e.Graphics.DrawImage(bm, imgCenterW, imgCenterH);
            // The designer's "pi" text is blanked once the image is drawn, so the bitmap stands in
            // for it on later paints.
            ButtonPI.Text = "";
        }

        private void Button2Rectangular_Paint(object sender, PaintEventArgs e)
        {
            var bm = My.Resources.Resources.rect;
            bm.MakeTransparent(Color.White);
            var imgCenterW = (int)Math.Round((Button2Rectangular.Width - bm.Width) / 2d);
            var imgCenterH = (int)Math.Round((Button2Rectangular.Height - bm.Height) / 2d);
            e.Graphics.DrawImage(bm, imgCenterW, imgCenterH);
            // Blanked for the same reason, letting the bitmap replace "->R".
            Button2Rectangular.Text = "";
        }

        private void Button10x_Paint(object sender, PaintEventArgs e)
        {
            var bm = My.Resources.Resources.tenX;
            bm.MakeTransparent(Color.White);
            var imgCenterW = (int)Math.Round((Button10x.Width - bm.Width) / 2d);
            var imgCenterH = (int)Math.Round((Button10x.Height - bm.Height) / 2d);
            e.Graphics.DrawImage(bm, imgCenterW, imgCenterH);
            // Blanked so the bitmap replaces "10X".
            Button10x.Text = "";
        }

        private void TextBoxDisplay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press handled stops typing from changing the display, so its text
            // only changes through the handlers that also update the stack.
            e.Handled = true;
        }

        private void TextBoxDisplay_GotFocus(object sender, EventArgs e)
        {
            // Setting ActiveControl to null moves focus off the display whenever it receives
            // focus.
            ActiveControl = null;
        }

        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            strText = TextBoxDisplay.Text;
            if (!string.IsNullOrEmpty(strText))
            {
                // Writes the display text followed by a carriage return and line feed to the
                // editor of the active AutoCAD document; an empty display writes nothing.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(strText + "\r" + "\n");
            }
        }

        private void ToolStripButton2_Click(object sender, EventArgs e)
        {
            // The helper is given the current format string; its result is used only if it is
            // non-empty and numeric, and is then placed in X the same way as π: pushed above a
            // result or Enter's copy, otherwise replacing the entry.
            strText = GetDistanceFromPoints(sFormatString);
            if (Operators.CompareString(strText, "", false) != 0 && Versioned.IsNumeric(strText))
            {
                TextBoxDisplay.Text = strText;
                if (bEnterPressed | bCalculated)
                {
                    stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
                }
                else
                {
                    stack.Pop();
                    stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
                }

                bEnterPressed = false;
                bCalculated = false;
            }
        }

        private void ToolStripButton3_Click(object sender, EventArgs e)
        {
            // The angle string is parsed by GetAngleFromString into dAng, treated as radians,
            // converted for the selected unit and shown: π/2 shows as 90 in degrees, 1.5708 in
            // radians at four places and 100 in grads. If parsing fails, nothing changes.
            var sAng = GetAngleFromPoints((int)AngleType.eCourseAngle);
            var dAng = default(double);
            if (GetAngleFromString(sAng, ref dAng))
            {
                double dAngDegrees = dAng / Math.PI * 180d;
                double dAngGrads = dAngDegrees * 400d / 360d;
                switch (TrigList.SelectedIndex)
                {
                    case 0:
                        {
                            // DD.DDDD
                            TextBoxDisplay.Text = dAngDegrees.ToString(sFormatString);
                            break;
                        }
                    case 1:
                        {
                            // Radians
                            TextBoxDisplay.Text = dAng.ToString(sFormatString);
                            break;
                        }
                    case 2:
                        {
                            // Grads
                            TextBoxDisplay.Text = dAngGrads.ToString(sFormatString);
                            break;
                        }
                }

                // As with π, the stack receives the value parsed back from the display text.
                if (bEnterPressed | bCalculated)
                {
                    stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
                }
                else
                {
                    stack.Pop();
                    stack.Push(Conversions.ToDouble(TextBoxDisplay.Text));
                }

                bEnterPressed = false;
                bCalculated = false;
            }
        }

        private void TrigList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns decimal degrees into a degrees, minutes and whole-seconds string, working on the
        /// absolute value and adding the sign at the end: −12.5125 gives 12 degrees and 30.75
        /// minutes, so 30', then 0.75 × 60 = 45 seconds, returning -12° 30' 45". Each part is
        /// formatted with the default ToString of the current culture.
        /// </summary>
        private string DDtoDMS(double dDD)
        {
            string dDMS;
            bool notNegative = dDD >= 0d;
            double dDDAbs = Math.Abs(dDD);
            double dDegree = Math.Floor(dDDAbs);
            double dMintutes = (dDDAbs - dDegree) * 60d;
            double dMin = Math.Floor(dMintutes);
            double dSeconds = Math.Round((dMintutes - dMin) * 60d);
            string sDeg = dDegree.ToString();
            string sMin = dMin.ToString();
            string sSec = dSeconds.ToString();
            var sDMS = sDeg + "° " + sMin + "' " + sSec + "\"";
            if (notNegative)
            {
                dDMS = sDMS;
            }
            else
            {
                dDMS = "-" + sDMS;
            }

            return dDMS;
        }
    }
}
