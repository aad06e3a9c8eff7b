namespace TalneZo
{
    /// <summary>
    /// Closes the error dialogs that the second CAD program may raise during a conversion. It needs
    /// the Windows API to find and close windows; here it is a stand-in that does nothing.
    /// </summary>
    static class FindAndCloseExceptionDialogs
    {
        internal static void Start() { }
        internal static void Stop() { }
    }
}
