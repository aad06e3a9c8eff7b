// Stand-in of the CAD host's IFC export framework: the spatial container (the site) that the exported objects go in.

namespace Autodesk.Aec.Ifc.FrameWork
{
    public partial class OpSpatialContainerBase { }
}
