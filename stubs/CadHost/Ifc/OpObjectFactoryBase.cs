// Stand-in of the CAD host's IFC export framework: the base of a plug-in's object factory, which the
// export (IfcExport.cs) asks for the objects of the drawing.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Ifc.FrameWork
{
    public abstract partial class OpObjectFactoryBase
    {
        /// <summary>The object types that the factory registers (class, icon, display name).</summary>
        public List<OpObjectType> ObjectTypes { get; } = new List<OpObjectType>();
        /// <summary>The names of the classes that the export leaves out.</summary>
        public List<string> FilteredObjectTypes { get; } = new List<string>();

        public abstract OpObjectBase CreateObject(ObjectId id, Matrix3d transformation, TransactionManager tm, OpSpatialContainerBase container);
        public abstract OpObjectBase CreateObject(ObjectId id, Matrix3d transformation, TransactionManager tm, bool alwaysReturnObject, OpSpatialContainerBase container);
        public abstract OpObjectBase CreateObject(FwObjectBase fwObj);
        /// <summary>Orders the ids as the factory's objects are to be exported.</summary>
        public abstract void Sort(ref ObjectIdCollection ids, TransactionManager tm);
    }
}
