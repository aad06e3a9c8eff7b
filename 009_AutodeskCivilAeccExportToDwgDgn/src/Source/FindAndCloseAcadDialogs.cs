namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    /// <summary>
    /// Closes the host's dialogs that would stop an unattended export. It needs the Windows API to
    /// find and close windows; here it is a stand-in that does nothing.
    /// </summary>
    static class FindAndCloseAcadDialogs
    {
        internal static void Start() { }
        internal static void Stop() { }
    }
}
