// Stand-in of WPF's brushes (Mono has no WPF): a solid brush keeps its colour; nothing is painted.
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() => Color.ToString();
    }
}
