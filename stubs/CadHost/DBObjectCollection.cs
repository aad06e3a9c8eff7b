// Stand-in of the CAD host's collection of objects (not in a drawing, or opened ones).
using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : Collection<DBObject>, IDisposable
    {
        public void Dispose() { }
    }
}
