// Stand-in of the CAD host's geometry: a list of integers (viewport numbers and the like).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class IntegerCollection : Collection<int>
    {
    }
}
