/*
 * Describes one surface as a "Surface" XML element made from the given document: the constructor
 * sets the inherited name, description, style, drawing and reference values, and Type adds the
 * surface kind.
 */
using System;
using System.Xml;

namespace ProjectInfo
{
    public class SurfaceInfo : BaseInfo
    {
        string m_sType = "";
        
        public SurfaceInfo(ref XmlDocument xmlDoc, string sName, string sDescription, string sStyle, bool bIsReference, string sDrawing)
        {
            xml = xmlDoc.CreateElement("Surface");
            Name = sName;
            Description = sDescription;
            Style = sStyle;
            Drawing = sDrawing;
            IsReference = bIsReference;
        }

        public string Type
        {
            get { return m_sType; }
            set
            {
                m_sType = value;
                // The value is written under the attribute name "SurfaceType", not "Type".
                xml.SetAttribute("SurfaceType", m_sType);
            }
        }
    }
}
