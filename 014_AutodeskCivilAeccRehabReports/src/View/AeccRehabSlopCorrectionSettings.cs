/*
 * Builds a settings dialog in code, fills it with the current values, and on OK writes the edited
 * values into Properties.Settings.Default and into the limits held by AeccRehabUtils. The
 * constructor fills a three-column table: one full-width check box per report column, then one
 * label/value/button row for each limit, stylesheet path and the range count. ShowColorSamples
 * rebuilds the colour-range preview when the range count changes or when SetMaxCutFill supplies
 * new bounds. Until SetMaxCutFill is called, both bounds are 0. Ok_Click checks every input before
 * it writes anything, so an invalid entry leaves the dialog open and stores nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Civil.Rehab;

namespace Autodesk.Civil.AeccRehabReports.View
{
    /// <summary>
    /// The rehab reports' settings dialog: which lane columns show, the relative grade and lane break slope
    /// limits, the XSL stylesheets of the exports and the number of colour ranges of the mill-and-level heat
    /// map (shown for the report's cut and fill). OK checks and keeps them.
    /// </summary>
    public class AeccRehabSlopCorrectionSettings : Form
    {
        /// <summary>
        /// This is the shared Default instance, so values written on OK are seen by any other code
        /// that reads Settings.Default.
        /// </summary>
        private readonly Properties.Settings _settings = Properties.Settings.Default;
        /// <summary>
        /// The cells are label, value, and button or placeholder, filled in the order controls are
        /// added. Every row must therefore add exactly three controls, or a full-width control, to
        /// stay aligned.
        /// </summary>
        private readonly TableLayoutPanel _table = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Fill };
        private readonly TextBox _relGradientLimit = new TextBox { Name = "RelGradientLimit", Width = 200 };
        private readonly TextBox _laneBreakSlopeLimit = new TextBox { Name = "LaneBreakSlopeLimit", Width = 200 };
        private readonly TextBox _crossSlopeXsl = new TextBox { Name = "PathCrossSlopeReportStyleSheetFile", Width = 200 };
        private readonly TextBox _millAndLevelXsl = new TextBox { Name = "PathMillAndLevelReportStyleSheetFile", Width = 200 };
        /// <summary>
        /// The count is limited to 1..20, and the stored setting is clamped to the same range
        /// before it is assigned.
        /// </summary>
        private readonly NumericUpDown _colorRanges = new NumericUpDown { Name = "NumOfColorRanges", Minimum = 1, Maximum = 20 };
        private readonly FlowLayoutPanel _colorSamples = new FlowLayoutPanel { AutoSize = true };
        /// <summary>
        /// Ok_Click reads these by position, so the order built in the constructor must match its
        /// indices 0 to 9.
        /// </summary>
        private readonly CheckBox[] _columns;
        private double _maxCut;
        private double _maxFill;

        public AeccRehabSlopCorrectionSettings()
        {
            Text = Properties.Resources.settingsTooltipTitle;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The check boxes are added to the table here, so they appear above the limit rows.
            _columns = new[]
            {
                Column("ShowExSlope", Properties.Resources.ExSlope, _settings.ShowExSlope),
                Column("ShowIdealSlope", Properties.Resources.IdealSlope, _settings.ShowIdealSlope),
                Column("ShowSlopeTolerance", Properties.Resources.SlopeTolerance, _settings.ShowSlopeTolerance),
                Column("ShowDifference", Properties.Resources.Difference, _settings.ShowDifference),
                Column("ShowCorrectedSlope", Properties.Resources.CorrectedSlope, _settings.ShowCorrectedSlope),
                Column("ShowAcceptedSlope", Properties.Resources.AcceptedSlope, _settings.ShowAcceptedSlope),
                Column("ShowRelGradient", Properties.Resources.RelGradient, _settings.ShowRelGradient),
                Column("ShowAcceptedRelGradient", Properties.Resources.AcceptedRelGradient, _settings.ShowAcceptedRelGradient),
                Column("SingleLaneSlope", Properties.Resources.SingleCrossSlopeTitle, _settings.SingleLaneSlope),
                Column("ShowLaneBreakSlope", Properties.Resources.LaneBreakSlope, _settings.ShowLaneBreakSlope),
            };
            // The dialog edits the stored relative gradient limit divided by 100, and Ok_Click
            // multiplies the parsed value by 100 again. For example, a stored 0.5 is shown as
            // 0.005 and written back as 0.5.
            _relGradientLimit.Text = AeccRehabUtils.FormatRelativeGrade(AeccRehabUtils.GetRelativeGradientLimit() / 100.0);
            _laneBreakSlopeLimit.Text = AeccRehabUtils.FormatSlope(AeccRehabUtils.GetLaneBreakSlopeLimit());
            _crossSlopeXsl.Text = _settings.PathCrossSlopeReportStyleSheetFile;
            _millAndLevelXsl.Text = _settings.PathMillAndLevelReportStyleSheetFile;
            // Assigning a NumericUpDown value outside Minimum..Maximum throws. A stored 0 becomes
            // 1, and a stored 35 becomes 20.
            _colorRanges.Value = Math.Max(1, Math.Min(20, _settings.NumOfColorRanges));
            _colorRanges.ValueChanged += (s, e) => ShowColorSamples();
            Row(Properties.Resources.RelGradient, _relGradientLimit, null);
            Row(Properties.Resources.LaneBreakSlope, _laneBreakSlopeLimit, null);
            Row("Cross slope report XSL", _crossSlopeXsl, Browse(_crossSlopeXsl));
            Row("Mill and level report XSL", _millAndLevelXsl, Browse(_millAndLevelXsl));
            Row("Color ranges", _colorRanges, null);
            _table.Controls.Add(_colorSamples);
            _table.SetColumnSpan(_colorSamples, 3);
            // OK has no DialogResult of its own, so the dialog closes only when Ok_Click sets one
            // after validation. Cancel closes directly through its DialogResult.
            Button ok = new Button { Name = "OK", Text = "OK" };
            Button cancel = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += Ok_Click;
            AcceptButton = ok;
            CancelButton = cancel;
            _table.Controls.Add(ok);
            _table.Controls.Add(cancel);
            Controls.Add(_table);
            ShowColorSamples();
        }

        /// <summary>
        /// The deepest cut and the highest fill of the report, which the colour ranges divide.
        /// </summary>
        public void SetMaxCutFill(double maxCut, double maxFill)
        {
            // The new bounds are the values that GetColorSamples divides into ranges; the preview
            // is rebuilt at once.
            _maxCut = maxCut;
            _maxFill = maxFill;
            ShowColorSamples();
        }

        private CheckBox Column(string name, string text, bool shown)
        {
            CheckBox box = new CheckBox { Name = name, Text = text, Checked = shown, AutoSize = true };
            _table.Controls.Add(box);
            _table.SetColumnSpan(box, 3);
            return box;
        }

        private void Row(string text, Control value, Control button)
        {
            _table.Controls.Add(new Label { Text = text, AutoSize = true });
            _table.Controls.Add(value);
            // A blank label fills the third cell when a row has no button.
            _table.Controls.Add(button ?? new Label());
        }

        private Button Browse(TextBox path)
        {
            Button button = new Button { Name = path.Name + "Browse", Text = "...", Width = 30 };
            // The lambda captures the text box, so each browse button fills only its own path.
            // Cancelling the file dialog leaves the text as it was.
            button.Click += (s, e) =>
            {
                using (OpenFileDialog dlg = new OpenFileDialog { Title = Properties.Resources.cpXSLOpenDlg, Filter = Properties.Resources.strXSLFile })
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        path.Text = dlg.FileName;
                    }
                }
            };
            return button;
        }

        private void ShowColorSamples()
        {
            _colorSamples.Controls.Clear();
            AeccReportElevationCellFormatter formatter = new AeccReportElevationCellFormatter("");
            foreach (var sample in AeccRehabColorRange.GetColorSamples(_maxCut, _maxFill, (int)_colorRanges.Value))
            {
                // The first and last ranges are unbounded, so their open ends are shown as the max
                // cut and max fill. With maxCut -0.3, maxFill 0.2 and 5 ranges, the step is 0.1:
                // the first range shows -0.3 ~ -0.2 and the last 0.1 ~ 0.2.
                string from = double.IsInfinity(sample.Item2) ? formatter.AsString(_maxCut) : formatter.AsString(sample.Item2);
                string to = double.IsInfinity(sample.Item3) ? formatter.AsString(_maxFill) : formatter.AsString(sample.Item3);
                _colorSamples.Controls.Add(new Label { Text = from + " ~ " + to, BackColor = sample.Item1, AutoSize = true });
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            double relGradient, laneBreakSlope;
            // Short-circuit evaluation parses the lane break slope only after the gradient passes.
            // One message covers both fields; negative values are rejected and zero is accepted.
            if (!AeccRehabUtils.ParseRelativeGrade(_relGradientLimit.Text, out relGradient) || relGradient < 0
                || !AeccRehabUtils.ParseSlope(_laneBreakSlopeLimit.Text, out laneBreakSlope) || laneBreakSlope < 0)
            {
                MessageBox.Show(Properties.Resources.MsgInvalidInputForRelGrad, Properties.Resources.CpAlert);
                return;
            }
            foreach (TextBox path in new[] { _crossSlopeXsl, _millAndLevelXsl })
            {
                // An empty path is accepted; a non-empty path must name an existing file.
                if (path.Text.Length > 0 && !File.Exists(path.Text))
                {
                    MessageBox.Show(Properties.Resources.MsgInvalidXSLFilePath, Properties.Resources.CpAlert);
                    return;
                }
            }
            // The indices follow the order of the _columns array built in the constructor.
            _settings.ShowExSlope = _columns[0].Checked;
            _settings.ShowIdealSlope = _columns[1].Checked;
            _settings.ShowSlopeTolerance = _columns[2].Checked;
            _settings.ShowDifference = _columns[3].Checked;
            _settings.ShowCorrectedSlope = _columns[4].Checked;
            _settings.ShowAcceptedSlope = _columns[5].Checked;
            _settings.ShowRelGradient = _columns[6].Checked;
            _settings.ShowAcceptedRelGradient = _columns[7].Checked;
            _settings.SingleLaneSlope = _columns[8].Checked;
            _settings.ShowLaneBreakSlope = _columns[9].Checked;
            _settings.PathCrossSlopeReportStyleSheetFile = _crossSlopeXsl.Text;
            _settings.PathMillAndLevelReportStyleSheetFile = _millAndLevelXsl.Text;
            _settings.NumOfColorRanges = (int)_colorRanges.Value;
            AeccRehabUtils.SetRelativeGradientLimit(relGradient * 100.0);
            AeccRehabUtils.SetLaneBreakSlopeLimit(laneBreakSlope);
            // Setting DialogResult closes the modal dialog with OK; this is reached only after
            // every check has passed.
            DialogResult = DialogResult.OK;
        }
    }
}
