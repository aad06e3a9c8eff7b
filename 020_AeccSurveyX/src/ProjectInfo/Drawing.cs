/*
 * Builds an XML description of one drawing: a Drawing element holding a fixed set of container
 * elements, each kept in step with a typed list of item objects whose xml nodes are appended into
 * it. The constructor creates every container up front in a fixed order. Each list setter replaces
 * its container's children and Count attribute, and the string properties write attributes
 * straight onto the Drawing element. getUnitInfo reads the active Civil document's unit and zone
 * settings and turns their enum codes into readable attribute values. removeEmptyXmlNodes belongs
 * after all lists are assigned, because it detaches the containers whose lists are empty and
 * nothing ever re-attaches them.
 */
using System.Collections.Generic;
using System.Xml;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;

namespace ProjectInfo
{
    /// <summary>
    /// The Drawing element and its containers are protected fields, so a subclass can reach them,
    /// while the item lists have default private access. The lists and the XML children agree only
    /// when every change to a list goes through that list's setter.
    /// </summary>
    public class Drawing
    {
        // protected variables
        protected string m_sName = "";
        /// <summary>
        /// These backing strings mirror the Name, CoordinateZone and DrawingUnits attributes and
        /// start empty. Their getters return the fields rather than reading the attributes, so the
        /// two copies agree only while the setters are the sole writers.
        /// </summary>
        protected string m_sCoordinateZone = "";
        protected string m_sDrawingUnits = "";

        protected int m_iDrawingUnits;
        /// <summary>
        /// Filled by getUnitInfo from the active Civil document each time that method runs; the
        /// settings are read through it right after assignment.
        /// </summary>
        protected CivilDocument m_cvDoc;
        /// <summary>
        /// Cache written by the AlignmentCount getter whenever it recomputes the total, and by its
        /// setter.
        /// </summary>
        protected int m_iAlignmentCount;

        // lists
        List<DrawingCustomPropertyInfo> m_customProperties = new List<DrawingCustomPropertyInfo>();
        /// <summary>
        /// Each list starts empty rather than null, so removeEmptyXmlNodes and AlignmentCount can
        /// read Count before any setter has run. A setter keeps the list object it is given rather
        /// than copying it, so the caller and this class share one list.
        /// </summary>
        List<ExternalReferenceInfo> m_xrefs = new List<ExternalReferenceInfo>();
        List<PointInfo> m_points = new List<PointInfo>();
        List<PointGroupInfo> m_pointgroups = new List<PointGroupInfo>();
        List<SiteInfo> m_sites = new List<SiteInfo>();
        /// <summary>
        /// The four alignment lists feed separate containers nested under one Alignments element.
        /// Their counts are summed both for the Alignments Count attribute written in
        /// removeEmptyXmlNodes and for the AlignmentCount getter.
        /// </summary>
        List<CenterlineAlignmentInfo> m_clAlignments = new List<CenterlineAlignmentInfo>();
        List<OffsetAlignmentInfo> m_offsetAlignments = new List<OffsetAlignmentInfo>();
        List<CurbReturnAlignmentInfo> m_curbReturnAlignments = new List<CurbReturnAlignmentInfo>();
        List<MiscellaneousAlignmentInfo> m_miscAlignments = new List<MiscellaneousAlignmentInfo>();
        List<CorridorInfo> m_corridors = new List<CorridorInfo>();
        List<IntersectionInfo> m_intersections = new List<IntersectionInfo>();
        List<SurfaceInfo> m_surfaces = new List<SurfaceInfo>();
        List<PipeNetworkInfo> m_pipeNetworks = new List<PipeNetworkInfo>();
        List<AssemblyInfo> m_assemblies = new List<AssemblyInfo>();
        List<SubassemblyInfo> m_subassemblies = new List<SubassemblyInfo>();
        List<SurveyFigureInfo> m_surveyFigures = new List<SurveyFigureInfo>();
        List<SurveyNetworkInfo> m_surveyNetworks = new List<SurveyNetworkInfo>();
        List<CatchmentInfo> m_catchments = new List<CatchmentInfo>();
        List<ViewFrameGroupInfo> m_viewFrameGroups = new List<ViewFrameGroupInfo>();
        List<PointCloudInfo> m_pointClouds = new List<PointCloudInfo>();

        // XML elements
        protected XmlElement m_xe;
        /// <summary>
        /// Each container element below pairs with one list above, except m_xeAlignments. It pairs
        /// with no list and only groups the four alignment containers.
        /// </summary>
        protected XmlElement m_xeCustomProperties;
        protected XmlElement m_xeXrefs;
        protected XmlElement m_xePoints;
        protected XmlElement m_xePointGroups;
        protected XmlElement m_xeSites;
        protected XmlElement m_xeCatchments;
        protected XmlElement m_xeAlignments;
        protected XmlElement m_xeCenterlineAlignments;
        protected XmlElement m_xeOffsetAlignments;
        protected XmlElement m_xeCurbReturnAlignments;
        protected XmlElement m_xeMiscellaneousAlignments;
        protected XmlElement m_xeCorridors;
        protected XmlElement m_xeIntersections;
        protected XmlElement m_xeSurfaces;
        protected XmlElement m_xePipeNetworks;
        protected XmlElement m_xeAssemblies;
        protected XmlElement m_xeSubassemblies;
        protected XmlElement m_xeSurveyFigures;
        protected XmlElement m_xeSurveyNetworks;
        protected XmlElement m_xeViewFrameGroups;
        protected XmlElement m_xePointClouds;

        //constructor
        public Drawing(ref XmlDocument xmlDoc)
        {
            // create the drawing element
            m_xe = xmlDoc.CreateElement("Drawing");

            // create elements for each object
            m_xeCustomProperties = xmlDoc.CreateElement("CustomProperties");
            // Containers are created with the caller's XmlDocument, and AppendChild rejects nodes
            // made by a different document. Item xml nodes appended later must therefore come from
            // this same document. The Drawing element itself is not attached to the document here,
            // so the caller takes it from the xml property and places it.
            m_xe.AppendChild(m_xeCustomProperties);

            m_xeXrefs = xmlDoc.CreateElement("ExternalReferences");
            m_xe.AppendChild(m_xeXrefs);

            // Append order fixes the order of the containers in the output. Later setters only
            // change the children inside a container and never move the container itself.
            m_xePoints = xmlDoc.CreateElement("Points");
            m_xe.AppendChild(m_xePoints);

            m_xePointGroups = xmlDoc.CreateElement("PointGroups");
            m_xe.AppendChild(m_xePointGroups);

            // PointClouds is appended before Surfaces and Alignments, so point clouds appear ahead
            // of them in the output whatever order the setters run in.
            m_xePointClouds = xmlDoc.CreateElement("PointClouds");
            m_xe.AppendChild(m_xePointClouds);

            m_xeSurfaces = xmlDoc.CreateElement("Surfaces");
            m_xe.AppendChild(m_xeSurfaces);

            // Alignments is not appended yet. Its four sub-containers are attached to it first,
            // and the whole group then goes in after Surfaces, giving paths such as Drawing,
            // Alignments, CenterlineAlignments.
            m_xeAlignments = xmlDoc.CreateElement("Alignments");

            m_xeCenterlineAlignments = xmlDoc.CreateElement("CenterlineAlignments");
            m_xeOffsetAlignments = xmlDoc.CreateElement("OffsetAlignments");
            m_xeCurbReturnAlignments = xmlDoc.CreateElement("CurbReturnAlignments");
            m_xeMiscellaneousAlignments = xmlDoc.CreateElement("MiscellaneousAlignments");

            // The order of these appends sets the order inside Alignments: centerline, offset,
            // curb return, then miscellaneous. This differs from the order in which
            // removeEmptyXmlNodes checks them.
            m_xeAlignments.AppendChild(m_xeCenterlineAlignments);
            m_xeAlignments.AppendChild(m_xeOffsetAlignments);
            m_xeAlignments.AppendChild(m_xeCurbReturnAlignments);
            m_xeAlignments.AppendChild(m_xeMiscellaneousAlignments);

            // Attached only after its children, so the group enters the tree already complete.
            m_xe.AppendChild(m_xeAlignments);

            m_xeSites = xmlDoc.CreateElement("Sites");
            m_xe.AppendChild(m_xeSites);

            m_xeCatchments = xmlDoc.CreateElement("Catchments");
            m_xe.AppendChild(m_xeCatchments);

            m_xeCorridors = xmlDoc.CreateElement("Corridors");
            m_xe.AppendChild(m_xeCorridors);

            m_xeIntersections = xmlDoc.CreateElement("Intersections");
            m_xe.AppendChild(m_xeIntersections);

            m_xePipeNetworks = xmlDoc.CreateElement("PipeNetworks");
            m_xe.AppendChild(m_xePipeNetworks);

            m_xeAssemblies = xmlDoc.CreateElement("Assemblies");
            m_xe.AppendChild(m_xeAssemblies);

            m_xeSubassemblies = xmlDoc.CreateElement("Subassemblies");
            m_xe.AppendChild(m_xeSubassemblies);

            // SurveyNetworks is appended before SurveyFigures, although the fields declare figures
            // first. The append order, not the declaration order, decides the output.
            m_xeSurveyNetworks = xmlDoc.CreateElement("SurveyNetworks");
            m_xe.AppendChild(m_xeSurveyNetworks);

            m_xeSurveyFigures = xmlDoc.CreateElement("SurveyFigures");
            m_xe.AppendChild(m_xeSurveyFigures);

            m_xeViewFrameGroups = xmlDoc.CreateElement("ViewFrameGroups");
            m_xe.AppendChild(m_xeViewFrameGroups);
        }

        // remove elements that have no content
        public void removeEmptyXmlNodes()
        {
            // The outer catch swallows any failure not caught by the inner ones, so this method
            // never throws. A failure partway leaves the containers checked before it already
            // removed.
            try
            {
                // Emptiness is judged by the list fields, not by the XML children. A list filled
                // through its getter without being reassigned keeps its container even though
                // nothing was appended to it. A container is dropped only when its list has zero
                // items.
                if (m_clAlignments.Count == 0)
                {
                    // RemoveChild throws ArgumentException when the node is no longer a child, as
                    // happens on a second call of this method. Each removal therefore has its own
                    // empty catch, so the remaining checks still run.
                    try { m_xeAlignments.RemoveChild(m_xeCenterlineAlignments); }
                    catch { }
                }

                if (m_curbReturnAlignments.Count == 0)
                {
                    try { m_xeAlignments.RemoveChild(m_xeCurbReturnAlignments); }
                    catch { }
                }

                if (m_miscAlignments.Count == 0)
                {
                    try { m_xeAlignments.RemoveChild(m_xeMiscellaneousAlignments); }
                    catch { }
                }

                if (m_offsetAlignments.Count == 0)
                {
                    try { m_xeAlignments.RemoveChild(m_xeOffsetAlignments); }
                    catch { }
                }

                // This is checked after the four removals above. If all four alignment lists are
                // empty, no sub-container is left, and the whole Alignments group is detached from
                // Drawing.
                if (m_xeAlignments.ChildNodes.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeAlignments); }
                    catch { }
                }
                else
                {
                    // Example: 2 centerline, 0 curb return, 0 miscellaneous and 1 offset alignment
                    // remove two sub-containers, keep two, and set Count to 3 on Alignments. The
                    // sub-containers keep the Count values their own setters wrote.
                    int count = m_clAlignments.Count + m_curbReturnAlignments.Count +
                                m_miscAlignments.Count + m_offsetAlignments.Count;
                    m_xeAlignments.SetAttribute("Count", count.ToString());
                }

                // Each remaining container is detached from Drawing when its list is empty. A list
                // assigned after this call still rebuilds its detached container, but that element
                // is no longer in the output.
                if (m_assemblies.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeAssemblies); }
                    catch { }
                }
                if (m_corridors.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeCorridors); }
                    catch { }
                }
                if (m_intersections.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeIntersections); }
                    catch { }
                }
                if (m_pipeNetworks.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xePipeNetworks); }
                    catch { }
                }
                if (m_pointgroups.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xePointGroups); }
                    catch { }
                }
                if (m_points.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xePoints); }
                    catch { }
                }
                if (m_sites.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeSites); }
                    catch { }
                }
                if (m_catchments.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeCatchments); }
                    catch { }
                }
                if (m_subassemblies.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeSubassemblies); }
                    catch { }
                }
                if (m_surfaces.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeSurfaces); }
                    catch { }
                }
                if (m_surveyFigures.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeSurveyFigures); }
                    catch { }
                }
                if (m_surveyNetworks.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeSurveyNetworks); }
                    catch { }
                }
                if (m_viewFrameGroups.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeViewFrameGroups); }
                    catch { }
                }
                if (m_pointClouds.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xePointClouds); }
                    catch { }
                }

                // These checks are independent of one another, so the order in which they run does
                // not change which containers remain.
                if (m_customProperties.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeCustomProperties); }
                    catch { }
                }
                if (m_xrefs.Count == 0)
                {
                    try { m_xe.RemoveChild(m_xeXrefs); }
                    catch { }
                }
            }
            catch { }
        }

        // properties
        public XmlElement xml
        {
            // Returns the Drawing element itself, not a copy. Whoever appends it sees every later
            // attribute or child change made through this object.
            get { return m_xe; }
        }

        /// <summary>
        /// Writes both the field and the Name attribute, so the getter and the XML agree while this
        /// setter is the only writer. Until it runs, the getter returns an empty string and no Name
        /// attribute exists.
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set
            {
                m_sName = value;
                m_xe.SetAttribute("Name", m_sName);
            }
        }

        /// <summary>
        /// getUnitInfo sets this from the coordinate system code. The getter returns the field,
        /// which stays empty until the setter runs.
        /// </summary>
        public string CoordinateZone
        {
            get { return m_sCoordinateZone; }
            set
            {
                m_sCoordinateZone = value;
                m_xe.SetAttribute("CoordinateZone", m_sCoordinateZone);
            }
        }

        /// <summary>
        /// getUnitInfo assigns this only for the two drawing-unit codes it recognises. For any
        /// other code, the field stays as it was, empty by default, and no attribute is written.
        /// </summary>
        public string DrawingUnits
        {
            get { return m_sDrawingUnits; }
            set
            {
                m_sDrawingUnits = value;
                m_xe.SetAttribute("DrawingUnits", m_sDrawingUnits);
            }
        }

        /// <summary>
        /// Unlike Name, this property and the unit properties below keep no field; the attribute on
        /// the Drawing element is their only store. Reading returns an empty string when the
        /// attribute was never set, for example when getUnitInfo met a code its switch does not
        /// list.
        /// </summary>
        public string AngularUnits
        {
            set { xml.SetAttribute("AngularUnits", value); }
            get
            {
                if (xml.HasAttribute("AngularUnits"))
                    return xml.GetAttribute("AngularUnits");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Kept apart from AngularUnits. getUnitInfo fills this from the ambient angle setting with
        /// lowercase singular labels, while AngularUnits comes from the unit zone settings with
        /// capitalised plural labels.
        /// </summary>
        public string AngleUnit
        {
            set { xml.SetAttribute("AngleUnit", value); }
            get
            {
                if (xml.HasAttribute("AngleUnit"))
                    return xml.GetAttribute("AngleUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Holds the unit name, while DirectionMeasurementType holds the kind of direction.
        /// getUnitInfo takes both from the ambient direction setting.
        /// </summary>
        public string DirectionUnit
        {
            set { xml.SetAttribute("DirectionUnit", value); }
            get
            {
                if (xml.HasAttribute("DirectionUnit"))
                    return xml.GetAttribute("DirectionUnit");
                else
                    return string.Empty;
            }
        }

        public string DirectionMeasurementType
        {
            set { xml.SetAttribute("DirectionMeasurementType", value); }
            get
            {
                if (xml.HasAttribute("DirectionMeasurementType"))
                    return xml.GetAttribute("DirectionMeasurementType");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// One of five length properties filled from the same table of nine codes in getUnitInfo,
        /// so for the same code they receive identical labels.
        /// </summary>
        public string DistanceUnit
        {
            set { xml.SetAttribute("DistanceUnit", value); }
            get
            {
                if (xml.HasAttribute("DistanceUnit"))
                    return xml.GetAttribute("DistanceUnit");
                else
                    return string.Empty;
            }
        }

        public string CoordinateUnit
        {
            set { xml.SetAttribute("CoordinateUnit", value); }
            get
            {
                if (xml.HasAttribute("CoordinateUnit"))
                    return xml.GetAttribute("CoordinateUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Filled from a table of seven area codes in getUnitInfo. An unlisted code leaves it
        /// empty.
        /// </summary>
        public string AreaUnit
        {
            set { xml.SetAttribute("AreaUnit", value); }
            get
            {
                if (xml.HasAttribute("AreaUnit"))
                    return xml.GetAttribute("AreaUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// getUnitInfo writes one of five labels here, from second up to year.
        /// </summary>
        public string TimeUnit
        {
            set { xml.SetAttribute("TimeUnit", value); }
            get
            {
                if (xml.HasAttribute("TimeUnit"))
                    return xml.GetAttribute("TimeUnit");
                else
                    return string.Empty;
            }
        }

        public string DimensionUnit
        {
            set { xml.SetAttribute("DimensionUnit", value); }
            get
            {
                if (xml.HasAttribute("DimensionUnit"))
                    return xml.GetAttribute("DimensionUnit");
                else
                    return string.Empty;
            }
        }

        public string ElevationUnit
        {
            set { xml.SetAttribute("ElevationUnit", value); }
            get
            {
                if (xml.HasAttribute("ElevationUnit"))
                    return xml.GetAttribute("ElevationUnit");
                else
                    return string.Empty;
            }
        }

        public string VolumeUnit
        {
            set { xml.SetAttribute("VolumeUnit", value); }
            get
            {
                if (xml.HasAttribute("VolumeUnit"))
                    return xml.GetAttribute("VolumeUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// The only unit here whose text is the enum member's name, taken from ToString, rather
        /// than a label chosen in a switch. Its wording therefore follows the Civil API's member
        /// names.
        /// </summary>
        public string SpeedUnit
        {
            set { xml.SetAttribute("SpeedUnit", value); }
            get
            {
                if (xml.HasAttribute("SpeedUnit"))
                    return xml.GetAttribute("SpeedUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same three angle codes as AngleUnit and DirectionUnit, and the same lowercase
        /// labels.
        /// </summary>
        public string LatLongUnit
        {
            set { xml.SetAttribute("LatLongUnit", value); }
            get
            {
                if (xml.HasAttribute("LatLongUnit"))
                    return xml.GetAttribute("LatLongUnit");
                else
                    return string.Empty;
            }
        }

        public string StationUnit
        {
            set { xml.SetAttribute("StationUnit", value); }
            get
            {
                if (xml.HasAttribute("StationUnit"))
                    return xml.GetAttribute("StationUnit");
                else
                    return string.Empty;
            }
        }

        public string AccelerationUnit
        {
            set { xml.SetAttribute("AccelerationUnit", value); }
            get
            {
                if (xml.HasAttribute("AccelerationUnit"))
                    return xml.GetAttribute("AccelerationUnit");
                else
                    return string.Empty;
            }
        }

        public string PressureUnit
        {
            set { xml.SetAttribute("PressureUnit", value); }
            get
            {
                if (xml.HasAttribute("PressureUnit"))
                    return xml.GetAttribute("PressureUnit");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// getUnitInfo writes one of two fixed descriptive strings here. Any other code leaves the
        /// attribute unset, and the getter returns empty.
        /// </summary>
        public string ImperialToMetricConversion
        {
            set { xml.SetAttribute("ImperialToMetricConversion", value); }
            get
            {
                if (xml.HasAttribute("ImperialToMetricConversion"))
                    return xml.GetAttribute("ImperialToMetricConversion");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// The getter ignores any earlier set value. It recomputes the total from the four
        /// alignment lists each time and stores the sum in the field; with 2 centerline and 1
        /// offset alignment it returns 3.
        /// </summary>
        public int AlignmentCount
        {
            get
            {
                m_iAlignmentCount = m_clAlignments.Count + m_curbReturnAlignments.Count + m_miscAlignments.Count + m_offsetAlignments.Count;
                return m_iAlignmentCount;
            }
            set
            {
                // The setter stores the value and writes it as the Count attribute of the Drawing
                // element itself. The next get replaces the stored value with the recomputed sum.
                m_iAlignmentCount = value;
                m_xe.SetAttribute("Count", m_iAlignmentCount.ToString());
            }
        }

        /// <summary>
        /// The getter hands out the live list. Adding to that list changes what removeEmptyXmlNodes
        /// sees but not the XML or its Count attribute; changes reach the output only when a list
        /// is assigned through this setter.
        /// </summary>
        public List<DrawingCustomPropertyInfo> CustomProperties
        {
            get { return m_customProperties; }
            set
            {
                // The new list is kept by reference, not copied. Changes the caller makes
                // afterwards also change this field, but not the already-built XML.
                m_customProperties = value;
                XmlElement e = m_xeCustomProperties;
                List<DrawingCustomPropertyInfo> list = m_customProperties;
                // Count is taken from the list at assignment time. An empty list writes Count 0,
                // and its container stays until removeEmptyXmlNodes removes it.
                e.SetAttribute("Count", list.Count.ToString());
                // Removing FirstChild until none remains clears the container without walking
                // ChildNodes. ChildNodes is a live list and would shift under each removal.
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                // Each item's xml node is appended in list order. AppendChild moves a node that
                // already sits elsewhere in the tree, so assigning the same items again does not
                // duplicate them. A null item throws while its xml is read.
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        public List<ExternalReferenceInfo> Xrefs
        {
            get { return m_xrefs; }
            set
            {
                // Assigning null stores null in the field first and then throws
                // NullReferenceException at list.Count. The container and its Count keep their
                // previous contents.
                m_xrefs = value;
                XmlElement e = m_xeXrefs;
                List<ExternalReferenceInfo> list = m_xrefs;
                // Example: assigning two references to a container that holds four old children
                // removes all four, appends two and sets Count to 2.
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Same rebuild as the other list setters. Points is the third container under Drawing, and
        /// removeEmptyXmlNodes drops it when this list is empty.
        /// </summary>
        public List<PointInfo> Points
        {
            get { return m_points; }
            set
            {
                m_points = value;
                XmlElement e = m_xePoints;
                List<PointInfo> list = m_points;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// The field name differs in case from the property, but the container it fills is
        /// PointGroups, the fourth under Drawing.
        /// </summary>
        public List<PointGroupInfo> PointGroups
        {
            get { return m_pointgroups; }
            set
            {
                m_pointgroups = value;
                XmlElement e = m_xePointGroups;
                List<PointGroupInfo> list = m_pointgroups;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// The PointClouds container stays fifth under Drawing regardless of when this setter runs,
        /// since only its children change.
        /// </summary>
        public List<PointCloudInfo> PointClouds
        {
            get { return m_pointClouds; }
            set
            {
                m_pointClouds = value;
                XmlElement e = m_xePointClouds;
                List<PointCloudInfo> list = m_pointClouds;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds the Sites container, which sits after the Alignments group in the output.
        /// </summary>
        public List<SiteInfo> Sites
        {
            get { return m_sites; }
            set
            {
                m_sites = value;
                XmlElement e = m_xeSites;
                List<SiteInfo> list = m_sites;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds the Catchments container. An empty assignment leaves Count 0 until
        /// removeEmptyXmlNodes drops the element.
        /// </summary>
        public List<CatchmentInfo> Catchments
        {
            get { return m_catchments; }
            set
            {
                m_catchments = value;
                XmlElement e = m_xeCatchments;
                List<CatchmentInfo> list = m_catchments;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Writes under the nested CenterlineAlignments container. The Count set here counts only
        /// centerline items, while removeEmptyXmlNodes later writes the combined total on
        /// Alignments.
        /// </summary>
        public List<CenterlineAlignmentInfo> CenterlineAlignments
        {
            get { return m_clAlignments; }
            set
            {
                m_clAlignments = value;
                XmlElement e = m_xeCenterlineAlignments;
                List<CenterlineAlignmentInfo> list = m_clAlignments;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Offset items go into the second sub-container of Alignments. Their number adds into
        /// AlignmentCount and the Alignments Count.
        /// </summary>
        public List<OffsetAlignmentInfo> OffsetAlignments
        {
            get { return m_offsetAlignments; }
            set
            {
                m_offsetAlignments = value;
                XmlElement e = m_xeOffsetAlignments;
                List<OffsetAlignmentInfo> list = m_offsetAlignments;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Curb return items fill the third sub-container of Alignments. Assigning an empty list
        /// does not remove that sub-container; only removeEmptyXmlNodes does.
        /// </summary>
        public List<CurbReturnAlignmentInfo> CurbReturnAlignments
        {
            get { return m_curbReturnAlignments; }
            set
            {
                m_curbReturnAlignments = value;
                XmlElement e = m_xeCurbReturnAlignments;
                List<CurbReturnAlignmentInfo> list = m_curbReturnAlignments;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Miscellaneous items fill the last sub-container of Alignments and count toward the
        /// alignment total like the other three.
        /// </summary>
        public List<MiscellaneousAlignmentInfo> MiscellaneousAlignments
        {
            get { return m_miscAlignments; }
            set
            {
                m_miscAlignments = value;
                XmlElement e = m_xeMiscellaneousAlignments;
                List<MiscellaneousAlignmentInfo> list = m_miscAlignments;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds Corridors with the items' own xml nodes, so later changes to those nodes show
        /// in the output without reassigning.
        /// </summary>
        public List<CorridorInfo> Corridors
        {
            get { return m_corridors; }
            set
            {
                m_corridors = value;
                XmlElement e = m_xeCorridors;
                List<CorridorInfo> list = m_corridors;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds the Intersections container, which sits right after Corridors.
        /// </summary>
        public List<IntersectionInfo> Intersections
        {
            get { return m_intersections; }
            set
            {
                m_intersections = value;
                XmlElement e = m_xeIntersections;
                List<IntersectionInfo> list = m_intersections;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Example: three surfaces assigned over a container with five old children leave exactly
        /// three children and Count 3.
        /// </summary>
        public List<SurfaceInfo> Surfaces
        {
            get { return m_surfaces; }
            set
            {
                m_surfaces = value;
                XmlElement e = m_xeSurfaces;
                List<SurfaceInfo> list = m_surfaces;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds PipeNetworks. Each network's xml node must come from the XmlDocument given to
        /// the constructor, or AppendChild throws and the container is left partly filled.
        /// </summary>
        public List<PipeNetworkInfo> PipeNetworks
        {
            get { return m_pipeNetworks; }
            set
            {
                m_pipeNetworks = value;
                XmlElement e = m_xePipeNetworks;
                List<PipeNetworkInfo> list = m_pipeNetworks;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds Assemblies. Subassemblies are kept in a separate top-level container, not
        /// nested under their assembly.
        /// </summary>
        public List<AssemblyInfo> Assemblies
        {
            get { return m_assemblies; }
            set
            {
                m_assemblies = value;
                XmlElement e = m_xeAssemblies;
                List<AssemblyInfo> list = m_assemblies;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds the Subassemblies container, which follows Assemblies in the output.
        /// </summary>
        public List<SubassemblyInfo> Subassemblies
        {
            get { return m_subassemblies; }
            set
            {
                m_subassemblies = value;
                XmlElement e = m_xeSubassemblies;
                List<SubassemblyInfo> list = m_subassemblies;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds SurveyFigures, which appears after SurveyNetworks in the output because of the
        /// constructor's append order.
        /// </summary>
        public List<SurveyFigureInfo> SurveyFigures
        {
            get { return m_surveyFigures; }
            set
            {
                m_surveyFigures = value;
                XmlElement e = m_xeSurveyFigures;
                List<SurveyFigureInfo> list = m_surveyFigures;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds SurveyNetworks. It is independent of SurveyFigures, so each can be empty and
        /// removed on its own.
        /// </summary>
        public List<SurveyNetworkInfo> SurveyNetworks
        {
            get { return m_surveyNetworks; }
            set
            {
                m_surveyNetworks = value;
                XmlElement e = m_xeSurveyNetworks;
                List<SurveyNetworkInfo> list = m_surveyNetworks;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        /// <summary>
        /// Rebuilds ViewFrameGroups, the last container under Drawing.
        /// </summary>
        public List<ViewFrameGroupInfo> ViewFrameGroups
        {
            get { return m_viewFrameGroups; }
            set
            {
                m_viewFrameGroups = value;
                XmlElement e = m_xeViewFrameGroups;
                List<ViewFrameGroupInfo> list = m_viewFrameGroups;
                e.SetAttribute("Count", list.Count.ToString());
                XmlNode next = e.FirstChild;
                while (next != null)
                {
                    e.RemoveChild(next);
                    next = e.FirstChild;
                }
                for (int i = 0; i < list.Count; i++)
                    e.AppendChild(list[i].xml);
            }
        }

        // method to compile drawing units
        public void getUnitInfo()
        {
            // Reads whichever Civil document is active at the time of the call, not one passed in,
            // so the attributes describe that document.
            m_cvDoc = CivilApplication.ActiveDocument;

            // All reads and writes share one try. An exception ends the method, leaving earlier
            // attributes set and later ones untouched. CoordinateZone and SpeedUnit are written
            // during the reads, so they can be set even when a later read fails.
            try
            {
                // collect project info
                this.CoordinateZone = m_cvDoc.Settings.DrawingSettings.UnitZoneSettings.CoordinateSystemCode;
                // Each setting is an enum. Casting it to int lets the switches below match fixed
                // numeric codes. A code no case lists leaves its attribute unset, or at its
                // earlier value if this method ran before.
                int drawingUnits = (int)m_cvDoc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
                int angularUnits = (int)m_cvDoc.Settings.DrawingSettings.UnitZoneSettings.AngularUnits;
                int imperialToMetricConversion = (int)m_cvDoc.Settings.DrawingSettings.UnitZoneSettings.ImperialToMetricConversion;
                int angleUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value;
                int distanceUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Distance.Unit.Value;
                int areaUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Area.Unit.Value;
                int coordinateUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Coordinate.Unit.Value;
                int timeUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Time.Unit.Value;
                int dimensionUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Dimension.Unit.Value;
                int elevationUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Elevation.Unit.Value;
                int volumeUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Volume.Unit.Value;
                int speedUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Speed.Unit.Value;
                // Written immediately from the enum's name, unlike the other units, which wait for
                // the switches after every read has succeeded.
                this.SpeedUnit = m_cvDoc.Settings.DrawingSettings.AmbientSettings.Speed.Unit.Value.ToString();
                int latlongUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.LatLong.Unit.Value;
                int stationUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Station.Unit.Value;
                int accelerationUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Acceleration.Unit.Value;
                int pressureUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Pressure.Unit.Value;
                int directionUnit = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value;
                int directionMeasurementType = (int)m_cvDoc.Settings.DrawingSettings.AmbientSettings.Direction.MeasurementType.Value;

                // Three codes are recognised, each writing a label for a kind of direction. Any
                // other code leaves DirectionMeasurementType as it was.
                switch (directionMeasurementType)
                {
                    case 2785:
                        {
                            this.DirectionMeasurementType = "Bearings";
                            break;
                        }
                    case 2786:
                        {
                            this.DirectionMeasurementType = "North Azimuth";
                            break;
                        }
                    case 2787:
                        {
                            this.DirectionMeasurementType = "Sourth Azimuth";
                            break;
                        }
                }

                // The Direction, LatLong, Angle and AngularUnits switches all use the codes 178,
                // 179 and 180, which they map to radian, degree and grad; AngularUnits alone
                // writes capitalised plural labels.
                switch (directionUnit)
                {
                    case 179:
                        {
                            this.DirectionUnit = "degree";
                            break;
                        }
                    case 180:
                        {
                            this.DirectionUnit = "grad";
                            break;
                        }
                    case 178:
                        {
                            this.DirectionUnit = "radian";
                            break;
                        }
                }

                // Five pressure codes are recognised. For example, 242 writes psi and 13 writes
                // pascals; any other code leaves PressureUnit empty.
                switch (pressureUnit)
                {
                    case 240:
                        {
                            this.PressureUnit = "kilopascal";
                            break;
                        }
                    case 241:
                        {
                            this.PressureUnit = "megapascal";
                            break;
                        }
                    case 13:
                        {
                            this.PressureUnit = "pascals";
                            break;
                        }
                    case 242:
                        {
                            this.PressureUnit = "psi";
                            break;
                        }
                    case 261:
                        {
                            this.PressureUnit = "bar";
                            break;
                        }
                }

                // Only two codes are recognised, giving a metric or a foot-based label. Any other
                // code leaves AccelerationUnit empty.
                switch (accelerationUnit)
                {
                    case 202:
                        {
                            this.AccelerationUnit = "meter/sec.^2";
                            break;
                        }
                    case 203:
                        {
                            this.AccelerationUnit = "foot/sec.^2";
                            break;
                        }
                }

                // The station, elevation, dimension, coordinate and distance switches share one
                // table of nine length codes, for example 2 for meter and 30 for foot. Keeping the
                // five tables identical keeps the five attributes comparable.
                switch (stationUnit)
                {
                    case 24:
                        {
                            this.StationUnit = "centimeter";
                            break;
                        }
                    case 23:
                        {
                            this.StationUnit = "decimeter";
                            break;
                        }
                    case 30:
                        {
                            this.StationUnit = "foot";
                            break;
                        }
                    case 31:
                        {
                            this.StationUnit = "inch";
                            break;
                        }
                    case 20:
                        {
                            this.StationUnit = "kilometer";
                            break;
                        }
                    case 2:
                        {
                            this.StationUnit = "meter";
                            break;
                        }
                    case 44:
                        {
                            this.StationUnit = "mile";
                            break;
                        }
                    case 25:
                        {
                            this.StationUnit = "millimeter";
                            break;
                        }
                    case 33:
                        {
                            this.StationUnit = "yard";
                            break;
                        }
                }

                // Same three angle codes as DirectionUnit, so a drawing using grads for both
                // writes grad to both attributes.
                switch (latlongUnit)
                {
                    case 179:
                        {
                            this.LatLongUnit = "degree";
                            break;
                        }
                    case 180:
                        {
                            this.LatLongUnit = "grad";
                            break;
                        }
                    case 178:
                        {
                            this.LatLongUnit = "radian";
                            break;
                        }
                }

                // Only three codes are matched. For example, 96 writes cubic meter and 153 writes
                // cubic yard.
                switch (volumeUnit)
                {
                    case 130:
                        {
                            this.VolumeUnit = "cubic foot";
                            break;
                        }
                    case 96:
                        {
                            this.VolumeUnit = "cubic meter";
                            break;
                        }
                    case 153:
                        {
                            this.VolumeUnit = "cubic yard";
                            break;
                        }
                }

                // Same length table as StationUnit. For example, code 25 writes millimeter.
                switch (elevationUnit)
                {
                    case 24:
                        {
                            this.ElevationUnit = "centimeter";
                            break;
                        }
                    case 23:
                        {
                            this.ElevationUnit = "decimeter";
                            break;
                        }
                    case 30:
                        {
                            this.ElevationUnit = "foot";
                            break;
                        }
                    case 31:
                        {
                            this.ElevationUnit = "inch";
                            break;
                        }
                    case 20:
                        {
                            this.ElevationUnit = "kilometer";
                            break;
                        }
                    case 2:
                        {
                            this.ElevationUnit = "meter";
                            break;
                        }
                    case 44:
                        {
                            this.ElevationUnit = "mile";
                            break;
                        }
                    case 25:
                        {
                            this.ElevationUnit = "millimeter";
                            break;
                        }
                    case 33:
                        {
                            this.ElevationUnit = "yard";
                            break;
                        }
                }

                // Same length table again. For example, code 44 writes mile and 33 writes yard.
                switch (dimensionUnit)
                {
                    case 24:
                        {
                            this.DimensionUnit = "centimeter";
                            break;
                        }
                    case 23:
                        {
                            this.DimensionUnit = "decimeter";
                            break;
                        }
                    case 30:
                        {
                            this.DimensionUnit = "foot";
                            break;
                        }
                    case 31:
                        {
                            this.DimensionUnit = "inch";
                            break;
                        }
                    case 20:
                        {
                            this.DimensionUnit = "kilometer";
                            break;
                        }
                    case 2:
                        {
                            this.DimensionUnit = "meter";
                            break;
                        }
                    case 44:
                        {
                            this.DimensionUnit = "mile";
                            break;
                        }
                    case 25:
                        {
                            this.DimensionUnit = "millimeter";
                            break;
                        }
                    case 33:
                        {
                            this.DimensionUnit = "yard";
                            break;
                        }
                }

                // Codes 300 to 304 run second, minute, hour, day, year in that order.
                switch (timeUnit)
                {
                    case 303:
                        {
                            this.TimeUnit = "day";
                            break;
                        }
                    case 302:
                        {
                            this.TimeUnit = "hour";
                            break;
                        }
                    case 301:
                        {
                            this.TimeUnit = "minute";
                            break;
                        }
                    case 300:
                        {
                            this.TimeUnit = "second";
                            break;
                        }
                    case 304:
                        {
                            this.TimeUnit = "year";
                            break;
                        }
                }

                // Same nine length codes. For example, 20 writes kilometer and 31 writes inch.
                switch (coordinateUnit)
                {
                    case 24:
                        {
                            this.CoordinateUnit = "centimeter";
                            break;
                        }
                    case 23:
                        {
                            this.CoordinateUnit = "decimeter";
                            break;
                        }
                    case 30:
                        {
                            this.CoordinateUnit = "foot";
                            break;
                        }
                    case 31:
                        {
                            this.CoordinateUnit = "inch";
                            break;
                        }
                    case 20:
                        {
                            this.CoordinateUnit = "kilometer";
                            break;
                        }
                    case 2:
                        {
                            this.CoordinateUnit = "meter";
                            break;
                        }
                    case 44:
                        {
                            this.CoordinateUnit = "mile";
                            break;
                        }
                    case 25:
                        {
                            this.CoordinateUnit = "millimeter";
                            break;
                        }
                    case 33:
                        {
                            this.CoordinateUnit = "yard";
                            break;
                        }
                }

                // Seven codes are matched. For example, 61 writes hectare, 57 writes acre and 55
                // writes square meter.
                switch (areaUnit)
                {
                    case 57:
                        {
                            this.AreaUnit = "acre";
                            break;
                        }
                    case 61:
                        {
                            this.AreaUnit = "hectare";
                            break;
                        }
                    case 56:
                        {
                            this.AreaUnit = "square foot";
                            break;
                        }
                    case 75:
                        {
                            this.AreaUnit = "square kilometer";
                            break;
                        }
                    case 55:
                        {
                            this.AreaUnit = "square meter";
                            break;
                        }
                    case 83:
                        {
                            this.AreaUnit = "square mile";
                            break;
                        }
                    case 93:
                        {
                            this.AreaUnit = "square yard";
                            break;
                        }
                }

                // Example: a distance code of 30 writes DistanceUnit foot, 25 writes millimeter,
                // and an unlisted code writes nothing.
                switch (distanceUnit)
                {
                    case 24:
                        {
                            this.DistanceUnit = "centimeter";
                            break;
                        }
                    case 23:
                        {
                            this.DistanceUnit = "decimeter";
                            break;
                        }
                    case 30:
                        {
                            this.DistanceUnit = "foot";
                            break;
                        }
                    case 31:
                        {
                            this.DistanceUnit = "inch";
                            break;
                        }
                    case 20:
                        {
                            this.DistanceUnit = "kilometer";
                            break;
                        }
                    case 2:
                        {
                            this.DistanceUnit = "meter";
                            break;
                        }
                    case 44:
                        {
                            this.DistanceUnit = "mile";
                            break;
                        }
                    case 25:
                        {
                            this.DistanceUnit = "millimeter";
                            break;
                        }
                    case 33:
                        {
                            this.DistanceUnit = "yard";
                            break;
                        }
                }

                // The ambient angle uses the same three codes and lowercase labels as direction
                // and latitude/longitude.
                switch (angleUnit)
                {
                    case 179:
                        {
                            this.AngleUnit = "degree";
                            break;
                        }
                    case 180:
                        {
                            this.AngleUnit = "grad";
                            break;
                        }
                    case 178:
                        {
                            this.AngleUnit = "radian";
                            break;
                        }
                }

                // Only two codes are matched, each writing a fixed descriptive string. Any other
                // value leaves the attribute absent.
                switch (imperialToMetricConversion)
                {
                    case 536870912:
                        {
                            this.ImperialToMetricConversion = "International Foot (1 Foot = 0.3048 Meters)";
                            break;
                        }
                    case 1073741824:
                        {
                            this.ImperialToMetricConversion = "US Survey Fot (39.37 Inches per Meter)";
                            break;
                        }
                }

                // Only codes 2 and 30 are recognised here, the same codes the length switches use
                // for meter and foot. Any other drawing unit leaves DrawingUnits and its field
                // unchanged.
                switch (drawingUnits)
                {
                    case 2:
                        {
                            this.DrawingUnits = "Meter";
                            break;
                        }
                    case 30:
                        {
                            this.DrawingUnits = "Feet";
                            break;
                        }
                }

                // Same three angle codes, but written as Degrees, Grads and Radians.
                switch (angularUnits)
                {
                    case 179:
                        {
                            this.AngularUnits = "Degrees";
                            break;
                        }
                    case 180:
                        {
                            this.AngularUnits = "Grads";
                            break;
                        }
                    case 178:
                        {
                            this.AngularUnits = "Radians";
                            break;
                        }
                }
            }
            catch (System.Exception e)
            {
                // The full exception text, stack trace included, goes to a modal message box, and
                // nothing is rethrown. Callers can tell the read failed only by the attributes
                // that are missing.
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }

        }
    }
}
