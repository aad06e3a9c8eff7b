// Stand-in of the civil Alignment object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>
    /// A horizontal alignment made of tangents through its vertices, stationed from StartingStation;
    /// offsets are positive to the right of the direction of travel. In the drawing file:
    /// <c>&lt;Alignment Handle="40" Name="A" StartingStation="0"&gt;&lt;Vertex At="0,0" /&gt;&lt;Vertex At="100,0" /&gt;&lt;/Alignment&gt;</c>.
    /// </summary>
    public partial class Alignment : Entity
    {
        public AlignmentType AlignmentType { get; internal set; }
        public SuperelevationType SuperelevationType { get; internal set; }
        private readonly List<Point2d> vertices = new List<Point2d>();

        public double StartingStation { get; set; }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            foreach (var v in e.Elements("Vertex"))
                vertices.Add((Point2d)DrawingFile.Parse(typeof(Point2d), (string)v.Attribute("At"), resolve));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var v in vertices) e.Add(new XElement("Vertex", new XAttribute("At", DrawingFile.Format(v))));
        }

        /// <summary>
        /// The station and offset of a point: its foot on the nearest tangent, or the vertex of a bend
        /// where the point lies in the wedge outside it. A point with no foot on the alignment (before
        /// its start, past its end) is not on it.
        /// </summary>
        public void StationOffset(double easting, double northing, ref double station, ref double offset)
        {
            var p = new Point2d(easting, northing);
            double best = double.MaxValue, start = StartingStation, pastPrevious = -1;
            bool found = false;
            for (int i = 0; i + 1 < vertices.Count; i++)
            {
                Vector2d dir = vertices[i + 1] - vertices[i];
                double len = dir.Length, t = (p - vertices[i]).DotProduct(dir) / len;
                double along = t >= 0 && t <= len ? t : t < 0 && pastPrevious > 0 ? 0 : double.NaN;
                pastPrevious = t - len;
                if (!double.IsNaN(along))
                {
                    var foot = vertices[i] + dir / len * along;
                    var d = foot.GetDistanceTo(p);
                    if (d < best)
                    {
                        best = d; found = true;
                        station = start + along;
                        var side = dir.X * (p.Y - foot.Y) - dir.Y * (p.X - foot.X);
                        offset = side > 0 ? -d : d;
                    }
                }
                start += len;
            }
            if (!found) throw new PointNotOnEntityException("The point is not within the alignment's station range.");
        }

        /// <summary>The point at a station and an offset (right positive).</summary>
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            double start = StartingStation;
            for (int i = 0; i + 1 < vertices.Count; i++)
            {
                Vector2d dir = vertices[i + 1] - vertices[i];
                double len = dir.Length;
                if (station >= start - 1e-9 && station <= start + len + 1e-9)
                {
                    var unit = dir / len;
                    var p = vertices[i] + unit * (station - start) + new Vector2d(unit.Y, -unit.X) * offset;
                    easting = p.X; northing = p.Y;
                    return;
                }
                start += len;
            }
            throw new PointNotOnEntityException("The station " + station.ToString(CultureInfo.InvariantCulture) + " is not on the alignment.");
        }

        /// <summary>The station as text ("1+234.56"); the stand-in's alignments have no station equations.</summary>
        public string GetStationStringWithEquations(double station)
        {
            var text = Math.Abs(station).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7, '0');
            return (station < 0 ? "-" : "") + text.Substring(0, text.Length - 6) + "+" + text.Substring(text.Length - 6);
        }

        /// <summary>The superelevation cross slope at a station: the stand-in's alignments hold no superelevation.</summary>
        public double GetCrossSlopeAtStation(double station, SuperelevationCrossSegmentType segment, bool interpolate)
        {
            throw new Exception(ErrorStatus.NotApplicable, "The alignment has no superelevation.");
        }
    }
}
