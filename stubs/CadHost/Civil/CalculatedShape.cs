// Stand-in of a shape that a civil subassembly calculated at a station: its codes, the links around it
// and its area.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedShape
    {
        private string[] codes;
        private List<CalculatedLink> links;

        private CalculatedShape() { }

        public ReadOnlyCollection<string> CorridorCodes => Array.AsReadOnly(codes);
        public CalculatedLinkCollection CalculatedLinks => new CalculatedLinkCollection(links);

        /// <summary>The area that its links enclose, joined end to end, in the offset-elevation plane.</summary>
        public double Area
        {
            get
            {
                if (links.Count == 0) return 0;
                var outline = new List<CalculatedPoint>(links[0].CalculatedPoints);
                var rest = links.Skip(1).ToList();
                while (rest.Count > 0)
                {
                    var last = outline[outline.Count - 1];
                    var next = rest.FirstOrDefault(l => l.CalculatedPoints.Contains(last));
                    if (next == null) break;
                    rest.Remove(next);
                    var pts = next.CalculatedPoints.ToList();
                    if (pts[0] != last) pts.Reverse();
                    outline.AddRange(pts.Skip(1));
                }
                double twice = 0;
                for (int i = 0; i < outline.Count; i++)
                {
                    var a = outline[i].StationOffsetElevationToBaseline;
                    var b = outline[(i + 1) % outline.Count].StationOffsetElevationToBaseline;
                    twice += a.Y * b.Z - b.Y * a.Z;
                }
                return Math.Abs(twice) / 2;
            }
        }

        internal static CalculatedShape Read(IList<CalculatedLink> subassemblyLinks, XElement e) => new CalculatedShape
        {
            codes = CalculatedPoint.Codes(e),
            links = ((string)e.Attribute("Links") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(i => subassemblyLinks[int.Parse(i)]).ToList(),
        };

        internal XElement Write(IList<CalculatedLink> subassemblyLinks) => new XElement("Shape", new XAttribute("Codes", string.Join(",", codes)),
            new XAttribute("Links", string.Join(" ", links.Select(subassemblyLinks.IndexOf))));
    }
}
