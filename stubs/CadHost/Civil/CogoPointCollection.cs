// Stand-in of the civil COGO point collection of a drawing: the drawing's CogoPoint objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CogoPointCollection : IEnumerable<ObjectId>
    {
        private readonly Database database;
        internal CogoPointCollection(Database db) { database = db; }

        private IEnumerable<CogoPoint> Points => database.ObjectsOf<CogoPoint>();

        public int Count => Points.Count();
        public bool Contains(uint pointNumber) => Points.Any(p => p.PointNumber == pointNumber);

        /// <summary>The id of the point with that number; the host's error when there is none.</summary>
        public ObjectId GetPointByPointNumber(uint pointNumber)
        {
            var point = Points.FirstOrDefault(p => p.PointNumber == pointNumber);
            if (point == null) throw new Exception(ErrorStatus.KeyNotFound, "No COGO point has number " + pointNumber);
            return point.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator() => Points.Select(p => p.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
