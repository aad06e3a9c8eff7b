// Stand-in of the civil user-defined properties: a named classification of parcels' user-defined
// properties, which owns its properties:
// <UserDefinedPropertyClassification Handle="50" Name="Lot" />
// <UserDefinedProperty Handle="51" Owner="50" Name="Owner" Description="Owner of the lot" PropertyFieldType="String" />
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class UserDefinedPropertyClassification : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = "";
        internal IEnumerable<UserDefinedProperty> Properties => Database.ObjectsOf<UserDefinedProperty>().Where(p => p.OwnerId == ObjectId);
    }
}
