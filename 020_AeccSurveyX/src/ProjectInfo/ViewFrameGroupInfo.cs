using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// Holds one view frame group as an XML element named ViewFrameGroup and keeps its owning
    /// document for creating related nodes.
    /// </summary>
    public class ViewFrameGroupInfo : BaseInfo
    {
        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        XmlDocument m_xmlDoc;




        // ===========================================
        //  S E V E N     A R G U M E N T     C O N S T R U C T O R
        // ===========================================
        public ViewFrameGroupInfo(ref XmlDocument xmlDoc, string sName, string sDescription, string sStyle, bool bIsReference, string sLayer, string sDrawing)
        {
            // The element must exist before the properties below run, since they write into it.
            this.xml = xmlDoc.CreateElement("ViewFrameGroup");
            this.m_xmlDoc = xmlDoc;
            this.Name = sName;
            this.Description = sDescription;
            this.Style = sStyle;
            this.Layer = sLayer;
            this.Drawing = sDrawing;
            // IsReference is set last; its effect on the element depends on the base class.
            this.IsReference = bIsReference;
        }

        public ViewFrameGroupInfo(ref XmlDocument xmlDoc)
        {
            this.xml = xmlDoc.CreateElement("ViewFrameGroup");
            this.m_xmlDoc = xmlDoc;
        }

        // ===========================================
        //  ACCESSORS       (GET & SET METHODS)
        // ===========================================
        public XmlDocument XmlDoc
        {
            get { return this.m_xmlDoc; }
            set
            {
                this.m_xmlDoc = value;
            }
        }
    }
}
