// Stand-in of the civil CogoPoint object.
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>A COGO point of the drawing: <c>&lt;CogoPoint Handle="30" PointNumber="1" PointName="CP1" Location="1000,2000,10" /&gt;</c>.</summary>
    public partial class CogoPoint : Entity
    {
        public bool IsSurveyPoint { get; internal set; }
        public uint PointNumber { get; set; }
        public string PointName { get; set; }
        public Point3d Location { get; set; }
        [XmlIgnore] public double Easting { get => Location.X; set => Location = new Point3d(value, Location.Y, Location.Z); }
        [XmlIgnore] public double Northing { get => Location.Y; set => Location = new Point3d(Location.X, value, Location.Z); }
        [XmlIgnore] public double Elevation { get => Location.Z; set => Location = new Point3d(Location.X, Location.Y, value); }
    }
}
