// Stand-in of the CAD host's collection of objects (the pieces that an explode gives).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : System.Collections.ObjectModel.Collection<DBObject>, IDisposable
    {
        public void Dispose() { }
    }
}
