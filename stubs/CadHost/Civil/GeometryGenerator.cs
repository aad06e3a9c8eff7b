// Stand-in of the civil description of the routine that generates a subassembly.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class GeometryGenerator
    {
        internal GeometryGenerator() { }
        public string MacroOrClassName { get; internal set; }
        public string ProjectOrAssemblyName { get; internal set; }
    }
}
