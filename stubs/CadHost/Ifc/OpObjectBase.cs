// Stand-in of the CAD host's IFC export framework: the base of the objects that a factory creates,
// either for a drawing object (its id; the transformation to world coordinates is not kept) or for a framework object.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Ifc.FrameWork
{
    public abstract partial class OpObjectBase
    {
        protected OpObjectBase(ObjectId id, Matrix3d transformation) { ObjectId = id; }
        protected OpObjectBase(FwObjectBase fwObject) { FwObject = fwObject; }
        public ObjectId ObjectId { get; }
        public FwObjectBase FwObject { get; protected set; }
        /// <summary>The framework object that the export writes: made from the drawing object, or the one given.</summary>
        public abstract FwObjectBase Export(TransactionManager tm);
    }
}
