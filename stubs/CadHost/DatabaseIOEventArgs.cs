// Stand-in of the CAD host's save events of a drawing: raised by Database.SaveAs.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DatabaseIOEventArgs : EventArgs
    {
        public DatabaseIOEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);
}
