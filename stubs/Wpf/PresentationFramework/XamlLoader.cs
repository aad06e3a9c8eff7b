// Part of the WPF stand-in (Mono has no WPF): what Application.LoadComponent does here. The parts' projects
// embed each XAML page's own text beside the compiled one (Directory.Build.props), and this reads it: it
// creates the elements whose types the stand-ins hold (an element of another type is skipped, its children
// go to the nearest element created; templates are skipped whole), sets the attributes that name a property
// of theirs (plain values and {Binding}), fills content properties, names the elements in the component's
// name scope, and hands each element that has a name or an event to the component's generated Connect,
// numbered in document order as the markup compiler numbers them. Nothing is laid out or drawn.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml.Linq;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls.Primitives")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Data")]

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private sealed class Loading
        {
            public object Component;
            public Assembly Assembly;
            public Dictionary<string, object> Names = new Dictionary<string, object>();
            public int Id;
        }

        internal static void Load(object component, Uri resourceLocator)
        {
            // "/Assembly;component/path/page.xaml"
            var uri = resourceLocator.OriginalString.TrimStart('/');
            var split = uri.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            var assemblyName = split < 0 ? component.GetType().Assembly.GetName().Name : uri.Substring(0, split);
            var path = split < 0 ? uri : uri.Substring(split + ";component/".Length);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName) ?? Assembly.Load(assemblyName);
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n.Replace('\\', '/'), path, StringComparison.OrdinalIgnoreCase))
                ?? throw new IOException("Cannot locate resource '" + path + "'.");
            XDocument xaml;
            using (var stream = assembly.GetManifestResourceStream(resource)) xaml = XDocument.Load(stream);

            var load = new Loading { Component = component, Assembly = component.GetType().Assembly };
            var root = component as FrameworkElement;
            if (root != null) root.NameScope = load.Names;
            Build(load, xaml.Root, component, null);
            if (root != null) BindingLink.UpdateAll(root);
        }

        private static void Build(Loading load, XElement element, object target, FrameworkElement parent)
        {
            var fe = target as FrameworkElement;
            if (fe != null && parent != null && !ReferenceEquals(target, load.Component))
            {
                fe.LogicalParent = parent;
                parent.LogicalChildren.Add(fe);
            }
            var name = (string)element.Attribute(XName.Get("Name", X)) ?? (string)element.Attribute("Name");
            var connect = name != null;
            if (name != null)
            {
                load.Names[name] = target;
                var nameProperty = target?.GetType().GetProperty("Name", typeof(string));
                if (nameProperty != null && nameProperty.CanWrite) nameProperty.SetValue(target, name);
            }
            foreach (var a in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None && !a.Name.LocalName.Contains(".")))
            {
                if (target == null || a.Name.LocalName == "Name") continue;
                if (target.GetType().GetEvent(a.Name.LocalName) != null) connect = true;
                else SetAttribute(target, a.Name.LocalName, a.Value);
            }
            var id = connect ? ++load.Id : 0;

            var children = element.Elements().Where(c => c.Name.Namespace != X && !c.Name.LocalName.EndsWith("Template")).ToList();
            foreach (var child in children)
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot > 0)
                {
                    // A property element: its elements are the property's value (or are added to it).
                    var property = target?.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1));
                    foreach (var item in child.Elements().Where(c => c.Name.Namespace != X && !c.Name.LocalName.EndsWith("Template")))
                    {
                        var value = Create(load, item);
                        Build(load, item, value, fe ?? parent);
                        if (property != null && value != null) Assign(target, property, value);
                    }
                }
                else
                {
                    var value = Create(load, child);
                    Build(load, child, value, fe ?? parent);
                    var content = ContentPropertyOf(target?.GetType());
                    if (content != null && value != null) Assign(target, content, value);
                }
            }
            if (children.Count == 0 && !string.IsNullOrWhiteSpace(element.Value) && ContentPropertyOf(target?.GetType()) is PropertyInfo text)
                Assign(target, text, element.Value.Trim());

            if (connect && target != null) (load.Component as IComponentConnector)?.Connect(id, target);
        }

        /// <summary>The new object of an element, or null when the stand-ins lack its type.</summary>
        private static object Create(Loading load, XElement element)
        {
            var type = TypeOf(load, element.Name);
            if (type == null || type.IsAbstract) return null;
            return Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, null, null);
        }

        private static Type TypeOf(Loading load, XName name)
        {
            var ns = name.NamespaceName;
            if (ns.StartsWith("clr-namespace:"))
            {
                var parts = ns.Substring("clr-namespace:".Length).Split(';');
                var assemblyName = parts.Skip(1).Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("assembly="))?.Substring("assembly=".Length);
                Assembly assembly;
                try { assembly = string.IsNullOrEmpty(assemblyName) ? load.Assembly : Assembly.Load(assemblyName); }
                catch (IOException) { return null; }
                return assembly.GetType(parts[0] + "." + name.LocalName);
            }
            // A namespace URI: the CLR namespaces that loaded assemblies map to it.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                foreach (var map in assembly.GetCustomAttributes<XmlnsDefinitionAttribute>().Where(d => d.XmlNamespace == ns))
                {
                    var type = assembly.GetType(map.ClrNamespace + "." + name.LocalName);
                    if (type != null && type.IsPublic) return type;
                }
            return null;
        }

        private static PropertyInfo ContentPropertyOf(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var attribute = t.GetCustomAttributes(typeof(ContentPropertyAttribute), false).Cast<ContentPropertyAttribute>().FirstOrDefault();
                if (attribute != null) return type.GetProperty(attribute.Name);
            }
            return null;
        }

        /// <summary>Sets the property to the value, or adds the value to it when it is a list that does not take the value whole.</summary>
        private static void Assign(object target, PropertyInfo property, object value)
        {
            if (property.CanWrite && (property.PropertyType.IsInstanceOfType(value) || !(property.GetValue(target) is Collections.IList)))
            {
                var converted = value is string s ? Convert(s, property.PropertyType) : value;
                if (converted != null || !property.PropertyType.IsValueType) property.SetValue(target, converted);
            }
            else if (property.GetValue(target) is Collections.IList list) list.Add(value);
        }

        private static void SetAttribute(object target, string name, string value)
        {
            var property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite) return;
            if (value.StartsWith("{") && !value.StartsWith("{}"))
            {
                if (target is FrameworkElement fe && value.StartsWith("{Binding", StringComparison.Ordinal))
                    fe.Bindings.Add(BindingLink.Parse(fe, property, value));
                return;
            }
            var converted = Convert(value, property.PropertyType);
            if (converted != null) property.SetValue(target, converted);
        }

        /// <summary>The text as a value of the type (null when it does not convert).</summary>
        internal static object Convert(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (type == typeof(string) || type == typeof(object)) return text;
                if (type.IsEnum) return Enum.Parse(type, text, true);
                if (typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                var converter = TypeDescriptor.GetConverter(type);
                return converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromInvariantString(text) : null;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is NotSupportedException || e is OverflowException)
            {
                return null;
            }
        }
    }
}
