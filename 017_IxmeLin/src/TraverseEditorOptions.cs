using System;
using System.Windows.Forms;

namespace IxmeLin
{
    /// <summary>
    /// The traverse editor's options (its Settings button): how plain numbers are read as angles,
    /// which drawn objects are erased on closing, new, open and load, label sizes, and what a row
    /// does with an existing point of the same number or name. OK saves them; Cancel keeps them.
    /// </summary>
    public class TraverseEditorOptions : Form
    {
        private readonly DataGridPage m_dataGridPage;
        private readonly CheckBox checkDecimalDMS = new CheckBox { Name = "checkDecimalDMS", Text = "Read decimal angles as DD.MMSS", AutoSize = true };
        private readonly CheckBox checkEraseOnClosing = new CheckBox { Name = "checkEraseOnClosing", Text = "Erase drawn objects on closing", AutoSize = true };
        private readonly CheckBox checkEraseOnCreating = new CheckBox { Name = "checkEraseOnCreating", Text = "Erase drawn objects on new traverse", AutoSize = true };
        private readonly CheckBox checkEraseOnOpening = new CheckBox { Name = "checkEraseOnOpening", Text = "Erase drawn objects on opening a file", AutoSize = true };
        private readonly CheckBox checkEraseOnLoading = new CheckBox { Name = "checkEraseOnLoading", Text = "Erase drawn objects on loading from the drawing", AutoSize = true };
        private readonly CheckBox checkLabelAutoSize = new CheckBox { Name = "checkLabelAutoSize", Text = "Size labels automatically", AutoSize = true };
        private readonly ComboBox comboPointConflict = new ComboBox { Name = "comboPointConflict", DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public TraverseEditorOptions(DataGridPage dataGridPage)
        {
            m_dataGridPage = dataGridPage;
            Text = "Traverse Editor Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // Option_Point_Conflict: 0 moves the existing point, 1 adds a new one.
            comboPointConflict.Items.AddRange(new object[] { "Overwrite the existing point", "Add a new point" });

            var settings = Properties.Settings.Default;
            checkDecimalDMS.Checked = settings.Option_Default_DecimalDMS;
            checkEraseOnClosing.Checked = settings.Option_EraseOnClosing;
            checkEraseOnCreating.Checked = settings.Option_EraseOnCreating;
            checkEraseOnOpening.Checked = settings.Option_EraseOnOpening;
            checkEraseOnLoading.Checked = settings.Option_EraseOnLoading;
            checkLabelAutoSize.Checked = settings.Option_LabelAutoSize;
            comboPointConflict.SelectedIndex = Math.Min(Math.Max(settings.Option_Point_Conflict, 0), 1);

            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
            panel.Controls.AddRange(new Control[] { checkDecimalDMS, checkEraseOnClosing, checkEraseOnCreating, checkEraseOnOpening, checkEraseOnLoading, checkLabelAutoSize,
                new Label { Text = "Existing point of the same number or name:", AutoSize = true }, comboPointConflict });
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            panel.Controls.Add(buttons);
            Controls.Add(panel);

            buttonOK.Click += ButtonOK_Click;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            var settings = Properties.Settings.Default;
            settings.Option_Default_DecimalDMS = checkDecimalDMS.Checked;
            settings.Option_EraseOnClosing = checkEraseOnClosing.Checked;
            settings.Option_EraseOnCreating = checkEraseOnCreating.Checked;
            settings.Option_EraseOnOpening = checkEraseOnOpening.Checked;
            settings.Option_EraseOnLoading = checkEraseOnLoading.Checked;
            settings.Option_LabelAutoSize = checkLabelAutoSize.Checked;
            settings.Option_Point_Conflict = comboPointConflict.SelectedIndex;
            settings.Save();
        }
    }
}
