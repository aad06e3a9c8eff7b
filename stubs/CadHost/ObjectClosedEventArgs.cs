// Stand-in of the CAD host's notice that an object opened for write was closed (its transaction ended).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectClosedEventArgs : EventArgs
    {
        public ObjectClosedEventArgs(ObjectId id) { Id = id; }
        public ObjectId Id { get; }
    }
    public delegate void ObjectClosedEventHandler(object sender, ObjectClosedEventArgs e);
}
