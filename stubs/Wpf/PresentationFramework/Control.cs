// Stand-in of WPF's controls (Mono has no WPF): what they hold, set by the code and the XAML loader; nothing is drawn.
using System.Windows.Markup;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class TextBox : Control
    {
        private string text = "";
        public string Text
        {
            get => text;
            set { text = value ?? ""; OnTargetChanged(nameof(Text)); }
        }
    }
}
