// Stand-in of the CAD host's IFC export framework: the base of the objects that a factory creates,
// either for a drawing object (its id and the transformation to world coordinates) or for a framework object.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Ifc.FrameWork
{
    public abstract partial class OpObjectBase
    {
        protected OpObjectBase(ObjectId id, Matrix3d transformation) { ObjectId = id; Transformation = transformation; }
        protected OpObjectBase(FwObjectBase fwObject) { FwObject = fwObject; Transformation = Matrix3d.Identity; }
        public ObjectId ObjectId { get; }
        public Matrix3d Transformation { get; }
        public FwObjectBase FwObject { get; protected set; }
        /// <summary>The framework object that the export writes: made from the drawing object, or the one given.</summary>
        public abstract FwObjectBase Export(TransactionManager tm);
    }
}
