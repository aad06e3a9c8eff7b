// Stand-in of the CAD host's system variable change notice.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class SystemVariableChangedEventArgs : EventArgs
    {
        public SystemVariableChangedEventArgs(string name) { Name = name; }
        public string Name { get; }
    }
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);
}
