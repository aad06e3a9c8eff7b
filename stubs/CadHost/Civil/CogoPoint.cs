// Stand-in of the civil CogoPoint object.
using System.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>A COGO point of the drawing: <c>&lt;CogoPoint Handle="30" PointNumber="1" PointName="CP1" Location="1000,2000,10" /&gt;</c>.</summary>
    public partial class CogoPoint : Entity
    {
        public bool IsSurveyPoint { get; internal set; }
        public uint PointNumber { get; set; }
        public string PointName { get; set; }
        public string RawDescription { get; set; }
        public Point3d Location { get; set; }
        [XmlIgnore] public double Easting { get => Location.X; set => Location = new Point3d(value, Location.Y, Location.Z); }
        [XmlIgnore] public double Northing { get => Location.Y; set => Location = new Point3d(Location.X, value, Location.Z); }
        [XmlIgnore] public double Elevation { get => Location.Z; set => Location = new Point3d(Location.X, Location.Y, value); }
    }

    public partial class CogoPoint
    {
        public ObjectId StyleId { get; set; }
        public ObjectId LabelStyleId { get; set; }
        [XmlIgnore] public override Extents3d GeometricExtents => new Extents3d(Location, Location);

        /// <summary>Gives the point another number. When another point holds it, that point moves to the next free
        /// number, or (by default) this point takes the next free number instead.</summary>
        public void Renumber(uint newPointNumber, PointNumberResolveType resolveType)
        {
            var holder = Database.ObjectsOf<CogoPoint>().FirstOrDefault(p => p != this && p.PointNumber == newPointNumber);
            if (holder != null && resolveType == PointNumberResolveType.ResolveByMovingExisting)
                holder.PointNumber = CogoPointCollection.NextFreeNumber(Database, newPointNumber);
            else if (holder != null)
                newPointNumber = CogoPointCollection.NextFreeNumber(Database, newPointNumber);
            PointNumber = newPointNumber;
        }

        /// <summary>Asks for the point to be redrawn: the stand-in has no screen.</summary>
        public void RecordGraphicsModified(bool setModified) { }

        /// <summary>Matches the description against the drawing's description keys: the stand-in's drawings have none.</summary>
        public void ApplyDescriptionKeys() { }
    }
}
