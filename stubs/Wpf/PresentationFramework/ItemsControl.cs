// Stand-in of WPF's item controls (Mono has no WPF): the items (its own, or those of ItemsSource), the
// selection of a selector (index, item and value kept together), menus and their items; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace System.Windows.Data
{
    public class CollectionView : IEnumerable
    {
        internal CollectionView() { }
        public virtual int Count => 0;
        public virtual bool Contains(object item) => false;
        public virtual IEnumerator GetEnumerator() => Enumerable.Empty<object>().GetEnumerator();
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }
}

namespace System.Windows.Controls
{
    /// <summary>The items of an item control: its own list, or the items of its ItemsSource (then read-only).</summary>
    public sealed class ItemCollection : CollectionView, IList
    {
        private readonly List<object> own = new List<object>();
        internal IEnumerable Source;
        internal ItemCollection() { }

        private IList<object> Current => Source != null ? Source.Cast<object>().ToList() : own;
        private List<object> Own => Source == null ? own : throw new InvalidOperationException("Operation is not valid while ItemsSource is in use.");

        public override int Count => Current.Count;
        public override bool Contains(object item) => Current.Contains(item);
        public override IEnumerator GetEnumerator() => Current.GetEnumerator();
        public object this[int index] { get => Current[index]; set => Own[index] = value; }
        public int Add(object newItem) { Own.Add(newItem); return own.Count - 1; }
        public void Clear() => Own.Clear();
        public int IndexOf(object item) => Current.IndexOf(item);
        public void Insert(int index, object item) => Own.Insert(index, item);
        public void Remove(object item) => Own.Remove(item);
        public void RemoveAt(int index) => Own.RemoveAt(index);
        bool IList.IsReadOnly => Source != null;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Current.ToArray()).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        public ItemCollection Items { get; } = new ItemCollection();

        public IEnumerable ItemsSource
        {
            get => Items.Source;
            set { Items.Source = value; OnItemsChanged(); }
        }

        internal virtual void OnItemsChanged() { }
    }

    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }

    public class MenuItem : HeaderedItemsControl
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MenuItem));
        public event RoutedEventHandler Click { add => AddHandler(ClickEvent, value); remove => RemoveHandler(ClickEvent, value); }
    }

    public class ContextMenu : MenuBase
    {
        public bool IsOpen { get; set; }
        public PlacementMode Placement { get; set; }
        public UIElement PlacementTarget { get; set; }
    }

    public class ComboBox : Selector
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public enum PlacementMode { Absolute, Relative, Bottom, Center, Right, AbsolutePoint, RelativePoint, Mouse, MousePoint, Left, Top, Custom }

    public abstract class MenuBase : ItemsControl
    {
    }

    /// <summary>A selector's selected index, item and value move together; two-way bindings of each follow.</summary>
    public abstract class Selector : ItemsControl
    {
        private int selectedIndex = -1;

        public int SelectedIndex
        {
            get => selectedIndex;
            set => Select(value >= 0 && value < Items.Count ? value : -1);
        }

        public object SelectedItem
        {
            get => selectedIndex >= 0 ? Items[selectedIndex] : null;
            set => Select(Items.IndexOf(value));
        }

        public object SelectedValue
        {
            get => SelectedItem;
            set => Select(Items.IndexOf(value));
        }

        /// <summary>A new list of items keeps the selected position when it still holds it.</summary>
        internal override void OnItemsChanged()
        {
            if (selectedIndex >= Items.Count) selectedIndex = -1;
        }

        private void Select(int index)
        {
            if (index == selectedIndex) return;
            selectedIndex = index;
            OnTargetChanged(nameof(SelectedIndex));
            OnTargetChanged(nameof(SelectedItem));
            OnTargetChanged(nameof(SelectedValue));
        }
    }
}
