// Stand-in of WPF's buttons (Mono has no WPF): a click is the Click event raised on the button (the start's
// UI lines raise it); a toggle button keeps its check.
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls.Primitives
{
    public abstract class ButtonBase : ContentControl
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ButtonBase));
        public event RoutedEventHandler Click { add => AddHandler(ClickEvent, value); remove => RemoveHandler(ClickEvent, value); }
    }

    public class ToggleButton : ButtonBase
    {
        private bool? isChecked = false;
        public bool? IsChecked
        {
            get => isChecked;
            set { isChecked = value; OnTargetChanged(nameof(IsChecked)); }
        }
    }
}

namespace System.Windows.Controls
{
    public class Button : ButtonBase
    {
        public bool IsCancel { get; set; }
        public bool IsDefault { get; set; }
    }

    public class CheckBox : ToggleButton
    {
    }

    public class RadioButton : ToggleButton
    {
    }

    public class GridViewColumnHeader : ButtonBase
    {
        public GridViewColumn Column { get; internal set; }
    }

    public class GridViewColumn : DependencyObject
    {
        public double Width { get; set; } = double.NaN;
    }
}
