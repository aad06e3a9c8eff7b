/*
 * Modeless WinForms progress dialog with a task label, a progress bar and a Cancel button. The
 * caller sets text and range, calls start to show it owned by the parent form, then advances it
 * with increment from its own loop on the UI thread. Each increment pumps the message queue so the
 * bar repaints and a Cancel click can run mid-loop; the caller polls getCancelState to stop, and
 * the click also closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AeccSurveyX.Properties;

public class ProgressDlg : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label		m_lblTask;
    private System.Windows.Forms.ProgressBar	m_pbTask;
    private System.Windows.Forms.Button		m_btnCancel;
    /// <summary>
    /// Set only by the Cancel click and never cleared, so the dialog stays cancelled once Cancel is
    /// pressed.
    /// </summary>
    private bool            m_bCancel;
    private System.Windows.Forms.Form       m_formParent;
    private System.ComponentModel.Container components;

    public ProgressDlg()
    {
    	InitializeComponent();
        m_lblTask.Text = "";
        m_pbTask.Minimum =0;
        m_pbTask.Maximum =100;
        m_pbTask.ForeColor = Color.Blue;
        m_btnCancel.Text = Resources.STRING_CANCEL;
        m_bCancel = false;
    }
    public ProgressDlg(System.Windows.Forms.Form formParent)
    {
    	InitializeComponent();
        m_formParent = formParent;
        m_lblTask.Text = "";
        m_pbTask.Minimum =0;
        m_pbTask.Maximum =100;
        m_pbTask.ForeColor = Color.Blue;
        m_btnCancel.Text = Resources.STRING_CANCEL;
        m_bCancel = false;
    }
    public void setParent(System.Windows.Forms.Form formParent)
    {
        m_formParent = formParent;
    }
    public void setTaskText(string sTask)
    {
    	m_lblTask.Text = sTask;
    }
    public void setCaption(string sText)
    {
    	this.Text = sText;
    }
    public void setMin(int iMin)
    {
    	// Value is set first; ProgressBar throws if iMin lies outside the current Minimum–Maximum
    	// range at that moment.
    	m_pbTask.Value = iMin;
        m_pbTask.Minimum = iMin;
    }
    public void setMax(int iMax)
    {
        m_pbTask.Maximum = iMax;
    }
    public void increment()
    {
    	// Pumping messages before and after lets the bar repaint and a pending Cancel click run
    	// while the caller's loop holds the UI thread; Increment stops at Maximum.
    	System.Windows.Forms.Application.DoEvents();
    	m_pbTask.Increment(1);
    	System.Windows.Forms.Application.DoEvents();
    }
    public void increment(int iValue)
    {
    	System.Windows.Forms.Application.DoEvents();
    	m_pbTask.Increment(iValue);
    	System.Windows.Forms.Application.DoEvents();
    }
    public bool getCancelState()
    {
    	return m_bCancel;
    }
    public void showCancel(bool bShow)
    {
    	if (bShow)
            m_btnCancel.Visible = true;
    	else
            m_btnCancel.Visible = false;
    }
    public void start()
    {
    	// Modeless: returns at once, owned by m_formParent.
    	Show(m_formParent);
    	System.Windows.Forms.Application.DoEvents();
    }

    public int getValue()
    {
        return m_pbTask.Value;
    }
    protected override void Dispose( bool disposing )
    {
    	if( disposing )
    	{
    		if(components != null)
    		{
    			components.Dispose();
    		}
    	}
    	base.Dispose( disposing );
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Form Designer support.
    /// Do not change the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
    	this.m_pbTask = new System.Windows.Forms.ProgressBar();
    	this.m_lblTask = new System.Windows.Forms.Label();
    	this.m_btnCancel = new System.Windows.Forms.Button();
    	SuspendLayout();
    	// 
    	// m_pbTask
    	// 
    	m_pbTask.Location = new System.Drawing.Point( 0, 21 );
    	m_pbTask.Name = "m_pbTask";
    	m_pbTask.Size = new System.Drawing.Size( 394, 23 );
    	m_pbTask.TabIndex = 2;
    	// 
    	// m_lblTask
    	// 
    	m_lblTask.Dock = System.Windows.Forms.DockStyle.Top;
    	m_lblTask.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
    	m_lblTask.Location = new System.Drawing.Point( 0, 0 );
    	m_lblTask.Name = "m_lblTask";
    	m_lblTask.Size = new System.Drawing.Size( 394, 16 );
    	m_lblTask.TabIndex = 1;
    	m_lblTask.Text = "Progress of task:";
    	m_lblTask.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    	// 
    	// m_btnCancel
    	// 
    	m_btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
    	m_btnCancel.Location = new System.Drawing.Point( 0, 44 );
    	m_btnCancel.Name = "m_btnCancel";
    	m_btnCancel.Size = new System.Drawing.Size( 394, 24 );
    	m_btnCancel.TabIndex = 3;
    	m_btnCancel.Text = "Cancel";
    	m_btnCancel.Click += new System.EventHandler( m_btnCancel_Click );
    	// 
    	// ProgressDlg
    	// 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(394, 68);
        ControlBox = false;
        this.Controls.Add((System.Windows.Forms.Control) m_pbTask);
        this.Controls.Add((System.Windows.Forms.Control) m_btnCancel);
        this.Controls.Add((System.Windows.Forms.Control) m_lblTask);
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = "ProgressDlg";
        ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "ProgressDlg";
        TopMost = true;
        ResumeLayout(false);
    }
    #endregion
    private void m_btnCancel_Click(object sender, System.EventArgs e)
    {
    	System.Windows.Forms.Application.DoEvents();
    	// The flag is set before Close so a caller polling getCancelState after its next increment
    	// sees the cancellation.
    	m_bCancel = true;
    	Close();
    }
}
