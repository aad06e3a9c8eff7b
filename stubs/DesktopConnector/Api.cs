// Stand-in of the file-sync connector's API: its drive, the items of a folder, their lock states and
// properties, over the local folder of Workspace.cs. An item's id is its relative path; every call
// fails with DESKTOPCONNECTOR_NOT_RUNNING while the folder is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using AeccCollaborationUtils;
using AeccDesktopConnectorInterop;

namespace Autodesk.DesktopConnector.API
{
    public enum DriveType { BIM360 }

    public class Drive
    {
        public Guid Id { get; internal set; }
        public DriveType Type { get; internal set; }
        public string Name { get; internal set; }
        public string WorkspaceLocation { get; internal set; }
        public Item Root { get; internal set; }
    }

    public class Item
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsFolder { get; internal set; }
        public bool IsOnServer { get; internal set; }
        public string RelativePath { get; internal set; }
        public string WorkspacePath { get; internal set; }
    }

    public class ItemLockStatus
    {
        public string ItemId { get; internal set; }
        public bool IsLocked { get; internal set; }
        public string LockOwner { get; internal set; }
        public DateTime? LockTime { get; internal set; }
    }

    public class PropertyDefinition
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
    }

    public class ItemProperty
    {
        public string RelativePath { get; internal set; }
        public string Id { get; internal set; }
        public string Value { get; internal set; }
    }

    public class DesktopConnectorException : Exception
    {
        public DesktopConnectorException(ReturnCode code, string message) : base(message)
        {
            Code = code;
            Error = new ErrorInfo { Text = message };
        }
        public ReturnCode Code { get; }
        public ErrorInfo Error { get; }
    }

    public sealed class DesktopConnectorService : IDisposable
    {
        public void Dispose() { }

        /// <summary>The drive of that type (the stand-in has one documents drive).</summary>
        public Drive GetDrive(DriveType type)
        {
            Running();
            var root = Workspace.Root;
            return new Drive
            {
                Id = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(type.ToString()))),
                Type = type,
                Name = Path.GetFileName(root),
                WorkspaceLocation = root,
                Root = ItemOf(root, null),
            };
        }

        public List<Item> GetFolderContents(Guid driveId, string itemId)
        {
            Running();
            if (driveId != GetDrive(DriveType.BIM360).Id) throw new DesktopConnectorException(ReturnCode.PARAMETER_ERROR, "No drive has the id " + driveId + ".");
            var folder = Workspace.FullPath(itemId);
            if (!Directory.Exists(folder)) throw new DesktopConnectorException(ReturnCode.UNKNOWN, "No folder has the id " + itemId + ".");
            var metadata = Workspace.Load();
            return Workspace.Children(folder).Select(p => ItemOf(p, metadata)).ToList();
        }

        /// <summary>One status an id, in order.</summary>
        public List<ItemLockStatus> GetLockStatus(IEnumerable<string> itemIds)
        {
            Running();
            var metadata = Workspace.Load();
            return itemIds.Select(id =>
            {
                var item = Workspace.Item(metadata, id);
                var owner = (string)item?.Attribute("LockOwner");
                return new ItemLockStatus { ItemId = id, IsLocked = owner != null, LockOwner = owner, LockTime = (DateTime?)item?.Attribute("LockTime") };
            }).ToList();
        }

        public List<ItemProperty> GetProperties(IEnumerable<string> itemIds, IEnumerable<string> definitionIds)
        {
            Running();
            var metadata = Workspace.Load();
            var wanted = new HashSet<string>(definitionIds);
            return itemIds.SelectMany(id => (Workspace.Item(metadata, id)?.Elements("Property") ?? Enumerable.Empty<XElement>())
                    .Where(p => wanted.Contains((string)p.Attribute("Id")))
                    .Select(p => new ItemProperty { RelativePath = id, Id = (string)p.Attribute("Id"), Value = p.Value }))
                .ToList();
        }

        public List<PropertyDefinition> GetPropertyDefinitions(DriveType type)
        {
            Running();
            return Workspace.Load().Root.Elements("PropertyDefinition")
                .Select(d => new PropertyDefinition { Id = (string)d.Attribute("Id"), Name = (string)d.Attribute("Name") }).ToList();
        }

        private static void Running()
        {
            if (!Workspace.Running) throw new DesktopConnectorException(ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING, "The file-sync connector is not running.");
        }

        private static Item ItemOf(string path, XDocument metadata)
        {
            var relative = Workspace.RelativePath(path);
            var state = metadata == null ? null : (string)Workspace.Item(metadata, relative)?.Attribute("State");
            return new Item
            {
                Id = relative,
                Name = Path.GetFileName(path),
                IsFolder = Directory.Exists(path),
                IsOnServer = state != nameof(LocalState.Uploading),
                RelativePath = relative,
                WorkspacePath = path,
            };
        }
    }
}
