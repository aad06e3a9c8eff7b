// Stand-in of WPF's Window (Mono has no WPF). Show shows nothing: it returns at once and the window stays
// open (listed in Application.Current.Windows, where the start's UI lines act on it) until it is closed;
// Loaded is raised on its first Show.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows
{
    public enum WindowState { Normal, Minimized, Maximized }

    public class Window : Controls.ContentControl
    {
        private bool loaded, open;

        public Window() { }

        public bool? DialogResult { get; set; }
        public string Title { get; set; } = "";
        public Window Owner { get; set; }
        public bool Topmost { get; set; }
        public WindowState WindowState { get; set; }

        public event CancelEventHandler Closing;
        public event EventHandler Closed;

        public void Show()
        {
            if (!open)
            {
                open = true;
                Application.Current.Windows.Add(this);
            }
            if (!loaded)
            {
                loaded = true;
                RaiseEvent(new RoutedEventArgs(LoadedEvent, this));
            }
        }

        public void Hide() { }

        public bool Activate() => open;

        public void Close()
        {
            if (!open) return;
            var e = new CancelEventArgs();
            Closing?.Invoke(this, e);
            if (e.Cancel) return;
            open = false;
            Application.Current.Windows.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The open windows of the application.</summary>
    public sealed class WindowCollection : IEnumerable
    {
        private readonly List<Window> windows = new List<Window>();
        internal WindowCollection() { }
        internal void Add(Window w) => windows.Add(w);
        // Mono's DependencyObject has no Equals: windows are told apart by reference.
        internal void Remove(Window w) => windows.RemoveAll(x => ReferenceEquals(x, w));
        public IEnumerator GetEnumerator() => windows.ToArray().GetEnumerator();
    }

    /// <summary>The application of the host's windows (one here), and the loading of a component's XAML.</summary>
    public class Application
    {
        public static Application Current { get; } = new Application();

        public WindowCollection Windows { get; } = new WindowCollection();

        /// <summary>Builds the component's elements from its XAML (see XamlLoader.cs).</summary>
        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);
    }
}

namespace System.Windows.Interop
{
    /// <summary>A window's native handle: the stand-in's windows have none (zero).</summary>
    public sealed class WindowInteropHelper
    {
        public WindowInteropHelper(Window window) { }
        public IntPtr Handle => IntPtr.Zero;
    }
}
