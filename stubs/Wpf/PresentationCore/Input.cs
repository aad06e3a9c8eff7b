// Stand-in of WPF's input types (Mono has no WPF): command bindings keep their Executed handlers; key
// events carry their key. No input device raises them here (the stand-in shows no window).
namespace System.Windows.Input
{
    public class CommandBinding
    {
        public event ExecutedRoutedEventHandler Executed;
    }

    public sealed class ExecutedRoutedEventArgs : RoutedEventArgs
    {
        internal ExecutedRoutedEventArgs() { }
    }

    public delegate void ExecutedRoutedEventHandler(object sender, ExecutedRoutedEventArgs e);

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key) { Key = key; }
        public Key Key { get; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
