/*
 * Wraps a Desktop Connector drive interop object and turns its return codes into the public
 * DesktopConnectorErrorCode enum. Each wrapper instance owns one drive, created in the constructor
 * and released in Dispose. Most API methods are static, take a wrapper t, and call through t's
 * drive, so they must not be called after t is disposed because the drive field is then null. The
 * availability checks instead create and dispose a temporary drive of their own, so they need no
 * instance. The logging flag is static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class AeccDCAPIWrapper : IDisposable
{
    /// <summary>
    /// OccursError is the catch-all that ConvertErrorCode returns for any interop code it does not
    /// map explicitly.
    /// </summary>
    public enum DesktopConnectorErrorCode
    {
        Successful = 0,
        DesktopConnectorNeedLogin = 1,
        DesktopConnectorServiceDisabled = 2,
        DesktopConnectorNoNetwork = 3,
        DesktopConnectorIncompatible = 4,
        DesktopConnectorMinClientVersionUnreached = 5,
        OccursError = 6,
        DesktopConnectorSharepointFolderOverLengthLimit = 257,
        DesktopConnectorSharepointFileOverLengthLimit = 260
    }

    /// <summary>
    /// Shared by every instance and written only by SetAeccLogging; it stays false until that
    /// method is called.
    /// </summary>
    private static bool isAeccLoggingEnabled;

    /// <summary>
    /// Owned by this wrapper: created in the constructor, disposed and nulled in Dispose, and
    /// dereferenced through t by the static methods below.
    /// </summary>
    private AeccDesktopConnectorInterop.DocsDrive DocsDrive_;

    public AeccDCAPIWrapper()
    {
        DocsDrive_ = new AeccDesktopConnectorInterop.DocsDrive();
    }

    /// <summary>
    /// A second call is a no-op, since the field is already null and the as-cast then yields null.
    /// </summary>
    public void Dispose()
    {
        IDisposable disposable = DocsDrive_ as IDisposable;
        if (disposable != null)
            disposable.Dispose();
        DocsDrive_ = null;
    }

    /// <summary>
    /// Undefined counts as success, and any value not listed falls through to OccursError; for
    /// example, Undefined maps to Successful.
    /// </summary>
    private static DesktopConnectorErrorCode ConvertErrorCode(AeccCollaborationUtils.ReturnCode errorCode)
    {
        switch (errorCode)
        {
        case AeccCollaborationUtils.ReturnCode.Undefined:
        case AeccCollaborationUtils.ReturnCode.Successful:
            return DesktopConnectorErrorCode.Successful;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorNoNetwork:
            return DesktopConnectorErrorCode.DesktopConnectorNoNetwork;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorNeedLogin:
            return DesktopConnectorErrorCode.DesktopConnectorNeedLogin;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorServiceDisabled:
            return DesktopConnectorErrorCode.DesktopConnectorServiceDisabled;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorMinClientVersionUnreached:
            return DesktopConnectorErrorCode.DesktopConnectorMinClientVersionUnreached;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorIncompatible:
            return DesktopConnectorErrorCode.DesktopConnectorIncompatible;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorSharepointFolderOverLengthLimit:
            return DesktopConnectorErrorCode.DesktopConnectorSharepointFolderOverLengthLimit;
        case AeccCollaborationUtils.ReturnCode.DesktopConnectorSharepointFileOverLengthLimit:
            return DesktopConnectorErrorCode.DesktopConnectorSharepointFileOverLengthLimit;
        default:
            return DesktopConnectorErrorCode.OccursError;
        }
    }

    //
    // API methods
    //
    public static void SetAeccLogging(bool isAeccLoggingEnabled)
    {
        // Both assignments keep the local flag and the interop drive's flag in step, while
        // IsAeccLoggingEnabled reads only the local copy.
        AeccDCAPIWrapper.isAeccLoggingEnabled = isAeccLoggingEnabled;
        AeccDesktopConnectorInterop.DesktopConnectorDrive.LogEnabled = isAeccLoggingEnabled;
    }

    public static bool IsAeccLoggingEnabled()
    {
        return isAeccLoggingEnabled;
    }

    public static bool IsDesktopConnectorAvailable()
    {
        // True only when the conversion yields Successful, which includes an Undefined code from
        // the drive.
        return GetAvailabilityError() == DesktopConnectorErrorCode.Successful;
    }

    public static DesktopConnectorErrorCode GetAvailabilityError()
    {
        AeccCollaborationUtils.ReturnCode errorCode = AeccCollaborationUtils.ReturnCode.Undefined;
        try
        {
            // A temporary drive, separate from any wrapper's drive, so the check works without an
            // instance.
            AeccDesktopConnectorInterop.DocsDrive docsDrive = new AeccDesktopConnectorInterop.DocsDrive();
            errorCode = docsDrive.GetAvailability();
            IDisposable disposable = docsDrive as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
        catch (Exception) { return DesktopConnectorErrorCode.OccursError; }
        // If construction or GetAvailability throws, OccursError is returned, so an exception
        // here reports the drive as unavailable.
        return ConvertErrorCode(errorCode);
    }

    public static DesktopConnectorErrorCode SyncFolder(AeccDCAPIWrapper t, string folder)
    {
        // The assertion runs only in debug builds; for example, "C:\Docs\" trips it, while release
        // builds pass the path through unchanged.
        bool valid = !folder.EndsWith("\\");
        Debug.Assert(valid);
        // Download and OpenOnlineFile make the same DownloadItem call and differ only in their
        // assertions.
        return ConvertErrorCode(t.DocsDrive_.DownloadItem(folder));
    }

    public static DesktopConnectorErrorCode Download(AeccDCAPIWrapper t, string filePath)
    {
        return ConvertErrorCode(t.DocsDrive_.DownloadItem(filePath));
    }

    public static bool FolderExist(AeccDCAPIWrapper t, string folder)
    {
        // Both checks delegate to ItemExists, so neither tests whether the path is actually a
        // folder or a file.
        return ItemExists(t, folder);
    }

    public static bool FileExist(AeccDCAPIWrapper t, string localPath)
    {
        return ItemExists(t, localPath);
    }

    public static bool ItemExists(AeccDCAPIWrapper t, string itemPath)
    {
        return t.DocsDrive_.GetFileItemByPath(itemPath) != null;
    }

    /// <summary>
    /// The wrapper t is not used; the service counts as available when a fresh drive has a
    /// non-empty Name, and any exception yields false.
    /// </summary>
    public static bool ServiceAvailable(AeccDCAPIWrapper t)
    {
        bool result = false;
        try {
            AeccDesktopConnectorInterop.DocsDrive docsDrive = new AeccDesktopConnectorInterop.DocsDrive();
            result = !String.IsNullOrEmpty(docsDrive.Name);
            IDisposable disposable = docsDrive as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
        catch (Exception) {}
        return result;
    }

    public static DesktopConnectorErrorCode Delete(AeccDCAPIWrapper t, string itemPath)
    {
        return ConvertErrorCode(t.DocsDrive_.DeleteFile(itemPath));
    }

    public static bool CreateFolder(AeccDCAPIWrapper t, string folderPath)
    {
        // Returns the drive's bool directly, with no error-code conversion.
        return t.DocsDrive_.CreateFolder(folderPath);
    }

    public static bool IfSyncedItem(AeccDCAPIWrapper t, string itemPath)
    {
        // True only when the local state is LocalOnly.
        return t.DocsDrive_.GetLocalState(itemPath) == AeccDesktopConnectorInterop.LocalState.LocalOnly;
    }

    public static bool IfFileIsUploading(AeccDCAPIWrapper t, string itemPath)
    {
        return t.DocsDrive_.GetLocalState(itemPath) == AeccDesktopConnectorInterop.LocalState.Uploading;
    }

    public static void NotifyFileOpenCloseEvent(AeccDCAPIWrapper t, string itemPath)
    {
        // A one-element list, because the drive's notification call accepts a list of paths.
        List<string> pathList = new List<string>();
        pathList.Add(itemPath);
        t.DocsDrive_.FilesClosedWithinRunningProcess(pathList);
    }

    /// <summary>
    /// Picks, case-insensitively, the child folders named _Shortcuts and the child files named
    /// ShortcutsFolders.xml, then downloads them in one batch; for example, a folder "_SHORTCUTS",
    /// a file "shortcutsfolders.xml" and "a.dwg" give two items, while a file named _Shortcuts is
    /// skipped.
    /// </summary>
    internal static DesktopConnectorErrorCode DownloadFolderShortcuts(AeccDesktopConnectorInterop.DocsDrive drive, AeccDesktopConnectorInterop.FileItem folderItem)
    {
        const string ShortcutsFolderName = "_Shortcuts";
        const string ShortcutsFolderFileName = "ShortcutsFolders.xml";
        List<AeccDesktopConnectorInterop.FileItem> itemList = new List<AeccDesktopConnectorInterop.FileItem>();

        // A null listing is treated like an empty one, so the method returns Successful without
        // downloading anything.
        List<AeccDesktopConnectorInterop.FileItem> items = drive.GetFolderContent(folderItem);
        if(items != null)
        {
            foreach(AeccDesktopConnectorInterop.FileItem item in items)
            {
                if(item.IsFolder && String.Compare(item.Name, ShortcutsFolderName, true) == 0)
                {
                    itemList.Add(item);
                }
                else if(!item.IsFolder && String.Compare(item.Name, ShortcutsFolderFileName, true) == 0)
                {
                    itemList.Add(item);
                }
            }
        }

        // With nothing matched, DownloadItems is not called and the result is Successful.
        if(itemList.Count > 0)
        {
            return ConvertErrorCode(drive.DownloadItems(folderItem, itemList));
        }
        return DesktopConnectorErrorCode.Successful;
    }

    public static DesktopConnectorErrorCode OpenOnlineFile(AeccDCAPIWrapper t, string itemPath)
    {
        // Only debug builds check for a trailing backslash.
        Debug.Assert(!itemPath.EndsWith("\\"));
        return ConvertErrorCode(t.DocsDrive_.DownloadItem(itemPath));
    }
}
