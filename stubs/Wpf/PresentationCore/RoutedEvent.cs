// Stand-in of WPF's routed events (Mono has no WPF): an event raised on an element calls the handlers
// added to that element for it (no routing through a visual tree: the stand-in draws none).
namespace System.Windows
{
    public enum RoutingStrategy { Tunnel, Bubble, Direct }

    public sealed class RoutedEvent
    {
        internal RoutedEvent(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;
    }

    public static class EventManager
    {
        public static RoutedEvent RegisterRoutedEvent(string name, RoutingStrategy routingStrategy, Type handlerType, Type ownerType) =>
            new RoutedEvent(name);
    }

    public class RoutedEventArgs : EventArgs
    {
        public RoutedEventArgs() { }
        public RoutedEventArgs(RoutedEvent routedEvent) { RoutedEvent = routedEvent; }
        public RoutedEventArgs(RoutedEvent routedEvent, object source) { RoutedEvent = routedEvent; Source = source; }
        public RoutedEvent RoutedEvent { get; set; }
        public bool Handled { get; set; }
        public object Source { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}
