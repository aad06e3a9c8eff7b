// Stand-in of the CAD host's 3D solid: the stand-in keeps a box, between its two corners.
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Solid3d : Entity
    {
        public Point3d MinPoint { get; internal set; }
        public Point3d MaxPoint { get; internal set; }
        [XmlIgnore] public override Extents3d GeometricExtents => new Extents3d(MinPoint, MaxPoint);
    }
}
