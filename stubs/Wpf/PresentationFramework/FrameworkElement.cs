// Stand-in of WPF's FrameworkElement (Mono has no WPF): the element's name, data context (inherited from
// its logical parent), bindings, logical children and name scope as the XAML loader (XamlLoader.cs) builds
// them. Nothing is laid out or drawn, so SizeChanged is never raised.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public static readonly RoutedEvent LoadedEvent = EventManager.RegisterRoutedEvent("Loaded", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(FrameworkElement));

        internal FrameworkElement LogicalParent;
        internal readonly List<object> LogicalChildren = new List<object>();
        internal readonly List<BindingLink> Bindings = new List<BindingLink>();
        internal Dictionary<string, object> NameScope;
        private object dataContext;
        private bool hasDataContext;

        public string Name { get; set; }
        public ContextMenu ContextMenu { get; set; }

        public object DataContext
        {
            get => hasDataContext ? dataContext : LogicalParent?.DataContext;
            set
            {
                dataContext = value;
                hasDataContext = true;
                BindingLink.UpdateAll(this);
            }
        }

        public event RoutedEventHandler Loaded { add => AddHandler(LoadedEvent, value); remove => RemoveHandler(LoadedEvent, value); }
        public event SizeChangedEventHandler SizeChanged;

        /// <summary>The element of that x:Name in this element's name scope (that of the XAML it was loaded from).</summary>
        public object FindName(string name)
        {
            for (var e = this; e != null; e = e.LogicalParent)
                if (e.NameScope != null) return e.NameScope.TryGetValue(name, out var found) ? found : null;
            return null;
        }

        /// <summary>A target property of this element changed: two-way bindings of it write the value back.</summary>
        internal void OnTargetChanged(string property)
        {
            foreach (var b in Bindings) if (b.Property.Name == property) b.WriteBack();
        }
    }

    public class SizeChangedEventArgs : RoutedEventArgs
    {
        internal SizeChangedEventArgs(Size newSize) { NewSize = newSize; }
        public Size NewSize { get; }
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    /// <summary>Metadata of a dependency property (Mono's WindowsBase keeps the values; it calls no change callback).</summary>
    public class FrameworkPropertyMetadata : PropertyMetadata
    {
        public FrameworkPropertyMetadata(PropertyChangedCallback propertyChangedCallback) : base(propertyChangedCallback) { }
    }

    public static class LogicalTreeHelper
    {
        /// <summary>The element's children as its XAML nests them (elements that the stand-in lacks are left out).</summary>
        public static IEnumerable GetChildren(DependencyObject current) =>
            (current as FrameworkElement)?.LogicalChildren.ToArray() ?? new object[0];
    }

    public static class SystemColors
    {
        public static Media.SolidColorBrush ControlBrush => new Media.SolidColorBrush(Media.Color.FromRgb(240, 240, 240));
    }
}
