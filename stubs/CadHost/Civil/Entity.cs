// Stand-in of the civil objects' base entity.

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>The base of the civil objects that stand in the drawing.</summary>
    public abstract partial class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>True for an object that the drawing only references from another drawing (a data shortcut).</summary>
        public bool IsReferenceObject { get; internal set; }
        /// <summary>True for a part of an object that the drawing references from another drawing.</summary>
        public bool IsReferenceSubObject { get; internal set; }
    }
}
