// Stand-in of the file-sync connector's interop: the drives that it syncs (see Workspace.cs).
namespace AeccDesktopConnectorInterop
{
    public class DesktopConnectorDrive
    {
        /// <summary>Whether the interop logs its calls; the stand-in keeps the setting only.</summary>
        public static bool LogEnabled { get; set; }

        /// <summary>Whether the file lies in the connector's drive folder.</summary>
        public static bool IsFileInDrives(string filePath) => Workspace.RelativePath(filePath) != null;
    }
}
