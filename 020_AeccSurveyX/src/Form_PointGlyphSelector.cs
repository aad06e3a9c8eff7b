/*
 * Shows a modal dialog where the user picks one point symbol from a list of 24 localized names,
 * each drawn with a small icon from a shared image list. The constructor fills a single-column
 * small-icon list view, and the stored index is the entry's position in that list. A caller sets
 * the starting entry with setSelectedItem, shows the form, then reads getSelectedItem. Clicking an
 * entry updates the stored index at once, so it holds the last clicked entry even if Cancel closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AECC.Interop.UiLand;
using Autodesk.AECC.Interop.UiRoadway;

public class Form_PointGlyphSelector : Form
{

	public Form_PointGlyphSelector() : base()
	{
		// This must run first, because it creates the list view and buttons that the following
		// lines configure.
		this.InitializeComponent();

		m_il = UiResImageList.ImageList;

		this.Text = AeccSurveyX.Properties.Resources.STRING_SELECT_POINT_SYMBOL;
		m_btnCancel.Text = AeccSurveyX.Properties.Resources.STRING_CANCEL;
		m_btnOK.Text = AeccSurveyX.Properties.Resources.STRING_OK;

		m_lv.SmallImageList = m_il;
		m_lv.Columns.Add("", 200, HorizontalAlignment.Left);
		// The second argument is an image index into m_il, not a list position; for example, the
		// cross entry sits at list position 6 but draws image 26.
		ListViewItem[] lviRange = new ListViewItem[]{
					new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE, 20),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE_CROSS, 28),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE_DOT, 29),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE_SOLID, 30),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE_TICK, 31),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CIRCLE_X, 32),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_CROSS, 26),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_DOT, 33),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE, 34),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CIRCLE, 35),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CIRCLE_CROSS, 36),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CIRCLE_DOT, 37),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CIRCLE_TICK, 38),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CIRCLE_X, 39),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_CROSS, 40),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_DOT, 41),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_SOLID, 42),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_TICK, 43),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_SQUARE_X, 44),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_TICK, 45),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_TRIANGLE, 24),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_TRIANGLE_DOT, 46),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_TRIANGLE_SOLID, 47),
							   new ListViewItem(AeccSurveyX.Properties.Resources.STRING_GLYPH_X, 48)
			   };
		m_lv.Items.AddRange(lviRange);

		// The first entry is the default, but nothing is highlighted until setSelectedItem is
		// called.
		m_iSelectedItem = 0;
	}

	#region "Public methods to get and set fields"

	public uint getSelectedItem()
	{
		return this.m_iSelectedItem;
	}
	/// <summary>
	/// Stores the index and marks the entry with explicit highlight colors as well as Selected.
	/// When something is already selected, it first resets every item to window colors and clears
	/// the selection. An index outside 0 to 23 makes the Items indexer throw.
	/// </summary>
	public void setSelectedItem(uint iSelectedItem)
	{
		this.m_iSelectedItem = iSelectedItem;

		if (m_lv.SelectedItems.Count > 0)
		{
			for (int i = 0; i < m_lv.Items.Count; i++)
			{
				m_lv.Items[i].BackColor = Color.FromKnownColor(KnownColor.Window);
				m_lv.Items[i].ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			}
			m_lv.SelectedItems.Clear();

			m_lv.Items[(int)this.m_iSelectedItem].BackColor = Color.FromKnownColor(KnownColor.Highlight);
			m_lv.Items[(int)this.m_iSelectedItem].ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
			m_lv.Items[(int)this.m_iSelectedItem].Selected = true;
		}
		else
		{
			m_lv.Items[(int)this.m_iSelectedItem].BackColor = Color.FromKnownColor(KnownColor.Highlight);
			m_lv.Items[(int)this.m_iSelectedItem].ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
			m_lv.Items[(int)this.m_iSelectedItem].Selected = true;
		}
		// Scrolls the list so the chosen entry is visible when the dialog opens with a later entry
		// preselected.
		m_lv.EnsureVisible((int)this.m_iSelectedItem);

	}
	#endregion

	protected override void Dispose(bool disposing)
	{
		// components is never assigned in this class, so the null check keeps disposal from
		// failing.
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.m_btnCancel = new Button();
		this.m_btnOK = new Button();
		this.m_lv = new ListView();
		this.SuspendLayout();
		// 
		// m_btnCancel
		// 
		this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.m_btnCancel.Location = new Point(197, 179);
		this.m_btnCancel.Name = "m_btnCancel";
		this.m_btnCancel.Size = new Size(75, 23);
		this.m_btnCancel.TabIndex = 4;
		this.m_btnCancel.Text = "Cancel";
		this.m_btnCancel.UseVisualStyleBackColor = true;
		this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
		// 
		// m_btnOK
		// 
		this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.m_btnOK.Location = new Point(116, 179);
		this.m_btnOK.Name = "m_btnOK";
		this.m_btnOK.Size = new Size(75, 23);
		this.m_btnOK.TabIndex = 3;
		this.m_btnOK.Text = "OK";
		this.m_btnOK.UseVisualStyleBackColor = true;
		this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
		// 
		// m_lv
		// 
		this.m_lv.Alignment = ListViewAlignment.Left;
		this.m_lv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.m_lv.HeaderStyle = ColumnHeaderStyle.None;
		this.m_lv.LabelWrap = false;
		this.m_lv.Location = new Point(12, 12);
		this.m_lv.MultiSelect = false;
		this.m_lv.Name = "m_lv";
		this.m_lv.Size = new Size(260, 145);
		this.m_lv.TabIndex = 7;
		this.m_lv.UseCompatibleStateImageBehavior = false;
		this.m_lv.View = View.SmallIcon;
		this.m_lv.Click += new System.EventHandler(this.m_lv_Click);
		// 
		// Form_PointGlyphSelector
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(284, 214);
		this.Controls.Add(this.m_lv);
		this.Controls.Add(this.m_btnCancel);
		this.Controls.Add(this.m_btnOK);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "Form_PointGlyphSelector";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.SizeGripStyle = SizeGripStyle.Hide;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Form_PointGlyphSelector";
		this.ResumeLayout(false);
    }

    #region "The interface event handlers for controls"

    /// <summary>
    /// If no entry is selected, the previously stored index is kept and still returned as the
    /// result.
    /// </summary>
    private void m_btnOK_Click(object sender, EventArgs e)
    {
        if (m_lv.SelectedItems.Count > 0)
            m_iSelectedItem = (uint)m_lv.SelectedItems[0].Index;
        // Set the DialogResult property causes the recipient form to be closed and to pass the value to the DialogResult property to the form that opened it.
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();

    }

    /// <summary>
    /// The stored index is not touched here, so any entry clicked before Cancel remains in
    /// m_iSelectedItem.
    /// </summary>
    private void m_btnCancel_Click(object sender, EventArgs e)
    {
        // As soon as cancel button is clicked, the form 
        // should stop data exchanging with the form.
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
    }

    #endregion

    /// <summary>
    /// Passes the clicked entry through setSelectedItem so the stored index and the manual
    /// highlight follow each click.
    /// </summary>
    private void m_lv_Click(System.Object sender, System.EventArgs e)
    {
        if (m_lv.SelectedItems.Count > 0)
            this.setSelectedItem((uint)m_lv.SelectedItems[0].Index);
    }
    #region "Member fields"
    private IContainer components;
    private ImageList m_il;
    /// <summary>
    /// Holds a list position from 0 to 23, not an image index.
    /// </summary>
    private uint m_iSelectedItem;
    private Button m_btnCancel;
    private Button m_btnOK;
    private ListView m_lv;
    #endregion
}
