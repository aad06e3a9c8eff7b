// Stand-in of the collaboration utilities: the callbacks that a plug-in gives the cloud collaboration
// (telemetry, messages, references, read-only downgrade), and the one in use (Proxy.Instance).
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AeccCollaborationUtils
{
    public abstract partial class IProxy
    {
        public abstract void WayPointReached(AdpWaypoint wp);
        public abstract ErrorInfo GetErrorInfo(ReturnCode errorCode);
        public abstract List<string> GetReferenceFiles(Database db);
        public abstract string GetJSCallbackFuncName(JSCallbackIndex index);
        public abstract void DowngradeDocOpen(Document doc);
        public abstract string GetAltenateProcessName();
    }

    public static partial class Proxy
    {
        public static IProxy Instance { get; set; }
    }

    /// <summary>The host page's functions that the collaboration calls back, in the order of the plug-in's names.</summary>
    public enum JSCallbackIndex { HomePageActivated, LoggedOut, LoggedIn }
}
