// Stand-in of the civil objects' base entity.

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>The base of the civil objects that stand in the drawing.</summary>
    public abstract partial class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
