// Stand-in of the corridor section editor's baseline: its index in the corridor.

namespace Autodesk.Civil.AeccUiMgd.Roadway
{
    public partial class CorridorBaseline
    {
        public uint m_nBaseline;
    }
}
