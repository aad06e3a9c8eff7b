// Stand-in of the civil projection utility: an object is a profile (section) projection when a
// profile (section) view of the drawing shows it projected. The stand-in's selection has no graphics
// markers, so the marker is not consulted.
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public static partial class ProjectionUtil
    {
        private static bool IsProjectedInto<T>(ObjectId id) where T : Graph =>
            !id.IsNull && id.Database.ObjectsOf<T>().Any(v => v.ProjectedIds.Contains(id));

        public static bool IsProfileProjectionObject(ObjectId id, IntPtr gsMarker) => IsProjectedInto<ProfileView>(id);
        public static bool IsSectionProjectionObject(ObjectId id, IntPtr gsMarker) => IsProjectedInto<SectionView>(id);
    }
}
