// Stand-in of a link that a civil subassembly calculated at a station: its codes and its points.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedLink
    {
        private string[] codes;
        private List<CalculatedPoint> points;

        private CalculatedLink() { }

        public ReadOnlyCollection<string> CorridorCodes => Array.AsReadOnly(codes);
        public CalculatedPointCollection CalculatedPoints => new CalculatedPointCollection(points);

        internal static CalculatedLink Read(IList<CalculatedPoint> subassemblyPoints, XElement e) => new CalculatedLink
        {
            codes = CalculatedPoint.Codes(e),
            points = ((string)e.Attribute("Points") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(i => subassemblyPoints[int.Parse(i)]).ToList(),
        };

        internal XElement Write(IList<CalculatedPoint> subassemblyPoints) => new XElement("Link", new XAttribute("Codes", string.Join(",", codes)),
            new XAttribute("Points", string.Join(" ", points.Select(subassemblyPoints.IndexOf))));
    }
}
