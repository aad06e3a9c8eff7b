// Stand-in of the civil COGO point collection of a drawing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>The drawing's COGO points (model space's CogoPoint entities); Add numbers a new point after the highest number.</summary>
    public partial class CogoPointCollection : IEnumerable<ObjectId>
    {
        private readonly Database database;
        internal CogoPointCollection(Database db) { database = db; }
        private IEnumerable<CogoPoint> Points => database.ObjectsOf<CogoPoint>();
        public int Count => Points.Count();
        public ObjectId Add(Point3d location, bool useNextPointNumSetting) => Add(location, "", useNextPointNumSetting);
        public ObjectId Add(Point3d location, string description, bool useNextPointNumSetting)
        {
            var point = new CogoPoint { Location = location, RawDescription = description, PointNumber = Points.Select(p => p.PointNumber).DefaultIfEmpty(0u).Max() + 1 };
            return ((BlockTableRecord)database.CurrentSpaceId.Object).AppendEntity(point);
        }
        public IEnumerator<ObjectId> GetEnumerator() => Points.Select(p => p.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
