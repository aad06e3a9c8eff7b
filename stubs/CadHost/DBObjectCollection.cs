// Stand-in of the CAD host's collection of objects (the pieces that an explode gives).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : System.Collections.ObjectModel.Collection<DBObject>, IDisposable
    {
        public void Dispose() { }
// Stand-in of the CAD host's collection of objects (not in a drawing, or opened ones).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : Collection<DBObject>
    {
    }
}
