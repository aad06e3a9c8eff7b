/*
 * Holds one survey figure's data and mirrors most of it into an XML element named SurveyFigure,
 * created from the caller's XmlDocument. Each constructor creates that element first and then
 * assigns through the properties. The integer, boolean and string setters both store the field and
 * write a matching attribute. The extents, start and end points, diagonal and extended property
 * list stay only in memory and never reach the element. The element is created here but not
 * appended to any node of the document.
 */
using System.Xml;

namespace ProjectInfo
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using System.Collections.Generic;

    public class SurveyFigureInfo : BaseInfo
    {
        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        private int m_iId;
        private int m_iNetworkId;
        private bool m_bIsBreakline;
        private bool m_bIsClosed;
        private bool m_bIsLotLine;
        private int m_iPointCount;
        /// <summary>
        /// There is no constructor parameter for this, so the IsInDrawing attribute appears only
        /// after the property is set.
        /// </summary>
        private bool m_bIsInDrawing;

        /// <summary>
        /// This holds a default ObjectId until assigned, and the attribute is written only on
        /// assignment.
        /// </summary>
        private ObjectId m_oid;
        private Point3d m_p3dStart;
        private Point3d m_p3dEnd;
        /// <summary>
        /// Extents, start and end points, the diagonal and the extended properties have no XML
        /// attribute, so changes to them are invisible to anything reading the element.
        /// </summary>
        private Extents3d m_extents3d = new Extents3d();
        private LineSegment3d m_l3dDiag = new LineSegment3d();
        private string m_sSite = "";
        private string m_sProject = "";
        /// <summary>
        /// The list exists from construction, so XProperties is non-null unless a caller assigns
        /// null.
        /// </summary>
        private List<SurveyFigureXPropertyInfo> m_xProps = new List<SurveyFigureXPropertyInfo>();

        // ===========================================
        //  D E F A U L T    C O N S T R U C T O R
        // ===========================================
        public SurveyFigureInfo(ref XmlDocument xmlDoc)
        {
            // Only the element is created, with no attributes; the fields keep their defaults (0,
            // false, empty strings) until properties are set.
            this.xml = xmlDoc.CreateElement("SurveyFigure");
        }

        // ====================================================
        //  F I V E   A R G U M E N T   C O N S T R U C T O R
        // ====================================================
        public SurveyFigureInfo(ref XmlDocument xmlDoc, int iId, string sName, string sStyle, string sDrawing)
        {
            // The element must exist before the assignments below, because setters such as Id
            // write into it.
            this.xml = xmlDoc.CreateElement("SurveyFigure");
            this.Id = iId;
            this.Name = sName;
            this.Style = sStyle;
            this.Drawing = sDrawing;
        }

        // ==================================================
        //  M U L T I   A R G U M E N T   C O N S T R U C T O R
        // ==================================================
        public SurveyFigureInfo(ref XmlDocument xmlDoc, int iId, string sName, string sStyle, string sDrawing, int iNetworkId, bool bIsBreakline, bool bIsClosed, bool bIsLotLine, string sLayer, string sSite, int iPointCount)
        {
            // This uses the same order as above; of this class's attribute-writing properties,
            // only IsInDrawing, Project and ObjectId are left unset.
            this.xml = xmlDoc.CreateElement("SurveyFigure");
            this.Id = iId;
            this.Name = sName;
            this.Style = sStyle;
            this.Drawing = sDrawing;
            this.NetworkId = iNetworkId;
            this.IsBreakline = bIsBreakline;
            this.IsClosed = bIsClosed;
            this.IsLotLine = bIsLotLine;
            this.Layer = sLayer;
            this.Site = sSite;
            this.PointCount = iPointCount;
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
                // XmlConvert writes culture-independent text, so an Id of 42 becomes Id="42"
                // whatever the machine's locale.
                this.xml.SetAttribute("Id", XmlConvert.ToString(m_iId));
            }
        }

        public bool IsBreakline
        {
            get { return m_bIsBreakline; }
            set
            {
                m_bIsBreakline = value;
                // XmlConvert writes booleans as lowercase "true" or "false", not
                // Boolean.ToString's "True" or "False".
                this.xml.SetAttribute("IsBreakline", XmlConvert.ToString(m_bIsBreakline));
            }
        }

        public bool IsInDrawing
        {
            get { return m_bIsInDrawing; }
            set
            {
                m_bIsInDrawing = value;
                this.xml.SetAttribute("IsInDrawing", XmlConvert.ToString(m_bIsInDrawing));
            }
        }

        public bool IsClosed
        {
            get { return m_bIsClosed; }
            set
            {
                m_bIsClosed = value;
                this.xml.SetAttribute("IsClosed", XmlConvert.ToString(m_bIsClosed));
            }
        }

        public bool IsLotLine
        {
            get { return m_bIsLotLine; }
            set
            {
                m_bIsLotLine = value;
                this.xml.SetAttribute("IsLotLine", XmlConvert.ToString(m_bIsLotLine));
            }
        }

        public string Site
        {
            get { return m_sSite; }
            set
            {
                m_sSite = value;
                // Strings go in unconverted, and setting the property again overwrites the same
                // attribute rather than adding a second one.
                this.xml.SetAttribute("Site", m_sSite);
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

        public int PointCount
        {
            get { return m_iPointCount; }
            set
            {
                m_iPointCount = value;
                this.xml.SetAttribute("PointCount", XmlConvert.ToString(m_iPointCount));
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

        public ObjectId ObjectId
        {
            get { return m_oid; }
            set
            {
                m_oid = value;
                // The attribute holds the ObjectId's own ToString text, replacing any earlier
                // value.
                this.xml.SetAttribute("ObjectId", m_oid.ToString());
            }
        }

        public Extents3d Extents
        {
            get { return m_extents3d; }
            set
            {
                m_extents3d = value;
            }
        }

        public Point3d StartPoint
        {
            get { return m_p3dStart; }
            set
            {
                m_p3dStart = value;
            }
        }

        public Point3d EndPoint
        {
            get { return m_p3dEnd; }
            set
            {
                m_p3dEnd = value;
            }
        }

        public LineSegment3d Diagonal3d
        {
            get { return m_l3dDiag; }
            set
            {
                m_l3dDiag = value;
            }
        }

        public List<SurveyFigureXPropertyInfo> XProperties
        {
            get { return m_xProps; }
            set
            {
                // This replaces the list reference; the getter returns the live list, so callers
                // can also add items in place.
                m_xProps = value;
            }
        }
    }
}
