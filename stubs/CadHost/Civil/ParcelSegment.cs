// Stand-in of the civil parcel segment: a boundary piece of a site's parcels, its vertices with the
// bulge of the element that starts at each (<Vertex Point="x,y" Bulge="b" /> children, as a
// polyline's), and the number of segment labels drawn on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParcelSegment : Entity
    {
        /// <summary>The number of labels on the segment.</summary>
        public int Labels { get; set; }
        internal List<(Point2d point, double bulge)> Vertices { get; } = new List<(Point2d, double)>();

        /// <summary>The length of the element from vertex i to vertex i + 1 (an arc's when it bulges).</summary>
        internal double ElementLength(int i)
        {
            double chord = Vertices[i].point.GetDistanceTo(Vertices[i + 1].point), bulge = Vertices[i].bulge;
            if (bulge == 0) return chord;
            double angle = 4 * Math.Atan(Math.Abs(bulge));
            return angle * chord / (2 * Math.Sin(angle / 2));
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            foreach (var v in e.Elements("Vertex"))
                Vertices.Add(((Point2d)DrawingFile.Parse(typeof(Point2d), (string)v.Attribute("Point"), resolve),
                    double.Parse((string)v.Attribute("Bulge") ?? "0", CultureInfo.InvariantCulture)));
        }

        internal override void WriteChildren(XElement e) =>
            e.Add(Vertices.Select(v => new XElement("Vertex", new XAttribute("Point", DrawingFile.Format(v.point)), new XAttribute("Bulge", DrawingFile.Format(v.bulge)))));
    }
}
