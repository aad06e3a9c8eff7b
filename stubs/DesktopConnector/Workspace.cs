// Stand-in of the desktop file-sync connector: its drive is a local folder, named by the environment
// variable CONNECTOR_WORKSPACE (else ~/ConnectorWorkspace); the connector runs while that folder
// exists. Accounts, projects and folders are its directories, items its files and directories.
// What the connector keeps beside the files (locks, local states, properties and their definitions)
// is the file .connector.xml at the folder's root; item paths are relative, with backslashes:
//   <Connector>
//     <PropertyDefinition Id="status" Name="Status" />
//     <Item Path="Account\Project\Plans\site.dwg" State="Uploading" LockOwner="someone"
//           LockLocation="PC-2" LockTime="2024-05-01T10:00:00Z">
//       <Property Id="status">Draft</Property>
//     </Item>
//   </Connector>
// The user is the system's user name, this location the machine's name. There is no network.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AeccDesktopConnectorInterop
{
    internal static class Workspace
    {
        internal const string MetadataFile = ".connector.xml";

        internal static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("CONNECTOR_WORKSPACE");
                if (string.IsNullOrEmpty(root)) root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ConnectorWorkspace");
                return Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        internal static bool Running => Directory.Exists(Root);
        internal static string User => Environment.UserName;
        internal static string Location => Environment.MachineName;

        /// <summary>The path relative to the drive's folder, with backslashes ("" for the folder itself); null outside it.</summary>
        internal static string RelativePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var root = Root;
            if (string.Equals(full, root, StringComparison.OrdinalIgnoreCase)) return "";
            if (!full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) return null;
            return full.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '\\');
        }

        internal static string FullPath(string relativePath) =>
            string.IsNullOrEmpty(relativePath) ? Root : Path.Combine(Root, relativePath.Replace('\\', Path.DirectorySeparatorChar));

        internal static bool Exists(string fullPath) => File.Exists(fullPath) || Directory.Exists(fullPath);

        /// <summary>The files and folders of a folder, the connector's own file aside, folders first, by name.</summary>
        internal static string[] Children(string folder) =>
            Directory.GetDirectories(folder).OrderBy(p => p, StringComparer.Ordinal)
                .Concat(Directory.GetFiles(folder).OrderBy(p => p, StringComparer.Ordinal))
                .Where(p => !Path.GetFileName(p).StartsWith(".", StringComparison.Ordinal)).ToArray();

        internal static XDocument Load()
        {
            var file = Path.Combine(Root, MetadataFile);
            return File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("Connector"));
        }

        internal static void Save(XDocument metadata) => metadata.Save(Path.Combine(Root, MetadataFile));

        /// <summary>What the connector keeps of an item (null when nothing, unless created).</summary>
        internal static XElement Item(XDocument metadata, string relativePath, bool create = false)
        {
            var item = metadata.Root.Elements("Item").FirstOrDefault(e => string.Equals((string)e.Attribute("Path"), relativePath, StringComparison.OrdinalIgnoreCase));
            if (item == null && create) metadata.Root.Add(item = new XElement("Item", new XAttribute("Path", relativePath)));
            return item;
        }
    }
}
