/*
 * Provides a value editor made of a text box that fills the control and a small picker panel
 * docked on its right. Each edit flows from m_txtValue_TextChanged to valueChanged and then to
 * setValue. setValue parses the text by the type chosen in setDataType, and either stores it in a
 * typed field or writes the last accepted string back into the box. getValue and the typed getters
 * read those stored fields, not the live text. Angle input is also checked against a full turn in
 * the unit from setAngleUnit, so both setters must run before text arrives for that text to be
 * judged by them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AeccSurveyX
{
    public class UserControl_PropertyValue : UserControl
    {
        /// <summary>
        /// Shared by showPicker and showEllipses, which set its image and visibility; clicks go to
        /// the virtual m_pnlPicker_Click.
        /// </summary>
        private Panel m_pnlPicker;
        /// <summary>
        /// Last string accepted for the current type; it is written back when new input fails and
        /// is the value returned for kString.
        /// </summary>
        private string m_sValue;
        /// <summary>
        /// Parsed value for kDouble and kAngle; angles are kept as typed, in the unit from
        /// setAngleUnit.
        /// </summary>
        private double m_dValue;
        /// <summary>
        /// Parsed value for kInt32 and kUInt32.
        /// </summary>
        private int m_iValue;
        /// <summary>
        /// Holds one of the k* codes; it picks the parse branch in setValue and the field getValue
        /// returns.
        /// </summary>
        private uint m_iDataType;
        /// <summary>
        /// Read only by isUnderFullTurn, to range-check angle input.
        /// </summary>
        private uint m_iAngleUnit;
        private TextBox m_txtValue;

        /// <summary>
        /// Data type codes; their values match the case labels 0 to 4 in setDataType, which maps
        /// any other code to kString.
        /// </summary>
        public const uint kDouble = 0;
        public const uint kInt32 = 1;
        public const uint kUInt32 = 2;
        public const uint kString = 3;
        public const uint kAngle = 4;

        private IContainer components;

        /// <summary>
        /// Starts as kDouble in radians, so a fresh control parses numbers and reports 0.0 until
        /// text is accepted.
        /// </summary>
        public UserControl_PropertyValue()
        {
            InitializeComponent();
            m_sValue = "";
            m_dValue = 0.0;
            m_iValue = 0;
            m_iDataType = kDouble;
            m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kRadians;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a non-wrapping text box that fills the space left after the 15-pixel picker
        /// panel docks right; hooking TextChanged here routes every edit into valueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            m_txtValue = new System.Windows.Forms.TextBox();
            m_pnlPicker = new System.Windows.Forms.Panel();
            SuspendLayout();
            m_txtValue.BorderStyle = BorderStyle.FixedSingle;
            m_txtValue.Dock = DockStyle.Fill;
            m_txtValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_txtValue.Location = new Point(0, 0);
            m_txtValue.Multiline = true;
            m_txtValue.Name = "m_txtValue";
            m_txtValue.Size = new Size(204, 18);
            m_txtValue.TabIndex = 3;
            m_txtValue.WordWrap = false;
            m_txtValue.TextChanged += m_txtValue_TextChanged;
            m_pnlPicker.AutoSize = true;
            m_pnlPicker.Dock = System.Windows.Forms.DockStyle.Right;
            m_pnlPicker.Location = new System.Drawing.Point(204, 0);
            m_pnlPicker.MinimumSize = new System.Drawing.Size(15, 15);
            m_pnlPicker.Name = "m_pnlPicker";
            m_pnlPicker.Size = new System.Drawing.Size(15, 18);
            m_pnlPicker.TabIndex = 5;
            m_pnlPicker.Click += m_pnlPicker_Click;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_txtValue);
            Controls.Add(m_pnlPicker);
            Name = "UserControl_PropertyValue";
            Size = new System.Drawing.Size(219, 18);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Both showPicker and showEllipses use the one panel, so the later call decides the image;
        /// hiding the panel still swaps its image.
        /// </summary>
        public virtual void showPicker(bool bShow)
        {
            m_pnlPicker.Visible = bShow;
            m_pnlPicker.BackgroundImage = AeccSurveyX.Properties.Resources.Pick;
        }

        public virtual void showEllipses(bool bShow)
        {
            m_pnlPicker.Visible = bShow;
            m_pnlPicker.BackgroundImage = AeccSurveyX.Properties.Resources.SvUiDotDotDot;
        }

        /// <summary>
        /// Empty here; a derived control overrides it to act when the panel is clicked.
        /// </summary>
        public virtual void m_pnlPicker_Click(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty text is skipped, so clearing the box keeps the last stored value for every type,
        /// including kString.
        /// </summary>
        public virtual void valueChanged(Object sender, EventArgs e)
        {
            if (m_txtValue.Text != "")
            {
                setValue(m_txtValue.Text);
            }
        }

        /// <summary>
        /// Follows the same path as typing, but drops the bool result, so rejected text just leaves
        /// the previous text in the box.
        /// </summary>
        public virtual void setText(string sText)
        {
            setValue(sText);
        }
        /// <summary>
        /// Returns false only when parsing throws; an out-of-range angle is rejected by restoring
        /// the old text but still returns true. Writing m_txtValue.Text can fire TextChanged and
        /// re-enter here with that text. Every branch writes back either text it has just accepted
        /// or a placeholder, which the nested call accepts again.
        /// </summary>
        public virtual bool setValue(string sValue)
        {
            bool bReturn = true;
            switch (m_iDataType)
            {
                case kDouble:
                    {
                        // Empty text or a lone minus sign passes unparsed, so the user can delete
                        // back or begin a negative number; m_dValue keeps its previous number
                        // meanwhile.
                        if (sValue == "" || sValue == "-")
                        {
                            m_txtValue.Text = sValue;	// this allows for a back-space up to a point
                            return bReturn;
                        }
                        try
                        {
                            m_dValue = Convert.ToDouble(sValue);
                            m_sValue = sValue;	// this holds the old value if new one is not correct type 
                            m_txtValue.Text = m_sValue;
                            // Repaints the control; only the kDouble branch does this.
                            Refresh();
                        }
                        catch
                        {
                            m_txtValue.Text = m_sValue;
                            bReturn = false;
                        }
                        break;
                    }
                case kInt32:
                    {
                        // Unlike kDouble, the placeholder case here also zeroes m_iValue, so
                        // getValue reports 0 while the box holds only "-" or nothing.
                        if (sValue == "" || sValue == "-")
                        {
                            m_txtValue.Text = sValue;	// this allows for a back-space up to a point
                            m_iValue = 0;
                            return bReturn;
                        }
                        try
                        {
                            m_iValue = Convert.ToInt32(sValue);
                            m_sValue = sValue;	// this holds the old value if new one is not correct type 
                            m_txtValue.Text = m_sValue;
                        }
                        catch
                        {
                            m_txtValue.Text = m_sValue;
                            bReturn = false;
                        }
                        break;
                    }
                case kUInt32:
                    {
                        // A minus sign is not a placeholder here: "-" or "-5" throws in
                        // Convert.ToUInt32, and the old text comes back.
                        if (sValue == "")
                        {
                            m_txtValue.Text = sValue;	// this allows for a back-space up to a point
                            m_iValue = 0;
                            return bReturn;
                        }
                        try
                        {
                            // In an unchecked context, values above Int32.MaxValue wrap in the
                            // cast; for example 4294967295 is stored as -1.
                            m_iValue = (int)Convert.ToUInt32(sValue);
                            m_sValue = sValue;	// this holds the old value if new one is not correct type 
                            m_txtValue.Text = m_sValue;
                        }
                        catch (System.Exception )
                        {
                            m_txtValue.Text = m_sValue;
                            bReturn = false;
                        }
                        break;
                    }
                case kAngle:
                    {
                        if (sValue == "" || sValue == "-") // this allows for a back-space up to a point
                        {
                            m_txtValue.Text = sValue;	// this allows for a back-space up to a point
                            return bReturn;
                        }
                        try
                        {
                            // Convert the input value to radians
                            // if the number is wrong turn back to the original value
                            if (isUnderFullTurn(Convert.ToDouble(sValue)))
                            {
                                // Kept as typed in the current unit; the radian value from the
                                // range check is not kept.
                                m_dValue = Convert.ToDouble(sValue);
                                m_sValue = sValue; // this holds the old value if new one is not correct type 
                                m_txtValue.Text = m_sValue;
                            }
                            else
                            {
                                // Out of range: the previous text returns, but bReturn stays true.
                                m_txtValue.Text = m_sValue;
                            }
                        }
                        catch (System.Exception)
                        {
                            m_txtValue.Text = m_sValue;
                            bReturn = false;
                        }
                        break;
                    }
                case kString:
                    {
                        // Any text is accepted, including empty text passed through setText.
                        m_sValue = sValue;
                        m_txtValue.Text = m_sValue;
                        break;
                    }
            }

            return bReturn;
        }
        /// <summary>
        /// The boxed result's runtime type follows m_iDataType: double for kDouble and kAngle, int
        /// for both integer types, string for kString. The default branch is not reached, because
        /// the constructor and setDataType only store listed codes.
        /// </summary>
        public virtual Object getValue()
        {
            bool bReturn = true;
            switch (m_iDataType)
            {
                case kDouble:
                    {
                        return m_dValue;
                    }
                case kInt32:
                    {
                        return m_iValue;
                    }
                case kUInt32:
                    {
                        return m_iValue;
                    }
                case kAngle:
                    {
                        return m_dValue;
                    }
                case kString:
                    {
                        return m_sValue;
                    }
                default:
                    {
                        return bReturn;
                    }
            }
        }

        /// <summary>
        /// Each typed getter returns its field whatever the data type, so a getter that doesn't
        /// match the type returns whatever that field last held.
        /// </summary>
        public virtual double getValue_double()
        {
            return m_dValue;
        }
        public virtual int getValue_int()
        {
            return m_iValue;
        }
        public virtual string getValue_string()
        {
            return m_sValue;
        }
        /// <summary>
        /// Live box text, which may be "" or "-" while getValue still returns the last parsed
        /// value.
        /// </summary>
        public virtual string getText()
        {
            return m_txtValue.Text;
        }
        /// <summary>
        /// Builds a Font from the current one with only the style replaced, so family and size
        /// carry over.
        /// </summary>
        public virtual void setBoldFont(bool bBold)
        {
            if (bBold)
            {
                m_txtValue.Font = new Font(m_txtValue.Font, FontStyle.Bold);
            }
            else
            {
                m_txtValue.Font = new Font(m_txtValue.Font, FontStyle.Regular);
            }
        }

        public virtual void setReadOnly(bool bReadOnly)
        {
            if (bReadOnly)
            {
                m_txtValue.ReadOnly = true;
            }
            else
            {
                m_txtValue.ReadOnly = false;
            }
        }
        /// <summary>
        /// Codes 0, 1 and 2 give left, center and right; any other code falls back to left.
        /// </summary>
        public virtual void setTextAlign(uint iAlign)
        {
            switch (iAlign)
            {
                case 2:
                    {
                        m_txtValue.TextAlign = HorizontalAlignment.Right; break;
                    }
                case 0:
                    {
                        m_txtValue.TextAlign = HorizontalAlignment.Left; break;
                    }
                case 1:
                    {
                        m_txtValue.TextAlign = HorizontalAlignment.Center; break;
                    }
                default:
                    {
                        m_txtValue.TextAlign = HorizontalAlignment.Left; break;
                    }
            }
        }

        /// <summary>
        /// Maps raw codes to the k* constants without re-parsing the current text, so stored fields
        /// keep values from the old type until the next edit.
        /// </summary>
        public virtual void setDataType(uint iDataType)
        {
            switch (iDataType)
            {
                case 0:
                    {
                        m_iDataType = kDouble;
                        break;
                    }
                case 1:
                    {
                        m_iDataType = kInt32;
                        break;
                    }
                case 2:
                    {
                        m_iDataType = kUInt32;
                        break;
                    }
                case 3:
                    {
                        m_iDataType = kString;
                        break;
                    }
                case 4:
                    {
                        m_iDataType = kAngle;
                        break;
                    }
                default:
                    {
                        m_iDataType = kString;
                        break;
                    }
            }
        }

        /// <summary>
        /// Codes 0 to 4 select kRadians, kDD, kDMS, kGon and kMil, and unknown codes fall back to
        /// kRadians; like setDataType, this affects only later input.
        /// </summary>
        public virtual void setAngleUnit(uint iAngleUnit)
        {
            switch (iAngleUnit)
            {
                case 1:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kDD;
                        break;
                    }
                case 2:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kDMS;
                        break;
                    }
                case 3:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kGon;
                        break;
                    }
                case 4:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kMil;
                        break;
                    }
                case 0:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kRadians;
                        break;
                    }
                default:
                    {
                        m_iAngleUnit = AeccSurveyX.ConvertAngle.kType.kRadians;
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the absolute value to radians with ConvertAngle.toRadians and requires it to be
        /// strictly below 2π, about 6.2832. A negative angle is therefore judged by its size, and
        /// exactly one full turn is rejected. The cases differ only in the unit passed to
        /// toRadians, and the default is not reached because setAngleUnit stores only listed units.
        /// </summary>
        private bool isUnderFullTurn(double dValue)
        {
            switch (m_iAngleUnit)
            {
                case AeccSurveyX.ConvertAngle.kType.kDD:
                    {
                        dValue = AeccSurveyX.ConvertAngle.toRadians(Math.Abs(dValue), ConvertAngle.kType.kDD);
                        if (dValue < 2 * Math.PI)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case AeccSurveyX.ConvertAngle.kType.kDMS:
                    {
                        dValue = AeccSurveyX.ConvertAngle.toRadians(Math.Abs(dValue), ConvertAngle.kType.kDMS);
                        if (dValue < 2 * Math.PI)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case AeccSurveyX.ConvertAngle.kType.kGon:
                    {
                        dValue = AeccSurveyX.ConvertAngle.toRadians(Math.Abs(dValue), ConvertAngle.kType.kGon);
                        if (dValue < 2 * Math.PI)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case AeccSurveyX.ConvertAngle.kType.kMil:
                    {
                        dValue = AeccSurveyX.ConvertAngle.toRadians(Math.Abs(dValue), ConvertAngle.kType.kMil);
                        if (dValue < 2 * Math.PI)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case AeccSurveyX.ConvertAngle.kType.kRadians:
                    {
                        dValue = AeccSurveyX.ConvertAngle.toRadians(Math.Abs(dValue), ConvertAngle.kType.kRadians);
                        if (dValue < 2 * Math.PI)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Forwards the box event to the virtual valueChanged, so a derived control can change how
        /// edits are handled.
        /// </summary>
        private void m_txtValue_TextChanged(Object sender, EventArgs e)
        {
            valueChanged(sender,e);
        }
    }
}
