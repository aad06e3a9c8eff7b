// Stand-in of the CAD host's view record: a view's centre and size.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
    }
}
