using Microsoft.Win32;

namespace AeccCollaborationInterop
{
    internal static class RegistryUtils
    {
        /// <summary>The connector's workspace folder as its settings in the user's registry give it; empty without them.</summary>
        public static string GetRootFolder()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\DesktopConnector"))
            {
                return key?.GetValue("WorkspaceRoot") as string ?? string.Empty;
            }
        }
    }
}
