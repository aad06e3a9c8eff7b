namespace ProjectInfo
{
    /// <summary>
    /// One extra property of a figure: its XML name, the name shown to users, its value as text and
    /// a numeric type, kept only in memory with no XML element of its own.
    /// </summary>
    public class SurveyFigureXPropertyInfo : BaseInfo
    {
        // ===========================================
        //  C O N S T R U C T O R S
        // ===========================================
        public SurveyFigureXPropertyInfo()
        {
        }

        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        private bool m_bLabel;
        private int m_type;
        /// <summary>
        /// Strings start empty rather than null so callers can compare or concatenate without null
        /// checks.
        /// </summary>
        private string m_sXmlName = string.Empty;
        private string m_sDisplayName = string.Empty;
        private string m_sValue = string.Empty;

        // ===========================================
        //  P U B L I C    M E T H O D S
        // ===========================================
        public bool bLabel
        {
            get { return m_bLabel; }
            set
            {
                m_bLabel = value;
            }
        }

        public string XmlName
        {
            get { return m_sXmlName; }
            set
            {
                m_sXmlName = value;
            }
        }

        public string DisplayName
        {
            get { return m_sDisplayName; }
            set
            {
                m_sDisplayName = value;
            }
        }

        public string Value
        {
            get { return m_sValue; }
            set
            {
                m_sValue = value;
            }
        }

        public int Type
        {
            get { return m_type; }
            set
            {
                m_type = value;
            }
        }
    }
}
