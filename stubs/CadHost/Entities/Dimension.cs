// Stand-in of the CAD host's dimensions: their text override and style.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Dimension : Entity
    {
        public string DimensionText { get; set; }
        public ObjectId DimensionStyle { get; set; }
    }
}
