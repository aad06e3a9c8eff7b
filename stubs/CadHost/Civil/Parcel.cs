// Stand-in of the civil Parcel object: a parcel of a site (its Owner), bounded by a loop of the
// site's parcel segments (Loop: their handles in order), with its style, area label style and the
// values of its user-defined properties (<UDP Name=".." Value=".." /> children).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Parcel : Entity
    {
        public int Number { get; set; }
        public string Style { get; set; } = "";
        public string AreaLabelStyle { get; set; } = "";
        /// <summary>The handles of the boundary's segments, in order, separated by spaces.</summary>
        public string Loop { get; set; } = "";
        internal Dictionary<string, string> UserDefinedValues { get; } = new Dictionary<string, string>();

        internal IEnumerable<ParcelSegment> LoopSegments =>
            Loop.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => Database.GetObjectId(false, new Handle(long.Parse(h, NumberStyles.HexNumber)), 0).Object as ParcelSegment)
                .Where(s => s != null);

        /// <summary>The boundary's length: the lengths of its segments' elements.</summary>
        internal double Perimeter => LoopSegments.Sum(s => s.PlanLength);

        /// <summary>The area inside the boundary: its segments chained end to start (a segment turned round where it runs the other way).</summary>
        internal double Area
        {
            get
            {
                var outline = new Polyline();
                Point2d? end = null;
                foreach (var s in LoopSegments)
                {
                    var v = s.Vertices;
                    if (v.Count < 2) continue;
                    var chain = end.HasValue && v[v.Count - 1].point.IsEqualTo(end.Value) && !v[0].point.IsEqualTo(end.Value)
                        ? Enumerable.Range(0, v.Count).Reverse().Select(i => (v[i].point, i > 0 ? -v[i - 1].bulge : 0)).ToList()
                        : v.ToList();
                    foreach (var (point, bulge) in chain.Take(chain.Count - 1)) outline.AddVertexAt(outline.NumberOfVertices, point, bulge, 0, 0);
                    end = chain[chain.Count - 1].point;
                }
                if (end.HasValue) outline.AddVertexAt(outline.NumberOfVertices, end.Value, 0, 0, 0);
                return outline.Area;
            }
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            foreach (var u in e.Elements("UDP")) UserDefinedValues[(string)u.Attribute("Name")] = (string)u.Attribute("Value") ?? "";
        }

        internal override void WriteChildren(XElement e) =>
            e.Add(UserDefinedValues.Select(u => new XElement("UDP", new XAttribute("Name", u.Key), new XAttribute("Value", u.Value))));
    }
}
