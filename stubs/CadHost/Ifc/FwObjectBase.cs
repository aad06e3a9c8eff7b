// Stand-in of the CAD host's IFC export framework: the base of the framework objects that the export
// writes, one IFC entity each (see IfcExport.cs).

namespace Autodesk.Aec.Ifc.FrameWork
{
    public abstract partial class FwObjectBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
