// Stand-in of the civil objects' base entity.

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>The base of the civil objects that stand in the drawing.</summary>
    public abstract partial class Entity : Autodesk.Aec.DatabaseServices.Entity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>True for an object that the drawing only references from another drawing (a data shortcut).</summary>
        public bool IsReferenceObject { get; internal set; }
        /// <summary>True for a part of an object that the drawing references from another drawing.</summary>
        public bool IsReferenceSubObject { get; internal set; }

        /// <summary>Drawing a civil object with plain ones is the host's own work: the stand-in's explode keeps the object (a copy of it).</summary>
        public override void Explode(Autodesk.AutoCAD.DatabaseServices.DBObjectCollection entitySet) =>
            entitySet.Add(Autodesk.AutoCAD.DatabaseServices.DrawingFile.Clone(this));
    }
}
