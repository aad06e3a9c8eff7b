// Stand-in of the civil surface operation that builds a surface from a corridor.
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceOperationCreatedFromCorridor : SurfaceOperation
    {
        internal SurfaceOperationCreatedFromCorridor(ObjectId corridorId) { CorridorId = corridorId; }
        public ObjectId CorridorId { get; }
        internal override XElement Write() =>
            new XElement("Operation", new XAttribute("Type", "CreatedFromCorridor"), new XAttribute("CorridorId", DrawingFile.Format(CorridorId)));
    }
}
