// Stand-in of the ribbon library's ribbon control: the tabs that the host's ribbon holds.
using System.Collections.ObjectModel;
using System.Linq;

namespace Autodesk.Windows
{
    public partial class RibbonControl
    {
        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();

        /// <summary>The tab of that id, or null.</summary>
        public RibbonTab FindTab(string id) => Tabs.FirstOrDefault(t => t.Id == id);
    }
}
