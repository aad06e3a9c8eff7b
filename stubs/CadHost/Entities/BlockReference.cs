// Stand-in of the CAD host's BlockReference entity.
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference : Entity
    {
        public ObjectId BlockTableRecord { get; set; }
        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        /// <summary>The name of the block that it inserts.</summary>
        [XmlIgnore] public string Name => ((SymbolTableRecord)BlockTableRecord.Object)?.Name;
        [XmlIgnore] public AttributeCollection AttributeCollection => new AttributeCollection(this);
        /// <summary>The stand-in's blocks have no dynamic properties: a reference names its own block.</summary>
        [XmlIgnore] public bool IsDynamicBlock => false;
        [XmlIgnore] public ObjectId DynamicBlockTableRecord => BlockTableRecord;
    }
}
