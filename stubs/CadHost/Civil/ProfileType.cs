// Stand-in of the civil enumeration ProfileType.

namespace Autodesk.Civil
{
    public enum ProfileType { Miscellaneous, Offset, CurbReturn }
}
