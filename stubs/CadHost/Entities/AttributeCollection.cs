// Stand-in of the CAD host's attributes of a block reference: the ids of the attribute references that it owns.
using System.Collections;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class AttributeCollection : IEnumerable
    {
        private readonly BlockReference owner;
        internal AttributeCollection(BlockReference owner) { this.owner = owner; }
        public IEnumerator GetEnumerator() =>
            owner.Database.ObjectsOf<AttributeReference>().Where(a => a.OwnerId == owner.ObjectId).Select(a => a.ObjectId).ToList().GetEnumerator();
    }
}
