// Stand-in of the file-sync connector's interop: the documents drive over the local folder (see Workspace.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AeccCollaborationUtils;

namespace AeccDesktopConnectorInterop
{
    public class DocsDrive : DesktopConnectorDrive
    {
        public string Name => Workspace.Running ? Path.GetFileName(Workspace.Root) : "";
        public string WorkspaceRoot => Workspace.Running ? Workspace.Root : "";

        public ReturnCode GetAvailability() => Workspace.Running ? ReturnCode.Success : ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING;

        /// <summary>Whether the drive holds the item.</summary>
        public bool Contains(string path) => Workspace.Running && IsFileInDrives(path) && Workspace.Exists(path);

        /// <summary>The project (account\project) that the path lies in; empty outside a project.</summary>
        public string GetProjectId(string path)
        {
            var parts = Workspace.RelativePath(path)?.Split('\\');
            return parts != null && parts.Length > 2 ? parts[0] + "\\" + parts[1] : "";
        }

        public FileItem GetFileItemByPath(string path) => Contains(path) ? new FileItem(Path.GetFullPath(path)) : null;

        public List<FileItem> GetFolderContent(FileItem folder) =>
            folder.IsFolder ? Workspace.Children(folder.Path).Select(p => new FileItem(p)).ToList() : null;

        public LocalState GetLocalState(string path)
        {
            if (!Contains(path)) return LocalState.None;
            var state = (string)Workspace.Item(Workspace.Load(), Workspace.RelativePath(path))?.Attribute("State");
            return state == null ? LocalState.LocalOnly : (LocalState)Enum.Parse(typeof(LocalState), state);
        }

        /// <summary>Brings the item (a folder: with its contents) to this machine: the local folder already holds it.</summary>
        public ReturnCode DownloadItem(string path) => Check(path);

        public ReturnCode DownloadItems(FileItem folder, List<FileItem> items) =>
            items.Select(i => Check(i.Path)).FirstOrDefault(c => c != ReturnCode.Success);

        public ReturnCode DeleteFile(string path)
        {
            var code = Check(path);
            if (code != ReturnCode.Success) return code;
            if (Directory.Exists(path)) Directory.Delete(path, true);
            else File.Delete(path);
            return ReturnCode.Success;
        }

        public bool CreateFolder(string path)
        {
            if (!Workspace.Running || !IsFileInDrives(path)) return false;
            Directory.CreateDirectory(path);
            return true;
        }

        /// <summary>Told that the process closed these files, the connector would sync them; the local folder holds them already.</summary>
        public void FilesClosedWithinRunningProcess(List<string> paths) { }

        /// <summary>Locks the file for this user at this location (unless told not to); an existing lock is reported with its owner and time.</summary>
        public (LockFileResult, string, DateTime) LockFile(string path, bool lockInCloud)
        {
            try
            {
                var metadata = Workspace.Load();
                var item = Workspace.Item(metadata, Workspace.RelativePath(path), true);
                var owner = (string)item.Attribute("LockOwner");
                if (owner != null)
                {
                    var time = (DateTime)item.Attribute("LockTime");
                    if (owner != Workspace.User) return (LockFileResult.AlreadyLockedByOtherUser, owner, time);
                    if ((string)item.Attribute("LockLocation") != Workspace.Location) return (LockFileResult.AlreadyLockedByMeAtOtherLocation, owner, time);
                    return (LockFileResult.AlreadyLocked, owner, time);
                }
                if (!lockInCloud) return (LockFileResult.Success, null, default);
                var now = DateTime.UtcNow;
                item.SetAttributeValue("LockOwner", Workspace.User);
                item.SetAttributeValue("LockLocation", Workspace.Location);
                item.SetAttributeValue("LockTime", now);
                Workspace.Save(metadata);
                return (LockFileResult.Success, Workspace.User, now);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException)
            {
                return (LockFileResult.LockFailed, null, default);
            }
        }

        /// <summary>Releases this user's lock at this location; false when another holds the lock. A modified
        /// file would be uploaded before its lock goes: the local folder holds it already.</summary>
        public bool UnLockFile(string path, bool autoSync, bool modified)
        {
            var metadata = Workspace.Load();
            var item = Workspace.Item(metadata, Workspace.RelativePath(path));
            if ((string)item?.Attribute("LockOwner") == null) return true;
            if ((string)item.Attribute("LockOwner") != Workspace.User || (string)item.Attribute("LockLocation") != Workspace.Location) return false;
            item.SetAttributeValue("LockOwner", null);
            item.SetAttributeValue("LockLocation", null);
            item.SetAttributeValue("LockTime", null);
            Workspace.Save(metadata);
            return true;
        }

        private ReturnCode Check(string path) =>
            !Workspace.Running ? ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING : Contains(path) ? ReturnCode.Success : ReturnCode.UNKNOWN;
    }
}
