/*
 * Builds the XML description of one survey database: a "SurveyDatabase" element holding, in order,
 * a "SurveyFigures" element for the figures passed in, a second "SurveyFigures" element for
 * figures found in the current drawing, "SurveyPoints" and "SurveyNetworks". Scalar setters keep a
 * field and its attribute in step, unit setters turn the survey project's unit codes into readable
 * names, and list setters replace a container's children with each item's own xml element and
 * write a Count attribute. Point and figure name lists are read lazily from the survey project
 * reached through SvDoc, so SvDoc must be set before getUnitInfo or any name getter runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AECC.Interop.UiSurvey;
using Autodesk.AECC.Interop.Survey;

namespace ProjectInfo
{
    public class SurveyDatabase
    {
        /// <summary>
        /// Source of the current survey project; getUnitInfo and the four name loaders dereference
        /// it without a null check.
        /// </summary>
        IAeccSurveyDocument m_svDoc;
        /// <summary>
        /// Set by SvProj, by getUnitInfo, or by the first name loader that finds it null;
        /// getSurveyFigureInfosInCurrentDwg does nothing while it is null.
        /// </summary>
        IAeccSurveyProject m_svProj;
        string m_sPath = "";
        string m_sProjectGUID = "";
        string m_sName = "";
        string m_sZone = "";
        /// <summary>
        /// Figures supplied by the caller, serialized into the first "SurveyFigures" element.
        /// </summary>
        List<SurveyFigureInfo> m_figuresSdb = new List<SurveyFigureInfo>();
        /// <summary>
        /// Figures of the project that are present in the working drawing, serialized into the
        /// second "SurveyFigures" element.
        /// </summary>
        List<SurveyFigureInfo> m_figuresDwg = new List<SurveyFigureInfo>();
        List<SurveyPointInfo> m_points = new List<SurveyPointInfo>();
        List<SurveyNetworkInfo> m_networks = new List<SurveyNetworkInfo>();
        bool m_bIsCurrent;
        /// <summary>
        /// Each unit is kept twice, as the integer code from the project settings and as the
        /// readable name written to XML; a code matched by no case keeps the previous name.
        /// </summary>
        string m_sDistUnit = "";
        int m_iDistUnit;
        string m_sAngleUnit = "";
        int m_iAngleUnit;
        string m_sDirectionUnit = "";
        int m_iDirectionUnit;
        string m_sTempuratureUnit = "";
        int m_iTempuratureUnit;
        string m_sPressureUnit = "";
        int m_iPressureUnit;
        XmlElement m_xe;
        XmlElement m_xeFiguresSdb;
        XmlElement m_xeFiguresDwg;
        XmlElement m_xePoints;
        XmlElement m_xeNetworks;
        XmlDocument m_xmlDoc;

        /// <summary>
        /// Rebuilt by getSurveyFigureInfosInCurrentDwg; a figure whose handle resolves to a null
        /// ObjectId is left out, so this can hold fewer entries than FiguresDwg.
        /// </summary>
        public Dictionary<ObjectId, SurveyFigureInfo> m_SvFiguresDwg = new Dictionary<ObjectId, SurveyFigureInfo>(); // This is for <Object id, m_figuresDwg(i)> pairs
        
        
        /// <summary>
        /// Name caches filled on first read; a count of zero means not loaded, so a project with no
        /// points or figures is queried again on every read.
        /// </summary>
        Dictionary<string, string> m_pointNames = new Dictionary<string, string>();
        Dictionary<string, string> m_figureNames = new Dictionary<string, string>();
        List<string> m_svPointNames = new List<string>();
        List<string> m_svFigureNames = new List<string>();
        /// <summary>
        /// These lists are only stored and returned here; they never touch the XML.
        /// </summary>
        List<string> m_figLandXml_XmlNames = new List<string>();
        List<string> m_figUdp_XmlNames = new List<string>();
        List<string> m_figLandXmlPropNames = new List<string>();
        List<string> m_figUdpPropNames = new List<string>();
        List<SurveyFigureXPropertyInfo> m_figureLandXmlNames = new List<SurveyFigureXPropertyInfo>();
        List<SurveyFigureXPropertyInfo> m_figureUdpNames = new List<SurveyFigureXPropertyInfo>();

        /// <summary>
        /// The container elements are created and attached before the setters run, because each
        /// list setter writes straight into its container.
        /// </summary>
        public SurveyDatabase(ref XmlDocument xmlDoc, string sName, string sPath, List<SurveyFigureInfo> svFigures, List<SurveyPointInfo> svPoints, List<SurveyNetworkInfo> svNetworks)
        {
            m_xmlDoc = xmlDoc;
            m_xe = xmlDoc.CreateElement("SurveyDatabase");

            m_xeFiguresSdb = xmlDoc.CreateElement("SurveyFigures");
            m_xeFiguresDwg = xmlDoc.CreateElement("SurveyFigures");
            m_xe.AppendChild(m_xeFiguresSdb);
            m_xe.AppendChild(m_xeFiguresDwg);
            m_xePoints = xmlDoc.CreateElement("SurveyPoints");
            m_xe.AppendChild(m_xePoints);
            m_xeNetworks = xmlDoc.CreateElement("SurveyNetworks");
            m_xe.AppendChild(m_xeNetworks);

            Name = sName;
            Path = sPath;
            // Each item's xml becomes a child of its container; AppendChild moves an element that
            // already has a parent elsewhere in the document.
            FiguresSdb = svFigures;
            Points = svPoints;
            Networks = svNetworks;
        }

        /// <summary>
        /// Containers start with no Count attribute and no children until the list setters or
        /// getSurveyFigureInfosInCurrentDwg fill them.
        /// </summary>
        public SurveyDatabase(ref XmlDocument xmlDoc, string sName, string sPath)
        {
            m_xmlDoc = xmlDoc;
            m_xe = xmlDoc.CreateElement("SurveyDatabase");

            m_xeFiguresSdb = xmlDoc.CreateElement("SurveyFigures");
            m_xeFiguresDwg = xmlDoc.CreateElement("SurveyFigures");
            m_xe.AppendChild(m_xeFiguresSdb);
            m_xe.AppendChild(m_xeFiguresDwg);
            m_xePoints = xmlDoc.CreateElement("SurveyPoints");
            m_xe.AppendChild(m_xePoints);
            m_xeNetworks = xmlDoc.CreateElement("SurveyNetworks");
            m_xe.AppendChild(m_xeNetworks);

            Name = sName;
            Path = sPath;
        }

        /// <summary>
        /// Detaches each container whose list is empty. XmlNode.RemoveChild throws when the node is
        /// no longer a child, so a second call while a list is still empty fails.
        /// </summary>
        public void removeEmptyXmlNodes()
        {
            if (m_figuresSdb.Count == 0)
                m_xe.RemoveChild(m_xeFiguresSdb);
            if (m_figuresDwg.Count == 0)
                m_xe.RemoveChild(m_xeFiguresDwg);
            if (m_points.Count == 0)
                m_xe.RemoveChild(m_xePoints);
            if (m_networks.Count == 0)
                m_xe.RemoveChild(m_xeNetworks);
        }

        /// <summary>
        /// Maps every point name to itself, visiting the points in the order of the project's point
        /// numbers.
        /// </summary>
        private void getPointNames()
        {
            // The guard tests the document's current project, and the query uses m_svProj. When
            // neither getUnitInfo nor SvProj has set that field, it is taken from the document.
            if (m_svDoc.CurrentProject == null)
                return;
            if (m_svProj == null)
                m_svProj = m_svDoc.CurrentProject;

            Dictionary<string, string> pntDict = new Dictionary<string, string>();

            // The COM call returns a boxed array; each element is unboxed to int to look up its
            // point.
            Array arr = (Array)m_svProj.GetPointNumbers();

            for (int i = 0; i < arr.Length; ++i)
            {
                AeccSurveyPoint p = m_svProj.GetPointByNumber(((int)arr.GetValue(i)));
                // Dictionary.Add throws ArgumentException when two points share a name.
                pntDict.Add(p.Name, p.Name);
            }
            // An empty project yields an empty dictionary, which makes the PointNames getter call
            // this again next time.
            PointNames = pntDict;
        }

        /// <summary>
        /// Maps every figure name to itself; as with points, a repeated name makes Add throw.
        /// </summary>
        private void getFigureNames()
        {
            if (m_svDoc.CurrentProject == null)
                return;
            if (m_svProj == null)
                m_svProj = m_svDoc.CurrentProject;

            Dictionary<string, string> figDict = new Dictionary<string, string>();

            foreach (AeccSurveyFigure f in m_svProj.Figures)
            {
                figDict.Add(f.Name, f.Name);
            }
            FigureNames = figDict;
        }

        /// <summary>
        /// Same points as getPointNames, but as a list, so duplicate names are kept and number
        /// order is preserved.
        /// </summary>
        private void getSvPointNames()
        {
            if (m_svDoc.CurrentProject == null)
                return;
            if (m_svProj == null)
                m_svProj = m_svDoc.CurrentProject;

            List<string> pntList = new List<string>();

            Array arr = (Array)m_svProj.GetPointNumbers();

            for (int i = 0; i < arr.Length; ++i)
            {
                AeccSurveyPoint p = m_svProj.GetPointByNumber((int)arr.GetValue(i));
                pntList.Add(p.Name);
            }
            SvPointNames = pntList;
        }

        /// <summary>
        /// List form of the figure names in the project's collection order; duplicates are kept.
        /// </summary>
        private void getSvFigureNames()
        {
            if (m_svDoc.CurrentProject == null)
                return;
            if (m_svProj == null)
                m_svProj = m_svDoc.CurrentProject;

            List<string> figList = new List<string>();

            foreach (AeccSurveyFigure f in m_svProj.Figures)
            {
                figList.Add(f.Name);
            }
            SvFigureNames = figList;
        }

        /// <summary>
        /// Collects the survey figures of the survey database that are in the current drawing:
        /// FiguresDwg gets one SurveyFigureInfo each, and SvFiguresDwg maps each figure's drawing
        /// object to its entry.
        /// </summary>
        public void getSurveyFigureInfosInCurrentDwg()
        {
            List<SurveyFigureInfo> figures = new List<SurveyFigureInfo>();
            // Cleared first so ids from an earlier call or another drawing never stay in the map.
            m_SvFiguresDwg.Clear();
            Database db = HostApplicationServices.WorkingDatabase;
            // With no project or no working database, FiguresDwg becomes an empty list and its
            // Count attribute reads 0.
            if (m_svProj != null && db != null)
            {
                // The COM form of the managed database is what IsInDrawing and GetObjectId expect.
                Autodesk.AutoCAD.Interop.Common.AcadDatabase acadDb = (Autodesk.AutoCAD.Interop.Common.AcadDatabase)db.AcadDatabase;
                IAeccSurveyFigures svFigures = m_svProj.Figures;
                for (int i = 0; i < svFigures.Count; i++)
                {
                    IAeccSurveyFigure fig = svFigures[i];
                    if (!fig.IsInDrawing(acadDb))
                        continue;
                    // The index is the figure's position in the project's full figure collection,
                    // not in this list: if only figures 0 and 2 are in the drawing, their infos
                    // get 0 and 2.
                    SurveyFigureInfo info = new SurveyFigureInfo(ref m_xmlDoc, i, fig.Name, "", db.Filename);
                    figures.Add(info);
                    // The figure's handle value is wrapped in a Handle and resolved to an ObjectId
                    // in the working database without creating a new one.
                    ObjectId id = db.GetObjectId(false, new Handle(fig.GetObjectId(acadDb)), 0);
                    if (!id.IsNull)
                        m_SvFiguresDwg[id] = info;
                }
            }
            // The setter replaces the children of the second "SurveyFigures" element with the new
            // infos.
            FiguresDwg = figures;
        }

        /// <summary>
        /// Reads the current project's GUID, zone and units into the XML. It replaces any project
        /// given through SvProj, and does nothing when the document has no current project.
        /// </summary>
        public void getUnitInfo()
        {
            if (m_svDoc.CurrentProject != null)
            {
                m_svProj = m_svDoc.CurrentProject;
                IAeccSurveyProjectSettings settings = m_svProj.GetProjectSettings();

                ProjectGUID = m_svProj.ProjectGUID;
                Zone = settings.Zone;
                // An empty zone is stored as "<None>", so the Zone attribute never ends up empty
                // from here.
                if (Zone == string.Empty)
                    Zone = "<None>";
                // The enum values are cast to int because the unit setters switch on integer
                // codes.
                DistUnit = (int)settings.DistanceUnit;
                AngleUnit = (int)settings.AngleUnit;
                DirectionUnit = (int)settings.DirectionUnit;
                TempuratureUnit = (int)settings.TemperatureUnit;
                PressureUnit = (int)settings.PressureUnit;
            }
        }
        // Properties
        public string Name
        {
            get { return m_sName; }
            set
            {
                m_sName = value;
                m_xe.SetAttribute("Name", m_sName);
            }
        }

        public string Path
        {
            get { return m_sPath; }
            set
            {
                m_sPath = value;
                m_xe.SetAttribute("Path", m_sPath);
            }
        }

        public string ProjectGUID
        {
            get { return m_sProjectGUID; }
            set
            {
                m_sProjectGUID = value;
                m_xe.SetAttribute("ProjectGUID", m_sProjectGUID);
            }
        }

        public string Zone
        {
            get { return m_sZone; }
            set
            {
                m_sZone = value;
                m_xe.SetAttribute("Zone", m_sZone);
            }
        }

        /// <summary>
        /// Example: setting the meter code stores "Meter"; setting a code no case matches
        /// afterwards keeps "Meter" and writes it again.
        /// </summary>
        public int DistUnit
        {
            get { return m_iDistUnit; }
            set
            {
                m_iDistUnit = value;
                switch (m_iDistUnit)
                {
                    case ((int)AeccSurveyDistanceUnitType.aecc_surv_disu_FT):   //1
                        m_sDistUnit = "International Foot";
                        break;
                    case ((int)AeccSurveyDistanceUnitType.aecc_surv_disu_M):    //2
                        m_sDistUnit = "Meter";
                        break;
                    case ((int)AeccSurveyDistanceUnitType.aecc_surv_disu_IUS):  //3
                        m_sDistUnit = "US Survey Foot";
                        break;
                }
                m_xe.SetAttribute("DistanceUnit", m_sDistUnit);
            }
        }

        /// <summary>
        /// Same pattern as DistUnit: unmatched codes leave the previous angle name, which starts
        /// empty.
        /// </summary>
        public int AngleUnit
        {
            get { return m_iAngleUnit; }
            set
            {
                m_iAngleUnit = value;
                switch (m_iAngleUnit)
                {
                    case ((int)AeccSurveyAngleUnitType.aecc_surv_ang_DEC):  //2
                        m_sAngleUnit = "Decimal Degree";
                        break;
                    case ((int)AeccSurveyAngleUnitType.aecc_surv_ang_DMS):  //1
                        m_sAngleUnit = "Degree DMS";
                        break;
                    case ((int)AeccSurveyAngleUnitType.aecc_surv_ang_GR):   //3
                        m_sAngleUnit = "Grads";
                        break;
                    case ((int)AeccSurveyAngleUnitType.aecc_surv_ang_MIL):  //4
                        m_sAngleUnit = "Mils";
                        break;
                    case ((int)AeccSurveyAngleUnitType.aecc_surv_ang_RAD):  //5
                        m_sAngleUnit = "Radians";
                        break;
                }
                m_xe.SetAttribute("AngleUnit", m_sAngleUnit);
            }
        }

        /// <summary>
        /// Only the three listed direction codes change the name; any other value rewrites the
        /// previous one.
        /// </summary>
        public int DirectionUnit
        {
            get { return m_iDirectionUnit; }
            set
            {
                m_iDirectionUnit = value;
                switch (m_iDirectionUnit)
                {
                    case ((int)AeccSurveyDirectionUnitType.aecc_surv_diru_BRNG):    //1
                        m_sDirectionUnit = "Bearings";
                        break;
                    case ((int)AeccSurveyDirectionUnitType.aecc_surv_diru_NAZM):    //3
                        m_sDirectionUnit = "North Azimuths";
                        break;
                    case ((int)AeccSurveyDirectionUnitType.aecc_surv_diru_SAZM):    //2
                        m_sDirectionUnit = "South Azimuths";
                        break;
                }
                m_xe.SetAttribute("DirectionUnit", m_sDirectionUnit);
            }
        }

        /// <summary>
        /// The attribute name and the unit names are written exactly as spelled here, so readers of
        /// the XML must match those spellings.
        /// </summary>
        public int TempuratureUnit
        {
            get { return m_iTempuratureUnit; }
            set
            {
                m_iTempuratureUnit = value;
                switch (m_iTempuratureUnit)
                {
                    case ((int)AeccSurveyTemperatureUnitType.aecc_surv_tmpu_C):     //2
                        m_sTempuratureUnit = "Celcius";
                        break;
                    case ((int)AeccSurveyTemperatureUnitType.aecc_surv_tmpu_F):     //1
                        m_sTempuratureUnit = "Farenheit";
                        break;
                    case ((int)AeccSurveyTemperatureUnitType.aecc_surv_tmpu_K):     //3
                        m_sTempuratureUnit = "Kelvin";
                        break;
                }
                m_xe.SetAttribute("TempuratureUnit", m_sTempuratureUnit);
            }
        }

        /// <summary>
        /// Unmatched pressure codes keep the last name, initially empty.
        /// </summary>
        public int PressureUnit
        {
            get { return m_iPressureUnit; }
            set
            {
                m_iPressureUnit = value;
                switch (m_iPressureUnit)
                {
                    case ((int)AeccSurveyPressureUnitType.aecc_surv_pru_IHG):   //1
                        m_sPressureUnit = "Inches Hg";
                        break;
                    case ((int)AeccSurveyPressureUnitType.aecc_surv_pru_MBAR):  //3
                        m_sPressureUnit = "Millibars";
                        break;
                    case ((int)AeccSurveyPressureUnitType.aecc_surv_pru_MMHG):  //2
                        m_sPressureUnit = "Millimeters Hg";
                        break;
                }
                m_xe.SetAttribute("PressureUnit", m_sPressureUnit);
            }
        }

        /// <summary>
        /// The list is kept by reference, so items added to it later do not reach the XML until the
        /// property is assigned again.
        /// </summary>
        public List<SurveyFigureInfo> FiguresSdb
        {
            get { return m_figuresSdb; }
            set
            {
                m_figuresSdb = value;

                XmlElement sfXe = m_xeFiguresSdb;
                List<SurveyFigureInfo> sfList = m_figuresSdb;

                // Count reflects the new list even though the old children are still present at
                // this point.
                sfXe.SetAttribute("Count", (sfList.Count).ToString());
                // Removing FirstChild until none is left empties the element without iterating a
                // child collection that changes under removal.
                XmlNode xn = sfXe.FirstChild;
                while (xn != null) // Remove existing children
                {
                    sfXe.RemoveChild(xn);
                    xn = sfXe.FirstChild;
                }

                for (int i = 0; i < sfList.Count; i++)
                {
                    sfXe.AppendChild(sfList[i].xml);
                }
            }
        }

        /// <summary>
        /// Same replacement as FiguresSdb, applied to the second "SurveyFigures" element.
        /// </summary>
        public List<SurveyFigureInfo> FiguresDwg
        {
            get { return m_figuresDwg; }
            set
            {
                m_figuresDwg = value;

                XmlElement sfXe = m_xeFiguresDwg;
                List<SurveyFigureInfo> sfList = m_figuresDwg;

                sfXe.SetAttribute("Count", (sfList.Count).ToString());
                XmlNode xn = sfXe.FirstChild;
                while (xn != null) // Remove existing children
                {
                    sfXe.RemoveChild(xn);
                    xn = sfXe.FirstChild;
                }

                for (int i = 0; i < sfList.Count; i++)
                {
                    sfXe.AppendChild(sfList[i].xml);
                }
            }
        }

        /// <summary>
        /// Rewrites "SurveyPoints" from the new list; an empty list leaves Count "0" and no
        /// children.
        /// </summary>
        public List<SurveyPointInfo> Points
        {
            get { return m_points; }
            set
            {
                m_points = value;

                XmlElement sf = m_xePoints;
                List<SurveyPointInfo> sfList = m_points;

                sf.SetAttribute("Count", (sfList.Count).ToString());
                XmlNode xn = sf.FirstChild;
                while (xn != null) // Remove existing children
                {
                    sf.RemoveChild(xn);
                    xn = sf.FirstChild;
                }

                for (int i = 0; i < sfList.Count; i++)
                {
                    sf.AppendChild(sfList[i].xml);
                }
            }
        }

        /// <summary>
        /// Loaded on first read from the survey project; needs SvDoc to be set.
        /// </summary>
        public Dictionary<string, string> PointNames
        {
            get
            {
                if (m_pointNames.Count == 0)
                    getPointNames();

                return m_pointNames;
            }
            // Assigning a non-empty dictionary stops the lazy load; assigning an empty one brings
            // it back on the next read.
            set { m_pointNames = value; }
        }

        /// <summary>
        /// Exposes the same dictionary as the public field; assigning replaces it until the next
        /// getSurveyFigureInfosInCurrentDwg call clears it.
        /// </summary>
        public Dictionary<ObjectId, SurveyFigureInfo> SvFiguresDwg
        {
            get { return m_SvFiguresDwg; }
            set { m_SvFiguresDwg = value; }
        }

        /// <summary>
        /// Lazy like PointNames: an empty cache triggers getFigureNames.
        /// </summary>
        public Dictionary<string, string> FigureNames
        {
            get
            {
                if (m_figureNames.Count == 0)
                    getFigureNames();

                return m_figureNames;
            }
            set { m_figureNames = value; }
        }

        /// <summary>
        /// Lazy list of point names, reloaded while empty.
        /// </summary>
        public List<string> SvPointNames
        {
            get
            {
                if (m_svPointNames.Count == 0)
                    getSvPointNames();

                return m_svPointNames;
            }
            set { m_svPointNames = value; }
        }

        /// <summary>
        /// Lazy list of figure names, reloaded while empty.
        /// </summary>
        public List<string> SvFigureNames
        {
            get
            {
                if (m_svFigureNames.Count == 0)
                    getSvFigureNames();

                return m_svFigureNames;
            }
            set { m_svFigureNames = value; }
        }

        /// <summary>
        /// Rewrites "SurveyNetworks" from the new list in the same way as the figure lists.
        /// </summary>
        public List<SurveyNetworkInfo> Networks
        {
            get { return m_networks; }
            set
            {
                m_networks = value;

                XmlElement sfXe = m_xeNetworks;
                List<SurveyNetworkInfo> networks = m_networks;

                sfXe.SetAttribute("Count", (networks.Count).ToString());
                XmlNode xn = sfXe.FirstChild;
                while (xn != null) // Remove existing children
                {
                    sfXe.RemoveChild(xn);
                    xn = sfXe.FirstChild;
                }

                for (int i = 0; i < networks.Count; i++)
                {
                    sfXe.AppendChild(networks[i].xml);
                }
            }
        }

        /// <summary>
        /// Root element for callers to attach under their own parent; it is not added to the
        /// document here.
        /// </summary>
        public XmlElement xml
        {
            get { return m_xe; }
        }

        /// <summary>
        /// Kept in memory only; no attribute is written for it.
        /// </summary>
        public bool IsCurrent
        {
            get { return m_bIsCurrent; }
            set { m_bIsCurrent = value; }
        }

        /// <summary>
        /// Setting this lets getSurveyFigureInfosInCurrentDwg and the name loaders use a project
        /// other than the document's current one, until getUnitInfo replaces it.
        /// </summary>
        public IAeccSurveyProject SvProj
        {
            get { return m_svProj; }
            set { m_svProj = value; }
        }

        /// <summary>
        /// Must be assigned before getUnitInfo or any lazy name getter runs.
        /// </summary>
        public IAeccSurveyDocument SvDoc
        {
            get { return m_svDoc; }
            set { m_svDoc = value; }
        }

        /// <summary>
        /// Plain storage with no XML effect, like the other name lists below.
        /// </summary>
        public List<string> FigureLandXml_XmlNames
        {
            get { return m_figLandXml_XmlNames; }
            set { m_figLandXml_XmlNames = value; }
        }

        public List<string> FigureUdp_XmlNames
        {
            get { return m_figUdp_XmlNames; }
            set { m_figUdp_XmlNames = value; }
        }

        public List<string> FigureLandXmlPropNames
        {
            get { return m_figLandXmlPropNames; }
            set { m_figLandXmlPropNames = value; }
        }

        public List<string> FigureUdpPropNames
        {
            get { return m_figUdpPropNames; }
            set { m_figUdpPropNames = value; }
        }

        /// <summary>
        /// Holds property infos as objects rather than plain strings; nothing here fills it.
        /// </summary>
        public List<SurveyFigureXPropertyInfo> SvDbFigureLandXmlPropNames
        {
            get { return m_figureLandXmlNames; }
            set { m_figureLandXmlNames = value; }
        }

        public List<SurveyFigureXPropertyInfo> SvDbFigureUdpPropNames
        {
            get { return m_figureUdpNames; }
            set { m_figureUdpNames = value; }
        }
    }
}
