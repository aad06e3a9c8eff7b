// Stand-in of the CAD host's IFC export framework: an alignment.

namespace Autodesk.Aec.Ifc.FrameWork
{
    public partial class FwAlignment : FwObjectBase
    {
    }
}
