// Stand-in of the civil user-defined properties: one property of a classification (its Owner).

namespace Autodesk.Civil.DatabaseServices
{
    public partial class UserDefinedProperty : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        /// <summary>The type of the property's values (String, Double, Integer…).</summary>
        public string PropertyFieldType { get; set; } = "String";
    }
}
