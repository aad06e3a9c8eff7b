// Stand-in of the civil Site object: the feature lines that name it as their site belong to it.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; }

        public ObjectIdCollection GetFeatureLineIds() =>
            new ObjectIdCollection(Database.ObjectsOf<FeatureLine>().Where(f => f.SiteId == ObjectId).Select(f => f.ObjectId).ToArray());
    }
}
