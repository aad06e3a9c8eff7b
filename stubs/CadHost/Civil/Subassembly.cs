// Stand-in of the civil subassembly: its parent assembly and how its geometry is made.
using Autodesk.AutoCAD.DatabaseServices;
using System.Xml.Serialization;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Subassembly : Entity
    {
        public ObjectId AssemblyId { get; internal set; }
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; internal set; }
        [XmlIgnore] public SubassemblyGeometryGenerator GeometryGenerator => new SubassemblyGeometryGenerator(GeometryGenerateMode);
    }
}
