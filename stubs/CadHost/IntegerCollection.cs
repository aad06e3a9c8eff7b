// Stand-in of the CAD host's geometry library: a list of integers (viewport numbers of transient graphics).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class IntegerCollection : Collection<int>
    {
    }
}
