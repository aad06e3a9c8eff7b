// Stand-in of the CAD host's geometry library: a list of integers (viewport numbers of transient graphics).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class IntegerCollection : Collection<int>
    {
        public IntegerCollection() { }
        /// <summary>A collection of that many integers (zero).</summary>
        public IntegerCollection(int size) { for (int i = 0; i < size; i++) Add(0); }
    }
}
