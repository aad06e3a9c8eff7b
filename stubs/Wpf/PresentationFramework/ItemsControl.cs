// Stand-in of WPF's item controls (Mono has no WPF): the items (its own, or those of ItemsSource), the
// selection of a selector (index, item and value kept together), menus and their items, trees; nothing is drawn.
// Elements added as items are the control's logical children; a header shown through a template is the element
// built from the template for the header (its data context), also a logical child (WPF shows it in the visual tree).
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
        private readonly ItemsControl owner;
        internal IEnumerable Source;
        internal ItemCollection(ItemsControl owner) { this.owner = owner; }

        private IList<object> Current => Source != null ? Source.Cast<object>().ToList() : own;
        private List<object> Own => Source == null ? own : throw new InvalidOperationException("Operation is not valid while ItemsSource is in use.");

        public override int Count => Current.Count;
        public override bool Contains(object item) => Current.Contains(item);
        public override IEnumerator GetEnumerator() => Current.GetEnumerator();
        public object this[int index] { get => Current[index]; set { Release(Own[index]); own[index] = value; Adopt(value); } }
        public int Add(object newItem) { Own.Add(newItem); Adopt(newItem); return own.Count - 1; }
        public void Clear() { Own.ForEach(Release); own.Clear(); }
        public int IndexOf(object item) => Current.IndexOf(item);
        public void Insert(int index, object item) { Own.Insert(index, item); Adopt(item); }
        public void Remove(object item) { if (Own.Remove(item)) Release(item); }
        public void RemoveAt(int index) { Release(Own[index]); own.RemoveAt(index); }

        private void Adopt(object item)
        {
            if (item is FrameworkElement e && !owner.LogicalChildren.Any(c => ReferenceEquals(c, e)))
            {
                e.LogicalParent = owner;
                owner.LogicalChildren.Add(e);
            }
        }

        private void Release(object item)
        {
            if (!(item is FrameworkElement e)) return;
            owner.LogicalChildren.RemoveAll(c => ReferenceEquals(c, e));
            if (ReferenceEquals(e.LogicalParent, owner)) e.LogicalParent = null;
        }

        bool IList.IsReadOnly => Source != null;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Current.ToArray()).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        public ItemsControl() { Items = new ItemCollection(this); }

        public ItemCollection Items { get; }
        public DataTemplate ItemTemplate { get; set; }
        /// <summary>The item's property that the control shows (the item itself when empty).</summary>
        public string DisplayMemberPath { get; set; } = "";

        public IEnumerable ItemsSource
        {
            get => Items.Source;
            set { Items.Source = value; OnItemsChanged(); }
        }

        internal virtual void OnItemsChanged() { }
    }

    public class HeaderedItemsControl : ItemsControl
    {
        private object header;
        private DataTemplate headerTemplate;
        private FrameworkElement shown;

        public object Header { get => header; set { header = value; ShowHeader(); } }
        public DataTemplate HeaderTemplate { get => headerTemplate; set { headerTemplate = value; ShowHeader(); } }

        /// <summary>The header's element: built from the header template, with the header as its data context.</summary>
        private void ShowHeader()
        {
            if (shown != null) LogicalChildren.RemoveAll(c => ReferenceEquals(c, shown));
            shown = header != null ? headerTemplate?.LoadContent() as FrameworkElement : null;
            if (shown == null) return;
            shown.LogicalParent = this;
            LogicalChildren.Insert(0, shown);
            shown.DataContext = header;
        }
    }

    public class TreeView : ItemsControl
    {
    }

    public class TreeViewItem : HeaderedItemsControl
    {
        public bool IsExpanded { get; set; }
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

        /// <summary>The item's property that is the selected value (the item itself when empty).</summary>
        public string SelectedValuePath { get; set; } = "";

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
            get => ValueOf(SelectedItem);
            set => Select(Items.Cast<object>().ToList().FindIndex(i => Same(ValueOf(i), value)));
        }

        // Mono's DependencyObject has no Equals: elements are told apart by reference.
        private static bool Same(object a, object b) => ReferenceEquals(a, b) || (!(a is DependencyObject) && Equals(a, b));

        private object ValueOf(object item) =>
            string.IsNullOrEmpty(SelectedValuePath) || item == null ? item : item.GetType().GetProperty(SelectedValuePath)?.GetValue(item);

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
