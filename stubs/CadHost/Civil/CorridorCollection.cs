// Stand-in of the civil corridor collection: the ids of a drawing's corridors.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CorridorCollection : ReadOnlyCollection<ObjectId>
    {
        internal CorridorCollection(IList<ObjectId> ids) : base(ids) { }
    }
}
