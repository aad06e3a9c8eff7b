using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;

namespace AeccCoGoEditor
{
    [DesignerGenerated()]
    internal class SettingsForm : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private Label _Label1;
        private Label _Label3;
        private ComboBox _cboDistance;
        private ComboBox _cboCoordXY;
        private GroupBox _GroupBox1;
        private Button _OKButton;
        private Button _CloseButton;
        private Button _ColorButtonTraverse;
        private Button _ColorButtonOption1;
        private Button _ColorButtonOption2;
        private Label _ColorName1;
        private Label _ColorName2;
        private Label _ColorName3;
        private Label _Label6;
        private ComboBox _cboDirection;
        private GroupBox _GroupBox5;
        private HelpProvider _HelpProvider1;
        private Label _Label2;
        private Button _ColorButtonSideShots;
        private Label _Label4;
        private Button _ColorButtonChain;
        private Button _ColorCurrentSideButton;
        private Label _Label8;
        private Button _ColorPOBButton;
        private Label _Label7;
        private Label _Label10;
        private Button _ColorPOCButton;
        private Button _ColorButtonBalanced;
        private Label _Label5;
        private Label _Label9;
        private ComboBox _cboAngle;
        private GroupBox _GroupBox2;
        private ComboBox _SideShotCombo;
        private CheckBox _SideShotCheckBox;
        private ComboBox _TraverseLayerCombo;
        private CheckBox _TraverseCheckBox;
        private ComboBox _ChainLayerCombo;
        private CheckBox _DrawChainCheckBox;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.cboDistance = new System.Windows.Forms.ComboBox();
            this.cboCoordXY = new System.Windows.Forms.ComboBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.cboAngle = new System.Windows.Forms.ComboBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.cboDirection = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ColorButtonTraverse = new System.Windows.Forms.Button();
            this.ColorButtonOption1 = new System.Windows.Forms.Button();
            this.ColorButtonOption2 = new System.Windows.Forms.Button();
            this.ColorName1 = new System.Windows.Forms.Label();
            this.ColorName2 = new System.Windows.Forms.Label();
            this.ColorName3 = new System.Windows.Forms.Label();
            this.GroupBox5 = new System.Windows.Forms.GroupBox();
            this.ColorButtonBalanced = new System.Windows.Forms.Button();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.ColorCurrentSideButton = new System.Windows.Forms.Button();
            this.Label8 = new System.Windows.Forms.Label();
            this.ColorPOCButton = new System.Windows.Forms.Button();
            this.ColorPOBButton = new System.Windows.Forms.Button();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.ColorButtonChain = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.ColorButtonSideShots = new System.Windows.Forms.Button();
            this.HelpProvider1 = new System.Windows.Forms.HelpProvider();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.SideShotCombo = new System.Windows.Forms.ComboBox();
            this.SideShotCheckBox = new System.Windows.Forms.CheckBox();
            this.TraverseLayerCombo = new System.Windows.Forms.ComboBox();
            this.TraverseCheckBox = new System.Windows.Forms.CheckBox();
            this.ChainLayerCombo = new System.Windows.Forms.ComboBox();
            this.DrawChainCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBox1.SuspendLayout();
            this.GroupBox5.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 78);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Label1.Size = new System.Drawing.Size(243, 23);
            this.Label1.TabIndex = 7;
            this.Label1.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DISTANCE_ACCURACY;
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(12, 20);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Label3.Size = new System.Drawing.Size(243, 23);
            this.Label3.TabIndex = 5;
            this.Label3.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_COORDINATE_ACCURACY;
            // 
            // cboDistance
            // 
            this.cboDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistance.FormattingEnabled = true;
            this.cboDistance.Items.AddRange(new object[] {
        "0",
        "0.0",
        "0.00",
        "0.000",
        "0.0000",
        "0.00000",
        "0.000000",
        "0.0000000",
        "0.00000000"});
            this.cboDistance.Location = new System.Drawing.Point(12, 105);
            this.cboDistance.Margin = new System.Windows.Forms.Padding(4);
            this.cboDistance.Name = "cboDistance";
            this.cboDistance.Size = new System.Drawing.Size(165, 24);
            this.cboDistance.TabIndex = 2;
            // 
            // cboCoordXY
            // 
            this.cboCoordXY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCoordXY.FormattingEnabled = true;
            this.cboCoordXY.Items.AddRange(new object[] {
        "0",
        "0.0",
        "0.00",
        "0.000",
        "0.0000",
        "0.00000",
        "0.000000",
        "0.0000000",
        "0.00000000"});
            this.cboCoordXY.Location = new System.Drawing.Point(12, 47);
            this.cboCoordXY.Margin = new System.Windows.Forms.Padding(4);
            this.cboCoordXY.Name = "cboCoordXY";
            this.cboCoordXY.Size = new System.Drawing.Size(165, 24);
            this.cboCoordXY.TabIndex = 0;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.Label9);
            this.GroupBox1.Controls.Add(this.cboAngle);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.cboDirection);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.cboDistance);
            this.GroupBox1.Controls.Add(this.cboCoordXY);
            this.GroupBox1.Location = new System.Drawing.Point(16, 15);
            this.GroupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.GroupBox1.Size = new System.Drawing.Size(263, 262);
            this.GroupBox1.TabIndex = 1;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ACCURACY_SETTINGS;
            // 
            // Label9
            // 
            this.Label9.Location = new System.Drawing.Point(12, 194);
            this.Label9.Margin = new System.Windows.Forms.Padding(0);
            this.Label9.Name = "Label9";
            this.Label9.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Label9.Size = new System.Drawing.Size(243, 23);
            this.Label9.TabIndex = 11;
            this.Label9.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_ANGLE_ACCURACY;
            // 
            // cboAngle
            // 
            this.cboAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAngle.FormattingEnabled = true;
            this.cboAngle.Items.AddRange(new object[] {
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DEGREE,
        "10 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MINUTES,
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MINUTE,
        "10 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECOND,
        "0.1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.01 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.001 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.0001 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS});
            this.cboAngle.Location = new System.Drawing.Point(12, 220);
            this.cboAngle.Margin = new System.Windows.Forms.Padding(4);
            this.cboAngle.Name = "cboAngle";
            this.cboAngle.Size = new System.Drawing.Size(165, 24);
            this.cboAngle.TabIndex = 10;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(12, 135);
            this.Label6.Margin = new System.Windows.Forms.Padding(0);
            this.Label6.Name = "Label6";
            this.Label6.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Label6.Size = new System.Drawing.Size(243, 23);
            this.Label6.TabIndex = 9;
            this.Label6.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DIRECTION_ACCURACY;
            // 
            // cboDirection
            // 
            this.cboDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirection.FormattingEnabled = true;
            this.cboDirection.Items.AddRange(new object[] {
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DEGREE,
        "10 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MINUTES,
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_MINUTE,
        "10 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECOND,
        "0.1 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.01 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.001 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS,
        "0.0001 " + AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SECONDS});
            this.cboDirection.Location = new System.Drawing.Point(12, 162);
            this.cboDirection.Margin = new System.Windows.Forms.Padding(4);
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Size = new System.Drawing.Size(165, 24);
            this.cboDirection.TabIndex = 8;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(369, 474);
            this.OKButton.Margin = new System.Windows.Forms.Padding(4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 28);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_OK;
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(477, 474);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(4);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 28);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CANCEL;
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ColorButtonTraverse
            // 
            this.ColorButtonTraverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonTraverse.Location = new System.Drawing.Point(8, 23);
            this.ColorButtonTraverse.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonTraverse.Name = "ColorButtonTraverse";
            this.ColorButtonTraverse.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonTraverse.TabIndex = 4;
            this.ColorButtonTraverse.UseVisualStyleBackColor = true;
            // 
            // ColorButtonOption1
            // 
            this.ColorButtonOption1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonOption1.Location = new System.Drawing.Point(8, 190);
            this.ColorButtonOption1.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonOption1.Name = "ColorButtonOption1";
            this.ColorButtonOption1.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonOption1.TabIndex = 5;
            this.ColorButtonOption1.UseVisualStyleBackColor = true;
            // 
            // ColorButtonOption2
            // 
            this.ColorButtonOption2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonOption2.Location = new System.Drawing.Point(8, 223);
            this.ColorButtonOption2.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonOption2.Name = "ColorButtonOption2";
            this.ColorButtonOption2.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonOption2.TabIndex = 6;
            this.ColorButtonOption2.UseVisualStyleBackColor = true;
            // 
            // ColorName1
            // 
            this.ColorName1.Location = new System.Drawing.Point(44, 28);
            this.ColorName1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ColorName1.Name = "ColorName1";
            this.ColorName1.Size = new System.Drawing.Size(239, 16);
            this.ColorName1.TabIndex = 7;
            this.ColorName1.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE;
            // 
            // ColorName2
            // 
            this.ColorName2.Location = new System.Drawing.Point(44, 194);
            this.ColorName2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ColorName2.Name = "ColorName2";
            this.ColorName2.Size = new System.Drawing.Size(239, 16);
            this.ColorName2.TabIndex = 8;
            this.ColorName2.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_UNKNOWN_SOLUTION1;
            // 
            // ColorName3
            // 
            this.ColorName3.Location = new System.Drawing.Point(44, 228);
            this.ColorName3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ColorName3.Name = "ColorName3";
            this.ColorName3.Size = new System.Drawing.Size(239, 16);
            this.ColorName3.TabIndex = 9;
            this.ColorName3.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_UNKNOWN_SOLUTION2;
            // 
            // GroupBox5
            // 
            this.GroupBox5.Controls.Add(this.ColorButtonBalanced);
            this.GroupBox5.Controls.Add(this.Label5);
            this.GroupBox5.Controls.Add(this.Label10);
            this.GroupBox5.Controls.Add(this.ColorCurrentSideButton);
            this.GroupBox5.Controls.Add(this.Label8);
            this.GroupBox5.Controls.Add(this.ColorPOCButton);
            this.GroupBox5.Controls.Add(this.ColorPOBButton);
            this.GroupBox5.Controls.Add(this.Label7);
            this.GroupBox5.Controls.Add(this.Label4);
            this.GroupBox5.Controls.Add(this.ColorButtonChain);
            this.GroupBox5.Controls.Add(this.Label2);
            this.GroupBox5.Controls.Add(this.ColorButtonSideShots);
            this.GroupBox5.Controls.Add(this.ColorButtonTraverse);
            this.GroupBox5.Controls.Add(this.ColorName3);
            this.GroupBox5.Controls.Add(this.ColorButtonOption1);
            this.GroupBox5.Controls.Add(this.ColorName2);
            this.GroupBox5.Controls.Add(this.ColorButtonOption2);
            this.GroupBox5.Controls.Add(this.ColorName1);
            this.GroupBox5.Location = new System.Drawing.Point(287, 15);
            this.GroupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.GroupBox5.Size = new System.Drawing.Size(291, 330);
            this.GroupBox5.TabIndex = 10;
            this.GroupBox5.TabStop = false;
            this.GroupBox5.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TEMP_GRAPHICS;
            // 
            // ColorButtonBalanced
            // 
            this.ColorButtonBalanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonBalanced.Location = new System.Drawing.Point(8, 57);
            this.ColorButtonBalanced.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonBalanced.Name = "ColorButtonBalanced";
            this.ColorButtonBalanced.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonBalanced.TabIndex = 23;
            this.ColorButtonBalanced.UseVisualStyleBackColor = true;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(44, 62);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(239, 16);
            this.Label5.TabIndex = 24;
            this.Label5.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_BALANCED_TRAVERSE;
            // 
            // Label10
            // 
            this.Label10.Location = new System.Drawing.Point(44, 128);
            this.Label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(239, 16);
            this.Label10.TabIndex = 22;
            this.Label10.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_POC_MARKER;
            // 
            // ColorCurrentSideButton
            // 
            this.ColorCurrentSideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorCurrentSideButton.Location = new System.Drawing.Point(8, 156);
            this.ColorCurrentSideButton.Margin = new System.Windows.Forms.Padding(4);
            this.ColorCurrentSideButton.Name = "ColorCurrentSideButton";
            this.ColorCurrentSideButton.Size = new System.Drawing.Size(28, 26);
            this.ColorCurrentSideButton.TabIndex = 16;
            this.ColorCurrentSideButton.UseVisualStyleBackColor = true;
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(44, 161);
            this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(239, 16);
            this.Label8.TabIndex = 17;
            this.Label8.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CURRENT_SIDE;
            // 
            // ColorPOCButton
            // 
            this.ColorPOCButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorPOCButton.Location = new System.Drawing.Point(8, 123);
            this.ColorPOCButton.Margin = new System.Windows.Forms.Padding(4);
            this.ColorPOCButton.Name = "ColorPOCButton";
            this.ColorPOCButton.Size = new System.Drawing.Size(28, 26);
            this.ColorPOCButton.TabIndex = 21;
            this.ColorPOCButton.UseVisualStyleBackColor = true;
            // 
            // ColorPOBButton
            // 
            this.ColorPOBButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorPOBButton.Location = new System.Drawing.Point(8, 90);
            this.ColorPOBButton.Margin = new System.Windows.Forms.Padding(4);
            this.ColorPOBButton.Name = "ColorPOBButton";
            this.ColorPOBButton.Size = new System.Drawing.Size(28, 26);
            this.ColorPOBButton.TabIndex = 14;
            this.ColorPOBButton.UseVisualStyleBackColor = true;
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(44, 95);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(239, 16);
            this.Label7.TabIndex = 15;
            this.Label7.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_POB_MARKER;
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(44, 294);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(239, 16);
            this.Label4.TabIndex = 13;
            this.Label4.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_CURVES;
            // 
            // ColorButtonChain
            // 
            this.ColorButtonChain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonChain.Location = new System.Drawing.Point(8, 289);
            this.ColorButtonChain.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonChain.Name = "ColorButtonChain";
            this.ColorButtonChain.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonChain.TabIndex = 12;
            this.ColorButtonChain.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(44, 261);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(239, 16);
            this.Label2.TabIndex = 11;
            this.Label2.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SIDE_SHOTS;
            // 
            // ColorButtonSideShots
            // 
            this.ColorButtonSideShots.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColorButtonSideShots.Location = new System.Drawing.Point(8, 256);
            this.ColorButtonSideShots.Margin = new System.Windows.Forms.Padding(4);
            this.ColorButtonSideShots.Name = "ColorButtonSideShots";
            this.ColorButtonSideShots.Size = new System.Drawing.Size(28, 26);
            this.ColorButtonSideShots.TabIndex = 10;
            this.ColorButtonSideShots.UseVisualStyleBackColor = true;
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.SideShotCombo);
            this.GroupBox2.Controls.Add(this.SideShotCheckBox);
            this.GroupBox2.Controls.Add(this.TraverseLayerCombo);
            this.GroupBox2.Controls.Add(this.TraverseCheckBox);
            this.GroupBox2.Controls.Add(this.ChainLayerCombo);
            this.GroupBox2.Controls.Add(this.DrawChainCheckBox);
            this.GroupBox2.Location = new System.Drawing.Point(16, 284);
            this.GroupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.GroupBox2.Size = new System.Drawing.Size(263, 218);
            this.GroupBox2.TabIndex = 11;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_DRAW_TRAVERSE;
            // 
            // SideShotCombo
            // 
            this.SideShotCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SideShotCombo.FormattingEnabled = true;
            this.SideShotCombo.Location = new System.Drawing.Point(8, 175);
            this.SideShotCombo.Margin = new System.Windows.Forms.Padding(4);
            this.SideShotCombo.Name = "SideShotCombo";
            this.SideShotCombo.Size = new System.Drawing.Size(169, 24);
            this.SideShotCombo.TabIndex = 5;
            // 
            // SideShotCheckBox
            // 
            this.SideShotCheckBox.Location = new System.Drawing.Point(8, 146);
            this.SideShotCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.SideShotCheckBox.Name = "SideShotCheckBox";
            this.SideShotCheckBox.Size = new System.Drawing.Size(247, 21);
            this.SideShotCheckBox.TabIndex = 4;
            this.SideShotCheckBox.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_SIDE_SHOT_LAYER;
            this.SideShotCheckBox.UseVisualStyleBackColor = true;
            // 
            // TraverseLayerCombo
            // 
            this.TraverseLayerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TraverseLayerCombo.FormattingEnabled = true;
            this.TraverseLayerCombo.Location = new System.Drawing.Point(8, 113);
            this.TraverseLayerCombo.Margin = new System.Windows.Forms.Padding(4);
            this.TraverseLayerCombo.Name = "TraverseLayerCombo";
            this.TraverseLayerCombo.Size = new System.Drawing.Size(169, 24);
            this.TraverseLayerCombo.TabIndex = 3;
            // 
            // TraverseCheckBox
            // 
            this.TraverseCheckBox.Location = new System.Drawing.Point(8, 85);
            this.TraverseCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.TraverseCheckBox.Name = "TraverseCheckBox";
            this.TraverseCheckBox.Size = new System.Drawing.Size(247, 21);
            this.TraverseCheckBox.TabIndex = 2;
            this.TraverseCheckBox.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_LAYER;
            this.TraverseCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChainLayerCombo
            // 
            this.ChainLayerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChainLayerCombo.FormattingEnabled = true;
            this.ChainLayerCombo.Location = new System.Drawing.Point(8, 52);
            this.ChainLayerCombo.Margin = new System.Windows.Forms.Padding(4);
            this.ChainLayerCombo.Name = "ChainLayerCombo";
            this.ChainLayerCombo.Size = new System.Drawing.Size(169, 24);
            this.ChainLayerCombo.TabIndex = 1;
            // 
            // DrawChainCheckBox
            // 
            this.DrawChainCheckBox.Checked = true;
            this.DrawChainCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DrawChainCheckBox.Location = new System.Drawing.Point(8, 23);
            this.DrawChainCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.DrawChainCheckBox.Name = "DrawChainCheckBox";
            this.DrawChainCheckBox.Size = new System.Drawing.Size(247, 21);
            this.DrawChainCheckBox.TabIndex = 0;
            this.DrawChainCheckBox.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_TRAVERSE_PARCEL_LAYER;
            this.DrawChainCheckBox.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8.0F, 16.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 516);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox5);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.GroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(611, 561);
            this.Name = "SettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = AeccCoGoEditor.My.Resources.Resources.AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR_SETTINGS;
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox5.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }
            set
            {
                _Label1 = value;
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }
            set
            {
                _Label3 = value;
            }
        }

        internal virtual ComboBox cboDistance
        {
            get
            {
                return _cboDistance;
            }
            set
            {
                _cboDistance = value;
            }
        }

        internal virtual ComboBox cboCoordXY
        {
            get
            {
                return _cboCoordXY;
            }
            set
            {
                _cboCoordXY = value;
            }
        }

        internal virtual GroupBox GroupBox1
        {
            get
            {
                return _GroupBox1;
            }
            set
            {
                _GroupBox1 = value;
            }
        }

        internal virtual Button OKButton
        {
            get
            {
                return _OKButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(OKButton_Click);
                var withEventsField_OKButton = _OKButton;
                if (withEventsField_OKButton is object)
                {
                    withEventsField_OKButton.Click -= value1;
                }

                _OKButton = value;
                withEventsField_OKButton = _OKButton;
                if (withEventsField_OKButton is object)
                {
                    withEventsField_OKButton.Click += value1;
                }
            }
        }

        internal virtual Button CloseButton
        {
            get
            {
                return _CloseButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CancelButton_Click);
                var withEventsField__CloseButton = _CloseButton;
                if (withEventsField__CloseButton is object)
                {
                    withEventsField__CloseButton.Click -= value1;
                }

                _CloseButton = value;
                withEventsField__CloseButton = _CloseButton;
                if (withEventsField__CloseButton is object)
                {
                    withEventsField__CloseButton.Click += value1;
                }
            }
        }

        internal virtual Button ColorButtonTraverse
        {
            get
            {
                return _ColorButtonTraverse;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonTraverse_Click);
                var withEventsField__ColorButtonTraverse = _ColorButtonTraverse;
                if (withEventsField__ColorButtonTraverse is object)
                {
                    withEventsField__ColorButtonTraverse.Click -= value1;
                }

                _ColorButtonTraverse = value;
                withEventsField__ColorButtonTraverse = _ColorButtonTraverse;
                if (withEventsField__ColorButtonTraverse is object)
                {
                    withEventsField__ColorButtonTraverse.Click += value1;
                }
            }
        }

        internal virtual Button ColorButtonOption1
        {
            get
            {
                return _ColorButtonOption1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonOption1_Click);
                var withEventsField__ColorButtonOption1 = _ColorButtonOption1;
                if (withEventsField__ColorButtonOption1 is object)
                {
                    withEventsField__ColorButtonOption1.Click -= value1;
                }

                _ColorButtonOption1 = value;
                withEventsField__ColorButtonOption1 = _ColorButtonOption1;
                if (withEventsField__ColorButtonOption1 is object)
                {
                    withEventsField__ColorButtonOption1.Click += value1;
                }
            }
        }

        internal virtual Button ColorButtonOption2
        {
            get
            {
                return _ColorButtonOption2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonOption2_Click);
                var withEventsField__ColorButtonOption2 = _ColorButtonOption2;
                if (withEventsField__ColorButtonOption2 is object)
                {
                    withEventsField__ColorButtonOption2.Click -= value1;
                }

                _ColorButtonOption2 = value;
                withEventsField__ColorButtonOption2 = _ColorButtonOption2;
                if (withEventsField__ColorButtonOption2 is object)
                {
                    withEventsField__ColorButtonOption2.Click += value1;
                }
            }
        }

        internal virtual Label ColorName1
        {
            get
            {
                return _ColorName1;
            }
            set
            {
                _ColorName1 = value;
            }
        }

        internal virtual Label ColorName2
        {
            get
            {
                return _ColorName2;
            }
            set
            {
                _ColorName2 = value;
            }
        }

        internal virtual Label ColorName3
        {
            get
            {
                return _ColorName3;
            }
            set
            {
                _ColorName3 = value;
            }
        }

        internal virtual Label Label6
        {
            get
            {
                return _Label6;
            }
            set
            {
                _Label6 = value;
            }
        }

        internal virtual ComboBox cboDirection
        {
            get
            {
                return _cboDirection;
            }
            set
            {
                _cboDirection = value;
            }
        }

        internal virtual GroupBox GroupBox5
        {
            get
            {
                return _GroupBox5;
            }
            set
            {
                _GroupBox5 = value;
            }
        }

        internal virtual HelpProvider HelpProvider1
        {
            get
            {
                return _HelpProvider1;
            }
            set
            {
                _HelpProvider1 = value;
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Button ColorButtonSideShots
        {
            get
            {
                return _ColorButtonSideShots;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonSideShots_Click);
                var withEventsField__ColorButtonSideShots = _ColorButtonSideShots;
                if (withEventsField__ColorButtonSideShots is object)
                {
                    withEventsField__ColorButtonSideShots.Click -= value1;
                }

                _ColorButtonSideShots = value;
                withEventsField__ColorButtonSideShots = _ColorButtonSideShots;
                if (withEventsField__ColorButtonSideShots is object)
                {
                    withEventsField__ColorButtonSideShots.Click += value1;
                }
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }
            set
            {
                _Label4 = value;
            }
        }

        internal virtual Button ColorButtonChain
        {
            get
            {
                return _ColorButtonChain;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonChain_Click);
                var withEventsField__ColorButtonChain = _ColorButtonChain;
                if (withEventsField__ColorButtonChain is object)
                {
                    withEventsField__ColorButtonChain.Click -= value1;
                }

                _ColorButtonChain = value;
                withEventsField__ColorButtonChain = _ColorButtonChain;
                if (withEventsField__ColorButtonChain is object)
                {
                    withEventsField__ColorButtonChain.Click += value1;
                }
            }
        }

        internal virtual Button ColorCurrentSideButton
        {
            get
            {
                return _ColorCurrentSideButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorCurrentSideButton_Click);
                var withEventsField__ColorCurrentSideButton = _ColorCurrentSideButton;
                if (withEventsField__ColorCurrentSideButton is object)
                {
                    withEventsField__ColorCurrentSideButton.Click -= value1;
                }

                _ColorCurrentSideButton = value;
                withEventsField__ColorCurrentSideButton = _ColorCurrentSideButton;
                if (withEventsField__ColorCurrentSideButton is object)
                {
                    withEventsField__ColorCurrentSideButton.Click += value1;
                }
            }
        }

        internal virtual Label Label8
        {
            get
            {
                return _Label8;
            }
            set
            {
                _Label8 = value;
            }
        }

        internal virtual Button ColorPOBButton
        {
            get
            {
                return _ColorPOBButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorPOBButton_Click);
                var withEventsField__ColorPOBButton = _ColorPOBButton;
                if (withEventsField__ColorPOBButton is object)
                {
                    withEventsField__ColorPOBButton.Click -= value1;
                }

                _ColorPOBButton = value;
                withEventsField__ColorPOBButton = _ColorPOBButton;
                if (withEventsField__ColorPOBButton is object)
                {
                    withEventsField__ColorPOBButton.Click += value1;
                }
            }
        }

        internal virtual Label Label7
        {
            get
            {
                return _Label7;
            }
            set
            {
                _Label7 = value;
            }
        }

        internal virtual Label Label10
        {
            get
            {
                return _Label10;
            }
            set
            {
                _Label10 = value;
            }
        }

        internal virtual Button ColorPOCButton
        {
            get
            {
                return _ColorPOCButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorPOCButton_Click);
                var withEventsField__ColorPOCButton = _ColorPOCButton;
                if (withEventsField__ColorPOCButton is object)
                {
                    withEventsField__ColorPOCButton.Click -= value1;
                }

                _ColorPOCButton = value;
                withEventsField__ColorPOCButton = _ColorPOCButton;
                if (withEventsField__ColorPOCButton is object)
                {
                    withEventsField__ColorPOCButton.Click += value1;
                }
            }
        }

        internal virtual Button ColorButtonBalanced
        {
            get
            {
                return _ColorButtonBalanced;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ColorButtonBalanced_Click);
                var withEventsField__ColorButtonBalanced = _ColorButtonBalanced;
                if (withEventsField__ColorButtonBalanced is object)
                {
                    withEventsField__ColorButtonBalanced.Click -= value1;
                }

                _ColorButtonBalanced = value;
                withEventsField__ColorButtonBalanced = _ColorButtonBalanced;
                if (withEventsField__ColorButtonBalanced is object)
                {
                    withEventsField__ColorButtonBalanced.Click += value1;
                }
            }
        }

        internal virtual Label Label5
        {
            get
            {
                return _Label5;
            }
            set
            {
                _Label5 = value;
            }
        }

        internal virtual Label Label9
        {
            get
            {
                return _Label9;
            }
            set
            {
                _Label9 = value;
            }
        }

        internal virtual ComboBox cboAngle
        {
            get
            {
                return _cboAngle;
            }
            set
            {
                _cboAngle = value;
            }
        }

        internal virtual GroupBox GroupBox2
        {
            get
            {
                return _GroupBox2;
            }
            set
            {
                _GroupBox2 = value;
            }
        }

        internal virtual ComboBox SideShotCombo
        {
            get
            {
                return _SideShotCombo;
            }
            set
            {
                _SideShotCombo = value;
            }
        }

        internal virtual CheckBox SideShotCheckBox
        {
            get
            {
                return _SideShotCheckBox;
            }
            set
            {
                _SideShotCheckBox = value;
            }
        }

        internal virtual ComboBox TraverseLayerCombo
        {
            get
            {
                return _TraverseLayerCombo;
            }
            set
            {
                _TraverseLayerCombo = value;
            }
        }

        internal virtual CheckBox TraverseCheckBox
        {
            get
            {
                return _TraverseCheckBox;
            }
            set
            {
                _TraverseCheckBox = value;
            }
        }

        internal virtual ComboBox ChainLayerCombo
        {
            get
            {
                return _ChainLayerCombo;
            }
            set
            {
                _ChainLayerCombo = value;
            }
        }

        internal virtual CheckBox DrawChainCheckBox
        {
            get
            {
                return _DrawChainCheckBox;
            }
            set
            {
                _DrawChainCheckBox = value;
            }
        }

        public SettingsForm() : base()
        {
            InitializeComponent();
            short ixCoordAccu;
            short ixDistAccu;
            short ixDirectionAccu;
            short ixAngleAccu;
            Autodesk.AutoCAD.Colors.Color cor;
            ixCoordAccu = AeccCoGoEditor.My.MySettingsProperty.Settings.iCoordAccu;
            ixDistAccu = AeccCoGoEditor.My.MySettingsProperty.Settings.iDistAccu;
            ixDirectionAccu = AeccCoGoEditor.My.MySettingsProperty.Settings.iDirectionAccu;
            ixAngleAccu = AeccCoGoEditor.My.MySettingsProperty.Settings.iAngleAccu;
            cboCoordXY.SelectedIndex = ixCoordAccu;
            cboDistance.SelectedIndex = ixDistAccu;
            cboDirection.SelectedIndex = ixDirectionAccu;
            cboAngle.SelectedIndex = ixAngleAccu;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsTraverse);
            ColorButtonTraverse.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSolution1);
            ColorButtonOption1.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSolution2);
            ColorButtonOption2.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSideShots);
            ColorButtonSideShots.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsChain);
            ColorButtonChain.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsPOB);
            ColorPOBButton.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsCurrentSide);
            ColorCurrentSideButton.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsPOC);
            ColorPOCButton.BackColor = cor.ColorValue;
            cor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsBalance);
            ColorButtonBalanced.BackColor = cor.ColorValue;
            DrawChainCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawChain;
            TraverseCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawTraverse;
            SideShotCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawSideShot;
            LoadLayers();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    // Traverse color to Setting
                    System.Drawing.Color color = ColorButtonTraverse.BackColor;
                    Autodesk.AutoCAD.Colors.Color cor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsTraverse = cor.ColorIndex;

                    // True Solution color to Setting
                    color = ColorButtonOption1.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSolution1 = cor.ColorIndex;

                    // Alt Solution color to Setting
                    color = ColorButtonOption2.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSolution2 = cor.ColorIndex;

                    // SideShot color to Setting
                    color = ColorButtonSideShots.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsSideShots = cor.ColorIndex;

                    // Chain color to Setting
                    color = ColorButtonChain.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsChain = cor.ColorIndex;

                    // POB Marker color to Setting
                    color = ColorPOBButton.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsPOB = cor.ColorIndex;

                    // Current Side Marker color to Setting
                    color = ColorCurrentSideButton.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsCurrentSide = cor.ColorIndex;

                    // POC Marker color to Setting
                    color = ColorPOCButton.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsPOC = cor.ColorIndex;

                    // Balanced Traverse color to Setting
                    color = ColorButtonBalanced.BackColor;
                    cor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TempGraphicsBalance = cor.ColorIndex;

                    // Accuracy Settings
                    AeccCoGoEditor.My.MySettingsProperty.Settings.iCoordAccu = Convert.ToInt16(cboCoordXY.SelectedIndex);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.iDistAccu = Convert.ToInt16(cboDistance.SelectedIndex);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.iDirectionAccu = Convert.ToInt16(cboDirection.SelectedIndex);
                    AeccCoGoEditor.My.MySettingsProperty.Settings.iAngleAccu = Convert.ToInt16(cboAngle.SelectedIndex);

                    // Layer Settings
                    AeccCoGoEditor.My.MySettingsProperty.Settings.DrawChain = DrawChainCheckBox.Checked;
                    AeccCoGoEditor.My.MySettingsProperty.Settings.DrawTraverse = TraverseCheckBox.Checked;
                    AeccCoGoEditor.My.MySettingsProperty.Settings.DrawSideShot = SideShotCheckBox.Checked;
                    AeccCoGoEditor.My.MySettingsProperty.Settings.ChainLayer = ChainLayerCombo.SelectedItem?.ToString() ?? AeccCoGoEditor.My.MySettingsProperty.Settings.ChainLayer;
                    AeccCoGoEditor.My.MySettingsProperty.Settings.TraverseLayer = TraverseLayerCombo.SelectedItem?.ToString() ?? AeccCoGoEditor.My.MySettingsProperty.Settings.TraverseLayer;
                    AeccCoGoEditor.My.MySettingsProperty.Settings.SideShotLayer = SideShotCombo.SelectedItem?.ToString() ?? AeccCoGoEditor.My.MySettingsProperty.Settings.SideShotLayer;
                }
                AeccCoGoEditor.My.MySettingsProperty.Settings.Save();
            }
            catch (Exception)
            {
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void SetColor(Control button)
        {
            var oColorDialog = new Autodesk.AutoCAD.Windows.ColorDialog();
            oColorDialog.SetDialogTabs(Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.ACITab);
            if (oColorDialog.ShowDialog() == DialogResult.OK)
            {
                button.BackColor = oColorDialog.Color.ColorValue;
            }
        }

        private void ColorButtonTraverse_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonTraverse);
        }

        private void ColorButtonOption1_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonOption1);
        }

        private void ColorButtonOption2_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonOption2);
        }

        private void ColorButtonSideShots_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonSideShots);
        }

        private void ColorButtonChain_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonChain);
        }

        private void ColorPOBButton_Click(object sender, EventArgs e)
        {
            SetColor(ColorPOBButton);
        }

        private void ColorPOCButton_Click(object sender, EventArgs e)
        {
            SetColor(ColorPOCButton);
        }

        private void ColorCurrentSideButton_Click(object sender, EventArgs e)
        {
            SetColor(ColorCurrentSideButton);
        }

        private void ColorButtonBalanced_Click(object sender, EventArgs e)
        {
            SetColor(ColorButtonBalanced);
        }

        private void LoadSettings()
        {
            try
            {
                cboCoordXY.SelectedIndex = AeccCoGoEditor.My.MySettingsProperty.Settings.iCoordAccu;
                cboDistance.SelectedIndex = AeccCoGoEditor.My.MySettingsProperty.Settings.iDistAccu;
                cboDirection.SelectedIndex = AeccCoGoEditor.My.MySettingsProperty.Settings.iDirectionAccu;
                cboAngle.SelectedIndex = AeccCoGoEditor.My.MySettingsProperty.Settings.iAngleAccu;
                DrawChainCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawChain;
                TraverseCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawTraverse;
                SideShotCheckBox.Checked = AeccCoGoEditor.My.MySettingsProperty.Settings.DrawSideShot;
            }
            catch (Exception)
            {
            }
        }

        private void LoadLayers()
        {
            Database objDb;
            string selectedChainLayer;
            string selectedTraverseLayer;
            string selectedSideShotLayer;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager trxStk;
            LayerTable LyrTbl;
            int i;
            try
            {
                DocumentCollection curDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                Editor Editor = curDoc.MdiActiveDocument.Editor;
                objDb = curDoc.MdiActiveDocument.Database;
                selectedChainLayer = AeccCoGoEditor.My.MySettingsProperty.Settings.ChainLayer;
                selectedTraverseLayer = AeccCoGoEditor.My.MySettingsProperty.Settings.TraverseLayer;
                selectedSideShotLayer = AeccCoGoEditor.My.MySettingsProperty.Settings.SideShotLayer;
                trxStk = objDb.TransactionManager;
                using (Transaction objTrans = trxStk.StartTransaction())
                {
                    LyrTbl = (LayerTable)objTrans.GetObject(objDb.LayerTableId, OpenMode.ForRead);
                    // opening the layer table
                    {
                        i = 0;
                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId lytId in LyrTbl)
                        {
                            LayerTableRecord LyrTblRec = (LayerTableRecord)objTrans.GetObject(lytId, OpenMode.ForRead); // opening the layer record
                            ChainLayerCombo.Items.Add(LyrTblRec.Name.ToString());
                            if ((LyrTblRec.Name.ToString() ?? "") == (selectedChainLayer ?? ""))
                            {
                                ChainLayerCombo.SelectedIndex = i;
                            }

                            TraverseLayerCombo.Items.Add(LyrTblRec.Name.ToString());
                            if ((LyrTblRec.Name.ToString() ?? "") == (selectedTraverseLayer ?? ""))
                            {
                                TraverseLayerCombo.SelectedIndex = i;
                            }

                            SideShotCombo.Items.Add(LyrTblRec.Name.ToString());
                            if ((LyrTblRec.Name.ToString() ?? "") == (selectedSideShotLayer ?? ""))
                            {
                                SideShotCombo.SelectedIndex = i;
                            }

                            LyrTblRec.Dispose();
                            i = checked(i + 1);
                        }
                    }

                    objTrans.Commit();
                    objTrans.Dispose();
                    trxStk.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
