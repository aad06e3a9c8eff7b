// Stand-in of the CAD host's Polyline entity.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline : Curve
    {
    }

    /// <summary>A lightweight polyline: its vertices, each with the bulge of the segment that starts at it.</summary>
    public partial class Polyline
    {
        private readonly List<(Point2d point, double bulge)> vertices = new List<(Point2d, double)>();
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, (pt, bulge));

        /// <summary>The area enclosed, the polyline taken as closed: the polygon's plus or minus the circular segment of each bulged side.</summary>
        [XmlIgnore]
        public double Area
        {
            get
            {
                double twice = 0, segments = 0;
                for (int i = 0; i < vertices.Count; i++)
                {
                    var (a, bulge) = vertices[i];
                    var b = vertices[(i + 1) % vertices.Count].point;
                    twice += a.X * b.Y - b.X * a.Y;
                    if (bulge == 0 || i == vertices.Count - 1) continue;
                    double angle = 4 * Math.Atan(Math.Abs(bulge)), radius = a.GetDistanceTo(b) / (2 * Math.Sin(angle / 2));
                    segments += Math.Sign(bulge) * radius * radius / 2 * (angle - Math.Sin(angle));
                }
                return Math.Abs(twice / 2 + segments);
            }
        }
    }
}
