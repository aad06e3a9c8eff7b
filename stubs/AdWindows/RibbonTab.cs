// Stand-in of the ribbon library's ribbon tab.

namespace Autodesk.Windows
{
    public partial class RibbonTab
    {
        public string Id { get; set; }
        public bool IsVisible { get; set; } = true;
    }
}
