// Stand-in of WPF's data template (Mono has no WPF): it keeps its XAML (XamlLoader.cs); each element that
// shows an item through it is built anew from that text.
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class DataTemplate
    {
        internal XElement Content;
        internal Assembly Assembly;

        /// <summary>A new element of the template's content (null for an empty template).</summary>
        internal DependencyObject LoadContent() => Content == null ? null : XamlLoader.LoadTemplate(this);
    }
}
