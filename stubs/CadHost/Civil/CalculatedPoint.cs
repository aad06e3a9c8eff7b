// Stand-in of a point that a civil subassembly calculated at a station: its codes and where it is.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedPoint
    {
        private string[] codes;
        private double station, offset, elevation;
        private Point2d origin;

        private CalculatedPoint() { }

        public ReadOnlyCollection<string> CorridorCodes => Array.AsReadOnly(codes);
        /// <summary>Station, offset and elevation from the baseline (the elevation relative to the baseline's profile).</summary>
        public Point3d StationOffsetElevationToBaseline => new Point3d(station, offset, elevation);
        /// <summary>Station, offset and elevation from the subassembly's origin.</summary>
        public Point3d StationOffsetElevationToSubassembly => new Point3d(station, offset - origin.X, elevation - origin.Y);

        internal static string[] Codes(XElement e) =>
            ((string)e.Attribute("Codes") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToArray();

        internal static CalculatedPoint Read(double station, Point2d origin, XElement e) => new CalculatedPoint
        {
            codes = Codes(e), station = station, origin = origin,
            offset = (double?)e.Attribute("Offset") ?? 0, elevation = (double?)e.Attribute("Elevation") ?? 0,
        };

        internal XElement Write() => new XElement("Point", new XAttribute("Codes", string.Join(",", codes)),
            new XAttribute("Offset", Autodesk.AutoCAD.DatabaseServices.DrawingFile.Format(offset)),
            new XAttribute("Elevation", Autodesk.AutoCAD.DatabaseServices.DrawingFile.Format(elevation)));
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CalculatedPoint
    {
        /// <summary>The baseline of the subassembly that calculated the point.</summary>
        internal Baseline Baseline { get; set; }

        /// <summary>Where the point is in the drawing.</summary>
        public Point3d XYZ => Baseline.StationOffsetElevationToXYZ(StationOffsetElevationToBaseline);
    }
}
