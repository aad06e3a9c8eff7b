using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// The base of the drawing object descriptions: each one is an XML element, and each property
    /// setter writes its value straight into that element's attributes.
    /// </summary>
    public class BaseInfo
    {
        private string m_sName = "";
        private string m_sDescription = "";
        private string m_sStyle = "";
        private string m_sLayer = "";
        private string m_sDrawing = "";
        private bool m_bIsReference;

        /// <summary>
        /// The element that describes the object; a derived class creates it before setting any
        /// property.
        /// </summary>
        public XmlElement xml;

        /// <summary>The document that the element belongs to, for creating child elements.</summary>
        public XmlDocument XmlDoc { get; set; }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; xml.SetAttribute("Name", m_sName); }
        }

        public string Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; xml.SetAttribute("Description", m_sDescription); }
        }

        public string Style
        {
            get { return m_sStyle; }
            set { m_sStyle = value; xml.SetAttribute("Style", m_sStyle); }
        }

        public string Layer
        {
            get { return m_sLayer; }
            set { m_sLayer = value; xml.SetAttribute("Layer", m_sLayer); }
        }

        public string Drawing
        {
            get { return m_sDrawing; }
            set { m_sDrawing = value; xml.SetAttribute("Drawing", m_sDrawing); }
        }

        /// <summary>Removes every child element of the element.</summary>
        protected void clearXmlElements(ref XmlElement xe)
        {
            while (xe.FirstChild != null)
                xe.RemoveChild(xe.FirstChild);
        }

        public bool IsReference
        {
            get { return m_bIsReference; }
            set { m_bIsReference = value; xml.SetAttribute("IsReference", XmlConvert.ToString(m_bIsReference)); }
        }
    }
}
