using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AeccCoGoEditor.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AeccCoGoEditor
{
    [DesignerGenerated()]
    public partial class FormRPNCalc : Form
    {
        private System.ComponentModel.IContainer components;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRPNCalc));
            this.TextBoxDisplay = new System.Windows.Forms.TextBox();
            this.TextBoxDisplay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxDisplay_KeyPress);
            this.TextBoxDisplay.GotFocus += new System.EventHandler(this.TextBoxDisplay_GotFocus);
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Button1 = new System.Windows.Forms.Button();
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2 = new System.Windows.Forms.Button();
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Button3 = new System.Windows.Forms.Button();
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.ButtonMinus = new System.Windows.Forms.Button();
            this.ButtonMinus.Click += new System.EventHandler(this.ButtonMinus_Click);
            this.ButtonMultiply = new System.Windows.Forms.Button();
            this.ButtonMultiply.Click += new System.EventHandler(this.ButtonMultiply_Click);
            this.Button6 = new System.Windows.Forms.Button();
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.Button5 = new System.Windows.Forms.Button();
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.Button4 = new System.Windows.Forms.Button();
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.ButtonDivide = new System.Windows.Forms.Button();
            this.ButtonDivide.Click += new System.EventHandler(this.ButtonDivide_Click);
            this.Button9 = new System.Windows.Forms.Button();
            this.Button9.Click += new System.EventHandler(this.Button9_Click);
            this.Button8 = new System.Windows.Forms.Button();
            this.Button8.Click += new System.EventHandler(this.Button8_Click);
            this.Button7 = new System.Windows.Forms.Button();
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            this.ButtonPlus = new System.Windows.Forms.Button();
            this.ButtonPlus.Click += new System.EventHandler(this.ButtonPlus_Click);
            this.ButtonDecimal = new System.Windows.Forms.Button();
            this.ButtonDecimal.Click += new System.EventHandler(this.ButtonDecimal_Click);
            this.Button0 = new System.Windows.Forms.Button();
            this.Button0.Click += new System.EventHandler(this.Button0_Click);
            this.ButtonEnter = new System.Windows.Forms.Button();
            this.ButtonEnter.Click += new System.EventHandler(this.ButtonEnter_Click);
            this.ButtonEnter.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonEnter_Paint);
            this.ButtonCHS = new System.Windows.Forms.Button();
            this.ButtonCHS.Click += new System.EventHandler(this.ButtonCHS_Click);
            this.Button1overX = new System.Windows.Forms.Button();
            this.Button1overX.Click += new System.EventHandler(this.Button1overX_Click);
            this.ButtonTan = new System.Windows.Forms.Button();
            this.ButtonTan.Click += new System.EventHandler(this.ButtonTan_Click);
            this.ButtonAtan = new System.Windows.Forms.Button();
            this.ButtonAtan.Click += new System.EventHandler(this.ButtonAtan_Click);
            this.ButtonyYx = new System.Windows.Forms.Button();
            this.ButtonyYx.Click += new System.EventHandler(this.ButtonyYx_Click);
            this.ButtonCos = new System.Windows.Forms.Button();
            this.ButtonCos.Click += new System.EventHandler(this.ButtonCos_Click);
            this.ButtonAcos = new System.Windows.Forms.Button();
            this.ButtonAcos.Click += new System.EventHandler(this.ButtonAcos_Click);
            this.ButtonEx = new System.Windows.Forms.Button();
            this.ButtonEx.Click += new System.EventHandler(this.ButtonEx_Click);
            this.ButtonSqrt = new System.Windows.Forms.Button();
            this.ButtonSqrt.Click += new System.EventHandler(this.ButtonSqrt_Click);
            this.ButtonX2 = new System.Windows.Forms.Button();
            this.ButtonX2.Click += new System.EventHandler(this.ButtonX2_Click);
            this.ButtonLN = new System.Windows.Forms.Button();
            this.ButtonLN.Click += new System.EventHandler(this.ButtonLN_Click);
            this.ButtonPercent = new System.Windows.Forms.Button();
            this.ButtonPercent.Click += new System.EventHandler(this.ButtonPercent_Click);
            this.ButtonLog = new System.Windows.Forms.Button();
            this.ButtonLog.Click += new System.EventHandler(this.ButtonLog_Click);
            this.Button10x = new System.Windows.Forms.Button();
            this.Button10x.Paint += new System.Windows.Forms.PaintEventHandler(this.Button10x_Paint);
            this.Button10x.Click += new System.EventHandler(this.Button10x_Click);
            this.ButtonSin = new System.Windows.Forms.Button();
            this.ButtonSin.Click += new System.EventHandler(this.ButtonSin_Click);
            this.ButtonASin = new System.Windows.Forms.Button();
            this.ButtonASin.Click += new System.EventHandler(this.ButtonASin_Click);
            this.ButtonPI = new System.Windows.Forms.Button();
            this.ButtonPI.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPI_Paint);
            this.ButtonPI.Click += new System.EventHandler(this.ButtonPI_Click);
            this.ButtonBack = new System.Windows.Forms.Button();
            this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            this.ButtonDegrees = new System.Windows.Forms.Button();
            this.ButtonDegrees.Click += new System.EventHandler(this.ButtonDegrees_Click);
            this.ButtonRads = new System.Windows.Forms.Button();
            this.ButtonRads.Click += new System.EventHandler(this.ButtonRads_Click);
            this.PercisionList = new System.Windows.Forms.ComboBox();
            this.PercisionList.SelectedIndexChanged += new System.EventHandler(this.PercisionList_SelectedIndexChanged);
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.TrigList = new System.Windows.Forms.ComboBox();
            this.TrigList.SelectedIndexChanged += new System.EventHandler(this.TrigList_SelectedIndexChanged);
            this.ButtonXYSwap = new System.Windows.Forms.Button();
            this.ButtonXYSwap.Click += new System.EventHandler(this.ButtonXYSwap_Click);
            this.ButtonRollDown = new System.Windows.Forms.Button();
            this.ButtonRollDown.Click += new System.EventHandler(this.ButtonRollDown_Click);
            this.ButtonRollUp = new System.Windows.Forms.Button();
            this.ButtonRollUp.Click += new System.EventHandler(this.ButtonRollUp_Click);
            this.ButtonClearX = new System.Windows.Forms.Button();
            this.ButtonClearX.Click += new System.EventHandler(this.ButtonClearX_Click);
            this.ButtonGrads = new System.Windows.Forms.Button();
            this.ButtonGrads.Click += new System.EventHandler(this.ButtonGrads_Click);
            this.ButtonStore = new System.Windows.Forms.Button();
            this.ButtonStore.Click += new System.EventHandler(this.ButtonStore_Click);
            this.ButtonRecall = new System.Windows.Forms.Button();
            this.ButtonRecall.Click += new System.EventHandler(this.ButtonRecall_Click);
            this.Button2Polar = new System.Windows.Forms.Button();
            this.Button2Polar.Click += new System.EventHandler(this.Button2Polar_Click);
            this.Button2Rectangular = new System.Windows.Forms.Button();
            this.Button2Rectangular.Paint += new System.Windows.Forms.PaintEventHandler(this.Button2Rectangular_Paint);
            this.Button2Rectangular.Click += new System.EventHandler(this.Button2Rectangular_Click);
            this.ButtonInt = new System.Windows.Forms.Button();
            this.ButtonInt.Click += new System.EventHandler(this.ButtonInt_Click);
            this.ButtonDeltaPercent = new System.Windows.Forms.Button();
            this.ButtonDeltaPercent.Click += new System.EventHandler(this.ButtonDeltaPercent_Click);
            this.ToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton1.Click += new System.EventHandler(this.ToolStripButton1_Click);
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton2.Click += new System.EventHandler(this.ToolStripButton2_Click);
            this.ToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton3.Click += new System.EventHandler(this.ToolStripButton3_Click);
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ToolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.TextBoxDisplay.ContextMenuStrip = this.ContextMenuStrip1;
            this.TextBoxDisplay.Location = new System.Drawing.Point(407, 26);
            this.TextBoxDisplay.Name = "TextBoxDisplay";
            this.TextBoxDisplay.Size = new System.Drawing.Size(254, 19);
            this.TextBoxDisplay.TabIndex = 0;
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.Button1.Location = new System.Drawing.Point(459, 141);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(46, 23);
            this.Button1.TabIndex = 1;
            this.Button1.Text = "1";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button2.Location = new System.Drawing.Point(511, 141);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(46, 23);
            this.Button2.TabIndex = 2;
            this.Button2.Text = "2";
            this.Button2.UseVisualStyleBackColor = true;
            this.Button3.Location = new System.Drawing.Point(563, 141);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(46, 23);
            this.Button3.TabIndex = 3;
            this.Button3.Text = "3";
            this.Button3.UseVisualStyleBackColor = true;
            this.ButtonMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ButtonMinus.Location = new System.Drawing.Point(615, 54);
            this.ButtonMinus.Name = "ButtonMinus";
            this.ButtonMinus.Size = new System.Drawing.Size(46, 25);
            this.ButtonMinus.TabIndex = 4;
            this.ButtonMinus.Text = "-";
            this.ButtonMinus.UseVisualStyleBackColor = true;
            this.ButtonMultiply.Location = new System.Drawing.Point(563, 54);
            this.ButtonMultiply.Name = "ButtonMultiply";
            this.ButtonMultiply.Size = new System.Drawing.Size(46, 23);
            this.ButtonMultiply.TabIndex = 8;
            this.ButtonMultiply.Text = "x";
            this.ButtonMultiply.UseVisualStyleBackColor = true;
            this.Button6.Location = new System.Drawing.Point(563, 112);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(46, 23);
            this.Button6.TabIndex = 7;
            this.Button6.Text = "6";
            this.Button6.UseVisualStyleBackColor = true;
            this.Button5.Location = new System.Drawing.Point(511, 112);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(46, 23);
            this.Button5.TabIndex = 6;
            this.Button5.Text = "5";
            this.Button5.UseVisualStyleBackColor = true;
            this.Button4.Location = new System.Drawing.Point(459, 112);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(46, 23);
            this.Button4.TabIndex = 5;
            this.Button4.Text = "4";
            this.Button4.UseVisualStyleBackColor = true;
            this.ButtonDivide.Location = new System.Drawing.Point(511, 54);
            this.ButtonDivide.Name = "ButtonDivide";
            this.ButtonDivide.Size = new System.Drawing.Size(46, 23);
            this.ButtonDivide.TabIndex = 12;
            this.ButtonDivide.Text = "/";
            this.ButtonDivide.UseVisualStyleBackColor = true;
            this.Button9.Location = new System.Drawing.Point(563, 83);
            this.Button9.Name = "Button9";
            this.Button9.Size = new System.Drawing.Size(46, 23);
            this.Button9.TabIndex = 11;
            this.Button9.Text = "9";
            this.Button9.UseVisualStyleBackColor = true;
            this.Button8.Location = new System.Drawing.Point(511, 83);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(46, 23);
            this.Button8.TabIndex = 10;
            this.Button8.Text = "8";
            this.Button8.UseVisualStyleBackColor = true;
            this.Button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Button7.Location = new System.Drawing.Point(459, 83);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(46, 23);
            this.Button7.TabIndex = 9;
            this.Button7.Text = "7";
            this.Button7.UseVisualStyleBackColor = true;
            this.ButtonPlus.Location = new System.Drawing.Point(615, 83);
            this.ButtonPlus.Name = "ButtonPlus";
            this.ButtonPlus.Size = new System.Drawing.Size(46, 23);
            this.ButtonPlus.TabIndex = 16;
            this.ButtonPlus.Text = "+";
            this.ButtonPlus.UseVisualStyleBackColor = true;
            this.ButtonDecimal.Location = new System.Drawing.Point(563, 170);
            this.ButtonDecimal.Name = "ButtonDecimal";
            this.ButtonDecimal.Size = new System.Drawing.Size(46, 23);
            this.ButtonDecimal.TabIndex = 14;
            this.ButtonDecimal.Text = ".";
            this.ButtonDecimal.UseVisualStyleBackColor = true;
            this.Button0.Location = new System.Drawing.Point(459, 171);
            this.Button0.Name = "Button0";
            this.Button0.Size = new System.Drawing.Size(98, 23);
            this.Button0.TabIndex = 13;
            this.Button0.Text = "0";
            this.Button0.UseVisualStyleBackColor = true;
            this.ButtonEnter.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonEnter.Location = new System.Drawing.Point(615, 113);
            this.ButtonEnter.Name = "ButtonEnter";
            this.ButtonEnter.Size = new System.Drawing.Size(46, 81);
            this.ButtonEnter.TabIndex = 17;
            this.ButtonEnter.UseVisualStyleBackColor = true;
            this.ButtonCHS.Location = new System.Drawing.Point(459, 55);
            this.ButtonCHS.Name = "ButtonCHS";
            this.ButtonCHS.Size = new System.Drawing.Size(46, 23);
            this.ButtonCHS.TabIndex = 18;
            this.ButtonCHS.Text = "±";
            this.ButtonCHS.UseVisualStyleBackColor = true;
            this.Button1overX.Location = new System.Drawing.Point(309, 54);
            this.Button1overX.Name = "Button1overX";
            this.Button1overX.Size = new System.Drawing.Size(69, 23);
            this.Button1overX.TabIndex = 21;
            this.Button1overX.Text = "1/X";
            this.Button1overX.UseVisualStyleBackColor = true;
            this.ButtonTan.Location = new System.Drawing.Point(309, 112);
            this.ButtonTan.Name = "ButtonTan";
            this.ButtonTan.Size = new System.Drawing.Size(69, 23);
            this.ButtonTan.TabIndex = 20;
            this.ButtonTan.Text = "TAN";
            this.ButtonTan.UseVisualStyleBackColor = true;
            this.ButtonAtan.Location = new System.Drawing.Point(309, 141);
            this.ButtonAtan.Name = "ButtonAtan";
            this.ButtonAtan.Size = new System.Drawing.Size(69, 23);
            this.ButtonAtan.TabIndex = 19;
            this.ButtonAtan.Text = "ATAN";
            this.ButtonAtan.UseVisualStyleBackColor = true;
            this.ButtonyYx.Location = new System.Drawing.Point(234, 54);
            this.ButtonyYx.Name = "ButtonyYx";
            this.ButtonyYx.Size = new System.Drawing.Size(69, 23);
            this.ButtonyYx.TabIndex = 24;
            this.ButtonyYx.Text = "YX";
            this.ButtonyYx.UseVisualStyleBackColor = true;
            this.ButtonCos.Location = new System.Drawing.Point(234, 112);
            this.ButtonCos.Name = "ButtonCos";
            this.ButtonCos.Size = new System.Drawing.Size(69, 23);
            this.ButtonCos.TabIndex = 23;
            this.ButtonCos.Text = "COS";
            this.ButtonCos.UseVisualStyleBackColor = true;
            this.ButtonAcos.Location = new System.Drawing.Point(234, 141);
            this.ButtonAcos.Name = "ButtonAcos";
            this.ButtonAcos.Size = new System.Drawing.Size(69, 23);
            this.ButtonAcos.TabIndex = 22;
            this.ButtonAcos.Text = "ACOS";
            this.ButtonAcos.UseVisualStyleBackColor = true;
            this.ButtonEx.Location = new System.Drawing.Point(84, 54);
            this.ButtonEx.Name = "ButtonEx";
            this.ButtonEx.Size = new System.Drawing.Size(69, 23);
            this.ButtonEx.TabIndex = 27;
            this.ButtonEx.Text = "eX";
            this.ButtonEx.UseVisualStyleBackColor = true;
            this.ButtonSqrt.Location = new System.Drawing.Point(12, 54);
            this.ButtonSqrt.Name = "ButtonSqrt";
            this.ButtonSqrt.Size = new System.Drawing.Size(69, 23);
            this.ButtonSqrt.TabIndex = 30;
            this.ButtonSqrt.Text = "√x";
            this.ButtonSqrt.UseVisualStyleBackColor = true;
            this.ButtonX2.Location = new System.Drawing.Point(12, 83);
            this.ButtonX2.Name = "ButtonX2";
            this.ButtonX2.Size = new System.Drawing.Size(69, 23);
            this.ButtonX2.TabIndex = 34;
            this.ButtonX2.Text = "X2";
            this.ButtonX2.UseVisualStyleBackColor = true;
            this.ButtonLN.Location = new System.Drawing.Point(84, 83);
            this.ButtonLN.Name = "ButtonLN";
            this.ButtonLN.Size = new System.Drawing.Size(69, 23);
            this.ButtonLN.TabIndex = 33;
            this.ButtonLN.Text = "LN";
            this.ButtonLN.UseVisualStyleBackColor = true;
            this.ButtonPercent.Location = new System.Drawing.Point(234, 83);
            this.ButtonPercent.Name = "ButtonPercent";
            this.ButtonPercent.Size = new System.Drawing.Size(69, 23);
            this.ButtonPercent.TabIndex = 32;
            this.ButtonPercent.Text = "%";
            this.ButtonPercent.UseVisualStyleBackColor = true;
            this.ButtonLog.Location = new System.Drawing.Point(159, 83);
            this.ButtonLog.Name = "ButtonLog";
            this.ButtonLog.Size = new System.Drawing.Size(69, 23);
            this.ButtonLog.TabIndex = 38;
            this.ButtonLog.Text = "LOG";
            this.ButtonLog.UseVisualStyleBackColor = true;
            this.Button10x.Location = new System.Drawing.Point(159, 54);
            this.Button10x.Name = "Button10x";
            this.Button10x.Size = new System.Drawing.Size(69, 23);
            this.Button10x.TabIndex = 37;
            this.Button10x.Text = "10X";
            this.Button10x.UseVisualStyleBackColor = true;
            this.ButtonSin.Location = new System.Drawing.Point(159, 112);
            this.ButtonSin.Name = "ButtonSin";
            this.ButtonSin.Size = new System.Drawing.Size(69, 23);
            this.ButtonSin.TabIndex = 36;
            this.ButtonSin.Text = "SIN";
            this.ButtonSin.UseVisualStyleBackColor = true;
            this.ButtonASin.Location = new System.Drawing.Point(159, 141);
            this.ButtonASin.Name = "ButtonASin";
            this.ButtonASin.Size = new System.Drawing.Size(69, 23);
            this.ButtonASin.TabIndex = 35;
            this.ButtonASin.Text = "ASIN";
            this.ButtonASin.UseVisualStyleBackColor = true;
            this.ButtonPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ButtonPI.Location = new System.Drawing.Point(12, 112);
            this.ButtonPI.Name = "ButtonPI";
            this.ButtonPI.Size = new System.Drawing.Size(69, 23);
            this.ButtonPI.TabIndex = 39;
            this.ButtonPI.Text = "pi";
            this.ButtonPI.UseVisualStyleBackColor = true;
            this.ButtonBack.Location = new System.Drawing.Point(384, 54);
            this.ButtonBack.Name = "ButtonBack";
            this.ButtonBack.Size = new System.Drawing.Size(69, 23);
            this.ButtonBack.TabIndex = 43;
            this.ButtonBack.Text = "<-";
            this.ButtonBack.UseVisualStyleBackColor = true;
            this.ButtonDegrees.Location = new System.Drawing.Point(84, 112);
            this.ButtonDegrees.Name = "ButtonDegrees";
            this.ButtonDegrees.Size = new System.Drawing.Size(69, 23);
            this.ButtonDegrees.TabIndex = 48;
            this.ButtonDegrees.Text = "->DEG";
            this.ButtonDegrees.UseVisualStyleBackColor = true;
            this.ButtonRads.Location = new System.Drawing.Point(84, 142);
            this.ButtonRads.Name = "ButtonRads";
            this.ButtonRads.Size = new System.Drawing.Size(69, 23);
            this.ButtonRads.TabIndex = 50;
            this.ButtonRads.Text = "->RAD";
            this.ButtonRads.UseVisualStyleBackColor = true;
            this.PercisionList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PercisionList.FormattingEnabled = true;
            this.PercisionList.Items.AddRange(new object[] { "0", "0.0", "0.00", "0.000", "0.0000", "0.00000", "0.000000", "0.0000000", "0.00000000" });
            this.PercisionList.Location = new System.Drawing.Point(312, 217);
            this.PercisionList.Name = "PercisionList";
            this.PercisionList.Size = new System.Drawing.Size(121, 21);
            this.PercisionList.TabIndex = 51;
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(309, 197);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(50, 13);
            this.Label1.TabIndex = 52;
            this.Label1.Text = "Precision";
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 197);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(52, 13);
            this.Label2.TabIndex = 54;
            this.Label2.Text = "Trig Units";
            this.TrigList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TrigList.FormattingEnabled = true;
            this.TrigList.Items.AddRange(new object[] { "Decimal Degrees (DD.DDDD)", "Radians", "Grads" });
            this.TrigList.Location = new System.Drawing.Point(15, 217);
            this.TrigList.Name = "TrigList";
            this.TrigList.Size = new System.Drawing.Size(291, 21);
            this.TrigList.TabIndex = 53;
            this.ButtonXYSwap.Font = new System.Drawing.Font("Symbol", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.ButtonXYSwap.Location = new System.Drawing.Point(384, 113);
            this.ButtonXYSwap.Name = "ButtonXYSwap";
            this.ButtonXYSwap.Size = new System.Drawing.Size(69, 23);
            this.ButtonXYSwap.TabIndex = 55;
            this.ButtonXYSwap.Text = "C«U";
            this.ButtonXYSwap.UseVisualStyleBackColor = true;
            this.ButtonRollDown.Font = new System.Drawing.Font("Wingdings", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.ButtonRollDown.Location = new System.Drawing.Point(384, 142);
            this.ButtonRollDown.Name = "ButtonRollDown";
            this.ButtonRollDown.Size = new System.Drawing.Size(69, 23);
            this.ButtonRollDown.TabIndex = 56;
            this.ButtonRollDown.Text = "ò";
            this.ButtonRollDown.UseVisualStyleBackColor = true;
            this.ButtonRollUp.Font = new System.Drawing.Font("Wingdings", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.ButtonRollUp.Location = new System.Drawing.Point(384, 171);
            this.ButtonRollUp.Name = "ButtonRollUp";
            this.ButtonRollUp.Size = new System.Drawing.Size(69, 23);
            this.ButtonRollUp.TabIndex = 57;
            this.ButtonRollUp.Text = "ñ";
            this.ButtonRollUp.UseVisualStyleBackColor = true;
            this.ButtonClearX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ButtonClearX.Location = new System.Drawing.Point(384, 83);
            this.ButtonClearX.Name = "ButtonClearX";
            this.ButtonClearX.Size = new System.Drawing.Size(69, 23);
            this.ButtonClearX.TabIndex = 58;
            this.ButtonClearX.Text = "CL x";
            this.ButtonClearX.UseVisualStyleBackColor = true;
            this.ButtonGrads.Location = new System.Drawing.Point(84, 171);
            this.ButtonGrads.Name = "ButtonGrads";
            this.ButtonGrads.Size = new System.Drawing.Size(69, 23);
            this.ButtonGrads.TabIndex = 59;
            this.ButtonGrads.Text = "->GRAD";
            this.ButtonGrads.UseVisualStyleBackColor = true;
            this.ButtonStore.Location = new System.Drawing.Point(234, 171);
            this.ButtonStore.Name = "ButtonStore";
            this.ButtonStore.Size = new System.Drawing.Size(69, 23);
            this.ButtonStore.TabIndex = 60;
            this.ButtonStore.Text = "STO";
            this.ButtonStore.UseVisualStyleBackColor = true;
            this.ButtonRecall.Location = new System.Drawing.Point(309, 171);
            this.ButtonRecall.Name = "ButtonRecall";
            this.ButtonRecall.Size = new System.Drawing.Size(69, 23);
            this.ButtonRecall.TabIndex = 61;
            this.ButtonRecall.Text = "RCL";
            this.ButtonRecall.UseVisualStyleBackColor = true;
            this.Button2Polar.Location = new System.Drawing.Point(12, 171);
            this.Button2Polar.Name = "Button2Polar";
            this.Button2Polar.Size = new System.Drawing.Size(69, 23);
            this.Button2Polar.TabIndex = 63;
            this.Button2Polar.Text = "->P";
            this.Button2Polar.UseVisualStyleBackColor = true;
            this.Button2Rectangular.Location = new System.Drawing.Point(12, 142);
            this.Button2Rectangular.Name = "Button2Rectangular";
            this.Button2Rectangular.Size = new System.Drawing.Size(69, 23);
            this.Button2Rectangular.TabIndex = 62;
            this.Button2Rectangular.Text = "->R";
            this.Button2Rectangular.UseVisualStyleBackColor = true;
            this.ButtonInt.Location = new System.Drawing.Point(159, 170);
            this.ButtonInt.Name = "ButtonInt";
            this.ButtonInt.Size = new System.Drawing.Size(69, 23);
            this.ButtonInt.TabIndex = 65;
            this.ButtonInt.Text = "INT";
            this.ButtonInt.UseVisualStyleBackColor = true;
            this.ButtonDeltaPercent.Location = new System.Drawing.Point(309, 83);
            this.ButtonDeltaPercent.Name = "ButtonDeltaPercent";
            this.ButtonDeltaPercent.Size = new System.Drawing.Size(69, 23);
            this.ButtonDeltaPercent.TabIndex = 67;
            this.ButtonDeltaPercent.Text = "Δ%";
            this.ButtonDeltaPercent.UseVisualStyleBackColor = true;
            this.ToolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButton1.Image = (Image)resources.GetObject("ToolStripButton1.Image");
            this.ToolStripButton1.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton1.Name = "ToolStripButton1";
            this.ToolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.ToolStripButton1.ToolTipText = My.Resources.Resources.AECCTRT_STR_PASTE_VALUE_TO_CMD_LINE;
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.ToolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButton2.Image = (Image)resources.GetObject("ToolStripButton2.Image");
            this.ToolStripButton2.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton2.Name = "ToolStripButton2";
            this.ToolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.ToolStripButton2.ToolTipText = My.Resources.Resources.AECCTRT_STR_DISTANCE_BETWEEN_TWO_POINTS;
            this.ToolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButton3.Image = (Image)resources.GetObject("ToolStripButton3.Image");
            this.ToolStripButton3.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton3.Name = "ToolStripButton3";
            this.ToolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.ToolStripButton3.ToolTipText = My.Resources.Resources.AECCTRT_STR_ANGLE_OF_LINE_DEFINED_BY_TWO_POINTS;
            this.ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.ToolStripButton1, this.ToolStripSeparator1, this.ToolStripButton2, this.ToolStripButton3 });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(672, 25);
            this.ToolStrip1.TabIndex = 66;
            this.ToolStrip1.Text = "ToolStrip1";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(672, 253);
            this.Controls.Add(this.ButtonDeltaPercent);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.ButtonInt);
            this.Controls.Add(this.Button2Polar);
            this.Controls.Add(this.Button2Rectangular);
            this.Controls.Add(this.ButtonRecall);
            this.Controls.Add(this.ButtonStore);
            this.Controls.Add(this.ButtonGrads);
            this.Controls.Add(this.ButtonClearX);
            this.Controls.Add(this.ButtonRollUp);
            this.Controls.Add(this.ButtonRollDown);
            this.Controls.Add(this.ButtonXYSwap);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.TrigList);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.PercisionList);
            this.Controls.Add(this.ButtonRads);
            this.Controls.Add(this.ButtonDegrees);
            this.Controls.Add(this.ButtonBack);
            this.Controls.Add(this.ButtonPI);
            this.Controls.Add(this.ButtonLog);
            this.Controls.Add(this.Button10x);
            this.Controls.Add(this.ButtonSin);
            this.Controls.Add(this.ButtonASin);
            this.Controls.Add(this.ButtonX2);
            this.Controls.Add(this.ButtonLN);
            this.Controls.Add(this.ButtonPercent);
            this.Controls.Add(this.ButtonSqrt);
            this.Controls.Add(this.ButtonEx);
            this.Controls.Add(this.ButtonyYx);
            this.Controls.Add(this.ButtonCos);
            this.Controls.Add(this.ButtonAcos);
            this.Controls.Add(this.Button1overX);
            this.Controls.Add(this.ButtonTan);
            this.Controls.Add(this.ButtonAtan);
            this.Controls.Add(this.ButtonCHS);
            this.Controls.Add(this.ButtonEnter);
            this.Controls.Add(this.ButtonPlus);
            this.Controls.Add(this.ButtonDecimal);
            this.Controls.Add(this.Button0);
            this.Controls.Add(this.ButtonDivide);
            this.Controls.Add(this.Button9);
            this.Controls.Add(this.Button8);
            this.Controls.Add(this.Button7);
            this.Controls.Add(this.ButtonMultiply);
            this.Controls.Add(this.Button6);
            this.Controls.Add(this.Button5);
            this.Controls.Add(this.Button4);
            this.Controls.Add(this.ButtonMinus);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.TextBoxDisplay);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(FormRPNCalc);
            this.Text = "RPN Calculator";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        internal virtual TextBox TextBoxDisplay { get; set; }
        internal virtual Button Button1 { get; set; }
        internal virtual Button Button2 { get; set; }
        internal virtual Button Button3 { get; set; }
        internal virtual Button ButtonMinus { get; set; }
        internal virtual Button ButtonMultiply { get; set; }
        internal virtual Button Button6 { get; set; }
        internal virtual Button Button5 { get; set; }
        internal virtual Button Button4 { get; set; }
        internal virtual Button ButtonDivide { get; set; }
        internal virtual Button Button9 { get; set; }
        internal virtual Button Button8 { get; set; }
        internal virtual Button Button7 { get; set; }
        internal virtual Button ButtonPlus { get; set; }
        internal virtual Button ButtonDecimal { get; set; }
        internal virtual Button Button0 { get; set; }
        internal virtual Button ButtonEnter { get; set; }

        internal virtual Button ButtonCHS { get; set; }
        internal virtual Button Button1overX { get; set; }
        internal virtual Button ButtonTan { get; set; }
        internal virtual Button ButtonAtan { get; set; }
        internal virtual Button ButtonyYx { get; set; }
        internal virtual Button ButtonCos { get; set; }
        internal virtual Button ButtonAcos { get; set; }
        internal virtual Button ButtonEx { get; set; }
        internal virtual Button ButtonSqrt { get; set; }
        internal virtual Button ButtonX2 { get; set; }
        internal virtual Button ButtonLN { get; set; }
        internal virtual Button ButtonPercent { get; set; }
        internal virtual Button ButtonLog { get; set; }
        internal virtual Button Button10x { get; set; }
        internal virtual Button ButtonSin { get; set; }
        internal virtual Button ButtonASin { get; set; }
        internal virtual Button ButtonPI { get; set; }
        internal virtual Button ButtonBack { get; set; }
        internal virtual Button ButtonDegrees { get; set; }
        internal virtual Button ButtonRads { get; set; }
        internal virtual ComboBox PercisionList { get; set; }
        internal virtual Label Label1 { get; set; }
        internal virtual Label Label2 { get; set; }
        internal virtual ComboBox TrigList { get; set; }
        internal virtual Button ButtonXYSwap { get; set; }
        internal virtual Button ButtonRollDown { get; set; }
        internal virtual Button ButtonRollUp { get; set; }
        internal virtual Button ButtonClearX { get; set; }
        internal virtual Button ButtonGrads { get; set; }
        internal virtual Button ButtonStore { get; set; }
        internal virtual Button ButtonRecall { get; set; }
        internal virtual Button Button2Polar { get; set; }
        internal virtual Button Button2Rectangular { get; set; }
        internal virtual Button ButtonInt { get; set; }
        internal virtual Button ButtonDeltaPercent { get; set; }
        internal virtual ContextMenuStrip ContextMenuStrip1 { get; set; }
        internal virtual ToolStripButton ToolStripButton1 { get; set; }
        internal virtual ToolStripSeparator ToolStripSeparator1 { get; set; }
        internal virtual ToolStripButton ToolStripButton2 { get; set; }
        internal virtual ToolStripButton ToolStripButton3 { get; set; }
        internal virtual ToolStrip ToolStrip1 { get; set; }
    }
}
