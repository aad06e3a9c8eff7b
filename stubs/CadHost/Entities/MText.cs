// Stand-in of the CAD host's MText entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MText : Entity
    {
        public bool BackgroundFill { get; set; }
        public double BackgroundScaleFactor { get; set; } = 1.5;
    }
}
