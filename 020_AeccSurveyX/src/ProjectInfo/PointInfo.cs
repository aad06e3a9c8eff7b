using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// Describes one point of the drawing; the derived survey point names its element and adds
    /// its ids.
    /// </summary>
    public class PointInfo : BaseInfo
    {
        private uint m_iNumber;

        public PointInfo() { }

        public uint Number
        {
            get { return m_iNumber; }
            set { m_iNumber = value; xml.SetAttribute("Number", XmlConvert.ToString(m_iNumber)); }
        }
    }
}
