// Stand-in of the civil enumeration SuperelevationType.

namespace Autodesk.Civil
{
    public enum SuperelevationType { Superelevation, Cant, Both }
}
