// Stand-in of the CAD host's viewport table: the active viewport's record "*Active" keeps its settings.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ViewportTable : SymbolTable { }
    public partial class ViewportTableRecord : SymbolTableRecord
    {
        public ObjectId VisualStyleId { get; set; }
        public Geometry.Vector3d ViewDirection { get; set; } = Geometry.Vector3d.ZAxis;
        /// <summary>The visual style that the stand-in's VSCURRENT was given (it renders nothing).</summary>
        public string VisualStyle { get; set; }
    }
}
