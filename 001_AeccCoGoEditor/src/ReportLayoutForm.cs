/*
 * Edits the report title and an ordered, checkable list of the five report sections, and saves
 * both to the settings on OK. The constructor fills the grid from ReportSections: the stored ids
 * first, in their stored order and checked, then the missing ids unchecked. Up and Down move the
 * current row by one place. OK writes the checked rows back as section numbers in grid order, each
 * found from its row's text in sSections. Columns opens a column dialog for the current section,
 * passing one column collection that every instance of this form shares.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AeccCoGoEditor.My;
using Microsoft.VisualBasic;

namespace AeccCoGoEditor
{
    /// <summary>
    /// The report settings: the report's title and which sections it holds (checked), in which order
    /// (settings ReportTitle and ReportSections, section numbers 1 to 5 as TraverseReports reads
    /// them); Columns opens the column settings of the selected section.
    /// </summary>
    public class ReportLayoutForm : Form
    {
        /// <summary>
        /// Static, so it is built on the first Columns click and then reused; the accuracies are
        /// read only at that moment, so later changes to iDistAccu or iDirectionAccu do not reach
        /// it.
        /// </summary>
        private static Collection cColumnSettings;
        internal TextBox TitleTextBox = new TextBox { Name = "TitleTextBox", Location = new Point(12, 28), Width = 300 };
        internal DataGridView SectionGrid = new DataGridView
        {
            Name = "SectionGrid", Location = new Point(12, 60), Size = new Size(300, 140), AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, ColumnHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
        };
        /// <summary>
        /// Index i holds section number i + 1; rows are mapped back to their numbers by this text,
        /// so two equal resource strings would both map to the first.
        /// </summary>
        private readonly string[] sSections =
        {
            My.Resources.Resources.AECCTRT_STR_CLOSURE, My.Resources.Resources.AECCTRT_STR_POINT_INFORMATION, My.Resources.Resources.AECCTRT_STR_RAW_VALUES,
            My.Resources.Resources.AECCTRT_STR_RECORD_DATA, My.Resources.Resources.AECCTRT_STR_ADJUSTMENT,
        };

        public ReportLayoutForm()
        {
            Text = My.Resources.Resources.AECCTRT_STR_REPORT_SETTINGS;
            Name = "ReportLayoutForm";
            ClientSize = new Size(410, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            var okButton = new Button { Name = "OKButton", Text = My.Resources.Resources.AECCTRT_STR_OK, Location = new Point(237, 210), DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "CancelButton", Text = My.Resources.Resources.AECCTRT_STR_CANCEL, Location = new Point(323, 210), DialogResult = DialogResult.Cancel };
            var upButton = new Button { Name = "UpButton", Text = My.Resources.Resources.AECCTRT_STR_MOVE_SELECTION_UP, Location = new Point(318, 60), Width = 80 };
            var downButton = new Button { Name = "DownButton", Text = My.Resources.Resources.AECCTRT_STR_MOVE_SELECTION_DOWN, Location = new Point(318, 90), Width = 80 };
            var columnsButton = new Button { Name = "ColumnsButton", Text = My.Resources.Resources.AECCTRT_STR_COLUMNS, Location = new Point(318, 120), Width = 80 };
            Controls.AddRange(new Control[] { new Label { Text = My.Resources.Resources.AECCTRT_STR_REPORT_TITLE, Location = new Point(12, 9), AutoSize = true }, TitleTextBox, SectionGrid, upButton, downButton, columnsButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += OKButton_Click;
            upButton.Click += (s, e) => MoveSection(-1);
            downButton.Click += (s, e) => MoveSection(1);
            columnsButton.Click += ColumnsButton_Click;

            TitleTextBox.Text = MySettingsProperty.Settings.ReportTitle;
            SectionGrid.Columns.Add(new DataGridViewCheckBoxColumn { Width = 30 });
            SectionGrid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            var chosen = Strings.Split(MySettingsProperty.Settings.ReportSections, ",");
            // Example: "3,1" gives rows 3 and 1 checked, then 2, 4 and 5 unchecked. A repeated id
            // such as "1,1" adds its row twice.
            foreach (var sId in chosen.Concat(new[] { "1", "2", "3", "4", "5" }.Except(chosen)))
            {
                // Ids that are not numbers from 1 to 5 are dropped, so an odd setting cannot index
                // outside sSections.
                if (int.TryParse(sId, out int i) && i >= 1 && i <= 5)
                    SectionGrid.Rows.Add(chosen.Contains(sId), sSections[i - 1]);
            }
        }

        private void MoveSection(int iStep)
        {
            int i = SectionGrid.CurrentCell?.RowIndex ?? -1;
            // Nothing happens when no cell is current or when the move would go past the first or
            // last row.
            if (i < 0 || i + iStep < 0 || i + iStep >= SectionGrid.Rows.Count)
                return;
            var row = SectionGrid.Rows[i];
            SectionGrid.Rows.RemoveAt(i);
            SectionGrid.Rows.Insert(i + iStep, row);
            // Selecting the moved row keeps it current, so repeated clicks keep moving the same
            // section.
            SectionGrid.CurrentCell = row.Cells[1];
        }

        private void ColumnsButton_Click(object sender, EventArgs e)
        {
            if (SectionGrid.CurrentCell == null)
                return;
            if (cColumnSettings == null)
            {
                short iDist = MySettingsProperty.Settings.iDistAccu;
                cColumnSettings = new Collection();
                cColumnSettings.Add(new ColumnSettings("Length", iDist), "closureLength");
                cColumnSettings.Add(new ColumnSettings("Error", iDist), "closureError");
                cColumnSettings.Add(new ColumnSettings("Precision", 0), "closurePart");
                cColumnSettings.Add(new ColumnSettings("North", iDist), "closureNorth");
                cColumnSettings.Add(new ColumnSettings("East", iDist), "closureEast");
                cColumnSettings.Add(new ColumnSettings("Direction", MySettingsProperty.Settings.iDirectionAccu), "closureDirection");
            }
            // iPart is the zero-based section index, one less than the section number that
            // PrintReport reads.
            int iPart = Array.IndexOf(sSections, (string)SectionGrid.CurrentRow.Cells[1].Value);
            using (var frm = new ColumnSettingsForm(iPart, cColumnSettings))
                frm.ShowDialog(this);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Commits a checkbox toggle still being edited, so the click just made is counted
            // below.
            SectionGrid.EndEdit();
            MySettingsProperty.Settings.ReportTitle = TitleTextBox.Text;
            // A cell may hold a bool or the text "True"; null or anything else counts as
            // unchecked. Example: checked rows Record data and then Closure are saved as "4,1".
            MySettingsProperty.Settings.ReportSections = string.Join(",", SectionGrid.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells[0].Value is bool b ? b : string.Equals(Convert.ToString(r.Cells[0].Value), "true", StringComparison.OrdinalIgnoreCase))
                .Select(r => (Array.IndexOf(sSections, r.Cells[1].Value) + 1).ToString()));
            // Only OK saves; Cancel closes the dialog and leaves the settings unchanged.
            MySettingsProperty.Settings.Save();
        }
    }
}
