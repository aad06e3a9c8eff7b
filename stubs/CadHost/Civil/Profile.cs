// Stand-in of the civil Profile object.
// Its elevations are the drawing file's points of vertical intersection (station, elevation) joined by
// straight grades (the stand-in has no vertical curves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Profile : Entity
    {
        /// <summary>The points of vertical intersection: X the station, Y the elevation, in station order.</summary>
        internal readonly List<Point2d> PVIs = new List<Point2d>();

        [XmlIgnore] public double StartingStation => PVIs.Count == 0 ? 0 : PVIs[0].X;
        [XmlIgnore] public double EndingStation => PVIs.Count == 0 ? 0 : PVIs[PVIs.Count - 1].X;

        public double ElevationAt(double station)
        {
            if (PVIs.Count == 0 || station < StartingStation - 1e-8 || station > EndingStation + 1e-8)
                throw new Exception(ErrorStatus.InvalidInput, "The station is outside the profile.");
            for (int i = 1; i < PVIs.Count; i++)
                if (station <= PVIs[i].X || i == PVIs.Count - 1)
                {
                    var a = PVIs[i - 1];
                    var b = PVIs[i];
                    return b.X == a.X ? b.Y : a.Y + (b.Y - a.Y) * (station - a.X) / (b.X - a.X);
                }
            return PVIs[0].Y;
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            PVIs.Clear();
            foreach (var p in e.Elements("PVI"))
                PVIs.Add(new Point2d((double)p.Attribute("Station"), (double)p.Attribute("Elevation")));
            PVIs.Sort((a, b) => a.X.CompareTo(b.X));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var p in PVIs)
                e.Add(new XElement("PVI", new XAttribute("Station", DrawingFile.Format(p.X)), new XAttribute("Elevation", DrawingFile.Format(p.Y))));
        }
        public ProfileType ProfileType { get; internal set; }
    }
}
