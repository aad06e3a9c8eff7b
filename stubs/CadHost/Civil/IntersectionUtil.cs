// Stand-in of the civil intersection utility: which intersections of the drawing an alignment,
// profile or corridor belongs to.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public static partial class IntersectionUtil
    {
        private static int Count(DBObject obj) => obj.Database?.ObjectsOf<Intersection>().Count(i => i.MemberIds.Contains(obj.ObjectId)) ?? 0;

        public static bool IsIXCRAlignment(Alignment alignment) => Count(alignment) > 0;
        public static bool IsIXCRProfile(Profile profile) => Count(profile) > 0;
        public static int NumOffsetBelongsToIX(Alignment alignment) => Count(alignment);
        public static int NumOffsetBelongsToIX(Profile profile) => Count(profile);
        public static int NumIXsInCorridor(Corridor corridor) =>
            corridor.Database?.ObjectsOf<Intersection>().Count(i => i.CorridorId == corridor.ObjectId) ?? 0;
    }
}
