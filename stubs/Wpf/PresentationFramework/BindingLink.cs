// Part of the WPF stand-in (Mono has no WPF): a {Binding} of the XAML between an element's property and a
// path of its data context (or of a named element). The element takes the path's value when the data context
// is set and whenever an object on the path raises PropertyChanged; a two-way binding (Mode=TwoWay, or a
// property that WPF binds both ways by default: Text, IsChecked, SelectedIndex/Item/Value) writes the
// element's new value back. A path that cannot be read leaves the element as it is, as WPF does.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace System.Windows.Data
{
    internal sealed class BindingLink
    {
        private static readonly string[] twoWayByDefault = { "Text", "IsChecked", "SelectedIndex", "SelectedItem", "SelectedValue" };

        private readonly FrameworkElement target;
        internal readonly PropertyInfo Property;
        private string[] path = new string[0];
        private string elementName;
        private bool twoWay, oneTime, updating;
        private readonly List<INotifyPropertyChanged> watched = new List<INotifyPropertyChanged>();

        private BindingLink(FrameworkElement target, PropertyInfo property)
        {
            this.target = target;
            Property = property;
            twoWay = twoWayByDefault.Contains(property.Name);
        }

        /// <summary>"{Binding A.B, Mode=OneWay}", "{Binding ElementName=X, Path=Y, Mode=TwoWay}"…</summary>
        internal static BindingLink Parse(FrameworkElement target, PropertyInfo property, string markup)
        {
            var link = new BindingLink(target, property);
            foreach (var part in markup.Trim('{', '}').Substring("Binding".Length).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                var eq = part.IndexOf('=');
                var key = eq < 0 ? "Path" : part.Substring(0, eq).Trim();
                var value = eq < 0 ? part : part.Substring(eq + 1).Trim();
                switch (key)
                {
                    case "Path": link.path = value == "." ? new string[0] : value.Split('.'); break;
                    case "ElementName": link.elementName = value; break;
                    case "Mode":
                        link.twoWay = value == "TwoWay" || (value == "Default" && link.twoWay);
                        link.oneTime = value == "OneTime";
                        break;
                }
            }
            return link;
        }

        /// <summary>Updates the bindings of the element and of its logical descendants.</summary>
        internal static void UpdateAll(FrameworkElement element)
        {
            foreach (var b in element.Bindings.ToList()) b.Update();
            foreach (var child in element.LogicalChildren.OfType<FrameworkElement>().ToList()) UpdateAll(child);
        }

        private object Source => elementName != null ? target.FindName(elementName) : target.DataContext;

        /// <summary>Reads the path (watching each object on it) and sets the element's property.</summary>
        internal void Update()
        {
            foreach (var w in watched) w.PropertyChanged -= OnSourceChanged;
            watched.Clear();
            var value = Source;
            foreach (var step in path)
            {
                if (value == null) return;
                if (value is INotifyPropertyChanged n && !oneTime)
                {
                    n.PropertyChanged += OnSourceChanged;
                    watched.Add(n);
                }
                var p = value.GetType().GetProperty(step);
                if (p == null) return;
                try { value = p.GetValue(value); }
                catch (TargetInvocationException) { return; }
            }
            var converted = value == null || Property.PropertyType.IsInstanceOfType(value) ? value
                : Property.PropertyType == typeof(string) ? value.ToString()
                : value is string s ? XamlLoader.Convert(s, Property.PropertyType) : ChangeType(value, Property.PropertyType);
            if (converted == null && Property.PropertyType.IsValueType && Nullable.GetUnderlyingType(Property.PropertyType) == null) return;
            updating = true;
            try { Property.SetValue(target, converted); }
            finally { updating = false; }
        }

        private void OnSourceChanged(object sender, PropertyChangedEventArgs e) => Update();

        /// <summary>The element's property changed: a two-way binding sets the path's last property to it.</summary>
        internal void WriteBack()
        {
            if (!twoWay || updating || path.Length == 0) return;
            var owner = Source;
            foreach (var step in path.Take(path.Length - 1))
                owner = owner?.GetType().GetProperty(step)?.GetValue(owner);
            var p = owner?.GetType().GetProperty(path.Last());
            if (p == null || !p.CanWrite) return;
            var value = Property.GetValue(target);
            var converted = value == null || p.PropertyType.IsInstanceOfType(value) ? value : ChangeType(value, p.PropertyType);
            if (converted == null && p.PropertyType.IsValueType) return;
            try { p.SetValue(owner, converted); }
            catch (TargetInvocationException) { }
        }

        private static object ChangeType(object value, Type type)
        {
            try { return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, Globalization.CultureInfo.InvariantCulture); }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException) { return null; }
        }
    }
}
