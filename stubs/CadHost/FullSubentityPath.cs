// Stand-in of the CAD host's path to a picked entity (the stand-in's paths hold the entity alone).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial struct FullSubentityPath
    {
        private readonly ObjectId[] ids;
        public FullSubentityPath(ObjectId[] objectIds) { ids = objectIds; }
        public ObjectId[] GetObjectIds() => (ObjectId[])(ids ?? new ObjectId[0]).Clone();
    }
}
