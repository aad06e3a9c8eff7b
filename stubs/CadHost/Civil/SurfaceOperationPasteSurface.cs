// Stand-in of the civil surface operation that pastes another surface in.
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceOperationPasteSurface : SurfaceOperation
    {
        internal SurfaceOperationPasteSurface(ObjectId surfaceId) { SurfaceId = surfaceId; }
        public ObjectId SurfaceId { get; }
        internal override XElement Write() =>
            new XElement("Operation", new XAttribute("Type", "PasteSurface"), new XAttribute("SurfaceId", DrawingFile.Format(SurfaceId)));
    }
}
