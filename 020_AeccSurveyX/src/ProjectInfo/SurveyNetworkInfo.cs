using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// Holds one survey network and mirrors Id and Project onto an XML element named SurveyNetwork;
    /// unlike figures it also keeps the owning document.
    /// </summary>
    public class SurveyNetworkInfo : BaseInfo
    {
        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        private int m_iId;
        private string m_sProject = "";

        // ===========================================
        //  D E F A U L T    C O N S T R U C T O R
        // ===========================================
        public SurveyNetworkInfo(ref XmlDocument xmlDoc)
        {
            // The document is stored so later code can create child nodes in the same document;
            // nodes from another document cannot be appended.
            this.XmlDoc = xmlDoc;
            this.xml = xmlDoc.CreateElement("SurveyNetwork");
        }

        // ====================================================
        //  F I V E   A R G U M E N T   C O N S T R U C T O R
        // ====================================================
        public SurveyNetworkInfo(ref XmlDocument xmlDoc, int iId, string sName, string sDescription, string sDrawing)
        {
            this.XmlDoc = xmlDoc;
            this.xml = xmlDoc.CreateElement("SurveyNetwork");
            this.Id = iId;
            this.Name = sName;
            this.Description = sDescription;
            this.Drawing = sDrawing;
        }

        /// <summary>
        /// Same as the five-argument form without a drawing name, so no Drawing attribute is
        /// written.
        /// </summary>
        public SurveyNetworkInfo(ref XmlDocument xmlDoc, int iId, string sName, string sDescription)
        {
            this.XmlDoc = xmlDoc;
            this.xml = xmlDoc.CreateElement("SurveyNetwork");
            this.Id = iId;
            this.Name = sName;
            this.Description = sDescription;
        }

        // ===========================================
        //  P U B L I C    M E T H O D S
        // ===========================================
        public int Id
        {
            get { return m_iId; }
            set
            {
                m_iId = value;
                this.xml.SetAttribute("Id", XmlConvert.ToString(m_iId));
            }
        }

        public string Project
        {
            get { return m_sProject; }
            set
            {
                m_sProject = value;
                this.xml.SetAttribute("Project", m_sProject);
            }
        }

    }
}
