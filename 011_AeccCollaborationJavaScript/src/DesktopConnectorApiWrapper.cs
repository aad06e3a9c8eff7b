using System;
using System.Collections.Generic;
using System.Linq;
using AeccCollaborationJavaScript.Utils;
using AeccDesktopConnectorInterop;
using Autodesk.DesktopConnector.API;

namespace AeccCollaborationJavaScript
{
    public delegate DesktopConnectorApiWrapper DesktopConnectorWrapperDelegate();

    /// <summary>
    /// The connector calls of the JavaScript callbacks. The page names items by its ids (ConverterUtils),
    /// the connector by its own (the relative path); the calls that take the page's ids convert them.
    /// </summary>
    public class DesktopConnectorApiWrapper : IDisposable
    {
        private readonly DesktopConnectorService service = new DesktopConnectorService();

        public void Dispose() => service.Dispose();

        public Drive GetDrive(DriveType type) => service.GetDrive(type);

        /// <summary>The folders in a folder, by the connector's id.</summary>
        public IEnumerable<Item> GetChildFolders(string folderId) =>
            service.GetFolderContents(service.GetDrive(DriveType.BIM360).Id, folderId).Where(i => i.IsFolder);

        /// <summary>The items in a folder, by the page's id.</summary>
        public IEnumerable<Item> GetFolderContents(Guid driveId, string id) =>
            service.GetFolderContents(driveId, ConverterUtils.ConvertIdToPath(id));

        /// <summary>The lock states of items, by the page's ids.</summary>
        public IEnumerable<ItemLockStatus> GetLockStatus(Guid driveId, IEnumerable<string> ids)
        {
            if (driveId != service.GetDrive(DriveType.BIM360).Id) throw new DesktopConnectorException(AeccCollaborationUtils.ReturnCode.PARAMETER_ERROR, "No drive has the id " + driveId + ".");
            return service.GetLockStatus(ids.Select(ConverterUtils.ConvertIdToPath));
        }

        /// <summary>The lock states of items, by the connector's ids.</summary>
        public IEnumerable<ItemLockStatus> GetLockStatus(IEnumerable<string> itemIds) => service.GetLockStatus(itemIds);

        public IEnumerable<ItemProperty> GetProperties(IEnumerable<string> itemIds, IEnumerable<string> definitionIds) =>
            service.GetProperties(itemIds, definitionIds);

        public List<PropertyDefinition> GetPropertyDefinitions(DriveType type) => service.GetPropertyDefinitions(type);

        /// <summary>For each path, whether it lies in the connector's drive.</summary>
        public static Dictionary<string, bool> AreFilesInWorkspace(IEnumerable<string> filePaths) =>
            filePaths.Distinct().ToDictionary(p => p, DesktopConnectorDrive.IsFileInDrives);
    }
}
