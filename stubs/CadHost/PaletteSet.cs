// Stand-in of the CAD host's palette set: a window of its own holding the plug-in's WinForms
// controls (one palette fills it, several share it as tabs). Typed lines act on it through the
// start's UI command (see UiDriver.cs).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// Imitates the host's palette set with a plain WinForms form. The first added control fills
    /// the window, and a second moves it into a tab titled with the set's name, beside the new one.
    /// Closing the window only hides it. Showing, hiding, activating and resizing raise the set's
    /// events.
    /// </summary>
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8, NameEditable = 16,
    }

    [Flags]
    public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }

    public enum StateEventIndex { Hide = 0, Show = 1, GetFocus = 4, LostFocus = 5, Dim = 6, Roll = 7, Focus = GetFocus }

    public class PaletteSetStateEventArgs : EventArgs
    {
        internal PaletteSetStateEventArgs(StateEventIndex state) { NewState = state; }
        public StateEventIndex NewState { get; }
    }
    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class PaletteSetSizeEventArgs : EventArgs { }
    public delegate void PaletteSetSizeEventHandler(object sender, PaletteSetSizeEventArgs e);

    public class PaletteSetHelpEventArgs : EventArgs { }
    public delegate void PaletteSetHelpEventHandler(object sender, PaletteSetHelpEventArgs e);

    public class Palette
    {
        internal Palette(string name) { Name = name; }
        public string Name { get; set; }
    }

    public partial class PaletteSet
    {
        private readonly Form window = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
        private TabControl tabs;
        private Control single;

        public PaletteSet(string name, Guid toolId)
        {
            Name = name;
            window.Text = name;
            window.FormClosing += (s, e) => { e.Cancel = true; Visible = false; };
            window.SizeChanged += (s, e) => SizeChanged?.Invoke(this, new PaletteSetSizeEventArgs());
            window.Activated += (s, e) => StateChanged?.Invoke(this, new PaletteSetStateEventArgs(StateEventIndex.GetFocus));
        }

        public string Name { get => window.Text; set => window.Text = value; }
        public string Text { get => window.Text; set => window.Text = value; }
        public PaletteSetStyles Style { get; set; }
        /// <summary>
        /// Dock is only stored in this stub and the window never docks, unlike the host, where
        /// setting it docks the set.
        /// </summary>
        public DockSides Dock { get; set; }
        public DockSides DockEnabled { get; set; }
        public bool KeepFocus { get; set; }
        public Size Size { get => window.Size; set => window.Size = value; }
        public Size MinimumSize { get => window.MinimumSize; set => window.MinimumSize = value; }

        public event PaletteSetStateEventHandler StateChanged;
        public event PaletteSetSizeEventHandler SizeChanged;
        public event PaletteSetHelpEventHandler Help;

        public void Focus() => window.Activate();

        public Palette Add(string name, Control control)
        {
            if (single == null && tabs == null)
            {
                single = control;
                control.Dock = DockStyle.Fill;
                window.Controls.Add(control);
            }
            else
            {
                if (tabs == null)
                {
                    window.Controls.Remove(single);
                    tabs = new TabControl { Dock = DockStyle.Fill };
                    tabs.TabPages.Add(new TabPage(window.Text) { Controls = { single } });
                    window.Controls.Add(tabs);
                }
                control.Dock = DockStyle.Fill;
                tabs.TabPages.Add(new TabPage(name) { Controls = { control } });
            }
            return new Palette(name);
        }

        public bool Visible
        {
            get => window.Visible;
            set
            {
                if (window.Visible == value) return;
                if (value) window.Show(); else window.Hide();
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }
    }
}
