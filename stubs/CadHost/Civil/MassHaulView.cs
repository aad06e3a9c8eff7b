// Stand-in of the civil mass haul view (a graph showing one mass haul line).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class MassHaulView : Graph
    {
        public ObjectId MassHaulLineId { get; internal set; }
    }
}
