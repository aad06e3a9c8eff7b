// Stand-in of the civil subassembly's geometry generator: how the geometry is made and, made from code,
// the routine that makes it.
using System.Xml.Serialization;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SubassemblyGeometryGenerator
    {
        internal SubassemblyGeometryGenerator() { }
        [XmlIgnore] public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; internal set; }
        public string MacroOrClassName { get; internal set; }
        public string ProjectOrAssemblyName { get; internal set; }
    }
}
