// Stand-in of the file-sync connector's interop: a file or folder of the drive, and its local state.
using System.IO;

namespace AeccDesktopConnectorInterop
{
    public class FileItem
    {
        internal FileItem(string path) { Path = path; }
        public string Path { get; }
        public string Name => System.IO.Path.GetFileName(Path);
        public bool IsFolder => Directory.Exists(Path);
    }

    /// <summary>None: the drive does not hold the item; LocalOnly: it is synced here; Uploading: its upload is under way.</summary>
    public enum LocalState { None, LocalOnly, Uploading }

    public enum LockFileResult { Success, AlreadyLocked, AlreadyLockedByMeAtOtherLocation, AlreadyLockedByOtherUser, LockFailed }
}
