// Stand-in of the ribbon library's task dialog: a plain modal WinForms window with the instruction,
// the text and one button per given or common button (each named by its text).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.Windows
{
    public partial class TaskDialog
    {
        public string WindowTitle { get; set; }
        public string MainInstruction { get; set; }
        public string ContentText { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public List<TaskDialogButton> Buttons { get; } = new List<TaskDialogButton>();
        public bool AllowDialogCancellation { get; set; }
        public bool UseCommandLinks { get; set; }
        public uint Width { get; set; }
        public TaskDialogCallback Callback { get; set; }

        /// <summary>
        /// Shows the dialog modally. A click is reported to the callback, which keeps the dialog open
        /// by answering true; otherwise the dialog closes and answers the button's id (2 when it is
        /// cancelled, which only a dialog that allows cancellation can be).
        /// </summary>
        public int Show(IntPtr owner)
        {
            var result = 2;
            var buttons = Buttons.Select(b => (b.Id, b.Text)).ToList();
            if ((CommonButtons & TaskDialogCommonButtons.Ok) != 0) buttons.Add((1, "OK"));
            using (var form = new Form
            {
                Text = WindowTitle, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size((int)Width, 0),
                ControlBox = AllowDialogCancellation, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false,
            })
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
                panel.Controls.Add(new Label { Text = MainInstruction, AutoSize = true, Font = new Font(form.Font, FontStyle.Bold) });
                if (!string.IsNullOrEmpty(ContentText)) panel.Controls.Add(new Label { Text = ContentText, AutoSize = true });
                foreach (var (id, text) in buttons)
                {
                    var button = new Button { Name = text, Text = text, AutoSize = true };
                    button.Click += (s, e) =>
                    {
                        if (Callback != null && Callback(new ActiveTaskDialog(), new TaskDialogCallbackArgs(TaskDialogNotification.ButtonClicked, id), this)) return;
                        result = id;
                        form.Close();
                    };
                    panel.Controls.Add(button);
                }
                form.Controls.Add(panel);
                form.FormClosing += (s, e) => e.Cancel = result == 2 && !AllowDialogCancellation && e.CloseReason == CloseReason.UserClosing;
                form.ShowDialog();
            }
            return result;
        }
    }
}
