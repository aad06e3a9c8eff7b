// Stand-in of a station of the corridor section editor.

namespace Autodesk.Civil.AeccUiMgd.Roadway
{
    public partial class SectionStation
    {
        public double m_dRawStation;
    }
}
