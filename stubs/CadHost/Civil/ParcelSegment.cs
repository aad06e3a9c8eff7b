// Stand-in of the civil parcel segment: a boundary piece of a site's parcels, its vertices with the
// bulge of the element that starts at each (<Vertex Point="x,y" Bulge="b" /> children, as a
// polyline's), and the number of segment labels drawn on it.
using System;
using System.Collections.Generic;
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

        /// <summary>The length of the segment's elements (arcs where they bulge).</summary>
        internal double PlanLength => new PlanPath(Vertices.Select(v => new Point3d(v.point.X, v.point.Y, 0)), Vertices.Select(v => v.bulge), false).Length;

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve) => Vertices.AddRange(DrawingFile.ReadVertices(e, resolve));

        internal override void WriteChildren(XElement e) => e.Add(DrawingFile.WriteVertices(Vertices));
    }
}
