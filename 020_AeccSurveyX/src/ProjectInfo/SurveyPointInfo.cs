using System.Xml;

namespace ProjectInfo
{
    /// <summary>
    /// Holds one survey point as a PointInfo whose element is named SurveyPoint, adding Id,
    /// NetworkId and Project as attributes.
    /// </summary>
    public class SurveyPointInfo : PointInfo
    {
        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        private int m_iId;
        private int m_iNetworkId;
        private string m_sProject = "";

        // ===========================================
        //  D E F A U L T    C O N S T R U C T O R
        // ===========================================
        public SurveyPointInfo(ref XmlDocument xmlDoc)
            : base()
        {
            this.xml = xmlDoc.CreateElement("SurveyPoint");
        }

        // ====================================================
        //  S I X   A R G U M E N T   C O N S T R U C T O R
        // ====================================================
        public SurveyPointInfo(ref XmlDocument xmlDoc, uint iNumber, string sDescription, string sRawDescription, string sDrawing, string sName)
        {
            // The raw description argument is accepted but not stored here.
            this.xml = xmlDoc.CreateElement("SurveyPoint");
            this.Number = iNumber;
            this.Description = sDescription;
            this.Drawing = sDrawing;
            this.Name = sName;
        }

        /// <summary>
        /// This form links the point to its network by NetworkId, for points read from a survey
        /// database rather than a drawing.
        /// </summary>
        public SurveyPointInfo(ref XmlDocument xmlDoc, uint iNumber, string sDescription, string sName, int iId, int iNetworkId)
        {
            this.xml = xmlDoc.CreateElement("SurveyPoint");
            this.Number = iNumber;
            this.Description = sDescription;
            this.Name = sName;
            this.Id = iId;
            this.NetworkId = iNetworkId;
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
        public int NetworkId
        {
            get { return m_iNetworkId; }
            set
            {
                m_iNetworkId = value;
                this.xml.SetAttribute("NetworkId", XmlConvert.ToString(m_iNetworkId));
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
