// Stand-in of the civil subassembly's geometry generator.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SubassemblyGeometryGenerator
    {
        internal SubassemblyGeometryGenerator(SubassemblyGeometryGenerateMode mode) { GeometryGenerateMode = mode; }
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; }
    }
}
