// Stand-in of the civil Site object: the feature lines that name it as their site belong to it, and
// it owns its parcels and parcel segments (<Site Handle="20" Name="Site 1" />; its parcels and
// segments name it as their Owner).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = "";
        /// <summary>The classification of user-defined properties that the site's parcels were last given.</summary>
        public string ParcelClassification { get; set; } = "";

        public ObjectIdCollection GetFeatureLineIds() =>
            new ObjectIdCollection(Database.ObjectsOf<FeatureLine>().Where(f => f.SiteId == ObjectId).Select(f => f.ObjectId).ToArray());

        internal IEnumerable<Parcel> Parcels => Database.ObjectsOf<Parcel>().Where(p => p.OwnerId == ObjectId);
        internal IEnumerable<ParcelSegment> Segments => Database.ObjectsOf<ParcelSegment>().Where(s => s.OwnerId == ObjectId);
    }
}
