// Stand-in of the CAD host's Viewport entity (a layout viewport, by its number).

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Viewport : Entity
    {
        public int Number { get; set; }
    }
}
