// Stand-in of WPF's host of a WinForms control (Mono has no WPF): the control lives in a container of its own
// (which gives it the binding context that data-bound controls need); nothing is shown.
using System.Windows.Markup;
using WinForms = System.Windows.Forms;

namespace System.Windows.Forms.Integration
{
    [ContentProperty("Child")]
    public class WindowsFormsHost : FrameworkElement
    {
        private readonly WinForms.ContainerControl container = new WinForms.ContainerControl();
        private WinForms.Control child;

        public WinForms.Control Child
        {
            get => child;
            set
            {
                if (child != null) container.Controls.Remove(child);
                child = value;
                if (child != null) container.Controls.Add(child);
            }
        }
    }
}
