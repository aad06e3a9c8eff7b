using System;
using System.Collections.Generic;
using System.Xml;

namespace ProjectInfo
{
    public class SubassemblyInfo : BaseInfo
    {
        XmlElement m_xePoints;
        XmlElement m_xeLinks;
        XmlElement m_xeShapes;
        string m_sAssemblyName = "";
        string m_sCodeSetStyleName = "";
        string m_sDisplayName = "";
        List<string> m_linkCodes = new List<string>();
        List<string> m_pointCodes = new List<string>();
        List<string> m_shapeCodes = new List<string>();
        bool m_bAttachedToOffsetAssembly;
        string m_sSideType = "";

        public SubassemblyInfo(ref XmlDocument xmlDoc, string sName, string sDescription, string sStyle, string sDrawing)
        {
            XmlDoc = xmlDoc;
            xml = xmlDoc.CreateElement("Subassembly");
            Name = sName;
            Description = sDescription;
            Style = sStyle;
            Drawing = sDrawing;
        }

        public SubassemblyInfo(ref XmlDocument xmlDoc, string sName, string sDescription, string sStyle, string sDrawing, List<string> pointCodes, List<string> linkCodes, List<string> shapeCodes, string sSideType)
        {
            XmlDoc = xmlDoc;
            xml = xmlDoc.CreateElement("Subassembly");
            Name = sName;
            Description = sDescription;
            Style = sStyle;
            Drawing = sDrawing;
            SideType = sSideType;

            if (pointCodes.Count > 0)
            {
                pointCodes.RemoveAll(s => s == string.Empty);

                m_xePoints = xmlDoc.CreateElement("Points");
                xml.AppendChild(m_xePoints);
                Points = pointCodes;
            }

            if (linkCodes.Count > 0)
            {
                linkCodes.RemoveAll(s => s == string.Empty);

                m_xeLinks = xmlDoc.CreateElement("Links");
                xml.AppendChild(m_xeLinks);
                Links = linkCodes;
            }

            if (shapeCodes.Count > 0)
            {
                shapeCodes.RemoveAll(s => s == string.Empty);

                m_xeShapes = xmlDoc.CreateElement("Shapes");
                xml.AppendChild(m_xeShapes);
                Shapes = shapeCodes;
            }
        }

        public string Assembly
        {
            get { return m_sAssemblyName; }
            set
            {
                m_sAssemblyName = value;
                xml.SetAttribute("Assembly", m_sAssemblyName);
            }
        }

        public string CodeSetStyleName
        {
            get { return m_sCodeSetStyleName; }
            set
            {
                m_sCodeSetStyleName = value;
                xml.SetAttribute("CodeSetStyleName", m_sCodeSetStyleName);
            }
        }

        public string DisplayName
        {
            get { return m_sDisplayName; }
            set
            {
                m_sDisplayName = value;
                xml.SetAttribute("DisplayName", m_sDisplayName);
            }
        }

        public string SideType
        {
            get { return m_sSideType; }
            set
            {
                m_sSideType = value;
                xml.SetAttribute("SideType", m_sSideType);
            }
        }

        public bool IsAttachedToOffsetAssembly
        {
            get { return m_bAttachedToOffsetAssembly; }
            set
            {
                m_bAttachedToOffsetAssembly = value;
                xml.SetAttribute("AttachedToOffsetAssembly", XmlConvert.ToString(m_bAttachedToOffsetAssembly));
            }
        }

        public List<string> Points
        {
            get { return m_pointCodes; }
            set
            {
                m_pointCodes = value;

                if (m_pointCodes.Count == 0)
                    return;

                if (m_xePoints == null)
                {
                    m_xePoints = XmlDoc.CreateElement("Points");
                    xml.AppendChild(m_xePoints);
                }

                XmlElement xe = m_xePoints;
                List<string> stringList = m_pointCodes;
                xe.SetAttribute("Count", (stringList.Count).ToString());
                clearXmlElements(ref xe);
                foreach (string s in stringList)
                {
                    XmlElement x = XmlDoc.CreateElement("Point");
                    x.SetAttribute("Code", s);
                    xe.AppendChild(x);
                }
            }
        }

        public List<string> Links
        {
            get { return m_linkCodes; }
            set
            {
                m_linkCodes = value;

                if (m_linkCodes.Count == 0)
                    return;

                if (m_xeLinks == null)
                {
                    m_xeLinks = XmlDoc.CreateElement("Links");
                    xml.AppendChild(m_xeLinks);
                }

                XmlElement xe = m_xeLinks;
                List<string> stringList = m_linkCodes;
                xe.SetAttribute("Count", (stringList.Count).ToString());
                clearXmlElements(ref xe);
                foreach (string s in stringList)
                {
                    XmlElement x = XmlDoc.CreateElement("Link");
                    x.SetAttribute("Code", s);
                    xe.AppendChild(x);
                }
            }
        }

        public List<string> Shapes
        {
            get { return m_shapeCodes; }
            set
            {
                m_shapeCodes = value;

                if (m_shapeCodes.Count == 0)
                    return;

                if (m_xeShapes == null)
                {
                    m_xeShapes = XmlDoc.CreateElement("Shapes");
                    xml.AppendChild(m_xeShapes);
                }

                XmlElement xe = m_xeShapes;
                List<string> stringList = m_shapeCodes;
                xe.SetAttribute("Count", (stringList.Count).ToString());
                clearXmlElements(ref xe);
                foreach (string s in stringList)
                {
                    XmlElement x = XmlDoc.CreateElement("Shape");
                    x.SetAttribute("Code", s);
                    xe.AppendChild(x);
                }
            }
        }
    }
}
