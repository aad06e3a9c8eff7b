// Stand-in of the CAD host's COM interop: the corridor namespace, which the parts import; none of its members is called.

namespace Autodesk.AECC.Interop.Corridor
{
    public partial interface IAeccCorridor { }
}
