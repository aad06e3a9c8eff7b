// Stand-in of the civil enumeration SubassemblyGeometryGenerateMode.

namespace Autodesk.Civil
{
    public enum SubassemblyGeometryGenerateMode { FromCode, FromPolyline }
}
