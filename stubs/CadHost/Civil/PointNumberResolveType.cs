// Stand-in of the civil COGO point renumbering: what to do when the new number is taken (by default the
// point takes the next free number after it).

namespace Autodesk.Civil.DatabaseServices
{
    public enum PointNumberResolveType
    {
        ResolveByUsingNextFree = 0,
        ResolveByMovingExisting,
    }
}
