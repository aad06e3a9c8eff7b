// Stand-in of the CAD host's COM interop: the corridor application namespace, which the parts import; none of its members is called.

namespace Autodesk.AECC.Interop.UiCorridor
{
    public partial interface IAeccCorridorApplication { }
}
