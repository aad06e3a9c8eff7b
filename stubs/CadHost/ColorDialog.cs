// Stand-in of the CAD host's colour dialog: a small modal window with the colour's index (1-255).
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public partial class ColorDialog : Form
    {
        [System.Flags] public enum ColorTabs { ACITab = 1, TrueColorTab = 2, ColorBookTab = 4 }

        private readonly NumericUpDown index = new NumericUpDown { Name = "ColorIndex", Minimum = 1, Maximum = 255, Value = 7, Location = new Point(12, 12) };

        public ColorDialog()
        {
            Text = "Select Color";
            ClientSize = new Size(260, 80);
            var ok = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 45) };
            var cancel = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(172, 45) };
            Controls.AddRange(new Control[] { index, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ColorTabs DialogTabs { get; private set; } = ColorTabs.ACITab | ColorTabs.TrueColorTab | ColorTabs.ColorBookTab;
        public void SetDialogTabs(ColorTabs tabs) => DialogTabs = tabs;

        /// <summary>
        /// Only index colours are handled: a ByLayer or ByBlock colour set here shows as 7, and the
        /// result is always ByAci. The real dialog also returns ByLayer, ByBlock and true colours.
        /// </summary>
        public Colors.Color Color
        {
            get => Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, (short)index.Value);
            set => index.Value = value.ColorIndex < 1 || value.ColorIndex > 255 ? 7 : value.ColorIndex;
        }
    }
}
