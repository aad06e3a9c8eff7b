/*
 * Shows a dialog that lists the columns of one of five table sections in a grid, chosen by an
 * integer. The grid has three columns: the internal column name, a display name and a Display
 * check box. The constructor keeps the caller's Collection of ColumnSettings, builds the controls,
 * and then fills the grid for the chosen section. Only the closure section reads that collection,
 * copying each setting's display name and show flag into its row through SetRow; the other
 * sections fill the name column only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AeccCoGoEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class ColumnSettingsForm : Form
	{
		// Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure base.Dispose runs even if disposing the component
			// container throws.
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

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.dgColumns = new System.Windows.Forms.DataGridView();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.cColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cDisplay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgColumns)).BeginInit();
			this.SuspendLayout();
			//
			//buttonCancel
			//
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(249, 221);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			//
			//buttonOK
			//
			this.buttonOK.Location = new System.Drawing.Point(168, 221);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			//
			//dgColumns
			//
			this.dgColumns.AllowUserToAddRows = false;
			this.dgColumns.AllowUserToDeleteRows = false;
			this.dgColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.cColumn,
				this.cName,
				this.cDisplay
			});
			this.dgColumns.Location = new System.Drawing.Point(12, 12);
			this.dgColumns.Name = "dgColumns";
			this.dgColumns.RowHeadersVisible = false;
			this.dgColumns.Size = new System.Drawing.Size(388, 203);
			this.dgColumns.TabIndex = 10;
			//
			//buttonUp
			//
			this.buttonUp.Location = new System.Drawing.Point(406, 12);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(75, 23);
			this.buttonUp.TabIndex = 11;
			this.buttonUp.Text = "Move Up";
			this.buttonUp.UseVisualStyleBackColor = true;
			//
			//buttonDown
			//
			this.buttonDown.Location = new System.Drawing.Point(406, 41);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(75, 23);
			this.buttonDown.TabIndex = 12;
			this.buttonDown.Text = "Move Down";
			this.buttonDown.UseVisualStyleBackColor = true;
			//
			//cColumn
			//
			this.cColumn.HeaderText = "Column Name";
			this.cColumn.Name = "cColumn";
			//
			//cName
			//
			this.cName.HeaderText = "Display Name";
			this.cName.Name = "cName";
			//
			//cDisplay
			//
			this.cDisplay.HeaderText = "Display";
			this.cDisplay.Name = "cDisplay";
			this.cDisplay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.cDisplay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			//
			//ColumnSettingsForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(487, 256);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.dgColumns);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnSettingsForm";
			this.Text = "ColumnSettingsForm";
			((System.ComponentModel.ISupportInitialize)(this.dgColumns)).EndInit();
			this.ResumeLayout(false);

		}
		internal virtual Button buttonCancel
		{
			get { return _buttonCancel; }
			// Synchronized makes each assignment lock on the form instance, so concurrent setter
			// calls run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _buttonCancel = value; }
		}

		private Button _buttonCancel;
		internal virtual Button buttonOK
		{
			get { return _buttonOK; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _buttonOK = value; }
		}

		private Button _buttonOK;

		internal virtual DataGridView dgColumns
		{
			get { return _dgColumns; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _dgColumns = value; }
		}

		private DataGridView _dgColumns;
		internal virtual Button buttonUp
		{
			get { return _buttonUp; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _buttonUp = value; }
		}

		private Button _buttonUp;
		internal virtual Button buttonDown
		{
			get { return _buttonDown; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A fresh delegate is built on each call, but removal still works because
				// delegates with the same target and method compare equal.
				EventHandler value_Clickmod = new EventHandler(buttonDown_Click);
				Button button = _buttonDown;
				if (button != null)
				{
					button.Click -= value_Clickmod;
				}
				// The handler is detached from the old button before the field changes and
				// attached to the new one after, so only the current button fires
				// buttonDown_Click.
				_buttonDown = value;
				button = _buttonDown;
				if (button != null)
				{
					button.Click += value_Clickmod;
				}
			}
		}

		private Button _buttonDown;
		internal virtual DataGridViewTextBoxColumn cColumn
		{
			get { return _cColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cColumn = value; }
		}

		private DataGridViewTextBoxColumn _cColumn;
		internal virtual DataGridViewTextBoxColumn cName
		{
			get { return _cName; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cName = value; }
		}

		private DataGridViewTextBoxColumn _cName;
		internal virtual DataGridViewCheckBoxColumn cDisplay
		{
			get { return _cDisplay; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cDisplay = value; }
		}

		private DataGridViewCheckBoxColumn _cDisplay;
		/// <summary>
		/// Holds the caller's collection object itself, since the constructor assigns the reference
		/// rather than copying the items.
		/// </summary>
		public Microsoft.VisualBasic.Collection cTempSettings;

		/// <summary>
		/// iPart selects the section: 0 closure, 1 points, 2 input, 3 traverse, 4 adjustment; any
		/// other value leaves the grid with no rows.
		/// </summary>
		public ColumnSettingsForm(int iPart, Microsoft.VisualBasic.Collection cSettings)
		{
			Load += ColumnSettingsForm_Load;
			cTempSettings = cSettings;
			// The fill methods below use dgColumns, which is only created here, so this call must
			// come before the switch.
			InitializeComponent();
			switch (iPart)
			{
				case 0:
				{
					// closure
					this.newClosure();
					break;
				}

				case 1:
				{
					// points
					this.newPoints();
					break;
				}

				case 2:
				{
					// input
					this.newInput();
					break;
				}

				case 3:
				{
					// traverse
					this.newTraverse();
					break;
				}

				case 4:
				{
					// adjustment
					this.newAdjustment();
					break;
				}
			}
		}

		private void newClosure()
		{
			// All six rows are added first so that indices 0 to 5 exist before any cell is
			// written.
			this.dgColumns.Rows.Add(6);

			var orow = dgColumns.Rows[0];
			orow.Cells[0].Value = "Length";
			// The key must be present and its item must be a ColumnSettings for the cast to
			// succeed; the keys map by row, for example row 3 "y" reads closureNorth and row 4 "x"
			// reads closureEast.
			SetRow(orow, (ColumnSettings)cTempSettings["closureLength"]);

			orow = dgColumns.Rows[1];
			orow.Cells[0].Value = "Error";
			SetRow(orow, (ColumnSettings)cTempSettings["closureError"]);

			orow = dgColumns.Rows[2];
			orow.Cells[0].Value = "part";
			SetRow(orow, (ColumnSettings)cTempSettings["closurePart"]);

			orow = dgColumns.Rows[3];
			orow.Cells[0].Value = "y";
			SetRow(orow, (ColumnSettings)cTempSettings["closureNorth"]);

			orow = dgColumns.Rows[4];
			orow.Cells[0].Value = "x";
			SetRow(orow, (ColumnSettings)cTempSettings["closureEast"]);

			orow = dgColumns.Rows[5];
			orow.Cells[0].Value = "Direction";
			SetRow(orow, (ColumnSettings)cTempSettings["closureDirection"]);
		}

		private void newPoints()
		{
			// Only the name cells are set here, so the display name and Display cells of these
			// rows stay empty.
			this.dgColumns.Rows.Add(2);
			dgColumns.Rows[0].Cells[0].Value = "pob";
			dgColumns.Rows[1].Cells[0].Value = "poc";
		}

		private void newInput()
		{
			this.dgColumns.Rows.Add(6);
			dgColumns.Rows[0].Cells[0].Value = "Side";
			dgColumns.Rows[1].Cells[0].Value = "Angle";
			dgColumns.Rows[2].Cells[0].Value = "distance";
			dgColumns.Rows[3].Cells[0].Value = "radius";
			dgColumns.Rows[4].Cells[0].Value = "da";
			dgColumns.Rows[5].Cells[0].Value = "discription";
		}

		private void newTraverse()
		{
			this.dgColumns.Rows.Add(6);
			dgColumns.Rows[0].Cells[0].Value = "side";
			dgColumns.Rows[1].Cells[0].Value = "direction";
			dgColumns.Rows[2].Cells[0].Value = "angle";
			dgColumns.Rows[3].Cells[0].Value = "distance";
			dgColumns.Rows[4].Cells[0].Value = "x";
			dgColumns.Rows[5].Cells[0].Value = "y";
		}

		private void newAdjustment()
		{
			this.dgColumns.Rows.Add(8);
			dgColumns.Rows[0].Cells[0].Value = "side";
			dgColumns.Rows[1].Cells[0].Value = "bearing";
			dgColumns.Rows[2].Cells[0].Value = "distance";
			dgColumns.Rows[3].Cells[0].Value = "dy";
			dgColumns.Rows[4].Cells[0].Value = "dx";
			dgColumns.Rows[5].Cells[0].Value = "da";
			dgColumns.Rows[6].Cells[0].Value = "x";
			dgColumns.Rows[7].Cells[0].Value = "y";
		}

		/// <summary>
		/// Writes only cells 1 and 2, leaving cell 0, the column name, to the caller, which sets it
		/// before calling.
		/// </summary>
		private void SetRow(DataGridViewRow orow, ColumnSettings oSetting)
		{
			orow.Cells[1].Value = oSetting.displayName;
			// The grid has three columns: name, display name and the Display check box.
			orow.Cells[2].Value = oSetting.show;
		}

		private void ColumnSettingsForm_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs on a Move Down click through the handler attached in the buttonDown setter.
		/// </summary>
		private void buttonDown_Click(object sender, EventArgs e)
		{
		}
	}
}
