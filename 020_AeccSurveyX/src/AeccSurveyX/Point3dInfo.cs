using System;
using Autodesk.AutoCAD.Geometry;

namespace AeccSurveyX
{
    /// <summary>
    /// Holds a survey point together with the line or arc it belongs to.
    /// </summary>
    public class Point3dInfo
    {
        private PointType m_iPointType;
        private Autodesk.AutoCAD.Geometry.Point3d m_p3d;    //! the survey point
        /// <summary>
        /// The arc and line start as new instances, so the properties do not return null unless
        /// null is set.
        /// </summary>
        private CircularArc2d m_arc = new CircularArc2d();  //! an arc this point represents
        private LineSegment2d m_line = new LineSegment2d(); //! a line this point represents

        public Point3dInfo() { }

        //!! Used to create a survey point for a line
        public Point3dInfo(Autodesk.AutoCAD.Geometry.Point3d p3d, PointType type, LineSegment2d line)
        {
            m_p3d = p3d;
            m_iPointType = type;
            m_line = line;
        }
        //!! Used to create a survey point for an arc
        public Point3dInfo(Autodesk.AutoCAD.Geometry.Point3d p3d, PointType type, CircularArc2d arc)
        {
            m_p3d = p3d;
            m_iPointType = type;
            m_arc = arc;
        }

        public PointType Type { get { return m_iPointType; } set { m_iPointType = value; } }
        public Autodesk.AutoCAD.Geometry.Point3d Point { get { return m_p3d; } set { m_p3d = value; } }
        public CircularArc2d Arc { get { return m_arc; } set { m_arc = value; } }
        public LineSegment2d Line { get { return m_line; } set { m_line = value; } }
    }
}
