// Stand-in of the civil COGO point collection of a drawing: the drawing's CogoPoint objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CogoPointCollection : IEnumerable<ObjectId>
    {
        private readonly Database database;
        internal CogoPointCollection(Database db) { database = db; }

        private IEnumerable<CogoPoint> Points => database.ObjectsOf<CogoPoint>();

        public bool Contains(uint pointNumber) => Points.Any(p => p.PointNumber == pointNumber);

        /// <summary>The id of the point with that number; the host's error when there is none.</summary>
        public ObjectId GetPointByPointNumber(uint pointNumber)
        {
            var point = Points.FirstOrDefault(p => p.PointNumber == pointNumber);
            if (point == null) throw new Exception(ErrorStatus.KeyNotFound, "No COGO point has number " + pointNumber);
            return point.ObjectId;
        }

        /// <summary>A new point, numbered after the highest number, in model space.</summary>
        public ObjectId Add(Point3d location, bool useNextPointNumSetting) => Add(location, "", useNextPointNumSetting);
        public ObjectId Add(Point3d location, string description, bool useNextPointNumSetting)
        {
            // This stub ignores useNextPointNumSetting and always numbers the new point one above
            // the highest number in the drawing (1 when the drawing has no points, 8 when the
            // highest is 7). Civil 3D instead takes the number from the drawing's next point
            // number setting when that argument is true.
            var point = new CogoPoint { Location = location, RawDescription = description, PointNumber = Points.Select(p => p.PointNumber).DefaultIfEmpty(0u).Max() + 1 };
            return ((BlockTableRecord)database.CurrentSpaceId.Object).AppendEntity(point);
        }

        public IEnumerator<ObjectId> GetEnumerator() => Points.Select(p => p.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class CogoPointCollection
    {
        public void Remove(ObjectId pointId) => ((CogoPoint)pointId.GetObject(OpenMode.ForWrite)).Erase();

        internal static uint NextFreeNumber(Database db, uint from)
        {
            var taken = new HashSet<uint>(db.ObjectsOf<CogoPoint>().Select(p => p.PointNumber));
            while (taken.Contains(from)) from++;
            return from;
        }
    }
}
