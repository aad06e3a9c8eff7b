/*
 * Exposes Desktop Connector drive browsing to JavaScript callbacks. Each callback parses a JSON
 * argument string, queries the BIM 360 drive through a wrapper made by the replaceable
 * GetDesktopConnectorWrapper factory, and returns a result string built by
 * ConverterUtils.ToJSONResult. Most callbacks run inside Execute, which turns JSON errors into
 * PARAMETER_ERROR and Desktop Connector exceptions into their own code plus an error object from
 * ToErrorJson. The drive id and the property definitions are cached in static fields on first
 * successful lookup and shared by all later calls. The listing callbacks pass raw items through
 * ConvertItemsWithExtraInfomation, which adds properties, lock status and thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AeccCollaborationUtils;
using AeccDesktopConnectorInterop;
using AeccCollaborationJavaScript.Models;
using AeccCollaborationJavaScript.Utils;
using Autodesk.AutoCAD.Runtime;
using Autodesk.DesktopConnector.API;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AeccCollaborationJavaScript
{
    public static class BIM360DriveJS
    {
        /// <summary>
        /// Every drive lookup and property-definition query in this class uses this drive type.
        /// </summary>
        private static DriveType driveType = DriveType.BIM360;
        /// <summary>
        /// Guid.Empty marks "not resolved yet". While it stays empty, each read of DriveId asks the
        /// wrapper again.
        /// </summary>
        private static Guid _driveId = Guid.Empty;
        /// <summary>
        /// Stays null until the wrapper returns a list. A null answer is not cached, so the next
        /// read of PropertyDefinitions queries again.
        /// </summary>
        private static List<PropertyDefinition> _propertyDefs;

        /// <summary>
        /// Every callback and cached lookup gets its wrapper from this delegate and disposes it
        /// after use, so assigning another delegate changes the wrapper used everywhere.
        /// </summary>
        public static DesktopConnectorWrapperDelegate GetDesktopConnectorWrapper { get; set; } = () =>
        {
            return new DesktopConnectorApiWrapper();
        };

        /// <summary>
        /// Drive Id
        /// </summary>
        private static Guid DriveId
        {
            get
            {
                if (_driveId.Equals(Guid.Empty))
                {
                    using (var wrapper = GetDesktopConnectorWrapper())
                    {
                        var drive = wrapper.GetDrive(driveType);
                        // If no drive is found, the id stays empty, so nothing is cached and the
                        // next access retries the lookup.
                        _driveId = drive != null ? drive.Id : Guid.Empty;
                    }
                }
                return _driveId;
            }
        }

        /// <summary>
        /// Property Definitions
        /// </summary>
        private static List<PropertyDefinition> PropertyDefinitions
        {
            get
            {
                if (_propertyDefs == null)
                {
                    using (var wrapper = GetDesktopConnectorWrapper())
                    {
                        // Whatever the wrapper returns is stored, including null. A null result
                        // leaves the cache unset.
                        _propertyDefs = wrapper.GetPropertyDefinitions(driveType);
                    }
                }
                return _propertyDefs;
            }
        }

        /// <summary>
        /// Ignores args. It lists the child folders of the drive root as accounts. If there is no
        /// drive or no root, the payload is an empty string.
        /// </summary>
        [JavaScriptCallback("listBIM360Accounts")]
        public static string GetAccounts(string args)
        {
            return Execute(() =>
            {
                var folderList = "";
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var drive = wrapper.GetDrive(driveType);
                    if (drive != null && drive.Root != null)
                    {
                        var items = wrapper.GetChildFolders(drive.Root.Id);
                        var jsItems = ConvertItemsWithExtraInfomation(wrapper, items);
                        folderList = jsItems.ToJSON();
                    }
                }
                return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, folderList);
            });
        }

        [JavaScriptCallback("getWorkspaceRootFolder")]
        public static string GetWorkspaceRootFolder(string args)
        {
            return Execute(() =>
            {
                string root = string.Empty;
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var drive = wrapper.GetDrive(driveType);
                    if (drive != null)
                    {
                        root = drive.WorkspaceLocation;
                    }
                }
                // When the drive is missing, root stays empty and is serialized as an empty JSON
                // string.
                return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, root.ToJSON());
            });
        }

        /// <summary>
        /// List Projects of an account
        /// </summary>
        /// <param name="args">OneObject with "id" as the index</param>
        /// <returns></returns>
        [JavaScriptCallback("listBIM360ProjectsByAccount")]
        public static string GetProjectsByAccount(string args)
        {
            return Execute(() =>
            {
                var request = JsonConvert.DeserializeAnonymousType(args, new { id = "" });
                // The id is turned into a backslash-separated path so its depth can be checked. An
                // account id has one segment, for example "AccountA". A project id such as
                // "AccountA\ProjectB" splits into 2 and is rejected here.
                var path = ConverterUtils.ConvertIdToPath(request.id);
                if (path.Split('\\').Length != 1)
                    return ConverterUtils.ToJSONResult(ReturnCode.PARAMETER_ERROR, "Parameter Error: id is not about an account.");
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var items = wrapper.GetFolderContents(DriveId, request.id);
                    var projects = ConvertItemsWithExtraInfomation(wrapper, items);
                    return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, projects.ToJSON());
                }
            });
        }

        /// <summary>
        /// List Top-Level Folders of a project
        /// </summary>
        /// <param name="args">Base64 Id</param>
        /// <returns>Returns a list of top-level folders</returns>
        [JavaScriptCallback("listBIM360TopFoldersByProject")]
        public static string GetTopFoldersByProject(string args)
        {
            return Execute(() =>
            {
                var request = JsonConvert.DeserializeAnonymousType(args, new { id = "" });
                var path = ConverterUtils.ConvertIdToPath(request.id);
                // Only two-segment paths, account then project, are accepted here.
                if (path.Split('\\').Length != 2)
                    return ConverterUtils.ToJSONResult(ReturnCode.PARAMETER_ERROR, "Parameter Error: id is not about an account's project.");
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var projectRoot = wrapper.GetFolderContents(DriveId, request.id);
                    var items = ConvertItemsWithExtraInfomation(wrapper, projectRoot);
                    return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, items.ToJSON());
                }
            });
        }

        [JavaScriptCallback("listBIM360FolderContents")]
        public static string GetFolderContents(string args)
        {
            return Execute(() =>
            {
                // No depth check is made, so any folder id is listed. A JSON error in args is
                // reported by Execute as PARAMETER_ERROR.
                var request = JsonConvert.DeserializeAnonymousType(args, new { id = "" });
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var items = wrapper.GetFolderContents(DriveId, request.id);
                    var jsItems = ConvertItemsWithExtraInfomation(wrapper, items);
                    return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, jsItems.ToJSON());
                }
            });
        }

        [JavaScriptCallback("listBIM360ItemsLockStatus")]
        public static string GetItemsLockStatus(string args)
        {
            return Execute(() =>
            {
                var requestJO = JObject.Parse(args);
                // ids is a lazy query over the JSON token. GetLockStatus and Zip each enumerate it
                // separately.
                var ids = from s in requestJO.SelectToken("ids") select s.ToObject<string>();
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    var itemsLockstate = wrapper.GetLockStatus(DriveId, ids);
                    // Zip pairs ids and statuses by position, so each status is tagged with the id
                    // at the same index. If the counts differ, the extra entries are dropped.
                    var responseObjs = ids.Zip(itemsLockstate, (id, status) => status.ToJSObject(id));
                    return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, responseObjs.ToJSON());
                }
            });
        }

        [JavaScriptCallback("listBIM360ItemPropertyDefinitions")]
        public static string GetItemPropertyDefinitions(string arg)
        {
            return Execute(() =>
            {
                using (var wrapper = GetDesktopConnectorWrapper())
                {
                    // The first read of PropertyDefinitions opens its own wrapper to fetch and
                    // cache the definitions. A null result is reported as UNKNOWN.
                    if (PropertyDefinitions == null)
                    {
                        return ConverterUtils.ToJSONResult(ReturnCode.UNKNOWN, "Failed to get property definitions.");
                    }
                    else
                    {
                        var responseObjs = PropertyDefinitions.ToJSObjects();
                        return ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, responseObjs.ToJSON());
                    }
                }
            });
        }

        /// <summary>
        /// This callback does not use Execute, but it catches the same two exception types and maps
        /// them the same way. It calls a static wrapper method, so no wrapper instance is created.
        /// </summary>
        [JavaScriptCallback("areFilesInDesktopConnectorDrive")]
        public static string AreFilesInDesktopConnectorDrive(string args)
        {
            string response;
            try
            {
                var requestJO = JObject.Parse(args);
                var filePaths = from s in requestJO.SelectToken("filePaths") select s.ToObject<string>();
                var results = DesktopConnectorApiWrapper.AreFilesInWorkspace(filePaths);
                response = ConverterUtils.ToJSONResult(ReturnCode.SUCCESS, results.ToJSON());
            }
            catch (JsonException e)
            {
                response = ConverterUtils.ToJSONResult(ReturnCode.PARAMETER_ERROR, e.Message);
            }
            catch (DesktopConnectorException e)
            {
                response = ConverterUtils.ToJSONResult(e.Code, ToErrorJson(e.Code, e.Error));
            }
            return response;
        }

        #region private helper functions.

        /// <summary>
        /// Builds the JS items for a listing. It splits the items, fetches properties for all of
        /// them in one call and lock status for the files only, converts them, and then adds
        /// thumbnails.
        /// </summary>
        private static IEnumerable<JSItem> ConvertItemsWithExtraInfomation(
            DesktopConnectorApiWrapper wrapper,
            IEnumerable<Autodesk.DesktopConnector.API.Item> items)
        {
            //Seprete the items into files and folders.
            var files = new List<Item>();
            var onserverFolders = new List<Item>();
            foreach (var item in items)
            {
                // Only items that are on the server and are not folders count as files. Every
                // other item, including a file not on the server, goes into the second list and
                // gets no lock status.
                var list = item.IsOnServer && !item.IsFolder ? files : onserverFolders;
                list.Add(item);
            }

            //Get extra information: Properties and LockState
            var propertyDefs = PropertyDefinitions ?? new List<PropertyDefinition>();
            // Properties are requested for every input item, and lock status only for the
            // on-server files.
            var properties = wrapper.GetProperties(items.Select(s => s.Id), propertyDefs.Select(s => s.Id));
            var itemLockstate = wrapper.GetLockStatus(files.Select(s => s.Id));

            //Convert items to JS Object and prepare to return.
            var jsItems = files.Select(item =>
            {
                // Each file does a linear search of the lock results, and only the first match is
                // used. With no match, LockStatus is null.
                var itemMap = itemLockstate.Where(lockItem => item.Id.Equals(lockItem.ItemId)).ToList();
                var jsItem = item.ToJSObject();
                // The lock status is tagged with an id derived from the item's relative path, not
                // with the raw item id.
                jsItem.LockStatus = itemMap.Count > 0 ? itemMap[0].ToJSObject(ConverterUtils.ConvertPathToId(item.RelativePath)) : null;
                // Properties are matched to an item by equal RelativePath.
                jsItem.Properties = properties.Where(w => w.RelativePath == item.RelativePath).ToJSObjects();
                return jsItem;
            }).ToList();
            // Non-file items are appended after all files, so the output lists files first and
            // then everything else.
            foreach (var item in onserverFolders)
            {
                var jsItem = item.ToJSObject();
                jsItem.Properties = properties.Where(w => w.RelativePath == item.RelativePath).ToJSObjects();
                jsItems.Add(jsItem);
            }

            //Fetch Thumbnail for each file
            foreach (var item in jsItems)
            {
                // A thumbnail is fetched for every item whose JS object is not a folder. This
                // includes files that are not on the server, which come from the second list.
                if (!item.IsFolder)
                {
                    item.Thumbnail = AeccCollaborationInterop.Shell.ThumbnailProvider.GetThumbnail(item.WorkspacePath);
                    if (!string.IsNullOrEmpty(item.Thumbnail))
                    {
                        // A non-empty base64 result is turned into a PNG data URI. A null or empty
                        // thumbnail is left as it is.
                        item.Thumbnail = "data:image/png;base64," + item.Thumbnail;
                    }
                }
            }

            return jsItems;
        }

        /// <summary>
        /// Only JsonException and DesktopConnectorException are turned into result strings. Any
        /// other exception propagates to the caller.
        /// </summary>
        private static string Execute(Func<string> func)
        {
            try
            {
                return func();
            }
            catch (JsonException e)
            {
                return ConverterUtils.ToJSONResult(ReturnCode.PARAMETER_ERROR, e.Message);
            }
            catch (DesktopConnectorException e)
            {
                return ConverterUtils.ToJSONResult(e.Code, ToErrorJson(e.Code, e.Error));
            }
        }

        /// <summary>
        /// Sets Text on the passed ErrorInfo in place and then serializes it, so the caller's
        /// object is changed.
        /// </summary>
        private static string ToErrorJson(
            ReturnCode errorCode,
            ErrorInfo errorInfo)
        {
            switch (errorCode)
            {
                // The update-available and version-too-low codes share the same "require update"
                // text.
                case ReturnCode.DESKTOPCONNECTOR_UPDATE_AVAILABLE:
                case ReturnCode.DESKTOPCONNECTOR_VERSION_TOO_LOW:
                    errorInfo.Text = Resources.strings.DesktopConnectorRequireUpdateText;
                    break;
                case ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING:
                    errorInfo.Text = Resources.strings.DesktopConnectorNotRunningText;
                    break;
                case ReturnCode.DESKTOPCONNECTOR_NOT_INSTALLED:
                    errorInfo.Text = Resources.strings.DesktopConnectorNotInstalledText;
                    break;
                default:
                    // Any other code uses its enum name as text, for example ReturnCode.UNKNOWN
                    // becomes "UNKNOWN".
                    errorInfo.Text = errorCode.ToString();
                    break;
            }
            return errorInfo.ToJSON();
        }

        #endregion
    }
}
