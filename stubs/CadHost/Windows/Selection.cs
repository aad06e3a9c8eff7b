// Stand-in of the CAD host's ribbon selection: the selected objects, one data item each, that the
// ribbon hands to its contextual-tab rules.
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Windows.Data
{
    public partial class Selection : ReadOnlyCollection<object>
    {
        public Selection(params ObjectId[] ids) : base(ids.Select(id => (object)new Item(id)).ToList()) { }

        private sealed class Item : IDataItem
        {
            public Item(ObjectId id) { ObjectId = id; }
            public ObjectId ObjectId { get; }
        }
    }
}
