// Stand-in of the civil kinds of corridor baselines. The callers ask for a corridor's main baseline under
// two names (Main and BaselineVertical), so both name it.

namespace Autodesk.Civil
{
    public enum CorridorBaselineType { Main = 0, BaselineVertical = 0, Offset = 1 }
}
