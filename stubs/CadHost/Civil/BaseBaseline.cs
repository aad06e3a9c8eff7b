// Stand-in of the civil base of baselines (what an applied subassembly is hooked to).

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class BaseBaseline
    {
    }
}
