using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Autodesk.AutoCAD.Runtime;

// First lets include some .NET code
using AeccCollaborationUtils;
using AeccDesktopConnectorInterop;
using static AeccDesktopConnectorInterop.DesktopConnectorDrive;

// Then we can bring in various namespaces and their dedicated objects...
// ... to decorate our .NET code with features from AutoCAD's managed API:
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AeccCollaborationInterop
{
    public static class CloudCollaboration
    {
        /// <summary>
        /// This option indicates a plugin can call which lock function
        /// </summary>
        public enum SyncLockOption
        {
            /// <summary>
            ///  A plugin shall call all lock/unlock functions when the file opened/command start/..."
            /// </summary>
            Enable = 0,
            /// <summary>
            ///  A plugin can refresh the file status/GetFolder info, call quque/sync/available, But it should not lock/unlock the files 
            /// </summary>
            DisableQueueSyncAndLock = 1, //Disable quque/sync/available/lock/unlock, may have better UE
            /// <summary>
            ///  A plugin shall not call any docs rest API or local file IO via Desktop Connector SDK 
            /// </summary>
            DisableAll
        }
        private static SheetSets _SheetSets = null;
        private static DocsDrive Drive = new DocsDrive();
        private static Dictionary<string, FileLockState> drawingMap = new Dictionary<string, FileLockState>();

        internal static SyncLockOption syncLockOption = SyncLockOption.Enable;
        private static bool unlockRespectModified = true;
        private static ModifiedDwgData modifiedCloudDwgData = new ModifiedDwgData();
        /// <summary>
        /// Both system variables are optional. If they are absent or the cast fails, the defaults
        /// stay: Enable and unlocking only unmodified drawings. An exception is swallowed so the
        /// type initializer never throws.
        /// </summary>
        static CloudCollaboration()
        {
            try
            {
                //Normally, you don't have to use this feature.
                //You only need to keep CloudCollabSyncLockOption as 0 when needed for testing or supporting AEC's integration.
                //Don't keep it as 1/2 when published to the customer.
                var sysVar = Application.TryGetSystemVariable("CloudCollabSyncLockOption");
                if (sysVar != null)
                {
                    // The raw short is cast straight to the enum, so a value outside 0..2 produces
                    // an undefined option. Such a value is not DisableAll, so it behaves like a
                    // lock-capable mode in the checks below.
                    syncLockOption = (SyncLockOption)(short)sysVar;
                }

                //Only unlock those drawings which are not modified
                var opt = Application.TryGetSystemVariable("CloudCollabModifiedOption");
                if (opt != null)
                {
                    //Sync modified drawings to BIM360. Only unlock those drawings which are not modified
                    unlockRespectModified = (short)opt != 0;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Handlers are attached for documents created later. The loop below covers drawings that
        /// were already open when the add-in loaded, which would otherwise get no save tracking.
        /// </summary>
        public static void Initialize(IProxy proxy)
        {
            Application.DocumentManager.DocumentCreated += DocumentManager_DocumentCreated;
            Application.DocumentManager.DocumentCreated += DocumentManager_DocumentCreated_Database;
            Application.DocumentManager.DocumentCreated += DocumentManager_DocumentCreated_ReportRelatedData;
            Application.DocumentManager.DocumentActivated += DocumentManager_DocumentActivated;
            Application.DocumentManager.DocumentToBeDestroyed += DocumentManager_DocumentToBeDestroyed;
            Application.DocumentManager.DocumentDestroyed += DocumentManager_DocumentDestroyed
                ;
            // Stale shortcuts are removed before the current folder is added, so a previous Docs
            // entry does not occupy a slot.
            RemoveShortcut("BIM 360");
            RemoveShortcut("ACCDOCS");
            AddFolderToCommonDialogs();

            //Set up proxy object for communication between plugin and cloud collaboration partners
            AeccCollaborationUtils.Proxy.Instance = proxy;

            var waypoint = new AdpWaypoint(WaypointNames.PluginStartup);
            waypoint.addAttribute(WaypointAttributes.SyncLockOption, syncLockOption.ToString());
            waypoint.addAttribute(WaypointAttributes.UnlockRespectModified, unlockRespectModified);
            waypoint.reached();

            foreach (Document document in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
            {
                addDatabaseEventHandler(document.Database);
            }

            _SheetSets = new SheetSets();
            _SheetSets.RegisterSheetSetMgrEvents();
        }

        /// <summary>
        /// Terminate
        /// </summary>
        public static void Terminate()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated -= DocumentManager_DocumentCreated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated -= DocumentManager_DocumentCreated_Database;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated -= DocumentManager_DocumentCreated_ReportRelatedData;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated -= DocumentManager_DocumentActivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed -= DocumentManager_DocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentDestroyed -= DocumentManager_DocumentDestroyed;
            // _SheetSets is created only in Initialize. Calling Terminate without Initialize
            // throws here.
            _SheetSets.UnRegisterSheetSetMgrEvents();
        }

        private static void DocumentManager_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            // The active database is tracked for ModifiedDwgData. It is null when no document is
            // active.
            modifiedCloudDwgData.ActivatedDb = e.Document == null ? null : e.Document.Database;
        }
        private static void DocumentManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            if (!Entitlement.Instance.Check())
            {
                return;
            }

            Document document = e.Document;

            // Only drawings in the cloud drive are recorded, so DocumentDestroyed can later tell
            // whether a closing cloud drawing was modified.
            if (IsFileInDrives(document.Database.Filename))
            {
                modifiedCloudDwgData.ToBeDestroyed(document.Database);
            }
        }   

        /// <summary>
        /// Sync dependency check for GenerateProgress plugin
        /// To pass in dependency file info along with CloudFileOpened event,
        /// Listing all dependency files which are in "Related data" folder only.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DocumentManager_DocumentCreated_ReportRelatedData(object sender, DocumentCollectionEventArgs e)
        {
            Document document = e.Document;
            string path = document.Database.Filename;
            if (Entitlement.Instance.Check() && IsFileInDrives(path))
            {
                List<string> results = new List<string>();
                var referenceFiles = GetDependencyFiles(document.Database);
                // The event is raised even when there are no references; the list is just empty
                // then.
                if (referenceFiles != null && referenceFiles.Count() > 0)
                {
                    //Related data folder explore format: {HostDrawingPath}/{HostDrawingNameWithoutExt}/Related data/files
                    string fullHostDrawing = System.IO.Path.GetFullPath(document.Database.Filename).ToLower(CultureInfo.InvariantCulture);
                    string dir = System.IO.Path.GetDirectoryName(fullHostDrawing);
                    // For example, C:\a\plan.dwg gives c:\a\plan\related data\. Both sides are
                    // lower-cased with the invariant culture so the prefix test ignores case.
                    string relatedDataFolder = string.Format("{0}\\{1}\\{2}\\", dir, System.IO.Path.GetFileNameWithoutExtension(fullHostDrawing), "Related data")
                        .ToLower(CultureInfo.InvariantCulture);

                    foreach (var file in referenceFiles)
                    {
                        string fullfilename = System.IO.Path.GetFullPath(file).ToLower(CultureInfo.InvariantCulture);
                        // StartsWith here uses the current culture, but both strings are already
                        // lower-cased.
                        if (fullfilename.StartsWith(relatedDataFolder))
                            results.Add(fullfilename);
                    }

                }
                EventNotifier.Instance.RaiseCloudFileOpen(path, results);
            }
        }

        /// <summary>
        /// Mark the BIM360 drawing as modified (if needed) and register event to track user operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DocumentManager_DocumentCreated_Database(object sender, DocumentCollectionEventArgs e)
        {
            Document document = e.Document;
            if (document != null)
            {
                addDatabaseEventHandler(document.Database);
            }
        }

        private static void addDatabaseEventHandler(Database db)
        {
            if (Entitlement.Instance.Check() && db != null)
            {
                // Two handlers share BeginSave. Db_BeginSave records the save, and Db_BeginSaveAs
                // unlocks when the target path differs from the current one.
                db.BeginSave += Db_BeginSave;
                db.BeginSave += Db_BeginSaveAs;
                db.SaveComplete += Db_SaveComplete;
            }
        }

        private static bool isAutoSavePath(string filePath)
        {
            // Autosave writes are skipped so a background save never changes lock state.
            return filePath.ToLower(CultureInfo.InvariantCulture).EndsWith(".sv$");//Its absolut path is %LOCALAPPDATA%\Temp\AcdbXXXX.sv$
        }

        private static void Db_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            string fname = e.FileName;
            if (isAutoSavePath(fname))
            {
                return;
            }

            bool isCloudFile = AeccDesktopConnectorInterop.DesktopConnectorDrive.IsFileInDrives(fname);
            if (isCloudFile)
            {
                // A cloud file saved without an entry in the map, for example after a Save As into
                // the drive, gets locked now. The active document is assumed to be the one that
                // was saved.
                if (!drawingMap.ContainsKey(fname.ToLower(CultureInfo.InvariantCulture)))
                {
                    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    TryToLockAfterDrawingOpened(doc);
                }
            }
            else
            {
                // Saving to a local path marks that path as a local file.
                drawingMap[fname.ToLower(CultureInfo.InvariantCulture)] = FileLockState.LocalFile;
                EventNotifier.Instance.RaiseFileLockStateChanged(fname, FileLockState.LocalFile);
            }
        }

        private static void Db_BeginSaveAs(object sender, DatabaseIOEventArgs e)
        {
            string fname = e.FileName;
            if (string.IsNullOrEmpty(fname))
            {
                return;
            }

            if (isAutoSavePath(fname))
            {
                return;
            }

            // If file is Cloud file, the file has been locked. 
            // After save as a cloud drawing to another location, BIM 360 can't open the file.
            // close cloud drwaing and save as local drawing. Did not consider the SaveAs command. It should unlock BIM360 io.cloudlock and bim360_outputfiledir/filename.dwg

            var db = sender as Database;
            if (db == null)
            {
                return;
            }

            string dbFileName = db.Filename;
            if (AeccDesktopConnectorInterop.DesktopConnectorDrive.IsFileInDrives(dbFileName))
            {
                // The comparison is case-sensitive and exact. The same path with different case
                // counts as a new location and triggers an unlock.
                if (fname != dbFileName)
                {
                    // The lock is released before the file leaves the cloud path, because later
                    // saves target the new name and no longer match this drawing.
                    unlockCloudDrawing(dbFileName, modifiedCloudDwgData.IsModified(db));
                    modifiedCloudDwgData.Remove(db.Filename);
                }
            }
        }

        private static void Db_BeginSave(object sender, DatabaseIOEventArgs e)
        {
            string path = e.FileName;
            if (AeccDesktopConnectorInterop.DesktopConnectorDrive.IsFileInDrives(path))
            {
                //Login will not bring up login page if the token is not expired.
                if (!WSUtils.IsLoggedIn())
                {
                    WSUtils.Login();
                }

                modifiedCloudDwgData.Add(sender as Database);
            }
        }

        /// <summary>
        /// The active document is empty when the application is launched.
        /// If plugins are loaded after the CAD program is loaded, it's no problem.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DocumentManager_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            if (Entitlement.Instance.Check())
            {
                TryToLockAfterDrawingOpened(e.Document);
            }
        }

        private static void TryToLockAfterDrawingOpened(Document doc)
        {
            // DisableAll skips all Desktop Connector calls, including the availability check.
            if (syncLockOption == SyncLockOption.DisableAll)
            {
                return;
            }

            var fileName = doc.Database.Filename;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            if (doc.IsReadOnly)
            {
                //DWF file's Drawing.IsReadOnly is always true no matter whether the "read-only-edit" is checked. Actually DWF is not writable even "read-only-edit" is checked.
                //DWG file's Drawing.IsReadOnly is false if "read-only-edit" is checked;

                if (IsFileInDrives(fileName) && !drawingMap.ContainsKey(fileName.ToLower(CultureInfo.InvariantCulture)))
                {
                    drawingMap[fileName.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudNotLocked;
                    EventNotifier.Instance.RaiseFileLockStateChanged(fileName, FileLockState.CloudNotLocked);
                }
                // Read-only opens never take a lock, whether they come from the user or from
                // internal opens such as thumbnail processing.
                return;//Autocad internal may call open operation to process file thumbnail/preview, not real user open operation, we might need skip this operation.
            }


            // If File is Cloud file and file is writable, to lock it in BIM360
            if (IsFileInDrives(fileName))
            {
                ReturnCode code = Drive.GetAvailability();
                if (code != ReturnCode.Success)
                {
                    //When queue mgmt fails or status is intertupted or time out
                    //Queue mgmt fails when logged into an On-Premise hub
                    Proxy.Instance.DowngradeDocOpen(doc);//Downgrade doc to read-only

                    drawingMap[fileName.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudNotLocked;
                    EventNotifier.Instance.RaiseFileLockStateChanged(fileName, FileLockState.CloudNotLocked);
                    EventNotifier.Instance.RaiseDesktopConnectorError(code);
                }
                else if (Drive.Contains(fileName))
                {
                    lockBIM360File(fileName, doc, syncLockOption == SyncLockOption.Enable);
                }
                else
                {
                    //Dummy data and don't lock in cloud
                    drawingMap[fileName.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByMe;
                    EventNotifier.Instance.RaiseFileLockStateChanged(fileName, FileLockState.CloudLockByMe);
                }
            }
            else
            {
                drawingMap[fileName.ToLower(CultureInfo.InvariantCulture)] = FileLockState.LocalFile;
                EventNotifier.Instance.RaiseFileLockStateChanged(fileName, FileLockState.LocalFile);
            }
        }

        private static void lockBIM360File(string filePath, Document doc, bool syncLockEnabled)
        {
            //If the file is locked by the same user on a different location, Lock state is CloudLockByMe. Not guarantee file is synced on full path level. Let AEC/BIM decide
            //BIM360 Cloud drawing can be opened in read-write mode
            var islocked = FileLockLogger.IsFileLocked(filePath);
            var result = Drive.LockFile(filePath, syncLockEnabled);//Don't lock file if syncLock disabled. But still set the other lock stuff
            switch (result.Item1)
            {
                // On Success the lock is logged and the drawing is recorded as locked by this user.
                case LockFileResult.Success:
                    FileLockLogger.LockFile(filePath);
                    drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByMe;
                    EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockByMe);
                    break;
                case LockFileResult.AlreadyLocked:
                    // Current user has locked this file. Make it writable.
                    FileLockLogger.LockFile(filePath);
                    drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByMe;
                    EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockByMe); ;
                    break;
                case LockFileResult.AlreadyLockedByMeAtOtherLocation:
                    FileLockLogger.LockFile(filePath);
                    // If the lock was already logged locally, it counts as this location's own
                    // lock.
                    if (islocked)
                    {
                        drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByMe;
                        EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockByMe);
                    }
                    else
                    {
                        drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByMeOnOtherLocation;
                        EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockByMeOnOtherLocation, result.Item2, result.Item3);
                    }
                    break;
                case LockFileResult.AlreadyLockedByOtherUser:
                    // Set cloud drawing as read only if it has been locked by another user.
                    // Downgrade from read-write to readonly.
                    Proxy.Instance.DowngradeDocOpen(doc);
                    drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockByOthers;
                    EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockByOthers, result.Item2, result.Item3);
                    break;
                case LockFileResult.LockFailed:
                    // Set cloud drawing as read only if the lock failed.
                    // Downgrade from read-write to readonly.
                    Proxy.Instance.DowngradeDocOpen(doc);
                    drawingMap[filePath.ToLower(CultureInfo.InvariantCulture)] = FileLockState.CloudLockFail;
                    EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockFail);
                    break;
                // Unknown results raise an error state but leave the map entry unchanged.
                default:
                    EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudLockError);
                    break;
            }
        }

        private static void unlockCloudDrawing(string filePath, bool drawingModified = true)
        {
            // In DisableQueueSyncAndLock mode the call still goes through, but with autosync off.
            // Drive.UnLockFile decides what that does.
            if (syncLockOption == SyncLockOption.DisableAll)
            {
                return;
            }

            // unlock cloud drawing, not need to downgrade the doc
            if (IsFileInDrives(filePath))
            {
                ReturnCode code = Drive.GetAvailability();
                if (code != ReturnCode.Success)
                {
                    EventNotifier.Instance.RaiseDesktopConnectorError(code);
                }
                else if (Drive.Contains(filePath))
                {
                    var autoSyncEnabled = syncLockOption == SyncLockOption.Enable;
                    // With unlockRespectModified off, unlockFile is always true. With it on, the
                    // value follows drawingModified.
                    var unlockFile = drawingModified || !unlockRespectModified;
                    // The logger and the map entry are cleared only when the drive reports
                    // success. On failure the drawing stays recorded as locked.
                    if (Drive.UnLockFile(filePath, autoSyncEnabled, unlockFile))
                    {
                        FileLockLogger.UnlockFile(filePath);
                        drawingMap.Remove(filePath.ToLower(CultureInfo.InvariantCulture));
                        EventNotifier.Instance.RaiseFileLockStateChanged(filePath, FileLockState.CloudUnLock);
                    }
                }
            }
        }

        private static void DocumentManager_DocumentDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            if (!Entitlement.Instance.Check())
            {
                return;
            }

            string filePath = e.FileName;
            // Unsaved or deleted paths are skipped, so only files that exist on disk reach the
            // unlock logic.
            if (!System.IO.File.Exists(filePath))
            {
                return;
            }

            var documentManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            if (documentManager != null)
            {
                // If the same file is still open writable in another document, the lock is kept.
                // Read-only copies do not hold it.
                var docs = (from Document i in documentManager
                            where i != null && i.Database != null
                            where string.Equals(i.Database.Filename, filePath, StringComparison.OrdinalIgnoreCase)
                                && !i.IsReadOnly
                            select i);
                if (docs.Any())
                {
                    return;
                }
            }

            // The modified flag is consumed here, so each close removes its record once.
            bool drawingModified = modifiedCloudDwgData.IsTobeDestroyed(filePath) || modifiedCloudDwgData.IsBreakDown(filePath);
            if (drawingModified)
            {
                modifiedCloudDwgData.Remove(filePath);
            }

            unlockCloudDrawing(filePath, drawingModified);
        }
        /// <summary>
        /// Sync dependency check for generate progress update plugin GetReferenceFiles
        /// </summary>
        /// <returns></returns>
        private static List<string> GetDependencyFiles(Database db)
        {
            return AeccCollaborationUtils.Proxy.Instance.GetReferenceFiles(db);
        }

        /// <summary>
        /// This method will provide the root folder that will be showed on the "Browser Folder" dialog box
        /// </summary>
        /// <returns>The availability of the drive and the root folder.
        /// The folder is taken from the registry if the drive doesn't provide it.</returns>
        private static (ReturnCode, string) GetRootFolder()
        {
            string strDocsFolder = string.Empty;
            ReturnCode code = Drive.GetAvailability();
            if (code == ReturnCode.Success)
            {
                strDocsFolder = Drive.WorkspaceRoot;
            }
            // The registry fallback is used when the drive is unavailable or reports an empty
            // root. The returned code still shows the drive's availability, so callers can tell
            // the two cases apart.
            if (string.IsNullOrEmpty(strDocsFolder))
            {
                strDocsFolder = RegistryUtils.GetRootFolder();
            }

            return (code, strDocsFolder);
        }

        private static void RemoveShortcut(string shortCutName)
        {
            // Every profile under the product root key is visited. A missing Profiles key means
            // there is nothing to change.
            using (RegistryKey profilesKey = Registry.CurrentUser.OpenSubKey(string.Format("{0}\\Profiles", HostApplicationServices.Current.UserRegistryProductRootKey)))
            {
                if (profilesKey == null)
                {
                    return;
                }

                //handle: found more than one profile
                string[] subKeyNames = profilesKey.GetSubKeyNames();
                foreach (string subKeyName in subKeyNames)
                {
                    // Failures are caught per profile, so one profile that cannot be written does
                    // not stop the others from being processed.
                    try
                    {
                        RegistryKey AllAnavDialogsKey = profilesKey.OpenSubKey(string.Format("{0}\\Dialogs\\AllAnavDialogs", subKeyName), true);
                        {
                            if (AllAnavDialogsKey != null)//../2023/Profiles/<<Unnamed Profile>>/Dialogs/AllAnavDialogs
                            {
                                //Shortcut can be added in different language environment.
                                //Auto Addtion Open hook: always put shortcut to the front to make sure it can be added successfully.
                                //Auto Removal Close dialog hook: Find and remove the shortcut if it disappear
                                //Addition and Removal will not be 1 to 1 match. Shortcut should be removed as some conditions without check if there is hook for Addition.
                                IEnumerable<int> indexRange = Enumerable.Range(0, 100);

                                string[] valueNames = AllAnavDialogsKey.GetValueNames();
                                IEnumerable<string> existingPlacesOrderNames = from i in indexRange.Select(i => string.Format("PlacesOrder{0}", i))
                                                                               where valueNames.Contains(i)
                                                                               select i;

                                void remove(string name) => AllAnavDialogsKey.DeleteValue(name);
                                // The match is a substring test on the upper-cased path value. A
                                // caller must pass shortCutName in upper case, or the shortcut
                                // will never match.
                                if (existingPlacesOrderNames.Where(i => valueNames.Contains(i)).Any(i => AllAnavDialogsKey.GetValue(i).ToString().ToUpper().Contains(shortCutName)))
                                {
                                    // Only the first matching slot is removed per profile on each
                                    // call. A duplicate shortcut further down stays until the next
                                    // start-up.
                                    string placeName = existingPlacesOrderNames.Where(i => AllAnavDialogsKey.GetValue(i).ToString().ToUpper().Contains(shortCutName)).First();
                                    // The index is taken back out of the value name so the Display
                                    // and Ext companions of the same slot can be found and
                                    // deleted.
                                    int currentIndex = int.Parse(placeName.Replace("PlacesOrder", ""));
                                    var currentPlaceName = string.Format("PlacesOrder{0}", currentIndex);
                                    if (valueNames.Contains(currentPlaceName))
                                    {
                                        AllAnavDialogsKey.DeleteValue(currentPlaceName);
                                    }

                                    var currentPlaceDisplayName = string.Format("PlacesOrder{0}Display", currentIndex);
                                    if (valueNames.Contains(currentPlaceDisplayName))
                                    {
                                        AllAnavDialogsKey.DeleteValue(currentPlaceDisplayName);
                                    }
                                    var currentPlaceExtName = string.Format("PlacesOrder{0}Ext", currentIndex);
                                    if (valueNames.Contains(currentPlaceExtName))
                                    {
                                        AllAnavDialogsKey.DeleteValue(currentPlaceExtName);
                                    }
                                    // The bound is the count of PlacesOrderN names present, not
                                    // the highest index, so with gaps in the numbering the shift
                                    // can stop early. The loop also breaks at the first missing
                                    // index, so entries after a gap stay where they are.
                                    for (int i = currentIndex + 1; i < existingPlacesOrderNames.Count(); i++)
                                    {
                                        currentPlaceName = string.Format("PlacesOrder{0}", i);
                                        // valueNames was read before any delete or set, so it
                                        // still lists the names as they were at the start. This
                                        // check therefore looks at the original layout, not the
                                        // one being rewritten.
                                        if (valueNames.Contains(currentPlaceName) == false)
                                        {
                                            break;
                                        }

                                        if (valueNames.Contains(currentPlaceName))
                                        {
                                            // Each later slot moves down by one. For example,
                                            // removing PlacesOrder2 out of 0..4 leaves 3→2 and
                                            // 4→3, so the list stays contiguous from 0.
                                            AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}", i - 1), AllAnavDialogsKey.GetValue(currentPlaceName));
                                            remove(currentPlaceName);
                                        }

                                        currentPlaceDisplayName = string.Format("PlacesOrder{0}Display", i);
                                        if (valueNames.Contains(currentPlaceDisplayName))
                                        {
                                            AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}Display", i - 1), AllAnavDialogsKey.GetValue(currentPlaceDisplayName));
                                            remove(currentPlaceDisplayName);
                                        }
                                        currentPlaceExtName = string.Format("PlacesOrder{0}Ext", i);
                                        if (valueNames.Contains(currentPlaceExtName))
                                        {
                                            AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}Ext", i - 1), AllAnavDialogsKey.GetValue(currentPlaceExtName));
                                            remove(currentPlaceExtName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        //Permisssion issue
                        //Normally the shortcut only exist in one profile
                    }
                }
            }
        }

        private static void AddFolderToCommonDialogs()
        {
            //Add shortcut Cloud Drive
            try
            {
                var result = GetRootFolder();
                string strDocsFolder = result.Item2;
                // A root that does not exist on disk is never added as a dialog place.
                if (string.IsNullOrEmpty(strDocsFolder) || !Directory.Exists(strDocsFolder))
                {
                    return;
                }

                // the value format
                //registry path: HKEY_CURRENT_USER\Software\Autodesk\AutoCAD\R22.2\ACAD-0001:409\Profiles\<<Unnamed Profile>>\Dialogs\AllAnavDialogs   (R22.2 for 2017)
                //value name     PlacesOrder0
                //value            C:\Users\<user>\ACCDocs\
                //value name     PlacesOrder0Display
                //value            Autodesk Docs
                //value name     PlacesOrder0Ext
                //value name- value are REG_SZ
                //value name can be imported is \Dialogs\AllAnavDialogs.reg

                //if the value existed, add the shortcut at the end. if the last value is not null check the next place order value.
                if (result.Item1 == ReturnCode.Success)
                {//Limitation:If desktop connector is not running and not login yet. Will fail to add shortcut
                    using (RegistryKey profilesKey = Registry.CurrentUser.OpenSubKey(string.Format("{0}\\Profiles", HostApplicationServices.Current.UserRegistryProductRootKey)))
                    {
                        if (profilesKey == null)
                        {
                            return;
                        }

                        //handle found more than one profile
                        string[] subKeyNames = profilesKey.GetSubKeyNames();
                        foreach (string subKeyName in subKeyNames)
                        {
                            try
                            {
                                RegistryKey AllAnavDialogsKey = profilesKey.OpenSubKey(string.Format("{0}\\Dialogs\\AllAnavDialogs", subKeyName), true);
                                {
                                    if (AllAnavDialogsKey != null)//../2023/Profiles/<<Unnamed Profile>>/Dialogs/AllAnavDialogs
                                    {
                                        IEnumerable<int> indexRange = Enumerable.Range(0, 100);

                                        string[] valueNames = AllAnavDialogsKey.GetValueNames();
                                        IEnumerable<string> existingPlacesOrderNames = from i in indexRange.Select(i => string.Format("PlacesOrder{0}", i))
                                                                                       where valueNames.Contains(i)
                                                                                       select i;
                                        // This is an exact, case-sensitive string comparison. The
                                        // same folder stored with different case or a missing
                                        // trailing separator counts as absent and is added again.
                                        if (!existingPlacesOrderNames.Any(i => (string)AllAnavDialogsKey.GetValue(i) == strDocsFolder))
                                        {
                                            int k = 0;
                                            // The first index that is absent or holds an empty
                                            // path becomes the new slot. For example, with 0..3
                                            // filled the folder goes into PlacesOrder4. An empty
                                            // slot in the middle is reused before the end of the
                                            // list.
                                            for (k = 0; k < 100; k++)
                                            {
                                                string key = string .Format("PlacesOrder{0}", k);
                                                if (existingPlacesOrderNames.Contains(key))
                                                {
                                                    var value = AllAnavDialogsKey.GetValue(key) as string;
                                                    if (string.IsNullOrEmpty(value))
                                                    {
                                                        break;//empty value
                                                    }
                                                }
                                                else
                                                {
                                                    break;//find a new one
                                                }
                                            }

                                            // k reaches 100 only when all slots 0..99 are filled.
                                            // In that case nothing is written.
                                            if (k < 100)//a free place slot was found
                                            {
                                                AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}", k), strDocsFolder);
                                                AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}Display", k), "Autodesk Docs");
                                                // An empty Ext value is still written so the slot
                                                // has all three parts, like the slots the host
                                                // writes.
                                                AllAnavDialogsKey.SetValue(string.Format("PlacesOrder{0}Ext", k), "");
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                //Permisssion issue
                                //Normally only need to update one profiles
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
