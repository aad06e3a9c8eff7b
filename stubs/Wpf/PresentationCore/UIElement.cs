// Stand-in of WPF's UIElement (Mono has no WPF): keeps the handlers of its routed events and raises them;
// no layout, focus or input devices (nothing is drawn), so Focus succeeds while enabled and UpdateLayout does nothing.
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows
{
    public class UIElement : DependencyObject
    {
        public static readonly RoutedEvent KeyDownEvent = EventManager.RegisterRoutedEvent("KeyDown", RoutingStrategy.Bubble, typeof(KeyEventHandler), typeof(UIElement));
        public static readonly RoutedEvent LostFocusEvent = EventManager.RegisterRoutedEvent("LostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UIElement));

        private readonly Dictionary<RoutedEvent, Delegate> handlers = new Dictionary<RoutedEvent, Delegate>();

        public void AddHandler(RoutedEvent routedEvent, Delegate handler) =>
            handlers[routedEvent] = Delegate.Combine(handlers.TryGetValue(routedEvent, out var d) ? d : null, handler);

        public void RemoveHandler(RoutedEvent routedEvent, Delegate handler)
        {
            if (handlers.TryGetValue(routedEvent, out var d)) handlers[routedEvent] = Delegate.Remove(d, handler);
        }

        public void RaiseEvent(RoutedEventArgs e)
        {
            if (e.Source == null) e.Source = this;
            if (e.RoutedEvent != null && handlers.TryGetValue(e.RoutedEvent, out var d) && d != null)
                foreach (var h in d.GetInvocationList())
                {
                    try { h.DynamicInvoke(this, e); }
                    catch (Reflection.TargetInvocationException x) { Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x.InnerException).Throw(); }
                }
        }

        public event KeyEventHandler KeyDown { add => AddHandler(KeyDownEvent, value); remove => RemoveHandler(KeyDownEvent, value); }
        public event RoutedEventHandler LostFocus { add => AddHandler(LostFocusEvent, value); remove => RemoveHandler(LostFocusEvent, value); }

        public bool IsEnabled { get; set; } = true;
        public bool Focus() => IsEnabled;
        public void UpdateLayout() { }
    }
}
